/*
 * Presents a 7z archive through the ArchiveBase interface for listing, metadata, search and
 * extraction to disk, with a SevenZipFile doing the reading. The source is a path or a stream,
 * optionally starting at a byte offset, and Refresh must open it before entries can be read; Close
 * releases both. Passwords come through reporting callbacks: a hashtable holding one key with a
 * null value goes out in the event args, and whatever the callback stores there becomes
 * archive.Password, with usePassword recording that one was supplied. TryRun extracts in two
 * passes, first through each folder block's decoded stream and then through items with no block.
 * FindEmbedded scans a stream for a 7z signature header so archives placed after other data can be
 * opened at that offset.
 */
using System;
using System.IO;
using System.Collections;
using SharpCabLib.Rar;
using SharpCabLib.SevenZip;
using ZenviNex;

sealed class SevenZipArchive : ArchiveBase
{
	/// <summary>
	/// Set to null by Close; afterwards the methods that check it return early (null or false).
	/// </summary>
	private SevenZipFile archive;
	/// <summary>
	/// Null when the archive is opened by path. Refresh uses it to choose between the stream and
	/// path overloads, and Close closes it, so this object owns the stream.
	/// </summary>
	private Stream data;
	private readonly string path;
	/// <summary>
	/// Zero means no offset, so Refresh and GetBasePath treat an archive at byte 0 the same as one
	/// opened without an offset.
	/// </summary>
	private readonly long offset;
	/// <summary>
	/// Once a callback has supplied a password, ExtractEntryTo stops asking again for each
	/// encrypted entry; TryRun and Close reset it.
	/// </summary>
	private bool usePassword;

	/// <summary>
	/// Column keys returned by ListEntries; GetMetadata writes values under these same lookups,
	/// plus creation and access time under two keys that are not in this list.
	/// </summary>
	private static readonly string[] keys;

	static SevenZipArchive() {
		keys = new string[] {
			StringTable.LookupString(-1936661973),
			StringTable.LookupString(-1936600886),
			StringTable.LookupString(-1936662425),
			StringTable.LookupString(-1936661817),
			StringTable.LookupString(-1936662505),
			StringTable.LookupString(-1936661683),
			StringTable.LookupString(-1936661734),
			StringTable.LookupString(-1936662416),
			StringTable.LookupString(-1936621549)
		};
	}

	/// <summary>
	/// Every constructor subscribes onAskingPassword, and Close unsubscribes it.
	/// </summary>
	public SevenZipArchive(string path) {
		this.path = path;
		archive = new SevenZipFile();
		archive.AskingPassword += new AskingPasswordEventHandler(onAskingPassword);
	}
	/// <summary>
	/// The archive path is taken from the stream's Name.
	/// </summary>
	public SevenZipArchive(FileStream data)
	{
		this.path = data.Name;
		this.data = data;
		archive = new SevenZipFile();
		archive.AskingPassword += new AskingPasswordEventHandler(onAskingPassword);
	}
	public SevenZipArchive(Stream data, string path)
	{
		this.path = path;
		this.data = data;
		archive = new SevenZipFile();
		archive.AskingPassword += new AskingPasswordEventHandler(onAskingPassword);
	}
	public SevenZipArchive(string path, long offset)
	{
		this.path = path;
		this.offset = offset;
		archive = new SevenZipFile();
		archive.AskingPassword += new AskingPasswordEventHandler(onAskingPassword);
	}
	public SevenZipArchive(FileStream data, long offset)
	{
		this.path = data.Name;
		this.data = data;
		this.offset = offset;
		archive = new SevenZipFile();
		archive.AskingPassword += new AskingPasswordEventHandler(onAskingPassword);
	}
	/// <summary>
	/// FindEmbedded uses this overload, passing the position where it found the signature.
	/// </summary>
	public SevenZipArchive(Stream data, string path, long offset)
	{
		this.path = path;
		this.data = data;
		this.offset = offset;
		archive = new SevenZipFile();
		archive.AskingPassword += new AskingPasswordEventHandler(onAskingPassword);
	}

	/// <summary>
	/// Reacts only when the library asks about the encoded header of an encrypted folder; any other
	/// request leaves the event args untouched. The prompt is raised through OnExtracting with no
	/// file name.
	/// </summary>
	private void onAskingPassword(object sender, SharpCabLib.AskingPasswordEventArgs e) {
		SevenZipAskingPasswordEventArgs se = e as SevenZipAskingPasswordEventArgs;
		if (se != null && se.PropId == SevenZipPropertyId.EncodedHeader && se.Folder.IsCrypted)
		{
			IDictionary arguments = new System.Collections.Hashtable();
			arguments.Add(StringTable.LookupString(-1936697105), null);

			var eventArgs = new FileEventArgs(null, false, arguments);
			OnExtracting(eventArgs);

			// The handler's Cancel and continue decisions are copied back so the library can stop
			// or skip.
			e.Cancel = eventArgs.Cancel;
			e.Skip = !eventArgs.ShouldContinue();

			// A non-null options table counts as a supplied password even when the key's value is
			// null, which then sets both passwords to null.
			arguments = eventArgs.GetOptions();
			if (arguments != null)
			{
				archive.Password = e.Password = arguments[StringTable.LookupString(-1936697105)] as string;
				usePassword = true;
			}
		}
	}

	public override void Refresh() {
		if (data != null) {
			if (offset != 0L) {
				archive.Open(data, offset);
			} else {
				archive.Open(data);
			}
		} else {
			if (offset != 0L) {
				archive.Open(path, offset);
			} else {
				archive.Open(path);
			}
		}
	}

	/// <summary>
	/// A second call does nothing because both fields are already null. Removing a new delegate for
	/// the same target and method unsubscribes the one added in the constructor.
	/// </summary>
	public override void Close() {
		if (archive != null) {
			archive.Close();
			archive.AskingPassword -= new AskingPasswordEventHandler(onAskingPassword);
			usePassword = false;
			archive = null;
		}
		if (data != null) {
			data.Close();
			data = null;
		}
	}

	/// <summary>
	/// Returns one of two lookup strings, depending on whether an offset is set.
	/// </summary>
	public override string GetBasePath() {
		if (offset != 0L) {
			return StringTable.LookupString(-1936488883);
		}
		return StringTable.LookupString(-1936488866);
	}

	public override string GetCurrentPath() {
		return null;
	}

	public override string[] ListEntries() {
		return keys;
	}

	/// <summary>
	/// Passes '/' as the separator because 7z entry names use forward slashes.
	/// </summary>
	public override string GetDisplayName(object entry) {
		if (entry == null) return null;
		string p = entry.ToString();
		return GetLastSegment(p, new char[] { '/' });
	}

	/// <summary>
	/// Trailing slashes are trimmed first, so "a/b/" gives "a". A name with no '/' returns null,
	/// meaning top-level entries have no parent.
	/// </summary>
	public override string GetFullName(object entry)
	{
		if (entry == null) return null;
		string p = entry.ToString().TrimEnd('/');
		int i = p.LastIndexOf('/');
		if (i < 0) return null;
		return p.Substring(0, i);
	}

	/// <summary>
	/// Only ArchiveItem entries get metadata. Size and compressed size are written only when they
	/// differ from the -1 default that marks them unknown.
	/// </summary>
	public override IDictionary GetMetadata(object entry)
	{
		ArchiveItem info = entry as ArchiveItem;
		if (info == null) return null;
		IDictionary dic = new System.Collections.Hashtable();

		if (info.IsDirectory)
		{
			dic[StringTable.LookupString(-1936661973)] = GetSystemDirectory();
		}
		else
		{
			dic[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(GetDisplayName(entry), true);
			if (info.Size != -1)
			{
				dic[StringTable.LookupString(-1936600886)] = info.Size.ToString(StringTable.LookupString(-1936661954));
			}
			if (info.CompressedSize != -1)
			{
				dic[StringTable.LookupString(-1936662425)] = info.CompressedSize.ToString(StringTable.LookupString(-1936661954));
			}
		}

		dic[StringTable.LookupString(-1936661635)] = info.CreationTime;
		dic[StringTable.LookupString(-1936661817)] = info.LastWriteTime;
		dic[StringTable.LookupString(-1936661745)] = info.LastAccessTime;
		dic[StringTable.LookupString(-1936662505)] = info.IsEncrypted ? '+' : '-';

		// Each later coder is inserted in front of the text, so coders A, B, C are listed as "C B
		// A".
		if (info.Coders != null)
		{
			System.Text.StringBuilder buf = null;
			foreach (object coder in info.Coders)
			{
				if (buf == null)
				{
					buf = new System.Text.StringBuilder(coder.ToString());
				}
				else
				{
					buf.Insert(0, coder.ToString() + ' ');
				}
			}
			if (buf != null)
				dic[StringTable.LookupString(-1936661683)] = buf.ToString();
		}
		if (info.Attributes != 0)
		{
			// Only the low 15 bits are kept; for example 0x80000020 becomes 0x20, which is
			// FileAttributes.Archive.
			dic[StringTable.LookupString(-1936661734)] = (FileAttributes)(info.Attributes & 0x7fff);
		}
		if (info.HasCrc)
		{
			dic[StringTable.LookupString(-1936662416)] = info.Crc.ToString(StringTable.LookupString(-1936488857));
		}
		// -1 means the item has no folder block.
		if (info.FolderIndex != -1)
		{
			dic[StringTable.LookupString(-1936621549)] = info.FolderIndex;
		}
		return dic;
	}

	public override bool IsFolder(object entry)
	{
		return false;
	}

	/// <summary>
	/// Returns true for directory items. For other entry objects, it tests the text for a lookup
	/// suffix. Run and TryRun use this result to pick directory handling.
	/// </summary>
	public override bool IsFile(object entry)
	{
		ArchiveItem info = entry as ArchiveItem;
		if (info != null) return info.IsDirectory;
		return entry.ToString().EndsWith(StringTable.LookupString(-1936486088));
	}

	public override bool IsReadable(object entry)
	{
		return archive != null;
	}

	/// <summary>
	/// Returns null for entries that match IsFile, when the archive is closed, when the name is not
	/// found, or when the entry has no stream or cannot be decoded. It also returns null when the
	/// reporting callback declines; otherwise it returns ExtractEntry's result.
	/// </summary>
	public override object Run(object entry, int offset, IImageLoader loader, ItemCallback onReporting, ProcessCallback onCompleting)
	{
		object crc = null;
		if (IsFile(entry)) return null;
		if (archive == null) return null;

		string name = entry.ToString();
		int index = archive.FindEntry(name, true);
		if (index >= 0)
		{
			SevenZipEntry[] entries = archive.GetEntries();
			if (entries != null)
			{
				SevenZipEntry info = entries[index];
				if (!info.EmptyStream && info.CanDecompress)
				{
					// reporting
					bool toContinue = true;
					if (onReporting != null)
					{
						IDictionary arguments = null;
						if (info.IsCrypted)
						{
							arguments = new System.Collections.Hashtable();
							arguments.Add(StringTable.LookupString(-1936697105), null);
						}
						var e = new FileEventArgs(name, false, arguments);
						onReporting(e);
						toContinue = e.ShouldContinue();

						// The password is applied whenever a table was sent, even if the callback
						// declined to continue.
						if (arguments != null)
						{
							archive.Password = (arguments[StringTable.LookupString(-1936697105)] as string);
							usePassword = true;
						}
					}
					if (toContinue)
					{
						using (Stream input = archive.GetFolderStream(info.FolderIndex))
						{
							// Wraps the decoded folder stream so only this entry's bytes, given by
							// its size and offset, are read.
							crc = ExtractEntry(new StreamSection(input, info.Size, info.Offset), info.Size, name, offset, loader, onReporting, onCompleting);
						}
					}
				}
			}
		}

		return crc;
	}

	/// <summary>
	/// Every item in entries must be an ArchiveItem, because the second pass casts each one.
	/// Returns false as soon as an extraction fails or a callback cancels.
	/// </summary>
	public override bool TryRun(ICollection entries, string path, ItemCallback onReporting, ProcessCallback onCompleting)
	{
		bool cancel = false;
		usePassword = false;

		int block = 0;
		// The block counter advances with each folder, so it stays equal to that folder's index
		// for GetFolderStream.
		IList folders = archive.GetFolders();
		if (folders != null)
		{
			// default solid extraction (first pass)
			foreach (SharpCabLib.SevenZip.Folder folder in folders)
			{
				Stream folderStream = null;
				long offset = 0L;
				foreach (SevenZipEntry info in folder.Entries)
				{
					string name = info.FileName;
					// An entry is extracted when Find returns a match for a PrefixPredicate built
					// from its name.
					if (CollectionUtilities.Find(entries, new PrefixPredicate(name)) != null)
					{
						// The folder stream is opened only when a block holds a wanted entry, and
						// is then shared by all its wanted entries.
						if (folderStream == null)
						{
							folderStream = archive.GetFolderStream(block);
						}
						if (!ExtractEntryTo(folderStream, offset, info, path, onReporting, onCompleting))
						{
							folderStream.Dispose();
							return false;
						}
					}
					// Entries sit back to back in the decoded block, so the offset advances for
					// every entry, extracted or not. Sizes 100, 50 and 30 put the third entry at
					// 150.
					offset += info.Size;
				}
				if (folderStream != null)
				{
					folderStream.Dispose();
				}
				block++;
			}
		}

		// afterwards rewalk entries without a folder block (second pass)
		foreach (ArchiveItem entry in entries)
		{
			// Items with no folder block carry no packed data. IsFile items go through
			// ExtractFolder and the rest through ExtractEntry.
			if (entry.FolderIndex == -1)
			{
				string name = entry.ToString();
				// The target is used only for the report event.
				string target = Path.Combine(path, name.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
				if (IsFile(entry))
				{
					// reporting
					bool toContinue = true;
					if (onReporting != null)
					{
						FileEventArgs e = new FileEventArgs(target, true);
						onReporting(e);
						toContinue = e.ShouldContinue();
						cancel = e.Cancel;
					}
					if (toContinue)
					{
						if (!ExtractFolder(name, path, onReporting, onCompleting))
						{
							return false;
						}
					}
					// Cancel is checked even when the callback declined, so a cancel stops the
					// whole run.
					if (cancel)
					{
						return false;
					}
				}
				else
				{
					if (!ExtractEntry(name, path, onReporting, onCompleting))
					{
						return false;
					}
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Collects block-less entries under the folder, extracts them, then extracts the folder entry
	/// itself last.
	/// </summary>
	protected bool ExtractFolder(string folder, string path, ItemCallback onReporting, ProcessCallback onCompleting) {
		if (archive == null) return false;

		SevenZipEntry[] entries = archive.GetEntries();
		if (entries == null) return false;

		IList folders = new ArrayList();
		foreach (SevenZipEntry info in entries)
		{
			if (info.FolderIndex == -1)
			{
				string name = info.FileName;
				if (name.StartsWith(folder) && name.Length > folder.Length)
				{
					// When the folder name has no trailing '/', the next character must be '/'. So
					// "docs" matches "docs/a" but skips "docs2", where name[4] is '2'.
					if (name[folder.Length - 1] != '/')
					{
						if (name[folder.Length] == '/')
						{
							folders.Add(info);
						}
					}
					else // normal folders with ending '/'
					{
						folders.Add(info);
					}
				}
			}
		}

		foreach (SevenZipEntry info in folders)
		{
			using (Stream input = archive.GetFolderStream(info.FolderIndex))
			{
				if (!ExtractEntryTo(input, info.Offset, info, path, onReporting, onCompleting))
				{
					return false;
				}
			}
		}

		if (!ExtractEntry(folder, path, onReporting, onCompleting)) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// A name that is not in the archive returns true, so TryRun carries on. A null entry list
	/// returns false.
	/// </summary>
	protected bool ExtractEntry(string file, string path, ItemCallback onReporting, ProcessCallback onCompleting)
	{
		if (this.archive == null) return false;

		SevenZipFile archive = this.archive;

		int index = archive.FindEntry(file, true);
		if (index < 0) return true;

		bool result = false;
		SevenZipEntry[] entries = this.archive.GetEntries();
		if (entries != null)
		{
			SevenZipEntry info = entries[index];
			using (Stream input = this.archive.GetFolderStream(info.FolderIndex))
			{
				result = ExtractEntryTo(input, info.Offset, info, path, onReporting, onCompleting);
			}
		}

		return result;
	}

	/// <summary>
	/// Writes one entry below filepath. The offset is where the entry starts in the decoded input.
	/// Returns false only when a callback set Cancel; exceptions are recorded on the progress
	/// object instead.
	/// </summary>
	protected bool ExtractEntryTo(Stream input, long offset, SevenZipEntry entry, string filepath, ItemCallback onReporting, ProcessCallback onCompleting)
	{
		if (archive == null) return false;

		bool cancel = false;
		string name = entry.FileName;
		// A rooted name has its root stripped, so "C:\x\y.txt" becomes "x\y.txt" by way of the
		// directory "x" and the file name "y.txt".
		if (Path.IsPathRooted(name))
		{
			string root = Path.GetPathRoot(name);
			if (root != null)
			{
				root = name.Substring(root.Length);
			}
			string dir = Path.GetDirectoryName(root);
			name = Path.Combine(dir, Path.GetFileName(name));
		}
		if (name.Length > 0)
		{
			string path = Path.Combine(filepath, name.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
			// A target that resolves outside filepath is skipped and counted as success.
			if (!IsInsideFolder(filepath, path))
			{
				return true;
			}
			if (entry.IsDirectory)
			{
				// reporting
				bool toContinue = true;
				if (onReporting != null)
				{
					FileEventArgs e2 = new FileEventArgs(path, true);
					onReporting(e2);
					toContinue = e2.ShouldContinue();
					cancel = e2.Cancel;
				}
				if (toContinue)
				{
					ExtractionProgress info = new ExtractionProgress(path, true);
					if (onCompleting != null)
					{
						onCompleting(info);
						toContinue = info.ShouldContinue();
						cancel = info.Cancel;
					}
					try
					{
						// Marked cancelled first and finished only after every step succeeds; on
						// an exception SetError records it instead.
						info.SetCancelled(true);
						if (!Directory.Exists(path))
						{
							Directory.CreateDirectory(path);
						}
						if (entry.CreationTime is DateTime)
						{
							// Times are set only when they differ, using the Try variants.
							if (!Directory.GetCreationTime(path).Equals(entry.CreationTime))
							{
								FileUtilities.TrySetCreationTime(path, (DateTime)entry.CreationTime);
							}
						}
						if (entry.LastWriteTime is DateTime)
						{
							if (!Directory.GetLastWriteTime(path).Equals(entry.LastWriteTime))
							{
								FileUtilities.TrySetLastWriteTime(path, (DateTime)entry.LastWriteTime);
							}
						}
						if (entry.LastAccessTime is DateTime)
						{
							if (!Directory.GetLastAccessTime(path).Equals(entry.LastAccessTime))
							{
								FileUtilities.TrySetLastAccessTime(path, (DateTime)entry.LastAccessTime);
							}
						}
						info.SetFinished(true);
					}
					catch (Exception e)
					{
						info.SetError(e);
					}
					finally
					{
						// completing
						if (onCompleting != null)
						{
							onCompleting(info);
							toContinue = info.ShouldContinue();
							cancel = info.Cancel;
						}
					}
				}
			}
			else
			{
				bool toContinue = true;
				if (onReporting != null)
				{
					IDictionary arguments = null;
					// A password is requested only for encrypted entries, and only until one has
					// been supplied.
					if (!usePassword && entry.IsCrypted)
					{
						arguments = new System.Collections.Hashtable();
						arguments.Add(StringTable.LookupString(-1936697105), null);
					}
					var e2 = new FileEventArgs(path, false, arguments);
					onReporting(e2);
					toContinue = e2.ShouldContinue();
					cancel = e2.Cancel;

					if (arguments != null)
					{
						archive.Password = (arguments[StringTable.LookupString(-1936697105)] as string);
						usePassword = true;
					}
				}
				if (toContinue)
				{
					ExtractionProgress info = new ExtractionProgress(path);
					if (onCompleting != null)
					{
						onCompleting(info);
						toContinue = info.ShouldContinue();
						cancel = info.Cancel;
					}
					if (toContinue)
					{
						try
						{
							info.SetCancelled(true);
							string dn = Path.GetDirectoryName(Path.GetFullPath(path));
							if (dn != null)
							{
								if (!Directory.Exists(dn))
								{
									Directory.CreateDirectory(dn);
								}
							}
							// Any existing file is deleted before it is recreated.
							FileUtilities.DeleteFileIfExists(path);
							using (FileStream output = File.Create(path))
							{
								if (!entry.EmptyStream)
								{
									// The skip distance is relative to the stream's current
									// position. A fresh stream at 0 with the entry at 150 skips
									// 150, while a stream shared in TryRun has already advanced
									// past earlier extracted entries. CrcSlicedStream is chosen
									// when the entry has a CRC.
									StreamCopier ic = entry.CrcDefined ? new CrcSlicedStream(input, entry.Size, offset - input.Position, entry.Crc) as StreamCopier : new StreamSection(input, entry.Size, offset - input.Position);
									// A false result marks the copy as stopped, and the partial
									// file is deleted below.
									toContinue = ic.CopyTo(output, info, onCompleting);
								}
							}
							if (toContinue)
							{
								if (entry.CreationTime is DateTime)
								{
									File.SetCreationTime(path, (DateTime)entry.CreationTime);
								}
								if (entry.LastWriteTime is DateTime)
								{
									File.SetLastWriteTime(path, (DateTime)entry.LastWriteTime);
								}
								if (entry.LastAccessTime is DateTime)
								{
									File.SetLastAccessTime(path, (DateTime)entry.LastAccessTime);
								}
								if (entry.Attributes != -1)
								{
									FileAttributes attributes = (FileAttributes)entry.Attributes;
									// Only ReadOnly, Hidden, Archive and Normal survive, so
									// Directory|System|Archive becomes Archive.
									attributes &= (FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive | FileAttributes.Normal);
									File.SetAttributes(path, attributes);
								}
								// Progress reports the real size on disk.
								info.SetBytesDone(new FileInfo(path).Length); // update transfered size
							}
							else
							{
								FileUtilities.DeleteFileIfExists(path); // delete unfinished file
							}
							info.SetFinished(true);
						}
						catch (Exception e)
						{
							info.SetError(e);
						}
						finally
						{
							// completing
							if (onCompleting != null)
							{
								onCompleting(info);
								toContinue = info.ShouldContinue();
								cancel = info.Cancel;
							}
						}
					}
				}
			}
		}
		if (cancel)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Lists the immediate children of folder, with directories first in SortedList key order,
	/// followed by files sorted by ArchiveItem.CompareTo.
	/// </summary>
	public override ICollection Search(string folder, params string[] patterns)
	{
		if (archive == null) return null;

		SevenZipEntry[] entries = archive.GetEntries();
		if (entries == null) return null;

		ArrayList list = new ArrayList();
		IDictionary dirs = new System.Collections.SortedList();
		foreach (SevenZipEntry entry in entries)
		{
			string name = entry.FileName;
			string subname = GetRelativePath(folder, name);
			if (subname != null && subname.Length > 0)
			{
				// A '/' inside the relative name means the entry is nested deeper. Only its
				// first-level directory is listed.
				int k = subname.IndexOf('/');
				if (k < 0)
				{
					if (entry.IsDirectory)
					{
						dirs[name] = CreateItem(entry);
					}
					else if (FileUtilities.ContainsPatternMatch(subname, patterns))
					{
						list.Add(CreateItem(entry));
					}
				}
				else
				{
					// If the name is "a/b/c.txt" and the relative name is "b/c.txt", k is 1 and
					// the item is the first 9-7+1=3 characters, "a/b".
					string item = name.Substring(0, name.Length - subname.Length + k);
					// A directory entry like "a/b/" gives an item one character shorter than its
					// name, so the real entry is stored rather than a synthetic one.
					if (item.Length == name.Length - 1 && entry.IsDirectory)
					{
						dirs[name] = CreateItem(entry);
					}
					else if (!dirs.Contains(item))
					{
						// A synthetic directory for a path that is only implied by deeper entries.
						dirs[item] = new ArchiveItem(item, true);
					}
				}
			}
		}

		list.Sort();
		ArrayList files = new ArrayList(dirs.Values);
		files.AddRange(list);
		return files;
	}

	/// <summary>
	/// Offsets are counted from where reading starts, but Seek uses absolute positions, so the
	/// stream is expected to be at position 0. The returned archive shares this stream.
	/// </summary>
	public static IDirectoryWalker FindEmbedded(Stream data, string path)
	{
		// 7zip header is 32bytes,
		// and it starts with "7z|0xBC|0xAF|0x27|0x1C" as magic string.
		if (data == null) throw new ArgumentNullException(StringTable.LookupString(-1936661619));

		// The scan covers at most 4 MiB (4,194,304 bytes), and the last 32 bytes are excluded
		// because a full header must fit. For a 10,000-byte stream the range is 9,968, and a
		// stream under 32 bytes gives a negative range and returns null.
		long range = 4L << 20;
		long end = data.Length;
		if (end - 32L < range) range = end - 32L;
		BinaryReader reader = new BinaryReader(data);
		if (range >= 0L) {
			// cx is an 8-byte little-endian window; its low bytes are the bytes at the current
			// offset.
			ulong cx = reader.ReadUInt64();
			for (long offset = 0L; offset <= range; offset++) {
				if ((cx & 0x0000FFFFFFFFFFFFUL) == 0x1C27AFBC7A37UL) {
					// These 4 bytes, at offset+8, hold the CRC of the next 20 bytes, which contain
					// the next-header offset, size and CRC.
					long crc = reader.ReadInt32() & 0x00000000FFFFFFFFL;
					ICSharpCode.SharpZipLib.Checksum.Crc32 crc32 = new ICSharpCode.SharpZipLib.Checksum.Crc32();
					byte[] values = reader.ReadBytes(20);
					long nextOffset = BitConverter.ToInt64(values, 0);
					long nextSize = BitConverter.ToInt64(values, 8);

					BitConverter.ToInt32(values, 16);
					crc32.Update(values);
					// Accepted only when the CRC matches and the next header ends inside the
					// stream.
					if (offset + nextOffset + nextSize + 32L <= end && crc32.Value == crc)
					{
						return new SevenZipArchive(data, path, offset);
					}
					// After a rejected candidate, the stream goes back to just past the window so
					// the byte-by-byte slide resumes.
					data.Seek(offset + 8L, SeekOrigin.Begin);
				}
				ulong cy = (ulong)data.ReadByte();
				// The window slides one byte, with the new byte entering at the top.
				cx = (cx >> 8) | (cy << 56);
			}
		}

		return null;
	}

	/// <summary>
	/// Both paths are made full and given exactly one trailing separator, so root "C:\out\" rejects
	/// "C:\outside\f", while the root itself is accepted. The comparison ignores case.
	/// </summary>
	private static bool IsInsideFolder(string folder, string target)
	{
		string root = string.IsNullOrEmpty(folder) ? Directory.GetCurrentDirectory() : Path.GetFullPath(folder);
		root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		string full = Path.GetFullPath(target).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
	}

	private static ArchiveItem CreateItem(SevenZipEntry e)
	{
		ArchiveItem x = new ArchiveItem(e.FileName);
		x.IsDirectory = e.IsDirectory;
		x.IsEncrypted = e.IsCrypted;
		x.Size = e.Size;
		x.CompressedSize = e.CompressedSize;
		x.CreationTime = e.CreationTime;
		x.LastWriteTime = e.LastWriteTime;
		x.LastAccessTime = e.LastAccessTime;
		x.Attributes = e.Attributes;
		x.IsEmptyStream = e.EmptyStream;
		x.IsAnti = e.Anti;
		x.Crc = e.Crc;
		x.HasCrc = e.CrcDefined;
		x.FolderIndex = e.FolderIndex;
		x.Coders = e.Coders;
		return x;
	}

	/// <summary>
	/// Equality and hashing use FileName, and Equals compares with obj.ToString(), so an item
	/// equals a plain string with the same name. CompareTo uses culture-sensitive string.Compare.
	/// </summary>
	private sealed class ArchiveItem : IComparable
	{
		public readonly string FileName;
		public bool IsDirectory;
		public ICollection Coders;
		public bool IsEncrypted;
		public object CreationTime;
		public object LastWriteTime;
		public object LastAccessTime;
		public int Attributes;
		public bool IsEmptyStream;
		public bool IsAnti;
		public bool HasCrc;
		public int Crc;
		/// <summary>
		/// -1 marks an unknown value, and GetMetadata skips any field left at it.
		/// </summary>
		public long Size = -1L;
		public long CompressedSize = -1L;
		public long FolderIndex = -1L;

		public ArchiveItem(string fileName)
		{
			FileName = fileName;
		}

		/// <summary>
		/// Used for synthetic directories in Search, which also get the Directory attribute.
		/// </summary>
		public ArchiveItem(string fileName, bool isDirectory)
		{
			FileName = fileName;
			if (isDirectory)
			{
				IsDirectory = true;
				Attributes = (int)FileAttributes.Directory;
			}
		}

		public override string ToString()
		{
			return FileName;
		}

		public override int GetHashCode()
		{
			return FileName.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			return string.Equals(FileName, obj.ToString());
		}

		public int CompareTo(object obj)
		{
			if (obj == null) return 1;
			return string.Compare(FileName, obj.ToString());
		}
	}
}
