/*
 * Queries the command's file set for its file name and, when the answer is a string, treats it as
 * a URI and queries again through a fresh loader, then raises the final result as a command
 * result.
 */
#region Using Directives

using System;

#endregion

internal sealed class OpenUriCommand : CommandBase2
{
    public OpenUriCommand(ImageDocument document, bool firstFlag, bool secondFlag) :
        base(document, firstFlag, secondFlag)
    {
    }

    protected override bool ExecuteCommands(ZenviNex.ICustomContext context)
    {
        object result = (object)null;

        IFileSet fileSet = this.GetFileSet();
        if (fileSet != null)
        {
            fileSet.Refresh();
            result = fileSet.Query(this.GetFileName(), 0, (IImageLoader)this.GetImageLoader(), new ItemCallback(this.HandleStarting), new ProcessCallback(this.HandleFinished));
            string @string = result as string;
            if (@string != null)
            {
                String s;
                IImageLoader loader = ContextFactory.CreateLoader();
                Uri uri = ZenviNex.ApplicationUtilities.CalculateUri(@string);
                // File URIs are queried by their local path, all others by the full URI text, each
                // through its own file set type.
                if (uri.IsFile)
                {
                    fileSet = new ResourceLoader2();
                    s = uri.LocalPath;
                }
                else
                {
                    fileSet = new FileResource2();
                    s = uri.ToString();
                }
                result = fileSet.Query((string)s, 0, (IImageLoader)loader, new ItemCallback(this.HandleStarting), new ProcessCallback(this.HandleFinished));
            }
        }
        // Raised on every call, with a null result when no file set exists.
        base.RaiseCommandResult(new ZenviNex.CommandResultEventArgs((ZenviNex.Command)this, result));
        return (bool)true;
    }
}
