/*
 * Exposes a PPMd file as a browsable archive. Search lists the folders and files one level below a
 * path, GetMetadata and ListEntries supply the values shown for each item, and Run and TryRun
 * decompress entries. Entries are wrapped in the private ArchiveItem class, which Search builds
 * and the other methods read back by name. ExtractDirectory and ExtractEntry report each step to
 * the item and progress callbacks, let them skip or cancel, and refuse any entry whose path
 * resolves outside the target folder. After Close the file field is null, and the methods that
 * read it return null or false.
 */
using System;
using System.Collections;
using System.IO;

using SharpCabLib.Ppmd;

#region Classes

/// <summary>
/// Represents a PPMd archive file.
/// </summary>
internal sealed class PpmdArchive : ArchiveBase
{
	/// <summary>
	/// Close sets this to null, and each method that reads it checks for null first.
	/// </summary>
	private SharpCabLib.Ppmd.PpmdFile ppmdFile;
	private string name;

	public PpmdArchive(string fileName) 
	{
		this.name = fileName;
		this.ppmdFile = new SharpCabLib.Ppmd.PpmdFile(fileName);
	}

	public PpmdArchive(System.IO.FileStream stream) 
	{
		this.name = stream.Name;
		this.ppmdFile = new SharpCabLib.Ppmd.PpmdFile(stream);
	}

	public PpmdArchive(System.IO.Stream stream, string name) 
	{
		this.name = name;
		this.ppmdFile = new SharpCabLib.Ppmd.PpmdFile(stream);
	}

	#region ArchiveBase Implementation

	#region Paths

	public override string GetBasePath()
	{
		return StringTable.LookupString(-1936486135);
	}

	public override string GetCurrentPath()
	{
		return null;
	}
	#endregion //Paths

	public override void Refresh() 
	{
		// we are ignoring this.
	}

	/// <summary>
	/// Nulling the field makes a second Close do nothing and makes later extraction and search
	/// calls return null or false.
	/// </summary>
	public override void Close() 
	{
		if (this.ppmdFile != null) {
			this.ppmdFile.Close();
			this.ppmdFile = null;
		}
	}

	/// <summary>
	/// Returns true for ArchiveItem objects whose isDirectory is set. Any other object is judged by
	/// whether its string form ends with a suffix from the string table. Run skips objects for
	/// which this is true, and TryRun sends them to ExtractDirectory.
	/// </summary>
	public override bool IsFile(object obj)
	{
		ArchiveItem item = obj as ArchiveItem;
		if (item != null) {
			return item.isDirectory;
		}
		string objName = obj.ToString();
		return objName.EndsWith(StringTable.LookupString(-1936486088));
	}

	#endregion //ArchiveBase Implementation

	#region Extraction

	public override object Run(object obj, int action, IImageLoader loader, 
                               ItemCallback itemCallback, ProcessCallback processCallback)
	{
		object result = null;
		if (this.IsFile(obj)) {
			return null;
		}
		if (this.ppmdFile == null) {
			return null;
		}

		string entryName = obj.ToString();
		PpmdEntry entry = this.ppmdFile.FindEntry(entryName, true);
		if (entry != null && entry.CanDecompress) {
			// The entry is decompressed only if it exists and can be decompressed, and the item
			// callback may veto it. The entry stream is disposed once the copier-based
			// ExtractEntry overload returns. In every other case Run returns null.
			bool exec = true;
			if (itemCallback != null) {
				FileEventArgs args = new FileEventArgs(entryName);
				itemCallback.Invoke(args);
				exec = args.ShouldContinue();
			}
			if (exec) {
				using (System.IO.Stream s = this.ppmdFile.GetInputStream(entry)) 
				{
					result = this.ExtractEntry(new StreamCopier(s), -1L, entryName, 
						action, loader, itemCallback, processCallback);
				}
			}
		}
		return result;
	}

	public override bool TryRun(ICollection objs, string targetDir, 
                                ItemCallback itemCallback, ProcessCallback processCallback)
	{
		bool isCanceled = false;
		// The foreach casts each element, so an element that is not an ArchiveItem throws
		// InvalidCastException.
		foreach (ArchiveItem obj in objs) {
			string objName = obj.ToString();
			// targetName only tells the item callback where a folder will go; the extraction calls
			// get the archive name and targetDir.
			string targetName = Path.Combine(targetDir, 
				objName.Replace(Path.AltDirectorySeparatorChar, 
					Path.DirectorySeparatorChar));
			if (this.IsFile(obj)) {
				bool exec = true;
				if (itemCallback != null) {
					FileEventArgs args = new FileEventArgs(targetName, true);
					itemCallback.Invoke(args);
					exec = args.ShouldContinue();
					isCanceled = args.Cancel;
				}
				// Any false from an extraction, whether from a cancel or a closed file, ends the
				// loop at once with false.
				if (exec && ! this.ExtractDirectory(objName, targetDir, itemCallback, processCallback)) {
					return false;
				}
				// A cancel from the item callback stops the loop after the folder step, whether or
				// not that folder was extracted.
				if (isCanceled) {
					return false;
				}
			} else {
				if (! this.ExtractEntry(objName, targetDir, itemCallback, processCallback)) {
					return false;
				}
			}
		}
		return true;
	}

	#region Protected Methods

	/// <summary>
	/// Extracts a folder entry and every entry whose name starts with its name, at any depth. All
	/// names are collected before extraction starts. The folder itself goes first, then the
	/// children in archive order, stopping at the first false. Example: for 'docs/', the names
	/// 'docs/a.txt' and 'docs/img/b.png' are collected, while 'docs/' itself fails the length test.
	/// </summary>
	protected bool ExtractDirectory(string dirEntryName, string targetDir, 
                                    ItemCallback itemCallback, ProcessCallback processCallback)
	{
		if (this.ppmdFile == null) {
			return false;
		}

		System.Collections.Specialized.StringCollection sc = 
			new System.Collections.Specialized.StringCollection();

		foreach(PpmdEntry entry in this.ppmdFile.GetEntries()) {
			string childEntryName = entry.FileName;
			if (childEntryName.StartsWith(dirEntryName) && 
				childEntryName.Length > dirEntryName.Length) {
				sc.Add(childEntryName);
			}
		}

		if (! this.ExtractEntry(dirEntryName, targetDir, itemCallback, processCallback)) {
			return false;
		}

		foreach(string scitem in sc) {
			if (! this.ExtractEntry(scitem, targetDir, itemCallback, processCallback)) {
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Extracts one entry into targetDir. It returns false only when the file is closed or a
	/// callback cancelled, and a missing entry or an empty name returns true. I/O errors are stored
	/// in the progress args through SetError rather than thrown. Folders are created and given the
	/// entry's time; files are written through StreamCopier and given the entry's time and
	/// attributes.
	/// </summary>
	protected bool ExtractEntry(string entryName, string targetDir, 
                                ItemCallback itemCallback, ProcessCallback processCallback)
	{
		if (this.ppmdFile == null) {
			return false;
		}

		bool isCanceled = false;

		// find the entry
		PpmdEntry entry = this.ppmdFile.FindEntry(entryName, true);

		if (entry != null) 
		{
			string filename = entry.FileName;

			// try to turn the filename to a valid path if it contains Drive LETTER
			if (Path.IsPathRooted(filename)) {
				string drive = Path.GetPathRoot(filename);
				if (drive != null) {
					filename = filename.Substring(drive.Length);
				}
				filename = Path.Combine(Path.GetDirectoryName(filename), Path.GetFileName(filename));
			}

			// A name that ends up empty is skipped and counts as success.
			if (filename.Length > 0) {
				// path to combined filename
				string destinationFileName = Path.Combine(
					targetDir, filename.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));

				if (entry.IsDirectory) {
					bool exec = true;
					if (itemCallback != null) {
						
						// The item callback may skip this folder through ShouldContinue or cancel
						// the run through Cancel.
						FileEventArgs dxargs = new FileEventArgs(destinationFileName, true);
						itemCallback.Invoke(dxargs);

						exec = dxargs.ShouldContinue();
						isCanceled = dxargs.Cancel;
					}
					if (exec) {
						ExtractionProgress args = new ExtractionProgress(destinationFileName, true);
						if (processCallback != null) {
							processCallback.Invoke(args);

							exec = args.ShouldContinue();
							isCanceled = args.Cancel;
						}
						try {
							// The args are marked cancelled before any work and marked finished
							// only after the last step. The report sent in finally therefore shows
							// how far the step got, and an exception only lands in SetError.
							args.SetCancelled(true);
							// The check runs before anything is created. A name that resolves
							// outside targetDir, for example through '..', creates nothing and
							// ends up as an error in args.
							if (! IsInsideDirectory(targetDir, destinationFileName)) {
								throw new IOException("The entry '" + entry.FileName + "' is outside the target directory.");
							}
							if (! Directory.Exists(destinationFileName)) {
								Directory.CreateDirectory(destinationFileName);
							}
							// A zero timestamp is skipped, and the time is written only when it
							// differs from the folder's current one.
							if (entry.Timestamp != 0) {
								DateTime uxdate = PpmdEntry.DosToDateTime(entry.Timestamp);
								DateTime iodate = Directory.GetLastWriteTime(destinationFileName);
								if (iodate != uxdate) {
									FileUtilities.TrySetLastWriteTime(destinationFileName, uxdate);
								}
							}
							args.SetFinished(true);
						} catch (Exception e) {
							args.SetError(e);
						} finally {
							if (processCallback != null) {
								processCallback.Invoke(args);

								exec = args.ShouldContinue();
								isCanceled = args.Cancel;
							}
						}
					}
				} else {
					bool exec = true;
					if (itemCallback != null) {

						FileEventArgs retx = new FileEventArgs(destinationFileName, false);
						itemCallback.Invoke(retx);

						exec = retx.ShouldContinue();
						isCanceled = retx.Cancel;
					}
					if (exec) {
						ExtractionProgress args = new ExtractionProgress(destinationFileName);
						if (processCallback != null) {
							processCallback.Invoke(args);

							exec = args.ShouldContinue();
							isCanceled = args.Cancel;
						}
						// Unlike the folder branch, a file is written only if the progress
						// callback also lets it continue.
						if (exec) {
							try {
								args.SetCancelled(true);

								// The containment check uses the full path, and parent folders are
								// created only after it passes.
								string fullName = Path.GetFullPath(destinationFileName);
								if (! IsInsideDirectory(targetDir, fullName)) {
									throw new IOException("The entry '" + entry.FileName + "' is outside the target directory.");
								}
								string dirName  = Path.GetDirectoryName(fullName);
								if (dirName != null && ! Directory.Exists(dirName)) {
									Directory.CreateDirectory(dirName);
								}

								using (System.IO.Stream s = this.ppmdFile.GetInputStream(entry)) 
								{
									// Any existing file is removed before File.Create. If CopyTo
									// returns false, the partial file is deleted below and no time
									// or attributes are set.
									FileUtilities.DeleteFileIfExists(destinationFileName);
									using (FileStream ods = File.Create(destinationFileName))
									{
										StreamCopier coder = new StreamCopier(s);
										exec = coder.CopyTo(ods, args, processCallback);
									}
								}
								if (exec) {
									if (entry.Timestamp != 0) {
										DateTime uxdate = PpmdEntry.DosToDateTime(entry.Timestamp);
										DateTime iodate = File.GetLastWriteTime(destinationFileName);

										if (iodate != uxdate) {
											File.SetLastWriteTime(destinationFileName, uxdate);
										}
									}
									// An Attributes value of -1 is skipped; otherwise only
									// ReadOnly, Hidden, System and Archive are kept. Example: 0x31
									// (ReadOnly, Directory, Archive) becomes 0x21, so a file never
									// gets the Directory bit.
									if (entry.Attributes != -1) {
										FileAttributes atts = (FileAttributes)entry.Attributes;
										atts &= FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.System | FileAttributes.Archive;
										File.SetAttributes(destinationFileName, atts);
									}
									// The bytes done are taken from the size of the written file
									// on disk.
									args.SetBytesDone(new FileInfo(destinationFileName).Length);
								} else {
									FileUtilities.DeleteFileIfExists(destinationFileName);
								}
								args.SetFinished(true);
							} catch (Exception e) {
								args.SetError(e);
							} finally {
								if (processCallback != null) {
									processCallback.Invoke(args);

									exec = args.ShouldContinue();
									isCanceled = args.Cancel;
								}
							}
						}
					}
				}
				// isCanceled holds the Cancel value of the last callback that ran, so a later
				// callback can clear a cancel that an earlier one set.
				if (isCanceled) {
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Resolves both paths to full form and tests for a prefix match, ignoring case. Both paths end
	/// with a separator, so a sibling with a longer name does not pass. Example: the base C:\out
	/// becomes C:\out\, so C:\out\a\ passes, C:\outer\a\ fails, and C:\out\ itself passes. A null
	/// or empty baseDir means the current folder.
	/// </summary>
	private static bool IsInsideDirectory(string baseDir, string path)
	{
		string separator = Path.DirectorySeparatorChar.ToString();
		string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
		if (! basePath.EndsWith(separator)) {
			basePath += separator;
		}
		string fullPath = Path.GetFullPath(path) + separator;
		return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
	}

	#endregion

	#endregion //Extraction

	#region Browsing

	/// <summary>
	/// Lists one level below entryName. An entry whose relative name has no '/' is a file at this
	/// level and is kept only if it matches a filter pattern. Other entries add their first folder
	/// to directoryTable, keyed by full path with a trailing '/'. The result is null once the file
	/// is closed.
	/// </summary>
	public override ICollection Search(string entryName, string[] filters)
	{
		if (this.ppmdFile == null) {
			return null;
		}

		ArrayList filesList = new ArrayList();
		IDictionary directoryTable = new SortedList();

		foreach (PpmdEntry item in ppmdFile.GetEntries()) 
		{
			string iFullName = item.FileName;
			string iEntryName = ArchiveBase.GetRelativePath(entryName, iFullName);
			if (iEntryName != null && iEntryName.Length > 0) {

				int slashPos = iEntryName.IndexOf('/');
				if (slashPos < 0) {
					if (FileUtilities.ContainsPatternMatch(iEntryName, filters)) {
						filesList.Add(CreateItem(item));
					}
				} else {
					// Example: entryName 'docs/' with relative name 'img/a.png' gives slashPos 3
					// and the key 'docs/img/'. When the entry is that folder itself, its full item
					// replaces any placeholder; otherwise a placeholder is added only if the key
					// is new.
					string iDirectoryName = entryName + iEntryName.Substring(0, slashPos + 1);
					if (iDirectoryName.Length == iFullName.Length && item.IsDirectory) {
						directoryTable[iFullName] = CreateItem(item);
					} else if (! directoryTable.Contains(iDirectoryName)) {
						directoryTable[iDirectoryName] = new ArchiveItem(iDirectoryName, true);
					}
				}
			}
		}

		// Files are ordered by ArchiveItem.CompareTo. Folders come out of the SortedList already
		// in key order and are placed before the files.
		filesList.Sort();

		ArrayList aList = new ArrayList(directoryTable.Values);
		aList.AddRange(filesList);

		return aList;
	}

	/// <summary>
	/// The modified time stays null when the entry's timestamp is zero.
	/// </summary>
	private static ArchiveItem CreateItem(PpmdEntry entry)
	{
		ArchiveItem item = new ArchiveItem(entry.FileName); 
		item.packedSize = entry.CompressedSize;
		if (entry.Timestamp != 0) {
			DateTime uxdate = PpmdEntry.DosToDateTime(entry.Timestamp);
			item.modified = uxdate;
		}
		item.isDirectory = entry.IsDirectory;
		item.attributes = entry.Attributes;
		item.modelOrder = entry.ModelOrder;
		item.restorationMethod = entry.ModelRestorationMethod;
		item.variant = entry.Variant;
		item.dictionarySize = entry.DictionarySize;
		return item;
	}

	/// <summary>
	/// Equality, hashing and ordering all use the file name. Equals and CompareTo compare against
	/// the other object's ToString, so an item equals a plain string with the same name.
	/// </summary>
	private sealed class ArchiveItem : IComparable
	{
		public readonly string fileName;

		public bool isDirectory;
		/// <summary>
		/// A value of -1 marks the size as unknown, as for the folder placeholders made in Search,
		/// and GetMetadata then leaves it out.
		/// </summary>
		public long packedSize = -1;
		public object modified;
		public int attributes; 
		public int modelOrder;
		public SharpCabLib.Compression.Ppmd.ModelRestorationMethod restorationMethod;
		public char variant;
		public int dictionarySize;

		public ArchiveItem(string name)
		{
			this.fileName = name;
		}

		public ArchiveItem(string name, bool folder)
		{
			this.fileName = name;
			if (folder) {
				this.isDirectory = true;
				this.attributes = 16; // directory attribute
			}
		}

		public override string ToString()
		{
			return this.fileName;
		}

		public override int GetHashCode()
		{
			return fileName.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			return string.Equals(fileName, obj.ToString());
		}

		public int CompareTo(object obj) 
		{
			if (obj == null) return 1;
			return string.Compare(fileName, obj.ToString());
		}
	}

	#endregion

	#region Fields Interaction

	/// <summary>
	/// Both this method and GetFullName split only on '/', the separator Search also uses.
	/// </summary>
	public override string GetDisplayName(object obj)
	{
		if (obj == null) return null;
		string iFileName = obj.ToString();
		char[] delimeters = new char[] { '/' };
		return ArchiveBase.GetLastSegment(iFileName, delimeters);
	}

	public override string GetFullName(object obj)
	{
		if (obj == null) return null;
		string iFileName = obj.ToString();
		char[] delimeters = new char[] { '/' };
		return ArchiveBase.GetLeadingPath(iFileName, delimeters);
	}

	/// <summary>
	/// Returns null for anything but an ArchiveItem. Folders get the system folder type; files get
	/// a shell display name and, when known, the packed size. Every item gets its modified time
	/// (possibly null), its restoration method and a formatted summary of variant, model order and
	/// dictionary size. Attributes are added only when nonzero, masked to the low 15 bits with
	/// 0x7FFF.
	/// </summary>
	public override IDictionary GetMetadata(object obj)
	{
		ArchiveItem aItem = obj as ArchiveItem;
		if (aItem == null) {
			return null;
		}

		IDictionary dic = new System.Collections.Hashtable();
        
		if (aItem.isDirectory) {
            dic[StringTable.LookupString(-1936661973)] = ArchiveBase.GetSystemDirectory();
        } else {
            dic[StringTable.LookupString(-1936661973)] = 
				FileUtilities.GetShellDisplayName(GetDisplayName(obj), true);
			if (aItem.packedSize != -1) {
				dic[StringTable.LookupString(-1936662425)] = 
					aItem.packedSize.ToString(StringTable.LookupString(-1936661954));
			}
		}

		dic[StringTable.LookupString(-1936661817)] = aItem.modified;
		if (aItem.attributes != 0) {
			dic[StringTable.LookupString(-1936661734)] = 
				Enum.ToObject(typeof(FileAttributes), aItem.attributes & 0x7FFF);
		}
		dic[StringTable.LookupString(-1936621549)] = aItem.restorationMethod;
		dic[StringTable.LookupString(-1936661683)] = 
			string.Format(StringTable.LookupString(-1936486116), StringTable.LookupString(-1936486091), 
				aItem.variant, aItem.modelOrder,
				SharpCabLib.Compression.LZMA.LzmaUtilities.DictionarySizeToString(aItem.dictionarySize));

		return dic;
    }

	#endregion

	#region Special Options

	/// <summary>
	/// No object is reported as a folder here; folder handling goes through IsFile and isDirectory.
	/// </summary>
	public override bool IsFolder(object obj)
	{
		return false;
	}

	/// <summary>
	/// Items of variant 'H' or 'I' are readable while the file is open, and items of any other
	/// variant never are. Objects that are not ArchiveItem depend only on the file being open, and
	/// the cast to object makes that a plain reference test.
	/// </summary>
	public override bool IsReadable(object obj)
	{
		ArchiveItem item = obj as ArchiveItem;
		if (item != null) {
			char cv = item.variant;
			switch (cv) {
				case 'H':
				case 'I':
					break;
				default:
					return false;
			}
		}
		return (object)this.ppmdFile != null;
	}

	#endregion

	#region Static Members

	/// <summary>
	/// Holds the same six keys that GetMetadata fills. ListEntries returns this shared array
	/// itself, so a caller's change would show in every later call.
	/// </summary>
	private static readonly string[] _commentOptionsFormats = new string[] { 
			StringTable.LookupString(-1936661973),
			StringTable.LookupString(-1936662425),
			StringTable.LookupString(-1936661817),
			StringTable.LookupString(-1936661683),
			StringTable.LookupString(-1936661734),
			StringTable.LookupString(-1936621549)
		};

	/// <summary>
	/// Gets the keys of the values shown for the archive entries.
	/// </summary>
	public override string[] ListEntries() 
	{
		return _commentOptionsFormats;
	}

	#endregion //Static Members
}

#endregion //Classes
