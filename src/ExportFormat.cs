/// <summary>
/// The formats an image's information is exported in.
/// </summary>
internal enum ExportFormat
{
    Xml,
    Text,
    Html,
    Csv
}
