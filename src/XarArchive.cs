/*
 * Adapts a XarFile to the ArchiveBase browsing model. The constructors open the archive. Search
 * turns XarEntry objects into ArchiveEntry snapshots for the browser, and GetMetadata and the name
 * helpers read those snapshots back. Run and TryRun extract entries. All archive access goes
 * through the single archive field; Close releases it and sets it to null, after which the members
 * that need it return null or false. Extraction walks directories recursively through
 * ExtractEntry, reporting each entry to an item callback before work and to a progress callback
 * before and after, and a Cancel flag from either stops the walk.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using SharpCabLib.Xar;

/// <summary>
/// Browses and extracts the contents of a XAR archive.
/// </summary>
internal sealed class XarArchive : ArchiveBase {

	#region Private Fields
	private XarFile archive;
	private string fileName;

	/// <summary>
	/// Column keys in display order; GetMetadata fills its dictionary with these same nine keys, so
	/// the two lists have to change together.
	/// </summary>
	private static readonly string[] MetadataKeys = new string[] {
		StringTable.LookupString(-1936661973),
		StringTable.LookupString(-1936600886),
		StringTable.LookupString(-1936662425),
		StringTable.LookupString(-1936661635),
		StringTable.LookupString(-1936661817),
		StringTable.LookupString(-1936661745),
		StringTable.LookupString(-1936661683),
		StringTable.LookupString(-1936661802),
		StringTable.LookupString(-1936661786)
	};
	#endregion

	#region Constructors
	public XarArchive(string fileName) {
		this.fileName = fileName;
		archive = new XarFile(fileName);
	}

	/// <summary>
	/// The FileStream overload reads the name from the stream itself, while the general Stream
	/// overload below has no name to read and takes it as a parameter.
	/// </summary>
	public XarArchive(FileStream stream) {
		fileName = stream.Name;
		archive = new XarFile(stream);
	}

	public XarArchive(Stream stream, string fileName) {
		this.fileName = fileName;
		archive = new XarFile(stream);
	}
	#endregion

	#region Archive Members
	public override void Refresh() {
	}

	/// <summary>
	/// Nulling the field makes a second Close do nothing and turns later calls into the null or
	/// false results checked at the top of the other members.
	/// </summary>
	public override void Close() {
		if(archive != null) {
			archive.Close();
			archive = null;
		}
	}

	public override string GetBasePath() {
		return StringTable.LookupString(-1936662319);
	}

	/// <summary>
	/// Returns the table of contents of the archive as indented XML.
	/// </summary>
	public override string GetCurrentPath() {
		// Returns null both after Close and when the archive provides no table of contents stream.
		if(archive == null)
			return null;
		Stream stream = archive.GetTableOfContentStream();
		if(stream == null)
			return null;
		using(StringWriter writer = new StringWriter()) {
			using(stream) {
				XmlReader reader = CreateReader(stream);
				XmlWriter xmlWriter = CreateWriter(writer);
				// WriteNode copies the whole document from the reader, and the writer re-emits it
				// indented; flushing and closing before ToString ensures all buffered output has
				// reached the StringWriter.
				xmlWriter.WriteNode(reader, false);
				xmlWriter.Flush();
				xmlWriter.Close();
			}
			return writer.ToString();
		}
	}

	public override string[] ListEntries() {
		return MetadataKeys;
	}

	public override string GetDisplayName(object item) {
		ArchiveEntry entry = item as ArchiveEntry;
		if(entry != null)
			return entry.Name;
		// Plain path strings fall back to their last segment, so "docs/a.txt" gives "a.txt".
		return Path.GetFileName(item.ToString());
	}

	public override string GetFullName(object item) {
		if(item == null)
			return null;
		string result = null;
		ArchiveEntry entry = item as ArchiveEntry;
		if(entry == null) {
			string path = item.ToString();
			// For a plain path the parent is everything before the last '/', so "docs/sub/a.txt"
			// gives "docs/sub"; a path with no '/' gives null.
			int separator = path.LastIndexOf('/');
			if(separator < 0)
				return null;
			result = path.Substring(0, separator);
		} else {
			string fullPath = entry.FullPath;
			if(fullPath != null) {
				// Drops the name plus one separator: FullPath "docs/a.txt" (10 chars) with Name
				// "a.txt" (5) gives 10-1-5 = 4, so "docs"; FullPath equal to Name gives -1 and a
				// null result.
				int length = fullPath.Length - 1;
				if(entry.Name != null)
					length -= entry.Name.Length;
				if(length >= 0)
					result = fullPath.Substring(0, length);
			}
		}
		return result;
	}

	public override IDictionary GetMetadata(object item) {
		ArchiveEntry entry = item as ArchiveEntry;
		// Only ArchiveEntry snapshots produced by Search carry metadata; plain strings get null.
		if(entry == null)
			return null;
		IDictionary metadata = new Hashtable();
		// The type column shows the system directory description for folders and the shell's
		// display name, derived from the file name, for files.
		if(entry.IsDirectory)
			metadata[StringTable.LookupString(-1936661973)] = ArchiveBase.GetSystemDirectory();
		else
			metadata[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(GetDisplayName(item), true);
		// -1 is what CreateEntry leaves when an entry has no data, so the size columns are omitted
		// rather than showing -1.
		if(entry.Size != -1L)
			metadata[StringTable.LookupString(-1936600886)] = entry.Size.ToString(StringTable.LookupString(-1936661954));
		if(entry.CompressedSize != -1L)
			metadata[StringTable.LookupString(-1936662425)] = entry.CompressedSize.ToString(StringTable.LookupString(-1936661954));
		// Times are stored as objects and stay null when the XAR entry carried no such time.
		metadata[StringTable.LookupString(-1936661635)] = entry.CreationTime;
		metadata[StringTable.LookupString(-1936661817)] = entry.LastWriteTime;
		metadata[StringTable.LookupString(-1936661745)] = entry.LastAccessTime;
		metadata[StringTable.LookupString(-1936661683)] = entry.CompressionMethod;
		metadata[StringTable.LookupString(-1936661802)] = entry.GroupName;
		metadata[StringTable.LookupString(-1936661786)] = entry.UserName;
		return metadata;
	}

	public override bool IsFolder(object item) {
		return false;
	}

	public override bool IsFile(object item) {
		ArchiveEntry entry = item as ArchiveEntry;
		if(entry != null)
			return entry.IsDirectory;
		string path = item.ToString();
		int length = path.Length;
		if(length > 0)
			return path[length - 1] == '/';
		return false;
	}

	public override bool IsReadable(object item) {
		ArchiveEntry entry = item as ArchiveEntry;
		if(entry != null && !entry.IsCompressed)
			return false;
		return archive != null;
	}

	/// <summary>
	/// Extracts one entry through the base ExtractEntry overload that takes a loader and index.
	/// Returns null when the archive is closed, the entry is not found, it has no data or an
	/// unsupported compression method, or the item callback declines.
	/// </summary>
	public override object Run(object item, int index, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progressCallback) {
		object result = null;
		if(IsFile(item))
			return null;
		if(archive == null)
			return null;
		string name = item.ToString();
		XarEntry entry = archive.FindEntry(name, false);
		if(entry != null) {
			XarData data = entry.Data;
			if(data != null && data.IsCompressionMethodSupported()) {
				bool proceed = true;
				if(itemCallback != null) {
					// The callback receives the archive path of the entry; if it declines, no
					// input stream is opened.
					FileEventArgs args = new FileEventArgs(name, false, (IDictionary)null);
					itemCallback(args);
					proceed = args.ShouldContinue();
				}
				if(proceed) {
					using(Stream input = archive.GetInputStream(entry)) {
						result = ExtractEntry(new StreamCopier(input), data.Size, name, index, loader, itemCallback, progressCallback);
					}
				}
			}
		}
		return result;
	}

	public override bool TryRun(ICollection items, string targetDirectory, ItemCallback itemCallback, ProcessCallback progressCallback) {
		if(archive == null)
			return false;
		bool cancelled = false;
		// Each item must be an ArchiveEntry; its ToString gives the FullPath that is looked up
		// again in the archive, and paths no longer found are skipped.
		foreach(ArchiveEntry item in items) {
			string name = item.ToString();
			XarEntry entry = archive.FindEntry(name, false);
			if(entry == null)
				continue;
			if(entry.IsDirectory) {
				bool proceed = true;
				if(itemCallback != null) {
					// Archive paths use '/', so replacing it gives the platform path the folder
					// will get: "docs/img" under C:\out becomes C:\out\docs\img.
					string target = Path.Combine(targetDirectory, name.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
					FileEventArgs args = new FileEventArgs(target, true);
					itemCallback(args);
					proceed = args.ShouldContinue();
					cancelled = args.Cancel;
				}
				if(proceed && !ExtractEntry(entry, name, targetDirectory, itemCallback, progressCallback))
					return false;
				// A Cancel from the directory's callback ends the run with false once this
				// directory has been handled or skipped.
				if(cancelled)
					return false;
			} else if(!ExtractEntry(entry, name, targetDirectory, itemCallback, progressCallback)) {
				return false;
			}
		}
		return true;
	}

	public override ICollection Search(string path, string[] patterns) {
		if(archive == null)
			return null;
		ArrayList files = new ArrayList();
		ArrayList result = new ArrayList();
		if(path != null) {
			XarEntry parent = archive.FindEntry(path, false);
			if(parent != null) {
				IList children = parent.Entries;
				if(children != null) {
					foreach(XarEntry child in children)
						AddEntry(child, result, files, patterns);
				}
			}
		} else {
			IList entries = archive.GetEntries();
			if(entries != null) {
				foreach(XarEntry entry in entries)
					AddEntry(entry, result, files, patterns);
			}
		}
		files.Sort();
		result.AddRange(files);
		return result;
	}
	#endregion

	#region Extraction
	/// <summary>
	/// Extracts an entry, and the entries below it, into the target directory.
	/// </summary>
	/// <returns>false if the operation was cancelled.</returns>
	protected bool ExtractEntry(XarEntry entry, string name, string targetDirectory, ItemCallback itemCallback, ProcessCallback progressCallback) {
		// Holds the Cancel flag from whichever callback ran last for this entry; only that final
		// value decides whether false is returned.
		bool cancelled = false;
		// A null entry counts as success, so a null child does not stop the walk.
		if(entry == null)
			return true;
		string relativePath = name;
		// Path.Combine would return a rooted second path unchanged, so the root is stripped and
		// the rest is joined under targetDirectory.
		if(Path.IsPathRooted(relativePath)) {
			string rest = Path.GetPathRoot(relativePath);
			if(rest != null)
				rest = relativePath.Substring(rest.Length);
			relativePath = Path.Combine(Path.GetDirectoryName(rest), Path.GetFileName(relativePath));
		}
		if(relativePath.Length > 0) {
			string target = Path.Combine(targetDirectory, relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
			// Entries whose resolved target falls outside targetDirectory are skipped but still
			// count as success, so the walk continues.
			if(!IsInsideDirectory(target, targetDirectory))
				return true;
			if(entry.IsDirectory) {
				bool proceed = true;
				if(itemCallback != null) {
					FileEventArgs args = new FileEventArgs(target, true);
					itemCallback(args);
					proceed = args.ShouldContinue();
					cancelled = args.Cancel;
				}
				if(proceed) {
					IList children = entry.Entries;
					if(children != null) {
						foreach(XarEntry child in children) {
							// Child names are built from the parent's name, rebuilding the full
							// relative path at each level; the first false from any descendant
							// aborts the whole walk.
							if(!ExtractEntry(child, Path.Combine(name, child.Name), targetDirectory, itemCallback, progressCallback))
								return false;
						}
					}
					// The folder is created and its times restored only after its children are
					// written, since adding files afterwards would change a restored last write
					// time.
					ExtractionProgress progress = new ExtractionProgress(target, true);
					if(progressCallback != null) {
						progressCallback(progress);
						cancelled = progress.Cancel;
					}
					try {
						progress.SetCancelled(true);
						if(!Directory.Exists(target))
							Directory.CreateDirectory(target);
						RestoreTimes(entry, target);
						progress.SetFinished(true);
					} catch(Exception ex) {
						// Failures are recorded on the progress object instead of being thrown, so
						// a failed folder alone does not stop the walk.
						progress.SetError(ex);
					} finally {
						// The second report always runs, carrying either the finished state or the
						// error, and its Cancel overrides any earlier flag.
						if(progressCallback != null) {
							progressCallback(progress);
							cancelled = progress.Cancel;
						}
					}
				}
			} else {
				bool proceed = true;
				if(itemCallback != null) {
					FileEventArgs args = new FileEventArgs(target);
					itemCallback(args);
					proceed = args.ShouldContinue();
					cancelled = args.Cancel;
				}
				if(proceed) {
					ExtractionProgress progress = new ExtractionProgress(target);
					if(progressCallback != null) {
						progressCallback(progress);
						cancelled = progress.Cancel;
					}
					try {
						progress.SetCancelled(true);
						// Resolving the full path first ensures a relative target still yields a
						// parent directory to create.
						string directory = Path.GetDirectoryName(Path.GetFullPath(target));
						if(directory != null && !Directory.Exists(directory))
							Directory.CreateDirectory(directory);
						bool copied;
						using(Stream input = archive.GetInputStream(entry)) {
							FileUtilities.DeleteFileIfExists(target);
							using(FileStream output = File.Create(target)) {
								// CopyTo reports progress through the same callback and returns
								// false when the copy did not complete, in which case the partial
								// file is deleted below.
								copied = new StreamCopier(input).CopyTo(output, progress, progressCallback);
							}
						}
						if(copied) {
							RestoreTimes(entry, target);
							// Bytes done comes from the written file's length, not from the
							// archive's declared size.
							progress.SetBytesDone(new FileInfo(target).Length);
						} else {
							FileUtilities.DeleteFileIfExists(target);
						}
						progress.SetFinished(true);
					} catch(Exception ex) {
						progress.SetError(ex);
					} finally {
						if(progressCallback != null) {
							progressCallback(progress);
							cancelled = progress.Cancel;
						}
					}
				}
			}
			if(cancelled)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Checks containment after resolving both paths: with directory C:\out, C:\out\..\x resolves
	/// to C:\x and fails, and C:\out2\a fails because the prefix tested is "C:\out\" with the
	/// separator appended.
	/// </summary>
	private static bool IsInsideDirectory(string path, string directory) {
		try {
			// An empty directory means the current directory; trailing separators are trimmed so
			// "C:\out\" and "C:\out" compare equal.
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			if(string.Equals(fullPath, basePath, StringComparison.OrdinalIgnoreCase))
				return true;
			return fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		} catch(Exception) {
			return false;
		}
	}

	/// <summary>
	/// Each of the three times is applied only when the entry has it and it differs from the one on
	/// disk; the Try setters are used for both files and folders.
	/// </summary>
	private static void RestoreTimes(XarEntry entry, string path) {
		if(entry.CreationTime != null) {
			DateTime creationTime = entry.CreationTime.ToDate();
			if(Directory.GetCreationTime(path) != creationTime)
				FileUtilities.TrySetCreationTime(path, creationTime);
		}
		if(entry.LastWriteTime != null) {
			DateTime lastWriteTime = entry.LastWriteTime.ToDate();
			if(Directory.GetLastWriteTime(path) != lastWriteTime)
				FileUtilities.TrySetLastWriteTime(path, lastWriteTime);
		}
		if(entry.LastAccessTime != null) {
			DateTime lastAccessTime = entry.LastAccessTime.ToDate();
			if(Directory.GetLastAccessTime(path) != lastAccessTime)
				FileUtilities.TrySetLastAccessTime(path, lastAccessTime);
		}
	}
	#endregion

	#region Helpers
	private static XmlReader CreateReader(Stream stream) {
		XmlTextReader reader = new XmlTextReader(stream);
		// With no resolver, external resources referenced by the table of contents are not fetched
		// while it is re-formatted.
		reader.XmlResolver = null;
		return reader;
	}

	private static XmlWriter CreateWriter(TextWriter writer) {
		XmlTextWriter xmlWriter = new XmlTextWriter(writer);
		xmlWriter.Formatting = Formatting.Indented;
		return xmlWriter;
	}

	/// <summary>
	/// Directories are always listed regardless of patterns; files are listed only when their name
	/// matches one of the patterns.
	/// </summary>
	private void AddEntry(XarEntry entry, IList folders, IList files, string[] patterns) {
		if(entry == null)
			return;
		if(entry.IsDirectory) {
			folders.Add(CreateEntry(entry));
			return;
		}
		if(FileUtilities.ContainsPatternMatch(entry.Name, patterns))
			files.Add(CreateEntry(entry));
	}

	/// <summary>
	/// Copies the values into a snapshot that keeps no reference to the XarEntry. Entries without
	/// data, such as directories, keep sizes of -1 and no compression method.
	/// </summary>
	private static ArchiveEntry CreateEntry(XarEntry entry) {
		ArchiveEntry result = new ArchiveEntry(entry.FullName);
		result.Name = entry.Name;
		result.IsDirectory = entry.IsDirectory;
		if(entry.LastWriteTime != null)
			result.LastWriteTime = entry.LastWriteTime.ToDate();
		if(entry.LastAccessTime != null)
			result.LastAccessTime = entry.LastAccessTime.ToDate();
		if(entry.CreationTime != null)
			result.CreationTime = entry.CreationTime.ToDate();
		result.GroupName = entry.GroupName;
		result.UserName = entry.UserName;
		XarData data = entry.Data;
		if(data != null) {
			result.CompressionMethod = data.Method;
			// Records whether the compression method is supported, the same check Run makes before
			// extracting.
			result.IsCompressed = data.IsCompressionMethodSupported();
			result.Size = data.Size;
			result.CompressedSize = data.CompressedSize;
		}
		return result;
	}
	#endregion

	#region ArchiveEntry
	/// <summary>
	/// An entry of the archive as shown in the browser.
	/// </summary>
	private sealed class ArchiveEntry : IComparable {
		public readonly string FullPath;
		public string Name;
		public bool IsDirectory;
		public bool IsCompressed;
		public string CompressionMethod;
		public object CreationTime;
		public object LastWriteTime;
		public object LastAccessTime;
		public string GroupName;
		public string UserName;
		/// <summary>
		/// -1 means unknown; GetMetadata omits size columns holding it.
		/// </summary>
		public long Size = -1L;
		public long CompressedSize = -1L;

		public ArchiveEntry(string fullPath) {
			FullPath = fullPath;
		}

		public ArchiveEntry(string fullPath, bool isDirectory) {
			FullPath = fullPath;
			IsDirectory = isDirectory;
		}

		public override string ToString() {
			return FullPath;
		}

		public override int GetHashCode() {
			return FullPath.GetHashCode();
		}

		/// <summary>
		/// Comparison is against obj.ToString(), so an entry equals another entry or a plain string
		/// with the same path, consistent with the FullPath-based hash.
		/// </summary>
		public override bool Equals(object obj) {
			if(obj == null)
				return false;
			return string.Equals(FullPath, obj.ToString());
		}

		/// <summary>
		/// Gives Search its file ordering: culture-sensitive string order of FullPath, with null
		/// sorting first.
		/// </summary>
		public int CompareTo(object obj) {
			if(obj == null)
				return 1;
			return string.Compare(FullPath, obj.ToString());
		}
	}
	#endregion
}
