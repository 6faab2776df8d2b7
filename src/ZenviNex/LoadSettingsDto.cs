namespace ZenviNex
{
	/// <summary>
	/// Контейнер сериализации настроек диллогового
	/// окна открытия изображения.
	/// </summary>
	public sealed class LoadSettingsDto : FormSettingsDto
	{
		/// <summary>
		/// Starts at zero on a new instance; no default width is set here.
		/// </summary>
		public int PreviewWidth;
		public string SelectedPath;

		public LoadSettingsDto() : base()
		{
		}
	}
}
