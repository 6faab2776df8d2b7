using System;
using System.Collections;

using ZenviNex;

/// <summary>
/// Hands a file to a service that shows a window of its own, such as the mail client: the owner
/// window and the name the file goes by are handed on with it.
/// </summary>
internal sealed class FileCommand : ClipboardCopyCommand
{
    private readonly IntPtr owner;
    private readonly string fileName;

    /// <param name="path">The file handed on.</param>
    /// <param name="owner">The window the service's window belongs to.</param>
    /// <param name="fileName">The name the file goes by (the document's).</param>
    public FileCommand(IQueryMatcher matcher, string path, string title, IntPtr owner, string fileName)
        : base(matcher, path, title)
    {
        this.owner = owner;
        this.fileName = fileName;
    }

    protected override bool OnEnsureContext(ICustomContext context)
    {
        IDictionary values = new Hashtable();
        values[StringTable.LookupString(-1936712121)] = owner;
        values[StringTable.LookupString(-1936712120)] = fileName;
        return SetContext(values);
    }
}
