using System;

namespace ZenviNex
{
    /// <summary>
    /// The user's options (Options dialog), kept in <see cref="SettingsDto.Options"/>. Public
    /// fields are what XmlSerializer writes.
    /// </summary>
    public sealed class OptionsDto
    {
        /// <summary>
        /// 0 for the large toolbar icons, 1 for the small ones.
        /// </summary>
        public int ToolBarIconSize;
        /// <summary>
        /// 0 fits the image to the window; otherwise a percentage.
        /// </summary>
        public int ZoomFactor;
        public int RecentFileCount = 10;
        public int RecentFindCount = 10;
        public int RecentFolderCount = 10;
        /// <summary>
        /// Nonzero opens a saved image.
        /// </summary>
        public int OpenSavedImages;
        /// <summary>
        /// Nonzero scans through TWAIN even where WIA is there.
        /// </summary>
        public int UseTwain;
        /// <summary>
        /// Null means the current UI culture.
        /// </summary>
        public string UICulture;

        public OptionsDto Clone()
        {
            return (OptionsDto)MemberwiseClone();
        }
    }
}
