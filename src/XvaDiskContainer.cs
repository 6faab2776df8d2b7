/*
 * Exposes the disks inside an XVA virtual machine export as items that can be listed, queried,
 * described and exported to dynamic VHD files. The machine is opened from a file path or, when a
 * parent set is given, from the stream the parent returns for the stored key. It is opened in the
 * constructor and cached in a field. Refresh or Dispose releases it, and GetMachine reopens it on
 * demand. Listing produces DiskInfo handles carrying each disk's uuid, which other members read
 * back to find or describe that disk. Export runs disk by disk through item and progress callbacks
 * that can skip a disk or stop the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;

using DiscUtils;
using DiscUtils.Streams;
using DiscUtils.Xva;
using ZenviNex;




internal sealed class XvaDiskContainer : IFileSet, IDisposable
{

    /// <summary>
    /// Handle returned for each listed disk, holding a snapshot of the disk's identity and size
    /// taken when the list was built.
    /// </summary>
    private sealed class DiskInfo
    {

        public readonly int index;

        public int signature;

        public string displayName;

        public string uuid;

        public long capacity;

        public DiskInfo(int index)
        {

            this.index = index;

        }

        /// <summary>
        /// Falls back to the list position when the disk has no display name, so GetPathOf never
        /// yields null for a DiskInfo.
        /// </summary>
        public override string ToString()
        {

            if (this.displayName == null)
            {

                return this.index.ToString();

            }
            else
            {

                return this.displayName;

            }

        }

    }

    /// <summary>
    /// Matches items of a caller's collection against one disk uuid, so TryApply can tell whether
    /// that disk was selected.
    /// </summary>
    private sealed class UuidPredicate : IPredicate
    {

        private readonly string uuid;

        private readonly CompareInfo compareInfo = CultureInfo.InvariantCulture.CompareInfo;

        public UuidPredicate(string uuid)
        {

            this.uuid = uuid;
        }

        public bool Evaluate(object x)
        {

            XvaDiskContainer.DiskInfo diskInfo = x as DiskInfo;

            if (diskInfo != null)
            {

                // Invariant-culture comparison returns 0 for equal strings and also when both
                // uuids are null; anything that is not a DiskInfo never matches.
                if (this.compareInfo.Compare(this.uuid, diskInfo.uuid) == 0)
                {

                    return true;

                }

            }

            return false;
        }

    }

    #region ConstantsAndStatic
	/// <summary>
	/// Property keys reported by GetFileNames and used, in this order, by GetProperties: index 0
	/// holds the uuid and index 1 the capacity.
	/// </summary>
	private static readonly string[] propertyNames;

    static XvaDiskContainer()
    {
        
        string[] names = new string[2];

        names[0] = "UniqueID";

        names[1] = "Capacity";

        

        propertyNames = names;
    }

    #endregion

    /// <summary>
    /// Set when the machine is read through another set; filePath then holds the key passed to that
    /// parent's Query rather than a disk path.
    /// </summary>
    private readonly IFileSet parent;

    private readonly ItemCallback itemCallback;

    private readonly ProcessCallback processCallback;

    #region NonPublicFields

    /// <summary>
    /// Cached open machine; null until opened, and again after ReleaseMachine.
    /// </summary>
    private DiscUtils.Xva.VirtualMachine virtualMachine;

    private string filePath;

    private bool disposed;

    #endregion

    private SessionEventHandler sessionHandler;

    #region Constructors

    /// <summary>
    /// Opens the XVA file at this path immediately, so a missing or unreadable file fails here
    /// rather than on first use.
    /// </summary>
    public XvaDiskContainer(string file)
	{

        this.filePath = file;

        this.LoadMachine();
	}

    /// <summary>
    /// The uuid is stored as filePath and later handed to parent.Query to obtain the XVA stream.
    /// </summary>
    public XvaDiskContainer(IFileSet parent, string uuid)
    {

        this.parent = parent;

        this.filePath = uuid;

        this.LoadMachine();
    }

    public XvaDiskContainer(IFileSet parent, string uuid, ItemCallback itemCallback, ProcessCallback progressCallback)
    {

        this.parent = parent;

        this.filePath = uuid;

        this.itemCallback = itemCallback;

        this.processCallback = progressCallback;

        this.LoadMachine();
    }
    #endregion

    /// <summary>
    /// Synchronized instance methods lock on this object, so concurrent add and remove calls cannot
    /// lose a delegate from the combined handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSessionListener(SessionEventHandler value)
    {

        this.sessionHandler = (SessionEventHandler)Delegate.Combine(this.sessionHandler, value);

    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSessionListener(SessionEventHandler value)
    {

        this.sessionHandler = (SessionEventHandler)Delegate.Remove(this.sessionHandler, value);
    }

    /// <summary>
    /// The finalizer passes false, so it neither releases the machine nor disposes the parent; it
    /// only marks the object disposed.
    /// </summary>
    ~XvaDiskContainer()
    {

        this.Dispose(false);
    }

    #region ResourceManager
    /// <summary>
    /// Scans the machine's disks in order and wraps the first one whose uuid equals name; returns
    /// null when nothing matches or the machine cannot be opened.
    /// </summary>
    private object FindDisk(string name, string typename, int language_id, IImageLoader resourceset, ItemCallback itemCallback, ProcessCallback progressCallback)
    {

        DiscUtils.Xva.VirtualMachine machine = this.GetMachine();

        if (machine == null)
        {

            return null;
        }

        foreach (DiscUtils.Xva.Disk d in machine.Disks)
        {

            if (name == d.Uuid)
            {

                return new DiskImageAdapter(d,typename,language_id);
            }

        }
        return null;
    }
    #endregion

    #region IResourceContainer Members
    /// <summary>
    /// The requested types are passed on but not used for filtering: every disk of the machine is
    /// listed.
    /// </summary>
    public ICollection GetMatching(string[] resourceTypes)
    {
        return GetDiskList(resourceTypes);
    }

    private IList GetDiskList(string[] patterns)
    {

        DiscUtils.Xva.VirtualMachine machine = this.GetMachine();

        if (machine == null)
        {

            return null;
        }

        // Indices follow enumeration order from zero, so the first disk gets 0 and a nameless disk
        // shows as "0".
        int x = 0;

        IList list = new System.Collections.ArrayList();

        foreach (DiscUtils.Xva.Disk d in machine.Disks)
        {

            list.Add(CreateDiskInfo(x++,d));
        }

        return list;
    }

    public String GetPathOf(object handleID)
    {
		if (handleID == null)
		{
			return string.Empty;
		}
        return handleID.ToString();
    }

    /// <summary>
    /// Returns null for anything other than a DiskInfo, including plain uuid strings.
    /// </summary>
    public String GetKeyOf(object handleID)
    {

        XvaDiskContainer.DiskInfo diskInfo = handleID as DiskInfo;

        if (diskInfo == null)
        {

            return null;

        }

        return diskInfo.uuid;
    }

    /// <summary>
    /// Accepts either a DiskInfo or any object whose ToString is a uuid, such as a string key.
    /// </summary>
    public Object Query(object handleID, int language_id, IImageLoader resourceset, ItemCallback itemCallback, ProcessCallback progressCallback)
    {

        if (handleID == null)
        {

            return null;
        }

        string uuid;

        DiskInfo sdi = handleID as DiskInfo;

        if (sdi == null)
        {

            uuid = handleID.ToString();

        }
        else
        {

            uuid = sdi.uuid;

        }

        // The second argument is the handle's display text: a DiskInfo yields its display name or
        // its index.
        object handle = this.FindDisk(uuid, this.GetPathOf(handleID), language_id, resourceset, itemCallback, progressCallback);

        // Listeners are told about every lookup, including ones that found no disk and return
        // null.
        if (this.sessionHandler != null)
        {

            this.sessionHandler(this, new KeyValueEventArgs(handleID, handle));
        }

        return handle;
    }

    #endregion

    #region OtherIResourceWriter
    /// <summary>
    /// Joins the container path and the item text with a backslash, for example filePath "vm.xva"
    /// and a disk named "sys" give "vm.xva\sys"; with no handle only the path is written.
    /// </summary>
    public string GetNameOf(object handleID)
    {

        using (System.IO.StringWriter sw = new StringWriter())
        {
            if (this.filePath == null)
            {

                sw.Write(this.GetPathOf(handleID));

            }
            else
            {
                sw.Write(this.filePath);

                if (handleID != null)
                {

                    sw.Write(@"\{0}", this.GetPathOf(handleID));

                }

            }

            return sw.ToString();
        }
        
    }

    public int GetIndexOf(object handleID)
    {

        return 49;
    }
    #endregion

    #region OtherIResourceWriter
    /// <summary>
    /// Exports each selected disk of the machine as a VHD into the destination directory. Returns
    /// false if the machine cannot be opened, an export reports stop, or the item callback cancels;
    /// otherwise it returns true, even when no disk was selected.
    /// </summary>
    public bool TryApply(System.Collections.ICollection resourceList, string destinationDirectory, ItemCallback itemCallback, ProcessCallback progressCallback)
    {
        bool ok = false;

        bool cancelled = false;

        DiscUtils.Xva.VirtualMachine vdsk = this.GetMachine();

        if(vdsk == null)
        {

            return false;
        }

        foreach (DiscUtils.Xva.Disk d in vdsk.Disks)
        {

            // A disk counts as selected when any DiskInfo in resourceList carries the same uuid.
            if (ZenviNex.CollectionUtilities.Find(resourceList, new XvaDiskContainer.UuidPredicate(d.Uuid)) != null)
            {

                ok = true;

                // GetFileName strips any directory part from the display name, keeping the output
                // inside destinationDirectory.
                string filePath = System.IO.Path.Combine(destinationDirectory, System.IO.Path.GetFileName(d.DisplayName + ".vhd"));


                if (itemCallback != null)
                {
                    FileEventArgs args = new FileEventArgs(filePath);

                    itemCallback(args);

                    // The item callback can skip only this disk (ShouldContinue false) and,
                    // separately, cancel the run after it.
                    ok = args.ShouldContinue();

                    cancelled = args.Cancel;
                }

                if (ok)
                {
                    

                    if (!XvaDiskContainer.ExportDisk(d, filePath, progressCallback))
                    {

                        return false;

                    }

                }

                // Cancel is checked after the export, so a disk whose callback both continues and
                // cancels is still written before the run stops.
                if (cancelled)
                {

                    return false;

                }

            }

        }

        return true;
    }

    /// <summary>
    /// Copies one disk into a new dynamic VHD of the same capacity and geometry. The progress
    /// callback is called before and after the copy. The returned value is the negation of the
    /// final Cancel flag, so a copy error alone does not stop TryApply.
    /// </summary>
    private static bool ExportDisk(VirtualDisk disk, string newfilepath, ProcessCallback progressIndicationCallback)
    {

        bool goOn = true;

        bool ok = true;

        ExtractionProgress progress = new ExtractionProgress(newfilepath);

        // If the first callback says not to continue, no file is touched and only the Cancel flag
        // decides the result.
        if (progressIndicationCallback != null)
        {

            progressIndicationCallback(progress);

            ok = progress.ShouldContinue();

            goOn = !progress.Cancel;
        }

        if (ok)
		{
			try
			{
			
				
                progress.SetCancelled(true);
                
                using (System.IO.Stream stream = disk.Content)
                {

                    // Any existing file at the target is removed before File.Create writes the new
                    // VHD.
                    FileUtilities.DeleteFileIfExists(newfilepath);

                    // create virtual disk file
                    using (DiscUtils.VirtualDisk virtualDisk = DiscUtils.Vhd.Disk.InitializeDynamic(System.IO.File.Create(newfilepath), Ownership.Dispose, disk.Capacity, disk.Geometry))
                    {

                        using (System.IO.Stream virtualDiskContent = virtualDisk.Content)
                        {
                            
                            // The copier reports through the same progress object and callback and
                            // returns false when the copy was stopped.
                            StreamCopier ss = new StreamCopier(stream);
                            //source=stream,destination=virtualDiskContent

                            ok = ss.CopyTo(virtualDiskContent, progress, progressIndicationCallback);

                        }
                    }

                }

                // On success the reported byte count is the size of the finished VHD file, not the
                // amount of disk data copied.
                if (ok)
                {


                    progress.SetBytesDone(new FileInfo(newfilepath).Length);

                    progress.SetFinished(true);

                }
                else
                {
                    // A stopped copy leaves no partial VHD behind.
                    FileUtilities.DeleteFileIfExists(newfilepath);
                }

			}
			catch (Exception ex)
			{


                
				// Errors from opening, creating or copying are recorded on the progress object
				// instead of propagating; the finally block then reports them.
				progress.SetError(ex);
                
			}
			finally
            {

                if (progressIndicationCallback != null)
                {

                    progressIndicationCallback(progress);

                    ok = progress.ShouldContinue();

                    goOn = !progress.Cancel ;
                }

            }

        }

        return goOn;
        
    }
    #endregion

    #region OwnStuff

    #region Implementation

    public string[] GetFileNames()
    {

        return XvaDiskContainer.propertyNames;
    }

    /// <summary>
    /// Returns null for non-DiskInfo handles; otherwise maps the uuid and the capacity, formatted
    /// with a format string taken from the string table.
    /// </summary>
    public IDictionary GetProperties(object handleID)
    {

        XvaDiskContainer.DiskInfo sdi = handleID as DiskInfo;

        if (sdi == null)
        {

            return null;
        }

        IDictionary pts = new Hashtable();

        

        pts[XvaDiskContainer.propertyNames[0]] = sdi.uuid;

        pts[XvaDiskContainer.propertyNames[1]] = sdi.capacity.ToString(StringTable.LookupString(-1936661954));

        return pts;
    }
    #endregion
    #endregion

    #region Helpers

    /// <summary>
    /// Only an explicit Dispose releases the machine and the parent, which this container therefore
    /// owns; repeated calls do nothing.
    /// </summary>
    private void Dispose(bool disposing)
    {

        if (!this.disposed)
        {


            if (disposing)
            {

                this.ReleaseMachine();

                if (this.parent != null)
                {

                    this.parent.Dispose();
                }

            }

            this.disposed = true;
        }
    }

    private void ReleaseMachine()
    {

        if (this.virtualMachine != null)
        {

            this.virtualMachine.Dispose();

            this.virtualMachine = null;

        }
    }

    /// <summary>
    /// Copies the values out of the DiscUtils disk, so the handle stays usable after the machine is
    /// released.
    /// </summary>
    private static DiskInfo CreateDiskInfo(int index, DiscUtils.Xva.Disk localDisk)
    {

        XvaDiskContainer.DiskInfo sdi = new DiskInfo(index);

        sdi.displayName = localDisk.DisplayName;

        sdi.uuid = localDisk.Uuid;

        sdi.capacity = ((VirtualDisk)localDisk).Capacity;

        

        sdi.signature = ((VirtualDisk)localDisk).Signature;

        return sdi;
    }

    private void LoadMachine()
    {

            this.virtualMachine = this.OpenMachine();

    }

    /// <summary>
    /// With a parent, the machine is built from the parent's stream for the stored key, or is null
    /// when the parent gives no stream source. Without one, the file is opened read-only. In both
    /// cases the machine takes ownership of the stream.
    /// </summary>
    private DiscUtils.Xva.VirtualMachine OpenMachine()
    {

        if (this.parent != null)
        {

            IFileSet ws = this.parent;

            IStreamSource rhs = ws.Query(this.filePath, 0, null, this.itemCallback, this.processCallback) as IStreamSource;

            if (rhs != null)
            {

                return new DiscUtils.Xva.VirtualMachine(rhs.OpenStream(), Ownership.Dispose);
                
            }

            return null;

        }

        return new DiscUtils.Xva.VirtualMachine(System.IO.File.OpenRead(this.filePath), Ownership.Dispose);

    }


    #endregion

    /// <summary>
    /// Returns a child set scoped to one listed disk; any handle that is not a DiskInfo gives null.
    /// </summary>
    public IFileSet Filter(object relativeResourceHandle, ItemCallback itemCallback, ProcessCallback progressCallback)
    {
        if (relativeResourceHandle == null)
        {
            return null;
        }
        DiskInfo diskInfo = relativeResourceHandle as DiskInfo;
        if (diskInfo == null)
        {
            return null;
        }
        return new ChildDiskContainer(this, diskInfo.displayName, diskInfo.uuid, itemCallback, progressCallback);
    }

    public object GetSource()
    {

        return this.filePath;
    }

    public override string ToString()
    {

        return this.filePath;
    }

    public IFileSet GetSubset()
    {

        return this.parent;
    }

    public string GetFilePath()
    {

        return this.filePath;
    }

    public void SetFilePath(string value)
    {

        this.filePath = value;
    }

    /// <summary>
    /// Lazily reopens the machine after Refresh or a failed open; it can still return null when the
    /// parent provides no stream.
    /// </summary>
    public DiscUtils.Xva.VirtualMachine GetMachine()
    {

        if (this.virtualMachine == null)
        {

            this.virtualMachine = this.OpenMachine();

        }

        return this.virtualMachine;
    }

    public bool IsEmpty()
    {

        return this.parent != null;

    }

    public void Refresh()
    {



        // Only drops the cached machine; the next GetMachine call reads the source again.
        this.ReleaseMachine();
    }

    #region IDisposable Members

    /// <summary>
    /// Finalization is suppressed because the finalizer has nothing left to do once resources are
    /// released here.
    /// </summary>
    public void Dispose()
    {
        this.Dispose(true);

        GC.SuppressFinalize(this);
    }

    #endregion


    public string GetRootPath()
    {
        return @"XVA file";
    }

    public object GetOwner()
    {
        return @"{5AC7521F-19E6-4AA7-A941-C4A69A4F8D17}";
    }

    public int GetCount()
    {

        return 12;
    }
}
