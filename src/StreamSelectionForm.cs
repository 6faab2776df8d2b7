using ZenviNex;

/// <summary>
/// A dialog for allowing the user to select a supported image stream
/// if there are multiple supported streams available in the image.
/// </summary>
internal sealed partial class StreamSelectionForm 
{
}
