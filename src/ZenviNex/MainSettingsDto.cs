/*
 * Holds the main window's settings as public fields on top of FormSettingsDto; every panel and
 * preview flag starts as true unless set otherwise.
 */
namespace ZenviNex
{
	public sealed class MainSettingsDto : FormSettingsDto
	{
		public bool ShowToolBar = true;
		public bool ShowStatusBar = true;
		public bool ShowIcon = true;
		public bool ShowPointPanel = true;
		public bool ShowColorPanel = true;
		public bool ShowFramePanel = true;
		public bool ShowImageInfoPanel = true;
		public bool ShowZoomPanel = true;

		public bool PreviewOpened = true;
		public bool PreviewSaved = true;

		public int ToolBarLeft;
		public int ToolBarTop;
		/// <summary>
		/// Dock style is kept as a plain int, not an enum.
		/// </summary>
		public int ToolBarDockStyle;

		public string SelectedPath;

		public MainSettingsDto() : base()
		{
		}
	}
}
