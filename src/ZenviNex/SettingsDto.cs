/*
 * Root object for the XML settings file, with one field per form or dialog, a shared MRUList and
 * the options. XmlSerializer writes each public field as a child element of Settings and omits
 * fields that are null. Fields absent from a loaded file keep their starting value, which is null
 * except for MRUList and Options.
 */
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace ZenviNex;

[XmlRoot("Settings", IsNullable = false)]
public sealed class SettingsDto
{
    public SettingsDto()
        : base() { }

    public MainSettingsDto MainSettings;
    public LoadSettingsDto LoadSettings;
    public FindSettingsDto FindSettings;
    /// <summary>
    /// Several dialogs share the plain FormSettingsDto type, so only the field name tells them
    /// apart in the XML.
    /// </summary>
    public FormSettingsDto GoToLineSettings;
    public FormSettingsDto WebBrowserSettings;
    public FormSettingsDto ExtractSettings;
    public FormSettingsDto ProgressSettings;
    public FormSettingsDto PasswordSettings;
    public FormSettingsDto LocationSettings;
    public FormSettingsDto InfoSettings;
    public FormSettingsDto CropSettings;
    public FormSettingsDto ScaleSettings;
    public FormSettingsDto CompositionSettings;
    public FormSettingsDto AdjustColorsSettings;
    public FormSettingsDto ZoomSettings;
    public FormSettingsDto SelectFrameSettings;
    public FormSettingsDto SelectStreamsSettings;
    public SaveSettingsDto SaveFramesSettings;
    public FormSettingsDto OptionsSettings;
    public FormSettingsDto PropertiesSettings;
    public FormSettingsDto RegisterSettings;
    public FormSettingsDto SplashSettings;
    public AboutSettingsDto AboutSettings;

    public StringCollection MRUList = [];

    /// <summary>
    /// Starts with the default options, so a file without this element still gives usable ones.
    /// </summary>
    public OptionsDto Options = new OptionsDto();
}
