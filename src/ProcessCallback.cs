/// <summary>
/// Callback receiving ExtractionProgress, passed alongside ItemCallback to walking, filtering and
/// matching calls.
/// </summary>
internal delegate void ProcessCallback(ExtractionProgress progress);
