#region Using Directives

using System;

#endregion

internal sealed class OpenUriCommand : CommandBase2
{
    public OpenUriCommand(ImageDocument document, bool firstFlag, bool secondFlag) :
        base(document, firstFlag, secondFlag)
    {
    }

    /// <summary>
    /// Queries the current file set. When the result is a string, it is resolved as a URI and
    /// queried again as a local path or a web address. The result is raised in either case.
    /// </summary>
    protected override bool Execute(ZenviNex.ICustomContext context)
    {
        object result = (object)null;

        IFileSet fileSet = this.lwe();
        if (fileSet != null)
        {
            fileSet.Refresh();
            result = fileSet.Query(this.baf(), 0, (IImageLoader)this.lwj(), new ItemCallback(this.__n3503d109035d36dedea46c29), new ProcessCallback(this.__n23f5c0c0db7dd201fad0d8e5));
            string @string = result as string;
            if (@string != null)
            {
                String s;
                IImageLoader loader = ContextFactory.CreateLoader();
                Uri uri = ZenviNex.ApplicationUtilities.CalculateUri(@string);
                // A file URI is opened through its local path, and any other scheme through the
                // full URI text.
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
                result = fileSet.Query((string)s, 0, (IImageLoader)loader, new ItemCallback(this.__n3503d109035d36dedea46c29), new ProcessCallback(this.__n23f5c0c0db7dd201fad0d8e5));
            }
        }
        base.__nc2281b1df6e106d57df3d504(new ZenviNex.CommandResultEventArgs((ZenviNex.Command)this, result));
        return (bool)true;
    }
}
