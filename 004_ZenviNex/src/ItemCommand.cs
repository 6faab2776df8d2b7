using System;
using System.ComponentModel;
using System.IO;

using ZenviNex;

/// <summary>
/// Saves the frames of a picture, each as a file of its own in a folder, in the format of the save
/// dialog's filter (ImageUtilities.SaveImage); the files are named after the document with the
/// frame's number. Perform raises Validating first (a listener may cancel), the number of files
/// written as the result or the exception, and Completing last in every case. The enabled flag of
/// ImageCommand is its cancel flag.
/// </summary>
internal sealed class ItemCommand : ImageCommand
{
    private readonly IImageFrame frame;
    private readonly string name;
    private readonly string title;
    private readonly string folder;
    private readonly int format;
    private readonly int first;
    private readonly int last;

    private CommandResultEventHandler resultHandlers;
    private CommandExceptionEventHandler exceptionHandlers;
    private CancelEventHandler validatingHandlers;
    private CancelEventHandler completingHandlers;

    /// <summary>
    /// Saves every frame.
    /// </summary>
    public ItemCommand(IImageFrame frame, string name, string title, string folder, int format)
        : this(frame, name, title, folder, format, 0, frame.GetFrameCount() - 1)
    {
    }

    /// <param name="first">The index of the first frame saved.</param>
    /// <param name="last">The index of the last frame saved.</param>
    public ItemCommand(IImageFrame frame, string name, string title, string folder, int format, int first, int last)
    {
        this.frame = frame;
        this.name = name;
        this.title = title;
        this.folder = folder;
        this.format = format;
        this.first = first;
        this.last = last;
    }

    public string GetTitle()
    {
        return title;
    }

    /// <returns>true when every frame of the range was saved.</returns>
    public override bool Perform(ICustomContext context)
    {
        try
        {
            CancelEventArgs validating = new CancelEventArgs(GetEnabled());
            validatingHandlers?.Invoke(this, validating);
            if (validating.Cancel)
            {
                SetEnabled(true);
                return false;
            }
            int count = 0;
            try
            {
                string baseName = Path.GetFileNameWithoutExtension(name);
                string extension = ImageUtilities.Names[format];
                for (int index = first; index <= last && !GetEnabled(); index++)
                {
                    using (IImageFrame page = frame.GetFrame(index))
                    {
                        string path = Path.Combine(folder, Path.ChangeExtension(baseName + "-" + (index + 1), extension));
                        if (page == null || !ImageUtilities.SaveImage(path, page, format))
                        {
                            break;
                        }
                    }
                    count++;
                }
            }
            catch (Exception ex)
            {
                CommandExceptionEventArgs e = new CommandExceptionEventArgs(this, ex, GetEnabled());
                exceptionHandlers?.Invoke(this, e);
                if (e.Cancel)
                {
                    SetEnabled(true);
                }
                return false;
            }
            resultHandlers?.Invoke(this, new CommandResultEventArgs(this, count));
            return count == last - first + 1;
        }
        finally
        {
            completingHandlers?.Invoke(this, new CancelEventArgs(GetEnabled()));
        }
    }

    public void AddResultHandler(CommandResultEventHandler handler) { resultHandlers += handler; }
    public void RemoveResultHandler(CommandResultEventHandler handler) { resultHandlers -= handler; }
    public void AddExceptionHandler(CommandExceptionEventHandler handler) { exceptionHandlers += handler; }
    public void RemoveExceptionHandler(CommandExceptionEventHandler handler) { exceptionHandlers -= handler; }
    public void AddValidatingHandler(CancelEventHandler handler) { validatingHandlers += handler; }
    public void RemoveValidatingHandler(CancelEventHandler handler) { validatingHandlers -= handler; }
    public void AddCompletingHandler(CancelEventHandler handler) { completingHandlers += handler; }
    public void RemoveCompletingHandler(CancelEventHandler handler) { completingHandlers -= handler; }
}
