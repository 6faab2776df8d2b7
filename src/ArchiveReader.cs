/*
 * Presents the entries of an AR archive, held in an ArFile, as a browsable list and extracts them
 * to disk or hands single entries to ExtractEntry. Search walks every archive entry relative to a
 * folder path. It turns nested names into synthetic folder entries and matching names into
 * ArchiveEntry copies that remember their position, then resolves slash-and-number names through a
 * text table entry. Run and TryRun map those ArchiveEntry objects back to ArEntry records by index
 * or by name, with ExtractFile doing the writing. Close sets the shared ArFile to null, after
 * which Run, TryRun and Search return null or false.
 */
using System;
using System.Collections;
using System.IO;

using SharpCabLib.Debian;

/// <summary>
/// View an AR file.
/// </summary>
internal sealed class ArchiveReader : ArchiveBase
{
	#region Private Fields

	/// <summary>
	/// Set to null by Close; Run, TryRun, Search and IsReadable test it before use.
	/// </summary>
	private ArFile _arFile;
	private string _filePath;	

	/// <summary>
	/// Keys of the information columns shown for each entry.
	/// </summary>
	private static readonly string[] ColumnKeys =
		{
			StringTable.LookupString(-1936661973),
			StringTable.LookupString(-1936600886),
			StringTable.LookupString(-1936661817),
			StringTable.LookupString(-1936661802),
			StringTable.LookupString(-1936661786)
		};

	#endregion

	#region Constructors

	public ArchiveReader(string filePath)
	{
		_filePath = filePath;
		_arFile = new ArFile(filePath);
	}

	//---------------------------------------------------------

	public ArchiveReader(FileStream fs)
	{
		// Takes the path from the stream's Name, matching what the path constructor stores.
		_filePath = fs.Name;
		_arFile = new ArFile(fs);
	}

	//---------------------------------------------------------

	public ArchiveReader(Stream stream, string fileName)
	{
		// A bare stream carries no name, so the caller supplies the one stored.
		_filePath = fileName;
		_arFile = new ArFile(stream);
	}

	//-------------------------------------------------------------

	#endregion

	#region Overriden Methods

	public override void Refresh()
	{
	}

	//-------------------------------------------------------------------

	/// <summary>
	/// Releases the archive.
	/// </summary>
	public override void Close()
	{
		// The null check makes repeated Close calls harmless.
		if (_arFile != null)
		{
			_arFile.Close();
			_arFile = null;
		}
	}

	//-------------------------------------------------------------------

	public override string GetBasePath()
	{
		return StringTable.LookupString(-1936661982);
	}

	//-------------------------------------------------------------------

	public override string GetCurrentPath()
	{
		return null;
	}

	//-------------------------------------------------------------------

	/// <summary>
	/// The information columns shown for each entry.
	/// </summary>
	public override string[] ListEntries()
	{
		// Returns the shared static array itself, so a caller that changes an element changes it
		// for every instance.
		return ColumnKeys;
	}

	//-------------------------------------------------------------------

	public override string GetFullName(object obj)
	{
		if (obj == null)
			return null;

		string path = obj.ToString();

		string[] parts = path.Split('/');

		// Strips the last slash-separated segment and keeps the rest, trailing slash included:
		// "dir/sub/file.txt" gives "dir/sub/", and a name without a slash gives an empty string.
		return path.Substring(0, path.Length - parts[parts.Length - 1].Length);
	}

	public override string GetDisplayName(object obj)
	{
		if (obj == null)
			return null;

		// For an ArchiveEntry the text comes from ToString, which trims a trailing slash, so the
		// folder "docs/" yields "docs" here.
		string path = obj.ToString();

		string[] parts = path.Split('/');

		return parts[parts.Length - 1];
	}

	/// <summary>
	/// Returns a hashtable containing information about the item to be 
	/// displayed in the information panel view.
	/// </summary>
	public override IDictionary GetMetadata(object obj)
	{
		ArchiveEntry item = obj as ArchiveEntry;
		if (item == null)
			return null;

		IDictionary h = new Hashtable();

		// Directories get the system directory description; files get a shell display name built
		// from the name's last segment.
		if (item.IsDirectory)
			h[StringTable.LookupString(-1936661973)] = GetSystemDirectory();
		else
			h[StringTable.LookupString(-1936661973)] =
				FileUtilities.GetShellDisplayName(GetDisplayName(obj), true);

		// A size of -1 is the ArchiveEntry default and means unknown, so the column is left out.
		if (item.Size != -1)
			h[StringTable.LookupString(-1936600886)] =
				item.Size.ToString(StringTable.LookupString(-1936661954));

		// The timestamp counts seconds from UnixEpoch; 3600 gives one hour past it, shown in local
		// time, and zero stores a null value.
		if (item.Timestamp != 0)
			h[StringTable.LookupString(-1936661817)] =
				(UnixEpoch + new TimeSpan(0, 0, 0, item.Timestamp, 0)).ToLocalTime();
		else
			// Date/time unknown.
			h[StringTable.LookupString(-1936661817)] = null;

		// These hold numeric ids turned into text by CopyEntry.
		h[StringTable.LookupString(-1936661802)] = item.GroupName;
		h[StringTable.LookupString(-1936661786)] = item.UserName;

		return h;
	}

	//--------------------------------------------------------------------

	public override bool IsFolder(object obj)
	{
		return false;
	}

	//---------------------------------------------------------------------

	/// <summary>
	/// Is the specified item a directory entry?
	/// <param name="obj">The object to test.</param>
	/// <returns>
	/// <b>true</b> if item is a directory entry, <b>false</b> if not.
	/// </returns>
	/// </summary>
	public override bool IsFile(object obj)
	{
		if (obj == null)
			return false;

		ArchiveEntry arItem = obj as ArchiveEntry;

		if (arItem == null)
			return false;

		// Returns the entry's IsDirectory flag; Run relies on this to turn away folder entries,
		// and any object other than an ArchiveEntry gives false.
		return arItem.IsDirectory;
	}

	//-------------------------------------------------------------------

	/// <summary>
	/// Is the archive still loaded?
	/// </summary>
	public override bool IsReadable(object obj)
	{
		return _arFile != null;
	}

	//-------------------------------------------------------------------

	/// <summary>
	/// Get the view object for the specified entry.
	/// </summary>
	/// <param name="entry">A valid entry.</param>
	/// <returns>The view's instance.</returns>
	public override object Run(object entry, int suggestedWidth,
		IImageLoader loader, ItemCallback actionOnAbort, ProcessCallback actionOnExtracted)
	{
		object result = null;

		// Can't handle directories.
		if (IsFile(entry))
			return null;

		if (_arFile == null)
			return null;

		// The text may be a long name resolved by Search rather than the raw archive name.
		string path = entry.ToString();

		ArEntry ent = null;
		ArchiveEntry item = entry as ArchiveEntry;
		if (item == null)
		{
			ent = _arFile.GetEntry(path);
		}
		else
		{
			// The index stored by Search is a position in this same list, so it is checked against
			// the current count; an out-of-range value or the default -1 falls back to a lookup by
			// name.
			IList entries = _arFile.GetEntries();
			if (item.EntryIndex >= 0 && item.EntryIndex < entries.Count)
			{
				ent = entries[item.EntryIndex] as ArEntry;
			}
			else
			{
				// Can't reliably use indexer, so manually find it.
				ent = _arFile.GetEntry(path);
			}
		}

		if (ent != null)
		{
			bool okay = true;
			// The abort callback sees the path first and can veto the extraction through
			// ShouldContinue.
			if (actionOnAbort != null)
			{
				FileEventArgs ag = new FileEventArgs(path);
				actionOnAbort(ag);
				okay = ag.ShouldContinue();
			}

			if (okay)
			{
				// The entry stream is disposed once ExtractEntry returns, so ExtractEntry has to
				// finish reading it before returning.
				using (Stream s = _arFile.GetInputStream(ent))
					result = ExtractEntry(new StreamCopier(s), 
						ent.Size, path, suggestedWidth, loader, 
						actionOnAbort, actionOnExtracted);
			}
		}

		// Null when the entry is not found, the callback declines, or ExtractEntry itself returns
		// null.
		return result;
	}

	//-------------------------------------------------------------------

	/// <summary>
	/// Extract the specified entries.
	/// </summary>
	public override bool TryRun(ICollection entries, string dir,
		ItemCallback actionOnAbort,
		ProcessCallback actionOnExtracted)
	{
		if (_arFile == null)
			return false;

		bool cancel = false;
		// Every element must be an ArchiveEntry; the foreach cast throws InvalidCastException
		// otherwise.
		foreach (ArchiveEntry item in entries)
		{
			string name = item.ToString();

			// Looked up by the raw FullName, while name, possibly a long name, becomes the output
			// path.
			ArEntry ent = _arFile.GetEntry(item.FullName);

			if (ent != null)
			{
				// Folder entries first pass through the abort callback with the directory flag
				// set; Cancel on that callback ends the whole run even when ShouldContinue allowed
				// this one.
				if (item.IsDirectory)
				{
					bool okay = true;

					if (actionOnAbort != null)
					{
						string dirPath = Path.Combine(dir,
							name.Replace(Path.AltDirectorySeparatorChar,
							Path.DirectorySeparatorChar));

						FileEventArgs ag = new
							FileEventArgs(dirPath, true);
						actionOnAbort(ag);
						okay = ag.ShouldContinue();
						cancel = ag.Cancel;
					}

					if (okay)
					{					
						if (!ExtractFile(ent, name, dir, actionOnAbort, 
										actionOnExtracted))
						{
							// ExtractFile reports false only on cancel, and that stops the
							// remaining entries.
							return false;
						}
					}

					if (cancel)
					{
						return false;
					}
				}
				else
				{
					if (!ExtractFile(ent, name, dir, actionOnAbort,
									actionOnExtracted))
					{
						return false;
					}
				}
			}
		}

		return true;
	}

	//------------------------------------------------------------------------
	/// <summary>
	/// For AR extraction; responsible for the actual writing operations.
	/// </summary>
	protected bool ExtractFile(ArEntry entry, string entryPath, string outPath,
		ItemCallback actionOnAbort,
		ProcessCallback actionOnExtracted)
	{
		bool cancel = false;
		if (entry != null)
		{
			// Rooted names are made relative so they land under outPath: "/a/b.txt" loses its root
			// "/" and becomes a/b.txt.
			if (Path.IsPathRooted(entryPath))
			{
				string pathRoot = Path.GetPathRoot(entryPath);
				string unrooted = pathRoot;
				if (pathRoot != null)
					unrooted = entryPath.Substring(pathRoot.Length);
				entryPath = Path.Combine(Path.GetDirectoryName(unrooted), Path.GetFileName(entryPath));
			}

			if (entryPath.Length > 0)
			{
				string tempOutPath = Path.Combine(outPath,
					entryPath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
				// Names that resolve outside outPath, such as "../x", are skipped with true, so
				// the remaining entries still extract.
				if (!IsInsideFolder(outPath, tempOutPath))
					return true;
				// abort stuff
				bool okay = true;
				if (actionOnAbort != null)
				{
					FileEventArgs ag = new
						FileEventArgs(tempOutPath);
					actionOnAbort(ag);
					okay = ag.ShouldContinue();
					cancel = ag.Cancel;
				}

				if (okay)
				{
					// on extracted stuff
					ExtractionProgress ie =
						new ExtractionProgress(tempOutPath);
					// The progress object goes to actionOnExtracted before writing, giving it a
					// chance to skip or cancel this file.
					if (actionOnExtracted != null)
					{
						actionOnExtracted(ie);
						okay = ie.ShouldContinue();
						cancel = ie.Cancel;
					}

					if (okay)
					{
						try
						{
							// Marked cancelled before any I/O, so if an exception skips
							// SetFinished the progress object still carries that flag next to the
							// error.
							ie.SetCancelled(true);
							string outDir = Path.GetDirectoryName(Path.GetFullPath(tempOutPath));
							// Missing parent folders are created for nested names.
							if (outDir != null && !Directory.Exists(outDir))
								Directory.CreateDirectory(outDir);

							using (Stream inpStream = _arFile.GetInputStream(entry))
							{
								// An existing file is deleted before File.Create writes the new
								// one.
								FileUtilities.DeleteFileIfExists(tempOutPath);
								using (FileStream destStream = File.Create(tempOutPath))
								{
									StreamCopier copier = new StreamCopier(inpStream);
									okay = copier.CopyTo(destStream, ie, actionOnExtracted);
								}
							}

							// When the copy stops early the partial file is deleted.
							if (okay)
							{
								if (entry.Timestamp != 0)
								{
									DateTime dt = (UnixEpoch + 
										new TimeSpan(0, 0, 0, entry.Timestamp, 0)).ToLocalTime();
									// The write time is only set when it differs from the archive
									// timestamp, worked out as in GetMetadata.
									DateTime last = Directory.GetLastWriteTime(tempOutPath);

									if (last != dt)
										FileUtilities.TrySetLastWriteTime(tempOutPath, dt);
								}

								// Bytes done is taken from the written file's length on disk.
								ie.SetBytesDone(new FileInfo(tempOutPath).Length);
							}
							else
								FileUtilities.DeleteFileIfExists(tempOutPath);

							ie.SetFinished(true);
						}
						catch (Exception ex)
						{
							ie.SetError(ex);
						}
						finally
						{
							// on extracted stuff
							if (actionOnExtracted != null)
							{
								// The finally block reports the final state, success or error, to
								// actionOnExtracted, whose Cancel answer decides the return value.
								actionOnExtracted(ie);
								okay = ie.ShouldContinue();
								cancel = ie.Cancel;
							}
						}
					}
				}
				// False only when a callback asked to cancel; a declined or failed file still
				// returns true.
				if (cancel)
				{
					return false;
				}
			}
		}

		return true;
	}


	/// <summary>
	/// Get a list of supported archive entries.
	/// </summary>
	public override ICollection Search(string filePath, 
		string[] fileExts)
	{
		if (_arFile == null)
			return null;	// Not loaded.

		IList allEntries = _arFile.GetEntries();
		if (allEntries == null)
			return null;

		ArrayList folders = new ArrayList();
		SortedList dummyFolders = new SortedList();
		ArEntry ent = null;
		int entryIndex = 0;

		// Get all the files first so they are always listed at the end.

		// Also, build a list of generated folders to add later.
		foreach (ArEntry entry in allEntries)
		{
			string name = entry.Name;
			// remain is the entry name relative to filePath as GetRelativePath returns it; null or
			// empty skips the entry but still advances entryIndex.
			string remain = GetRelativePath(filePath, name);
			if (remain != null && remain.Length > 0)
			{
				// The entry matching this looked-up name is kept as the text table for long names
				// below rather than listed.
				if (remain.Equals(StringTable.LookupString(-1936661783)))
				{
					ent = entry;
				}
				else
				{
					int dirIndex = remain.IndexOf('/');
					// A slash inside the name makes a synthetic folder: with filePath "" and
					// remain "a/b", the folder "a/" is added once, while "a/" alone, ending at its
					// slash, is treated as a file candidate.
					if (dirIndex > 0 && dirIndex < remain.Length - 1)
					{
						string truncatedName = filePath + 
							remain.Substring(0, dirIndex + 1);
						if (!dummyFolders.Contains(truncatedName))
							dummyFolders[truncatedName] =
								new ArchiveEntry(truncatedName, true);
					}
					else
					{
						// Only names matching one of fileExts are listed, each tagged with its
						// position in allEntries for Run.
						if (FileUtilities.ContainsPatternMatch(remain, fileExts))
						{
							ArchiveEntry info = CopyEntry(entry);
							info.EntryIndex = entryIndex;
							folders.Add(info);
						}
					}
				}
			}

			// Counted for every entry, listed or not, so EntryIndex matches the GetEntries
			// position.
			entryIndex++;
		}

		string text = null;
		if (ent != null)
		{
			using (Stream s = _arFile.GetInputStream(ent))
			{
				StreamReader sw = new StreamReader(s);
				text = sw.ReadToEnd();
			}

			foreach (ArchiveEntry item in folders)
			{
				// A name of "/" plus digits is an offset into the table, and the long name runs to
				// the next newline; with a table "first.o/\nsecond_name.o/\n", "/9" gives
				// "second_name.o/", which ToString shows as "second_name.o".
				if (item.FullName[0] == '/')
				{
					string strOffset = item.FullName.Substring(1);
					if (strOffset.Length > 0)
					{
						int pos = Convert.ToInt32(strOffset);
						int next = text.IndexOf('\n', pos);
						item.LongName = ((next < 0) ? text.Substring(pos) :
							text.Substring(pos, next - pos));
					}
				}
			}
		}

		// Now sort. :)
		folders.Sort();

		// Synthetic folders come first in key order from the SortedList, then the sorted file
		// entries.
		ArrayList list = new ArrayList(dummyFolders.Values);

		list.AddRange(folders);

		return list;
	}


	#region AR Specific Methods

	/// <summary>
	/// Whether the path resolves to a location within the base folder.
	/// </summary>
	private static bool IsInsideFolder(string baseDir, string path)
	{
		// An empty base means the current directory.
		string root = Path.GetFullPath(baseDir.Length == 0 ? "." : baseDir);
		// The trailing separator stops a sibling such as C:\outside from matching the base C:\out;
		// the comparison ignores case.
		if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
			root += Path.DirectorySeparatorChar;
		return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Make a copy of an ArEntry that can be sorted.
	/// </summary>
	private static ArchiveEntry CopyEntry(ArEntry arEntry)
	{
		ArchiveEntry info = new ArchiveEntry(arEntry.Name);
		info.Size = arEntry.Size;
		info.Timestamp = arEntry.Timestamp;
		// Numeric group and user ids are stored as text for the metadata panel.
		info.GroupName = Convert.ToString(arEntry.GroupId);
		info.UserName = Convert.ToString(arEntry.UserId);
		return info;
	}

	#endregion

	#endregion

	#region Nested Types

	/// <summary>
	/// Sortable copy of an archive entry, or a synthetic folder, handed to callers as an opaque
	/// object.
	/// </summary>
	private sealed class ArchiveEntry : IComparable
	{
		public readonly string FullName;
		public string LongName;
		/// <summary>
		/// Position in GetEntries, or -1 when unset, as for synthetic folders.
		/// </summary>
		public int EntryIndex = -1;
		/// <summary>
		/// -1 means size unknown; GetMetadata omits it.
		/// </summary>
		public long Size = -1;
		public bool IsDirectory;
		public int Timestamp;
		public int Spare;
		public string GroupName;
		public string UserName;

		public ArchiveEntry(string name)
		{
			FullName = name;
		}

		public ArchiveEntry(string name, bool isFolder)
		{
			FullName = name;
			IsDirectory = isFolder;
		}

		#region IComparable members

		public override string ToString()
		{
			// The long name wins over FullName for display, paths and output names, and the
			// trailing slash is dropped so folders show as plain names.
			if (LongName != null)
				return LongName.TrimEnd('/');
			else if (FullName != null)
				return FullName.TrimEnd('/');
			else
				return FullName;
		}

		public override int GetHashCode()
		{
			return FullName.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			// Equality and ordering compare this entry's FullName with the other object's
			// ToString, which for another ArchiveEntry is its long name or trimmed name.
			string key = FullName;
			return String.Equals(key, obj.ToString());
		}

		public int CompareTo(object obj)
		{
			if (obj == null)
				return 1;

			string key = FullName;
			return String.Compare(key, obj.ToString());
		}
		#endregion
	}

	#endregion
}
