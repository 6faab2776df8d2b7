/*
 * Opens a SWF file from disk for the extractor base class, which loads it through LoadSwf in both
 * constructors, and writes display names built from the source file name and an item's path.
 */
using System.IO;
using SwfDotNet.IO;

internal sealed class SwfFileSource : SwfExtractorBase
{
	public SwfFileSource(string dispName, ItemCallback opener, ProcessCallback notification) : 
			base(dispName, opener, notification)
	{
		LoadSwf();
	}

	public SwfFileSource(IFileSet parent, string name, ItemCallback opener, ProcessCallback notification) : 
			base(parent, name, opener, notification)
	{
		LoadSwf();
	}

	/// <summary>
	/// The progress callback is notified before opening. If it vetoes, null is returned and no file
	/// is opened; otherwise the wrapped stream is returned after a second notification.
	/// </summary>
	protected override SwfReader OpenReader()
	{
		bool goOn = true;
		SwfReader reader = null;
		var filename = sourceName;
		var notification = GetProgressHandler();
		var arguments			   = new ExtractionProgress(filename);
		if (notification != null)
		{
			notification(arguments);
			goOn = arguments.ShouldContinue();
		}
		if (goOn)
		{
			arguments.SetCancelled(true);
			var stream			   = File.OpenRead(filename);
			reader			   = new SwfReader(stream);
			arguments.SetFinished(true);
			if (notification != null)
			{
				notification(arguments);
				goOn = arguments.ShouldContinue();
			}
		}
		return reader;
	}
	
	/// <summary>
	/// With a source name, the item's path is added through a format string only when a label is
	/// given. Without a source name, only the path is written.
	/// </summary>
	protected override void WriteObject(StringWriter stringWriter, object label)
    {
        if (sourceName != null)
        {
            stringWriter.Write(sourceName);
            if (label != null)
            {
                stringWriter.Write(StringTable.LookupString(-1936497281), GetPathOf(label));
            }
        }
        else
        {
            stringWriter.Write(GetPathOf(label));
        }
    }
}
