namespace ZenviNex
{
	using System.Net.Mail;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for AboutSettingsDto.
	/// </summary>
	public sealed class AboutSettingsDto
		: FormSettingsDto
	{
		/// <summary>
		/// Public fields with no logic; each records whether its link in the about dialog has been
		/// clicked.
		/// </summary>
		public bool EmailLinkVisited;
		public bool AddressLinkVisited;

		public AboutSettingsDto ()
		{
		}
	}
}
