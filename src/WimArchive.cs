/*
 * Presents a WIM image file as an ArchiveBase: browsing, metadata and extraction all go through
 * one shared WimFile. Search turns images and entries into WimItem snapshots, folders first and
 * then files, plus an item for the XML data resource. The other members accept either those items
 * or plain strings in "image:path" form. Run streams one entry through a SHA-1 verifying copier,
 * while TryRun and the recursive ExtractEntry write entries to disk, keep each target under the
 * destination folder, and restore timestamps and attributes.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using SharpCabLib;
using SharpCabLib.Check;
using SharpCabLib.Wim;

internal sealed class WimArchive : ArchiveBase
{
	/// <summary>
	/// Set by every constructor and cleared by Close; a null value means the archive is closed, and
	/// Run, ExtractEntry, Search and GetCurrentPath then return null or false.
	/// </summary>
	private WimFile wimFile;
	private string fileName;
	/// <summary>
	/// Column keys returned by ListEntries; GetMetadata fills a dictionary with the same nine
	/// lookups, so both lists must stay in step.
	/// </summary>
	private static readonly string[] metadataKeys;

	public WimArchive(string fileName)
	{
		this.fileName = fileName;
		wimFile = new WimFile(fileName);
	}

	public WimArchive(FileStream stream)
	{
		fileName = stream.Name;
		wimFile = new WimFile((Stream)stream);
	}

	public WimArchive(Stream stream, string name)
	{
		fileName = name;
		wimFile = new WimFile(stream);
	}

	static WimArchive()
	{
		// Built once per process, in the same order as the keys are written by GetMetadata.
		metadataKeys = new string[9]
		{
			StringTable.LookupString(-1936661973),
			StringTable.LookupString(-1936600886),
			StringTable.LookupString(-1936662425),
			StringTable.LookupString(-1936661635),
			StringTable.LookupString(-1936661817),
			StringTable.LookupString(-1936661745),
			StringTable.LookupString(-1936661683),
			StringTable.LookupString(-1936661734),
			StringTable.LookupString(-1936488933)
		};
	}

	public override void Refresh()
	{
	}

	public override void Close()
	{
		// A second Close does nothing, because the field was cleared by the first call.
		if (wimFile == null)
		{
			return;
		}
		wimFile.Close();
		wimFile = null;
	}

	[SpecialName]
	public override string GetBasePath()
	{
		return StringTable.LookupString(-1936488945);
	}

	[SpecialName]
	public override string GetCurrentPath()
	{
		if (wimFile == null)
		{
			return null;
		}
		// Returns the whole XML data resource decoded as UTF-16 text, or null when the archive is
		// closed or has no XML data.
		Stream stream = wimFile.GetXmlDataStream();
		if (stream == null)
		{
			return null;
		}
		string result = null;
		try
		{
			StreamReader streamReader = new StreamReader(stream, Encoding.Unicode);
			result = streamReader.ReadToEnd();
		}
		finally
		{
			// Only the underlying stream is disposed here; the reader wraps it and needs no
			// separate disposal.
			if (stream != null)
			{
				((IDisposable)stream).Dispose();
			}
		}
		return result;
	}

	[SpecialName]
	public override string[] ListEntries()
	{
		return metadataKeys;
	}

	/// <summary>
	/// A WimItem yields its file name, or its image index as text when it has no name. Any other
	/// object yields the text after its last separator, e.g. "1:/Windows/notepad.exe" gives
	/// "notepad.exe".
	/// </summary>
	public override string GetDisplayName(object e)
	{
		if (e == null)
		{
			return null;
		}
		WimItem item = e as WimItem;
		if (item == null)
		{
			string text = e.ToString();
			return Path.GetFileName(text);
		}
		if (item.FileName == null)
		{
			return Convert.ToString(item.ImageIndex);
		}
		return item.FileName;
	}

	/// <summary>
	/// Returns the parent location in "image:path" form. For strings, "2:/Windows/a.txt" gives
	/// "2:/Windows", and "2:/a.txt" trims to "2:", which has no '/', so the ':' is cut and "2"
	/// remains. For an item with FullPath "/Windows/a.txt" (14 chars) and FileName "a.txt" (5), the
	/// length is 14 - 1 - 5 = 8, which gives "3:/Windows" for image 3. The extra -1 drops the
	/// separator before the name.
	/// </summary>
	public override string GetFullName(object e)
	{
		if (e == null)
		{
			return null;
		}
		string parent = null;
		WimItem item = e as WimItem;
		if (item == null)
		{
			string text = e.ToString();
			int index = text.LastIndexOf('/');
			if (index < 0)
			{
				return null;
			}
			parent = text.Substring(0, index);
			if (parent.IndexOf('/') < 0)
			{
				index = parent.IndexOf(':');
				if (index >= 0)
				{
					parent = parent.Substring(0, index);
				}
			}
		}
		else
		{
			if (item.IsRoot)
			{
				return null;
			}
			parent = Convert.ToString(item.ImageIndex);
			string fullPath = item.FullPath;
			if (fullPath != null)
			{
				int length = fullPath.Length - 1;
				if (item.FileName != null)
				{
					length -= item.FileName.Length;
				}
				if (length >= 0)
				{
					parent = parent + ':' + fullPath.Substring(0, length);
				}
			}
		}
		return parent;
	}

	/// <summary>
	/// Only WimItem objects carry metadata; anything else returns null.
	/// </summary>
	public override IDictionary GetMetadata(object e)
	{
		WimItem item = e as WimItem;
		if (item == null)
		{
			return null;
		}
		IDictionary dictionary = new Hashtable();
		if (item.IsDirectory)
		{
			dictionary[StringTable.LookupString(-1936661973)] = ArchiveBase.GetSystemDirectory();
		}
		else
		{
			dictionary[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(GetDisplayName(item.FullPath), true);
		}
		// WimItem defaults both sizes to -1 when no resource was found, and such values are left
		// out of the dictionary rather than shown.
		if (item.OriginalSize != -1)
		{
			dictionary[StringTable.LookupString(-1936600886)] = item.OriginalSize.ToString(StringTable.LookupString(-1936661954));
		}
		if (item.CompressedSize != -1)
		{
			dictionary[StringTable.LookupString(-1936662425)] = item.CompressedSize.ToString(StringTable.LookupString(-1936661954));
		}
		dictionary[StringTable.LookupString(-1936661635)] = item.CreationTime;
		dictionary[StringTable.LookupString(-1936661817)] = item.LastWriteTime;
		dictionary[StringTable.LookupString(-1936661745)] = item.LastAccessTime;
		dictionary[StringTable.LookupString(-1936661683)] = item.Compression;
		// Zero attributes and part number 0 are also omitted.
		if (item.Attributes != 0)
		{
			dictionary[StringTable.LookupString(-1936661734)] = Enum.ToObject(typeof(FileAttributes), item.Attributes);
		}
		if (item.PartNumber != 0)
		{
			dictionary[StringTable.LookupString(-1936488933)] = item.PartNumber;
		}
		return dictionary;
	}

	public override bool IsFolder(object e)
	{
		WimItem item = e as WimItem;
		if (item != null)
		{
			return item.IsRoot;
		}
		// For strings, text without any '/' is treated as a folder, e.g. a bare image number such
		// as "2".
		string text = e.ToString();
		return text.IndexOf('/') < 0;
	}

	public override bool IsFile(object e)
	{
		WimItem item = e as WimItem;
		if (item != null)
		{
			return item.IsDirectory;
		}
		// For strings, a trailing '/' decides the result; an empty string gives false.
		string text = e.ToString();
		int length = text.Length;
		if (length > 0)
		{
			return text[length - 1] == '/';
		}
		return false;
	}

	/// <summary>
	/// Items whose compression is not None, XPress or LZX are rejected; plain strings depend only
	/// on the archive being open.
	/// </summary>
	public override bool IsReadable(object e)
	{
		WimItem item = e as WimItem;
		if (item != null)
		{
			CompressionMethod compressionMethod = item.Compression;
			if (compressionMethod != CompressionMethod.None && compressionMethod != CompressionMethod.XPress && compressionMethod != CompressionMethod.LZX)
			{
				return false;
			}
		}
		return wimFile != null;
	}

	/// <summary>
	/// Returns null when the archive is closed, the entry is missing or unsupported, or the item
	/// callback declines it. A plain string is looked up in image 0, with the string as its path.
	/// </summary>
	public override object Run(object e, int x, IImageLoader y, ItemCallback itemCallback, ProcessCallback progress)
	{
		object result = null;
		if (wimFile == null)
		{
			return null;
		}
		string path = null;
		int imageIndex = 0;
		WimItem item = e as WimItem;
		if (item != null)
		{
			imageIndex = item.ImageIndex;
			path = item.FullPath;
		}
		else
		{
			path = e.ToString();
		}
		// A negative index marks the XML data item, which CreateXmlItem creates with index -1.
		if (imageIndex < 0)
		{
			bool accept = true;
			if (itemCallback != null)
			{
				IDictionary metadata = null;
				FileEventArgs args = new FileEventArgs(path, false, metadata);
				itemCallback(args);
				accept = args.ShouldContinue();
			}
			if (accept)
			{
				Stream stream = wimFile.GetXmlDataStream();
				if (stream != null)
				{
					// The XML stream is disposed once ExtractEntry has consumed it.
					using (stream)
					{
						result = ExtractEntry(new StreamCopier(stream), stream.Length, path, x, y, itemCallback, progress);
					}
				}
			}
		}
		else
		{
			WimEntry wimEntry = wimFile.FindEntry(imageIndex, path, false);
			if (wimEntry != null && wimFile.IsCompressionMethodSupported(wimEntry))
			{
				bool accept = true;
				if (itemCallback != null)
				{
					IDictionary metadata = null;
					FileEventArgs args = new FileEventArgs(path, false, metadata);
					itemCallback(args);
					accept = args.ShouldContinue();
				}
				if (accept)
				{
					using (Stream input = wimFile.GetInputStream(wimEntry))
					{
						// The hash algorithm is disposed when ExtractEntry returns, so the
						// verifying copier has to finish reading inside that call.
						using (HashAlgorithm algorithm = new SHA1Managed())
						{
							// The copier checks the streamed bytes against the SHA-1 value stored
							// with the entry.
							StreamCopier source = new VerifiedCabStream(input, input.Length, wimEntry.Hash.GetBytes(), (ICheck)new HashCheck(algorithm));
							result = ExtractEntry(source, input.Length, path, x, y, itemCallback, progress);
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Every element must be a WimItem, or the foreach cast throws. The first entry that fails or
	/// is cancelled stops the loop with false; entries not found in the image are skipped.
	/// </summary>
	public override bool TryRun(ICollection e, string x, ItemCallback y, ProcessCallback progress)
	{
		bool cancel = false;
		foreach (WimItem item in e)
		{
			string path = item.FullPath;
			int imageIndex = item.ImageIndex;
			if (imageIndex < 0)
			{
				Stream stream = wimFile.GetXmlDataStream();
				if (stream != null)
				{
					using (stream)
					{
						if (!ArchiveBase.ExtractFile(stream, path, x, 0, y, progress))
						{
							return false;
						}
					}
				}
				continue;
			}
			WimEntry wimEntry = wimFile.FindEntry(imageIndex, path, false);
			if (wimEntry == null)
			{
				continue;
			}
			// The image number is put in front of the path, so each image extracts into its own
			// subfolder; e.g. image 3 with a null path extracts under "3".
			if (path == null)
			{
				path = Convert.ToString(imageIndex);
			}
			else if (path.StartsWith(StringTable.LookupString(-1936486088)))
			{
				path = Convert.ToString(imageIndex) + path;
			}
			// The cancel flag is checked after the directory is handled, so an
			// accepted-then-cancelled directory is still extracted before the loop stops.
			if (wimEntry.IsDirectory)
			{
				bool accept = true;
				if (y != null)
				{
					string targetPath = Path.Combine(x, path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
					FileEventArgs args = new FileEventArgs(targetPath, true);
					y(args);
					accept = args.ShouldContinue();
					cancel = args.Cancel;
				}
				if (accept && !ExtractEntry(wimEntry, path, x, y, progress))
				{
					return false;
				}
				if (cancel)
				{
					return false;
				}
			}
			else if (!ExtractEntry(wimEntry, path, x, y, progress))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Recursive extraction of one entry: x is its path inside the archive and y the destination
	/// folder. False means the whole operation must stop, while a null entry, an empty path or a
	/// target outside y counts as success with nothing written.
	/// </summary>
	protected bool ExtractEntry(WimEntry e, string x, string y, ItemCallback itemCallback, ProcessCallback progress)
	{
		if (wimFile == null)
		{
			return false;
		}
		bool cancel = false;
		if (e == null)
		{
			return true;
		}
		string relativePath = x;
		// Rooted paths lose their root, e.g. "C:\a\b.txt" becomes "a\b.txt", so the result can be
		// combined under y.
		if (Path.IsPathRooted(relativePath))
		{
			string rest = Path.GetPathRoot(relativePath);
			if (rest != null)
			{
				rest = relativePath.Substring(rest.Length);
			}
			string directory = Path.GetDirectoryName(rest);
			relativePath = Path.Combine(directory, Path.GetFileName(relativePath));
		}
		if (relativePath.Length > 0)
		{
			string targetPath = Path.Combine(y, relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
			// Targets that resolve outside the destination folder, for instance through "..", are
			// skipped silently.
			if (!IsWithinFolder(y, targetPath))
			{
				return true;
			}
			if (e.IsDirectory)
			{
				bool accept = true;
				if (itemCallback != null)
				{
					FileEventArgs args = new FileEventArgs(targetPath, true);
					itemCallback(args);
					accept = args.ShouldContinue();
					cancel = args.Cancel;
				}
				if (accept)
				{
					// Children are written before the directory's timestamps are set, since
					// creating files inside a folder would change its last-write time.
					IList children = e.Entries;
					if (children != null)
					{
						foreach (WimEntry child in children)
						{
							if (!ExtractEntry(child, Path.Combine(x, child.FileName), y, itemCallback, progress))
							{
								return false;
							}
						}
					}
					ExtractionProgress extractionProgress = new ExtractionProgress(targetPath, true);
					if (progress != null)
					{
						progress(extractionProgress);
						accept = extractionProgress.ShouldContinue();
						cancel = extractionProgress.Cancel;
					}
					try
					{
						try
						{
							// The progress record is flagged cancelled up front and only marked
							// finished once every step succeeds; exceptions go to SetError instead
							// of propagating, and the report in finally shows how far the work
							// got.
							extractionProgress.SetCancelled(true);
							if (!Directory.Exists(targetPath))
							{
								Directory.CreateDirectory(targetPath);
							}
							// Each timestamp is written only when it differs from the value
							// already on disk.
							DateTime creationTime = Directory.GetCreationTime(targetPath);
							if (creationTime != e.CreationTime)
							{
								FileUtilities.TrySetCreationTime(targetPath, e.CreationTime);
							}
							DateTime lastWriteTime = Directory.GetLastWriteTime(targetPath);
							if (lastWriteTime != e.LastWriteTime)
							{
								FileUtilities.TrySetLastWriteTime(targetPath, e.LastWriteTime);
							}
							DateTime lastAccessTime = Directory.GetLastAccessTime(targetPath);
							if (lastAccessTime != e.LastAccessTime)
							{
								FileUtilities.TrySetLastAccessTime(targetPath, e.LastAccessTime);
							}
							extractionProgress.SetFinished(true);
						}
						catch (Exception ex)
						{
							extractionProgress.SetError(ex);
						}
					}
					finally
					{
						if (progress != null)
						{
							progress(extractionProgress);
							accept = extractionProgress.ShouldContinue();
							cancel = extractionProgress.Cancel;
						}
					}
				}
				// Cancellation from any callback for this directory ends the whole recursion.
				if (cancel)
				{
					return false;
				}
			}
			else
			{
				bool accept = true;
				if (itemCallback != null)
				{
					IDictionary metadata = null;
					FileEventArgs args = new FileEventArgs(targetPath, false, metadata);
					itemCallback(args);
					accept = args.ShouldContinue();
					cancel = args.Cancel;
				}
				if (accept)
				{
					ExtractionProgress extractionProgress = new ExtractionProgress(targetPath);
					if (progress != null)
					{
						progress(extractionProgress);
						accept = extractionProgress.ShouldContinue();
						cancel = extractionProgress.Cancel;
					}
					if (accept)
					{
						try
						{
							try
							{
								extractionProgress.SetCancelled(true);
								// Missing parent folders are created, because a file can be
								// reached without its directory entry having been extracted.
								string directory = Path.GetDirectoryName(Path.GetFullPath(targetPath));
								if (directory != null && !Directory.Exists(directory))
								{
									Directory.CreateDirectory(directory);
								}
								FileUtilities.DeleteFileIfExists(targetPath);
								using (FileStream output = File.Create(targetPath))
								{
									// A null input stream leaves an empty file that still counts
									// as extracted, with timestamps applied and zero bytes done.
									Stream input = wimFile.GetInputStream(e);
									if (input != null)
									{
										using (input)
										{
											using (HashAlgorithm algorithm = new SHA1Managed())
											{
												StreamCopier source = new VerifiedCabStream(input, input.Length, e.Hash.GetBytes(), (ICheck)new HashCheck(algorithm));
												// CopyTo returns false on cancellation. The
												// partial file is then deleted below.
												accept = source.CopyTo(output, extractionProgress, progress);
											}
										}
									}
								}
								// Timestamps are applied only after the output stream is closed,
								// so that closing it does not overwrite them.
								if (accept)
								{
									File.SetCreationTime(targetPath, e.CreationTime);
									File.SetLastWriteTime(targetPath, e.LastWriteTime);
									File.SetLastAccessTime(targetPath, e.LastAccessTime);
									// -1 means the entry records no attributes.
									if (e.Attributes != -1)
									{
										FileAttributes attributes = (FileAttributes)e.Attributes;
										// Only ReadOnly, Hidden, Archive and Normal survive; e.g.
										// 0x27 (ReadOnly|Hidden|System|Archive) becomes 0x23.
										attributes &= FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive | FileAttributes.Normal;
										File.SetAttributes(targetPath, attributes);
									}
									// Bytes done is set to the size actually on disk.
									extractionProgress.SetBytesDone(new FileInfo(targetPath).Length);
								}
								else
								{
									// A copy that stopped early leaves a partial file, so it is
									// removed here.
									FileUtilities.DeleteFileIfExists(targetPath);
								}
								extractionProgress.SetFinished(true);
							}
							catch (Exception ex)
							{
								extractionProgress.SetError(ex);
							}
						}
						finally
						{
							if (progress != null)
							{
								progress(extractionProgress);
								accept = extractionProgress.ShouldContinue();
								cancel = extractionProgress.Cancel;
							}
						}
					}
				}
				if (cancel)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// An empty folder means the current directory. A trailing separator is added so that "C:\out"
	/// does not match "C:\outside\x", and the second test accepts the folder itself. Comparison
	/// ignores case.
	/// </summary>
	private static bool IsWithinFolder(string folder, string targetPath)
	{
		string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
		if (basePath[basePath.Length - 1] != Path.DirectorySeparatorChar)
		{
			basePath += Path.DirectorySeparatorChar;
		}
		string fullPath = Path.GetFullPath(targetPath);
		return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) || string.Equals(fullPath + Path.DirectorySeparatorChar, basePath, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// With e set, e is an image number optionally followed by ":path", and only the direct
	/// children of that entry are listed; Convert.ToInt32 throws for non-numeric text. With e null,
	/// the image roots and the XML item are listed. The patterns in x filter files only. Folders
	/// keep their discovery order and are followed by files sorted through WimItem.CompareTo.
	/// </summary>
	public override ICollection Search(string e, string[] x)
	{
		if (wimFile == null)
		{
			return null;
		}
		ArrayList files = new ArrayList();
		ArrayList folders = new ArrayList();
		if (e != null)
		{
			string imageText = e;
			string path = null;
			int index = e.IndexOf(':');
			if (index >= 0)
			{
				imageText = e.Substring(0, index);
				path = e.Substring(index + 1);
			}
			int imageNumber = Convert.ToInt32(imageText);
			WimEntry entry = wimFile.FindEntry(imageNumber, path, false);
			IList entries = entry == null ? null : entry.Entries;
			if (entries != null)
			{
				foreach (WimEntry child in entries)
				{
					AddEntry(imageNumber, child, folders, files, x);
				}
			}
		}
		else
		{
			// The boot image is listed under image number 0 only when BootIndex is 0.
			if (wimFile.BootIndex == 0)
			{
				WimImage bootImage = wimFile.BootImage;
				if (bootImage != null)
				{
					AddEntry(0, bootImage.RootEntry, folders, files, x);
				}
			}
			foreach (WimImage image in wimFile.Images)
			{
				AddEntry(image.ImageNumber, image.RootEntry, folders, files, x);
			}
			WimResource xmlData = wimFile.XmlData;
			// The XML item appears only when the resource holds data.
			if (xmlData != null && xmlData.OriginalSize > 0)
			{
				files.Add(CreateXmlItem(xmlData));
			}
		}
		files.Sort();
		folders.AddRange((ICollection)files);
		return folders;
	}

	/// <summary>
	/// Directories are always kept; files are kept only when their name matches one of the
	/// patterns.
	/// </summary>
	private void AddEntry(int imageNumber, WimEntry entry, IList folders, IList files, string[] patterns)
	{
		if (entry == null)
		{
			return;
		}
		WimOffsetTableEntry offsetTableEntry = wimFile.FindOffsetTableEntry(entry);
		if (entry.IsDirectory)
		{
			folders.Add(CreateItem(imageNumber, entry, offsetTableEntry));
			return;
		}
		if (FileUtilities.ContainsPatternMatch(entry.FileName, patterns))
		{
			files.Add(CreateItem(imageNumber, entry, offsetTableEntry));
		}
	}

	/// <summary>
	/// Copies e into x in bufferSize chunks while hashing with SHA-1, and reports progress after
	/// each chunk. It returns false as soon as the progress record says to stop, which skips the
	/// hash check, and throws CabException when the finished hash differs from expectedHash. The
	/// source is disposed on every path; the destination is left open for the caller.
	/// </summary>
	public static bool CopyAndVerify(Stream e, Stream x, ExtractionProgress y, ProcessCallback progress, long bufferSize, WimHashValue expectedHash)
	{
		if (e == null)
		{
			return true;
		}
		using (e)
		{
			if (!y.ShouldContinue())
			{
				return false;
			}
			int count = 0;
			using (HashAlgorithm hashAlgorithm = new SHA1Managed())
			{
				byte[] buffer = new byte[bufferSize];
				while ((count = e.Read(buffer, 0, buffer.Length)) != 0)
				{
					hashAlgorithm.TransformBlock(buffer, 0, count, null, 0);
					x.Write(buffer, 0, count);
					y.SetBytesDone(y.GetBytesDone() + count);
					if (progress != null)
					{
						progress(y);
						if (!y.ShouldContinue())
						{
							return false;
						}
					}
				}
				// The loop ends when Read returns 0, so count is 0 here and this only finalizes
				// the hash.
				hashAlgorithm.TransformFinalBlock(buffer, 0, count);
				WimHashValue hash = new WimHashValue(hashAlgorithm.Hash);
				if (!((object)hash).Equals((object)expectedHash))
				{
					throw new CabException(string.Format(StringTable.LookupString(-1936488916), expectedHash, hash));
				}
			}
		}
		return true;
	}

	/// <summary>
	/// An entry without a parent becomes a root item. Compression and sizes are copied only when
	/// both the offset table entry and its resource exist; otherwise the sizes stay -1.
	/// </summary>
	private static WimItem CreateItem(int imageNumber, WimEntry entry, WimOffsetTableEntry offsetTableEntry)
	{
		WimItem item = new WimItem(imageNumber, entry.FullName);
		item.FileName = entry.FileName;
		item.IsRoot = entry.Parent == null;
		item.IsDirectory = entry.IsDirectory;
		item.CreationTime = entry.CreationTime;
		item.LastWriteTime = entry.LastWriteTime;
		item.LastAccessTime = entry.LastAccessTime;
		item.Attributes = entry.Attributes;
		if (offsetTableEntry != null)
		{
			WimResource resource = offsetTableEntry.Resource;
			if (resource != null)
			{
				item.Compression = resource.CompressionFormat;
				item.OriginalSize = resource.OriginalSize;
				item.CompressedSize = resource.CompressedSize;
			}
			item.PartNumber = offsetTableEntry.PartNumber;
		}
		return item;
	}

	/// <summary>
	/// Image index -1 is what Run and TryRun test for to route this item to the XML data stream.
	/// </summary>
	private static WimItem CreateXmlItem(WimResource resource)
	{
		WimItem item = new WimItem(-1, StringTable.LookupString(-1936488722));
		item.FileName = StringTable.LookupString(-1936488722);
		if (resource != null)
		{
			item.Compression = resource.CompressionFormat;
			item.OriginalSize = resource.OriginalSize;
			item.CompressedSize = resource.CompressedSize;
		}
		return item;
	}

	/// <summary>
	/// Snapshot of one listed entry. Its identity is the image index plus FullPath, and ToString
	/// renders "image:path", the same form the string branches parse.
	/// </summary>
	private sealed class WimItem : IComparable
	{
		public readonly string FullPath;
		public string FileName;
		public bool IsRoot;
		public bool IsDirectory;
		public CompressionMethod Compression;
		public object CreationTime;
		public object LastWriteTime;
		public object LastAccessTime;
		public int Attributes;
		public int PartNumber;
		public readonly int ImageIndex;
		/// <summary>
		/// -1 means unknown, and GetMetadata then leaves the size out.
		/// </summary>
		public long OriginalSize = -1L;
		public long CompressedSize = -1L;

		public WimItem(int imageIndex, string fullPath)
		{
			ImageIndex = imageIndex;
			FullPath = fullPath;
		}

		public WimItem(int imageIndex, string fullPath, bool isDirectory)
		{
			ImageIndex = imageIndex;
			FullPath = fullPath;
			if (isDirectory)
			{
				IsDirectory = true;
				Attributes = (int)FileAttributes.Directory;
			}
		}

		public override string ToString()
		{
			if (FullPath == null)
			{
				return Convert.ToString(ImageIndex);
			}
			return Convert.ToString(ImageIndex) + ':' + FullPath;
		}

		public override int GetHashCode()
		{
			int hash = ImageIndex.GetHashCode();
			return hash ^ FullPath.GetHashCode();
		}

		/// <summary>
		/// Against a non-WimItem, only FullPath is compared with the other object's text, and the
		/// image index is ignored.
		/// </summary>
		public override bool Equals(object e)
		{
			if (e == null)
			{
				return false;
			}
			WimItem other = e as WimItem;
			if (other == null)
			{
				return string.Equals(FullPath, e.ToString());
			}
			if (ImageIndex != other.ImageIndex)
			{
				return false;
			}
			return string.Equals(FullPath, other.FullPath);
		}

		/// <summary>
		/// Null sorts first; items order by image index, then by culture-sensitive comparison of
		/// FullPath.
		/// </summary>
		public int CompareTo(object e)
		{
			if (e == null)
			{
				return 1;
			}
			WimItem other = e as WimItem;
			if (other == null)
			{
				return string.Compare(FullPath, e.ToString());
			}
			if (ImageIndex != other.ImageIndex)
			{
				return ImageIndex.CompareTo(other.ImageIndex);
			}
			return string.Compare(FullPath, other.FullPath);
		}
	}
}
