/// <summary>
/// BlockData only bundles a base offset with parallel offset and count arrays.
/// RarFolderEntryEnumerator walks a RarFolder's entries, skipping ones marked SplitBefore. When
/// those run out, it scans the owner's files through a RarFileEnumerator, and may continue into
/// another folder whose first such entry is solid.
/// </summary>
internal sealed class BlockData 
{
    public long BaseOffset;
    public long[] Offsets;
    public int[] Counts;
    public BlockData (long baseOffset, long[] offsets, int[] counts)
	{
        BaseOffset = baseOffset;
        Offsets = offsets;
        Counts = counts;
    }
}
internal sealed class RarFolderEntryEnumerator : System.Collections.IEnumerator, System.IDisposable
{
	private readonly SharpCabLib.Rar.RarFolder folder;
	private System.Collections.IEnumerator entryEnumerator;
	private RarFileEnumerator fileEnumerator;
	private bool disposed;

	public object Current
	{
		get
		{
			return this.entryEnumerator.Current;
		}
	}

	public bool MoveNext ()
	{
		if (this.MoveNextEntry ()) {
			return true;
		}
		// The file scan only runs once the current folder's entries are used up.
		while (this.fileEnumerator.MoveNext ()) {
			SharpCabLib.Rar.RarFile rarFile = this.fileEnumerator.Current as SharpCabLib.Rar.RarFile;
			if (rarFile == null)
				continue;
			System.Collections.IList list = rarFile.GetEntries ();
			if (list != null) {
				foreach (SharpCabLib.Rar.RarEntry rarEntry in list) {
					// Only the first non-SplitBefore entry in a file is checked. A non-solid one
					// ends enumeration; a solid one makes its folder's entries the new source.
					if (!rarEntry.SplitBefore) {
						if (!rarEntry.Solid) {
							return false;
						}
						this.entryEnumerator = rarEntry.Folder.GetEntries ().GetEnumerator ();
						return this.MoveNextEntry ();
					}
				}
			}
		}
		return false;
	}

	private bool MoveNextEntry ()
	{
		// This loop is what hides SplitBefore entries from Current.
		while (this.entryEnumerator.MoveNext ()) {
			SharpCabLib.Rar.RarEntry rarEntry = this.entryEnumerator.Current as SharpCabLib.Rar.RarEntry;
			if (!rarEntry.SplitBefore) {
				return true;
			}
		}
		return false;
	}

	public void Reset ()
	{
		this.fileEnumerator.Reset ();
		this.entryEnumerator = this.folder.GetEntries ().GetEnumerator ();
	}

	~RarFolderEntryEnumerator ()
	{
		this.Dispose2 (false);
	}

	public RarFolderEntryEnumerator (SharpCabLib.Rar.RarFolder e)
	{
		this.folder = e;
		this.fileEnumerator = new RarFileEnumerator (this.folder.Owner);
		// Reset calls fileEnumerator.Reset, so fileEnumerator must be assigned before this call.
		this.Reset ();
	}

	public void Dispose ()
	{
		this.Dispose2 (true);
		System.GC.SuppressFinalize (this);
	}

	protected void Dispose2 (bool e)
	{
		// The flag makes repeated Dispose or finalizer calls do nothing.
		if (!this.disposed) {
			if (this.fileEnumerator != null) {
				this.fileEnumerator.Dispose ();
				this.fileEnumerator = null;
			}
			this.entryEnumerator = null;
			this.disposed = true;
		}
	}
}
