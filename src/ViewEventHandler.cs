/// <summary>
/// Handler shape with LicenseCancelArgs; IDeviceSession view listeners use it.
/// </summary>
internal delegate void ViewEventHandler(object sender, LicenseCancelArgs e);
