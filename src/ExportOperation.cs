/// <summary>
/// Writes the picture and the files chosen with it as the pages of one TIFF file (the save dialog's
/// filter 7).
/// </summary>
internal sealed class ExportOperation : EncodeOperation
{
    public ExportOperation(IImageFrame frame, string name, string caption, string[] inputFiles, string path)
        : base(7, frame, name, caption, inputFiles, path)
    {
    }
}
