/// <summary>
/// Handler shape for options changes; IOptionsSettingsStore listeners use it.
/// </summary>
internal delegate void OptionsChangedHandler(object sender, OptionsChangedArgs e);
