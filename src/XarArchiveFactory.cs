/*
 * Implements IImageLoader for XAR data. Bytes and streams are wrapped in a BinaryDocument and
 * loaded, while files are loaded through TextFile between two progress reports.
 */
using System.IO;

/// <summary>
/// Loads images from XAR archive data.
/// </summary>
internal sealed class XarArchiveFactory : IImageLoader {

	/// <summary>
	/// GetSupportedExtensions hands out this same array, so a change made by any caller is seen by
	/// every later caller.
	/// </summary>
	internal static readonly string[] KnownExtensions = new string[] {
		StringTable.LookupString(-1936386621),
		StringTable.LookupString(-1936661398),
		StringTable.LookupString(-1936350630),
		StringTable.LookupString(-1936386632),
		StringTable.LookupString(-1936349763),
		StringTable.LookupString(-1936350633),
		StringTable.LookupString(-1936350656),
		StringTable.LookupString(-1936461254)
	};

	public XarArchiveFactory() {
	}

	public IImageFrame ConvertBytes(byte[] data, ItemCallback itemCallback, params object[] args) {
		IAssetSource source = new BinaryDocument(data);
		if(source == null)
			return null;
		return source.Load();
	}

	public IImageFrame ConvertStream(Stream stream, string name, ItemCallback itemCallback, ProcessCallback progressCallback, params object[] args) {
		// A null source from FromStreamWithName gives a null frame instead of an exception.
		IAssetSource source = BinaryDocument.FromStreamWithName(stream, name, progressCallback);
		if(source == null)
			return null;
		return source.Load();
	}

	public IImageFrame ConvertFile(string fileName, ItemCallback itemCallback, ProcessCallback progressCallback, params object[] args) {
		IImageFrame result = null;
		bool proceed = true;
		ExtractionProgress progress = new ExtractionProgress(fileName);
		if(progressCallback != null) {
			progressCallback(progress);
			// The first report lets the callback stop the load before any file access.
			proceed = progress.ShouldContinue();
		}
		if(proceed) {
			progress.SetCancelled(true);
			IAssetSource source = new TextFile(fileName);
			result = source.Load();
			// Bytes done is the whole file length because loading is not reported in steps; an
			// exception from Load skips this and the second report.
			progress.SetBytesDone(new FileInfo(fileName).Length);
			progress.SetFinished(true);
			if(progressCallback != null)
				progressCallback(progress);
		}
		return result;
	}

	public string[] GetSupportedExtensions() {
		return KnownExtensions;
	}
}
