/*
 * Presents the resources inside one executable image as browsable nodes, and every method that
 * reads the file opens a NativeModule on Name inside a using block, so no file handle is kept
 * between calls. Entries come from CreateItemList, and GetIndexOf, GetKeyOf, GetPathOf and
 * BuildEntryName derive an enum number, a display name, a label and an extraction file name from
 * each entry's TypeId and NameId, which count as numeric when they start with a prefix read from
 * StringTable. Query decodes one entry through DispatchByType and then notifies the session
 * listeners, while TryApply saves entries into a folder. A lazily built ResourceManager supplies
 * type display names and is dropped by Refresh or Dispose.
 */
using System;
using System.IO;
using System.Collections;
using System.Resources;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

/// <summary>
/// Represents the resources of a PE/COFF file as a set of browsable items.
/// </summary>
internal class ImageResource : IFileSet, IDisposable
{
    //-------------------------
    // Public Methods 
    //-------------------------

    public ImageResource( string name )
    {
        this.Name = name;
    }

    /// <summary>
    /// The subset is owned by this instance: ReleaseResources disposes it when Dispose is called.
    /// </summary>
    public ImageResource( IFileSet subset, string name )
    {
        this.subset = subset;
        this.Name = name;
    }

    /// <summary>
    /// Without this constructor or the next one, binaryType keeps its default enum value, which
    /// decides the branch GetRootPath takes.
    /// </summary>
    public ImageResource( string name, ZenviNex.BinaryType binaryType )
    {
        this.Name = name;
        this.binaryType = binaryType;
    }

    public ImageResource( IFileSet subset, string name, ZenviNex.BinaryType binaryType )
    {
        this.subset = subset;
        this.Name = name;
        this.binaryType = binaryType;
    }

    /// <summary>
    /// Builds the one-element array returned by GetFileNames; GetProperties uses the same table
    /// entry as its single key.
    /// </summary>
    static ImageResource()
    {
        ImageResource.fileNames = new string[] { StringTable.LookupString(-1936661973) };
    }

    /// <summary>
    /// The finalizer path passes false, so neither the resource manager nor the subset is touched
    /// during finalization.
    /// </summary>
    ~ImageResource()
    { ReleaseResources(false); }

    /// <summary>
    /// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
    /// delegate when combining.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSessionListener(SessionEventHandler handler)
    {
        this.sessionHandler = (SessionEventHandler)Delegate.Combine(this.sessionHandler, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSessionListener(SessionEventHandler handler)
    {
        this.sessionHandler = (SessionEventHandler)Delegate.Remove(this.sessionHandler, handler);
    }

    /// <summary>
    /// Gets the resource manager holding the display names of the resource types.
    /// </summary>
    protected ResourceManager GetResourceManager()
    {
        // Created on first use and cached; Refresh and Dispose clear it, so the next call builds a
        // new one.
        if (this.resourceManager == null)
        {
            this.resourceManager = ZenviNex.ApplicationUtilities.GetResourceManager(ResourceParser.ResourceName);
        }
        return this.resourceManager;
    }

    /// <summary>
    /// Opens the file and loads the specified resource from it.
    /// </summary>
    protected virtual object ExecuteOnTarget(ResourceEntry entry, int mode, IImageLoader loader, ItemCallback callback, ProcessCallback monitor)
    {
        object result;
        // The module is disposed as soon as the decoder returns, so any result must not depend on
        // the module staying open.
        using (NativeModule module = new NativeModule(this.Name))
        {
            result = this.DispatchByType(module, entry, mode, loader, callback, monitor);
        }
        return result;
    }

    /// <summary>
    /// Loads a resource, choosing the decoder by the resource type.
    /// </summary>
    protected virtual object DispatchByType(NativeModule module, ResourceEntry entry, int mode, IImageLoader loader, ItemCallback callback, ProcessCallback monitor)
    {
        // Stays -1 when the id is not numeric, which matches no case below.
        int typeId = -1;
        string id = entry.TypeId;

        // Mode -1 covers only cursor, bitmap and icon types; every other type, and any id without
        // the numeric prefix, goes to DecodeWithDefaultHandler.
        if (mode == -1)
        {
            if (id.StartsWith(StringTable.LookupString(-1936369420)))
            {
                try
                {
                    // Parses everything after the first character; an empty or non-numeric
                    // remainder throws, is swallowed, and leaves typeId at -1.
                    typeId = Convert.ToInt32(id.Substring(1));
                }
                catch { }

                switch (typeId)
                {
                    case (int)ZenviNex.ResourceTypes.rtGroupCursor:
                        return module.GetCursorResourceWithOptions(entry, loader, callback, monitor);

                    case (int)ZenviNex.ResourceTypes.rtAniCursor:
                        return module.GetCursorResource(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtBitmap:
                        return module.LoadBitmapData(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtGroupIcon:
                        return module.GetIconResourceWithOptions(entry, loader, callback, monitor);

                    case (int)ZenviNex.ResourceTypes.rtAniIcon:
                        return module.GetAnimatedIconResource(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtCursor:
                        return module.LoadCursorData(entry, loader, callback, monitor);

                    case (int)ZenviNex.ResourceTypes.rtIcon:
                        return module.LoadIconData(entry, loader, callback, monitor);
                }
            }

            return module.DecodeWithDefaultHandler(entry, loader, callback);
        }

        // Mode 0 decodes every known type into a viewable form; here a prefixed id that fails to
        // parse reaches the default case, not DecodeResource.
        if (mode == 0)
        {
            if (id.StartsWith(StringTable.LookupString(-1936369420)))
            {
                try
                {
                    typeId = Convert.ToInt32(id.Substring(1));
                }
                catch { }

                switch (typeId)
                {
                    case (int)ZenviNex.ResourceTypes.rtGroupCursor:
                        return module.GetCursorResourceWithOptions(entry, loader, callback, monitor);

                    case (int)ZenviNex.ResourceTypes.rtAniCursor:
                        return module.GetCursorResource(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtBitmap:
                        return module.LoadBitmapData(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtGroupIcon:
                        return module.GetIconResourceWithOptions(entry, loader, callback, monitor);

                    case (int)ZenviNex.ResourceTypes.rtAniIcon:
                        return module.GetAnimatedIconResource(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtCursor:
                        return module.LoadCursorData(entry, loader, callback, monitor);

                    case (int)ZenviNex.ResourceTypes.rtIcon:
                        return module.LoadIconData(entry, loader, callback, monitor);

                    case (int)ZenviNex.ResourceTypes.rtMenu:
                        return module.DecodeStringWithEncoding(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtFontDir:
                        return module.DecodeFontDirectory(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtAccelerator:
                        return module.DecodeResourceStringWithOptions(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtVersion:
                        return module.DecodeResourceString(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtDialog:
                        return module.LoadDialogPreview(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtHTML:
                        return module.DecodeStringResource(entry, loader, callback);

                    case (int)ZenviNex.ResourceTypes.rtString:
                        return module.DecodeCodePageText(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtMessageTable:
                        return module.DecodeUnicodeText(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtManifest:
                        return module.CreateTextPayload(entry, loader);

                    case (int)ZenviNex.ResourceTypes.rtFont:
                    case (int)ZenviNex.ResourceTypes.rtRCData:
                    case (int)ZenviNex.ResourceTypes.rtDlgInclude:
                    case (int)ZenviNex.ResourceTypes.rtPlugPlay:
                    case (int)ZenviNex.ResourceTypes.rtVXD:
                        return module.DecodeIntResource(entry, loader, callback);

                    default:
                        // Also reached for numeric ids that are not members of ResourceTypes.
                        return module.DecodeResourceWithHandler(entry, loader, callback);
                }
            }

            // Used only when the type id lacks the numeric prefix, that is, for named resource
            // types.
            return module.DecodeResource(entry, loader, callback);
        }

        // Any mode other than -1 or 0 is handed on to CreateResourceBytes unchanged.
        return module.CreateResourceBytes(entry, mode);
    }

    /// <summary>
    /// Translates an array of ResourceTypes into an array of style resource
    /// names appropriate for a call to LoadResource
    /// </summary>
    public static string[] FormatTypeNames(ZenviNex.ResourceTypes[] types)
    {
        string[] names = new string[types.Length];
        for (int i = 0; i < types.Length; i++)
        {
            // Format "d" writes the enum's underlying number, so a member whose value is 5 becomes
            // "#5".
            names[i] = String.Format("#{0}", types[i].ToString("d"));
        }
        return names;
    }

    /// <summary>
    /// Returns the resource entries of this PE/COFF file that match the given types.
    /// </summary>
    public System.Collections.ICollection GetMatching(string[] types)
    {
        return this.CreateItemList(types);
    }

    /// <summary>
    /// Retrieves the resource entries of the given types in this PE/COFF file.
    /// </summary>
    protected virtual System.Collections.IList CreateItemList(string[] types)
    {
        System.Collections.IList theIdSet;
        // The returned list is built before the module is closed, so the entries outlive the open
        // file.
        using (NativeModule module = new NativeModule(this.Name))
        {
            theIdSet = module.BuildEntries(types);
        }
        return theIdSet;
    }

    /// <summary>
    /// Gets the enum type associated with the object
    /// </summary>
    /// <param name="node">Object value, which is a resource type key essentially</param>
    /// <returns>Corresponding enum type</returns>
    public int GetIndexOf(object node)
    {
        if (node == null)
        {
            return -1;
        }

        // Throws InvalidCastException when node is not a ResourceEntry; only null is handled.
        ResourceEntry key = (ResourceEntry)node;

        string id = key.TypeId;

        // Returns the parsed number only when it is a defined ResourceTypes member; a parse
        // failure or an undefined number falls through.
        if (id.StartsWith(StringTable.LookupString(-1936369420)))
        {
            try
            {
                int num = Convert.ToInt32(id.Substring(1));

                if (Enum.IsDefined(typeof(ZenviNex.ResourceTypes), num))
                {
                    return num;
                }
            }
            catch { }
        }

        // Zero stands for named types and for numeric types outside the enum, so callers can tell
        // them apart from the -1 returned for null.
        return 0;
    }

    /// <summary>
    /// Gets the display name of a node's resource type
    /// </summary>
    /// <param name="node">Object value to enumerate</param>
    /// <returns>String representation of enum value</returns>
    public string GetKeyOf(object node)
    {
        if (node == null)
        {
            return null;
        }

        ResourceEntry key = (ResourceEntry)node;

        string id = key.TypeId;

        if (id.StartsWith(StringTable.LookupString(-1936369420)))
        {
            try
            {
                int num = Convert.ToInt32(id.Substring(1));

                // Turns the number into an enum name string that serves as the lookup key in the
                // resource manager.
                string key_string = System.Enum.Format(typeof(ZenviNex.ResourceTypes), num, StringTable.LookupString(-1936510524));

                id = GetResourceManager().GetString(key_string);

                // With no localized text, the enum key string itself is shown rather than the raw
                // id.
                if (id == null)
                {
                    return key_string;
                }
            }
            catch { }
        }

        // Reached with the raw TypeId for named types or when parsing or the lookup threw, since
        // id is only reassigned after a successful GetString call.
        return id;
    }

    /// <summary>
    /// Gets a node's string representation
    /// </summary>
    /// <param name="node">Object value to enumerate</param>
    /// <returns>String representation of the node</returns>
    public string GetPathOf(object node)
    {
        if (node == null)
        {
            return null;
        }

        ResourceEntry key = (ResourceEntry)node;

        string name = key.NameId;

        // Numeric names are shown with the type's display name and the number; if anything inside
        // throws, the method falls back to the plain name below.
        if (name.StartsWith(StringTable.LookupString(-1936369420)))
        {
            try
            {
                int num = Convert.ToInt32(name.Substring(1));

                string id = key.TypeId;

                if (id.StartsWith(StringTable.LookupString(-1936369420)))
                {
                    try
                    {
                        int typeNum = Convert.ToInt32(id.Substring(1));

                        string key_string = System.Enum.Format(typeof(ZenviNex.ResourceTypes), typeNum, StringTable.LookupString(-1936510524));

                        id = GetResourceManager().GetString(key_string);
                    }
                    catch { }
                }

                // A language of zero means no culture part, so the shorter format string is used;
                // otherwise the culture from ResourceParser is added as a third argument.
                if (key.WordLanguage == 0)
                {
                    return (String.Format(StringTable.LookupString(-1936629869), id, num));
                }
                else
                {
                    return (String.Format(StringTable.LookupString(-1936370621), id, num, ResourceParser.GetCultureByLcid(key.WordLanguage)));
                }
            }
            catch { }
        }

        // Named resources keep their name, with the culture appended only when a language is set.
        if (key.WordLanguage == 0)
        {
            return name;
        }

        return (String.Format(StringTable.LookupString(-1936658114), name, ResourceParser.GetCultureByLcid(key.WordLanguage)));
    }

    /// <summary>
    /// Returns the file name used for an entry when it is extracted
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string BuildEntryName(ResourceEntry key)
    {
        string name = key.NameId;

        if (name.StartsWith(StringTable.LookupString(-1936369420)))
        {
            try
            {
                int num1 = Convert.ToInt32(name.Substring(1));

                string resName = key.TypeId;
                string langName = null;

                if (resName.StartsWith(StringTable.LookupString(-1936369420)))
                {
                    try
                    {
                        int num2 = Convert.ToInt32(resName.Substring(1));

                        // Picks a file-name suffix by type group; cursor and group cursor share
                        // one, icon and group icon share another, and any type not listed leaves
                        // langName null.
                        switch (num2)
                        {
                            case (int)ZenviNex.ResourceTypes.rtCursor:
                            case (int)ZenviNex.ResourceTypes.rtGroupCursor:
                                langName = StringTable.LookupString(-1936469487);
                                break;

                            case (int)ZenviNex.ResourceTypes.rtBitmap:
                                langName = StringTable.LookupString(-1936469443);
                                break;

                            case (int)ZenviNex.ResourceTypes.rtIcon:
                            case (int)ZenviNex.ResourceTypes.rtGroupIcon:
                                langName = StringTable.LookupString(-1936511483);
                                break;

                            case (int)ZenviNex.ResourceTypes.rtMenu:
                            case (int)ZenviNex.ResourceTypes.rtDialog:
                            case (int)ZenviNex.ResourceTypes.rtString:
                            case (int)ZenviNex.ResourceTypes.rtAccelerator:
                            case (int)ZenviNex.ResourceTypes.rtVersion:
                                langName = StringTable.LookupString(-1936377485);
                                break;

                            case (int)ZenviNex.ResourceTypes.rtMessageTable:
                                langName = StringTable.LookupString(-1936377491);
                                break;
                        }

                        // The type part of the file name uses the localized display name, like
                        // GetKeyOf.
                        string key_string = System.Enum.Format(typeof(ZenviNex.ResourceTypes), num2, StringTable.LookupString(-1936510524));

                        resName = GetResourceManager().GetString(key_string);
                    }
                    catch { }
                }

                if (key.WordLanguage == 0)
                {
                    return String.Format(StringTable.LookupString(-1936370593), resName, num1, langName);
                }
                else
                {
                    return (String.Format(StringTable.LookupString(-1936370580), resName, num1, ResourceParser.GetCultureByLcid(key.WordLanguage), langName));
                }
            }
            catch { }
        }

        // Named resources lose their surrounding quotes before use as a file name.
        name = FileUtilities.TrimQuotes(name);

        if (key.WordLanguage == 0)
        {
            return name;
        }

        return String.Format(StringTable.LookupString(-1936658114), name, ResourceParser.GetCultureByLcid(key.WordLanguage));
    }

    /// <summary>
    /// Returns the file name followed by the node's string representation
    /// </summary>
    public string GetNameOf(object node)
    {
        using (StringWriter writer = new StringWriter())
        {
            // With Name set and a null node, only the file name is written; with Name null, a null
            // node gives an empty string.
            if (this.Name != null)
            {
                writer.Write(this.Name);
                if (node != null)
                {
                    // The looked-up string is a format string whose single argument is the node's
                    // path.
                    writer.Write(StringTable.LookupString(-1936497281), GetPathOf(node));
                }
            }
            else
            {
                writer.Write(GetPathOf(node));
            }
            return writer.ToString();
        }
    }

    /// <summary>
    /// Loads the resource of an entry and notifies the session listeners.
    /// </summary>
    public object Query(object node, int mode, IImageLoader loader, ItemCallback callback, ProcessCallback monitor)
    {
        if (node == null)
        {
            return null;
        }

        ResourceEntry entry = (ResourceEntry)node;

        // Decoding runs before the listeners are notified, so they always receive the finished
        // result, which may be null.
        object result = this.ExecuteOnTarget(entry, mode, loader, callback, monitor);

        if (this.sessionHandler != null)
        {
            // Listeners get the original node and the result; an exception from a listener
            // propagates to the caller after decoding has finished.
            this.sessionHandler(this, new KeyValueEventArgs(node, result));
        }

        return result;
    }

    public object GetSource()
    {
        return this.Name;
    }

    public string GetName()
    {
        return this.Name;
    }

    public void SetName(string name)
    {
        this.Name = name;
    }

    public IFileSet GetSubset()
    {
        return this.subset;
    }

    public bool IsEmpty()
    {
        return this.subset != null;
    }

    public IFileSet Filter(object node, ItemCallback callback, ProcessCallback monitor)
    {
        return null;
    }

    /// <summary>
    /// Extracts the given entries from this PE/COFF file into a folder.
    /// </summary>
    public virtual bool TryApply(System.Collections.ICollection entries, string folder, ItemCallback callback, ProcessCallback monitor)
    {
        bool result;
        using (NativeModule module = new NativeModule(this.Name))
        {
            result = ExtractItemsTo(module, entries, folder, callback, monitor);
        }
        return result;
    }

    /// <summary>
    /// Saves each entry to a file in the folder, asking the callback first.
    /// </summary>
    protected bool ExtractItemsTo(NativeModule module, System.Collections.ICollection entries, string folder, ItemCallback callback, ProcessCallback monitor)
    {
        bool cancel = false;

        // Each element is cast to ResourceEntry by the foreach, so a collection holding other
        // types throws.
        foreach (ResourceEntry entry in entries)
        {
            bool save = true;

            string path = Path.Combine(folder, BuildEntryName(entry));

            // Entries whose name resolves outside the folder are skipped without notice and do not
            // stop the loop.
            if (!IsWithinFolder(folder, path))
            {
                continue;
            }

            if (callback != null)
            {
                FileEventArgs args = new FileEventArgs(path);
                callback(args);
                // The callback may decline this one file with save or stop the whole run with
                // Cancel.
                save = args.ShouldContinue();
                cancel = args.Cancel;
            }

            // A failed save ends the run at once with false, and later entries are not attempted.
            if (save && !module.SaveResource(entry, path, folder, monitor))
            {
                return false;
            }

            // Cancel is checked after saving, so the entry for which the callback asked to cancel
            // is still saved when save is true.
            if (cancel)
            {
                return false;
            }
        }

        // An empty collection also returns true.
        return true;
    }

    private static bool IsWithinFolder(string folder, string path)
    {
        try
        {
            // An empty or null folder means the current directory; the trailing separator keeps a
            // sibling such as C:\outside from passing as inside C:\out\.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(path);
            // For example folder C:\out and name ..\x give C:\x, which does not start with C:\out\
            // and is rejected; the comparison ignores case.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            // Any path error, such as invalid characters, counts as outside the folder.
            return false;
        }
    }

    public string[] GetFileNames()
    {
        return ImageResource.fileNames;
    }

    public System.Collections.IDictionary GetProperties(object node)
    {
        if (node == null)
        {
            return null;
        }

        System.Collections.IDictionary properties = new Hashtable();
        // Only the type display name from GetKeyOf is exposed as a property.
        properties[StringTable.LookupString(-1936661973)] = GetKeyOf(node);
        return properties;
    }

    protected virtual void ReleaseResources(bool itIsSafeToAlsoFreeManagedObjects)
    {
        //
        // Clean up
        //
        if (!this.disposed)
        {
            // Managed objects and the subset are released only on the Dispose path, never from the
            // finalizer.
            if (itIsSafeToAlsoFreeManagedObjects)
            {
                this.ReleaseManagedResources();
                if (this.subset != null)
                {
                    this.subset.Dispose();
                }
            }
            // The flag makes repeated Dispose calls, and the finalizer after Dispose, do nothing.
            this.disposed = true;
        }
    }

    protected virtual void ReleaseManagedResources()
    {
        if (this.resourceManager != null)
        {
            // Frees the resource sets held by the manager; clearing the field lets
            // GetResourceManager rebuild it later.
            this.resourceManager.ReleaseAllResources();
            this.resourceManager = null;
        }
    }

    public void Refresh()
    {
        // Only the cached display names are dropped; the entries themselves are read again from
        // the file on each call anyway.
        this.ReleaseManagedResources();
    }

    public void Dispose()
    {
        this.ReleaseResources(true);
        // Finalization is suppressed because the managed cleanup has already run.
        GC.SuppressFinalize(this);
    }

    public override string ToString()
    {
        return this.Name;
    }

    public string GetRootPath()
    {
        // PE32 and PE64 each get their own root string; any other value, including the default
        // left by the first two constructors, gets the third.
        ZenviNex.BinaryType type = this.binaryType;

        if (type == ZenviNex.BinaryType.PE32)
        {
            return StringTable.LookupString(-1936370681);
        }
        if (type == ZenviNex.BinaryType.PE64)
        {
            return StringTable.LookupString(-1936370634);
        }
        return StringTable.LookupString(-1936369199);
    }

    public object GetOwner()
    {
        return null;
    }

    public int GetCount()
    {
        return 3;
    }

    //-------------------------
    // Protected Fields 
    //-------------------------
    private static readonly string[] fileNames;
    /// <summary>
    /// The image path, opened by every NativeModule created here and returned by GetSource, GetName
    /// and ToString.
    /// </summary>
    protected string Name;
    private readonly IFileSet subset;
    private readonly ZenviNex.BinaryType binaryType;
    /// <summary>
    /// Cache of the type display-name resources; null until first use and after Refresh.
    /// </summary>
    private ResourceManager resourceManager;
    private bool disposed;
    /// <summary>
    /// Multicast delegate of session listeners, changed only under the instance lock.
    /// </summary>
    private SessionEventHandler sessionHandler;
}
