using System;
using System.Collections;
using System.IO;
using SharpCabLib.MSCab;

/// <summary>
/// This class implements a virtual file supplier for cabinet archives.
/// </summary>
internal sealed class CabArchive: ArchiveBase
{
	#region Nested types
	
	/// <summary>
	/// This class implements an entry in a cabinet archive.
	/// </summary>
	private sealed class CabNode: IComparable {
		#region Members
		
		/// <summary>
		/// The file name of the entry.
		/// </summary>
		public readonly string Name;
		
		/// <summary>
		/// The file name of the cabinet volume holding the entry.
		/// </summary>
		public string VolumePath;
		
		/// <summary>
		/// If <c>true</c>, the entry represents a directory.
		/// </summary>
		public bool IsDirectory;
		
		/// <summary>
		/// If <c>true</c>, the data of the entry can be decompressed.
		/// </summary>
		public bool CanDecompress;
		
		/// <summary>
		/// If <c>true</c>, the data of the entry starts in the previous cabinet file.
		/// </summary>
		public bool SplitBefore;
		
		/// <summary>
		/// If <c>true</c>, the data of the entry is continued in the next cabinet file.
		/// </summary>
		public bool IsSplitAfter;

		/// <summary>
		/// The compression method and other flag of the entry.
		/// </summary>
		public short Method;

		/// <summary>
		/// The offset of the entry in the uncompressed data within a cabinet file.
		/// </summary>
		public long Offset = 0;

		/// <summary>
		/// The uncompressed data size of the entry. <c>-1</c> if unknown.
		/// </summary>
		public long InflatedSize = -1L;

		/// <summary>
		/// The timestamp of the entry.
		/// </summary>
		public object LastWriteTime = null;

		/// <summary>
		///  The file attributes of the entry.
		/// </summary>
		public short Attributes;

		/// <summary>
		/// The global folder index of the entry.
		/// </summary>
		public int FolderIndex;
		
		public CabNode(string name) {
			Name = name;
		}
		
		/// <summary>
		/// Constructs an object to describe an entry in a cabinet archive.
		/// </summary>
		/// <param name="name">The file name of the entry.</param>
		/// <param name="isDirectory">If <c>true</c>, the entry represents a directory.</param>
		public CabNode(string name, bool isDirectory) {
			Name = name;
			if (isDirectory) {
				IsDirectory = true;
				Attributes = (short)FileAttributes.Directory;
			}
		}
		
		/// <summary>
		/// The compression method of the entry.
		/// </summary>
		public SharpCabLib.MSCab.CompressionMethod GetCompressionMethod() {
			return (SharpCabLib.MSCab.CompressionMethod)(Method & 0x000F);
		}
		
		#region Object members
		
		public override string ToString() {
			return Name;
		}
		
		public override int GetHashCode() {
			return Name.GetHashCode();
		}
		
		public override bool Equals(object other) {
			return other != null && string.Equals(Name, other.ToString());
		}
		
		public int CompareTo(object other) {
			return other == null ? 1 : string.Compare(Name, other.ToString());
		}
		#endregion

		#endregion
	}
	#endregion

	#region Fields
	
	/// <summary>
	/// The cabinet archive whose files are made available by this instance.
	/// </summary>
	private CabFile cabinet;
	
	/// <summary>
	/// The local file name of the original file (stream).
	/// </summary>
	private string fileName;
	
	/// <summary>
	/// If <c>true</c>, the cabinet was opened at an offset within a larger file.
	/// </summary>
	private readonly bool isEmbedded;
	#endregion
	
	#region Constructors
	
	public CabArchive(string path) {
		fileName = path;
		cabinet = new CabFile(path);
	}
	
	public CabArchive(FileStream stream) {
		fileName = stream.Name;
		cabinet = new CabFile(stream);
	}
	
	public CabArchive(Stream stream, string name) {
		fileName = name;
		cabinet = new CabFile(stream);
	}
	
	public CabArchive(string path, long offset) {
		fileName = path;
		cabinet = new CabFile(path, offset);
		isEmbedded = true;
	}
	
	public CabArchive(FileStream stream, long offset) {
		fileName = stream.Name;
		cabinet = new CabFile(stream, offset);
		isEmbedded = true;
	}
	
	public CabArchive(Stream stream, string name, long offset) {
		fileName = name;
		cabinet = new CabFile(stream, offset);
		isEmbedded = true;
	}
	#endregion

	#region Factory
	
	/// <summary>
	/// Tries to locate a cabinet archive inside the given stream
	/// and returns an <see cref="CabArchive"/> instance for all
	/// data within that archive.
	/// </summary>
	/// <param name="stream">The <see cref="Stream"/> to be scanned.</param>
	/// <param name="name">The name of the stream (stored in the <see cref="fileName"/> field).</param>
	/// <returns>An <see cref="CabArchive"/> or <c>null</c>, of no cabinet
	/// data was found in the stream.</returns>
	public static IDirectoryWalker Open(Stream stream, string name) {
		if (stream == null)
			throw new ArgumentNullException(StringTable.LookupString(-1936661619));
		
		const int SearchLimit = 4 * 1024 * 1024;
		
		long streamLength = 0;
		long maxSearchPos = SearchLimit;
		
		streamLength = stream.Length;
		if (streamLength - 36 < maxSearchPos)
			maxSearchPos = streamLength - 36;
		
		BinaryReader r = new BinaryReader(stream);
		if (maxSearchPos >= 0) {
			// Find the signature and check the (resevered) file length
			
			uint cabSig = r.ReadUInt32();
			
			for (long i = 0; i <= maxSearchPos; i++) {
				const uint CabHeaderSig = 0x4643534D; // "MSCF"

				// Look for "MSCF" signature
				if (cabSig == CabHeaderSig) {
					r.ReadUInt32();			// Reserved
					uint cabLength = r.ReadUInt32();			// File length
					r.ReadUInt32();			// Reserved
					uint offsetFiles = r.ReadUInt32();			// Offset of first file
					r.ReadUInt32();			// Reserved
					r.ReadByte();			    // Minor version
					r.ReadByte();			    // Major version
					ushort folders = r.ReadUInt16();			// Number of folders
					ushort files = r.ReadUInt16();			    // Number of files
					r.ReadUInt16();			// Flags
					r.ReadUInt16();			// Cabinet Set ID
					r.ReadUInt16();		// Cabinet Set Index
					
					// We have found a valid header if these conditions are fulfilled:
					//  a) files offset < cab length
					//  b) start offset +     cab length <= stream length
					//  c) start offset + files offset   <= stream length
					
					if (offsetFiles < cabLength &&
					    i + cabLength   <= streamLength &&
					    i + offsetFiles <= streamLength &&
					    files >= 0 && folders >= 0) {
						return new CabArchive(stream, name, i);
					}
					stream.Seek(i + 4, SeekOrigin.Begin);
				}
				uint newByte = (uint)stream.ReadByte();
				cabSig = ((cabSig >> 8) | (newByte << 24));
			}
		}
		
		return null;
	}
	#endregion

	#region Disposal
	
	public override void Refresh() {}
	#endregion

	#region Closing
	
	/// <summary>
	/// Closes all internal cabinet archive data streams.
	/// </summary>
	public override void Close() {
		if (cabinet != null) {
			cabinet.Close();
			cabinet = null;
		}
	}
	#endregion

	#region Members
	
	/// <summary>
	/// Gets a string that depends on whether the cabinet was opened
	/// at an offset within a larger file.
	/// </summary>
	public override string GetBasePath() {
		return isEmbedded ? StringTable.LookupString(-1936489851) : StringTable.LookupString(-1936489831);
	}
	
	/// <summary>
	/// Gets the data reserved within the cabinet archive as text.
	/// </summary>
	/// <returns>The reserved data as a string. May be <c>null</c>.</returns>
	public override string GetCurrentPath() {
		byte[] reserved = cabinet == null ? null : cabinet.GetReserved();
		return reserved == null ? null : System.Text.Encoding.UTF8.GetString(reserved);
	}
	
	/// <summary>
	/// Gets the metadata keys supplied by <see cref="GetMetadata"/>.
	/// </summary>
	/// <returns>A list of keys.</returns>
	public override string[] ListEntries() {
		return metadataKeys;
	}
	
	/// <summary>
	/// Gets the last path segment of an item.
	/// </summary>
	/// <param name="item">An item as returned by <see cref="Search"/>.</param>
	/// <returns>The name of a file or <c>null</c> if the item is <c>null</c>.</returns>
	public override string GetDisplayName(object item) {
		return item == null ? null : ArchiveBase.GetLastSegment(item.ToString(), new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar } );
	}
	
	/// <summary>
	/// Gets the leading path of an item.
	/// </summary>
	/// <param name="item">An item as returned by <see cref="Search"/>.</param>
	/// <returns>The leading path or <c>null</c> if the item is <c>null</c>.</returns>
	public override string GetFullName(object item) {
		return item == null ? null : ArchiveBase.GetLeadingPath(item.ToString(), new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar } );
	}
	
	/// <summary>
	/// Gets a dictionary of meta information from an item (as returned
	/// by <see cref="Search"/>).
	/// </summary>
	/// <param name="item">An item as determined by <see cref="Search"/>.</param>
	/// <returns>A dictionary of meta information. May be <c>null</c>
	/// if no meta information is available for this item.</returns>
	public override IDictionary GetMetadata(object item) {
		CabNode node = item as CabNode;
		if (node == null)
			return null;
		
		IDictionary metadata = new Hashtable();
		if (node.IsDirectory)
			metadata[StringTable.LookupString(-1936661973)] = ArchiveBase.GetSystemDirectory();
		else {
			metadata[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(GetDisplayName(item), true);
			if (node.InflatedSize != -1L)
				metadata[StringTable.LookupString(-1936600886)] = node.InflatedSize.ToString(StringTable.LookupString(-1936661954));
		}
		metadata[StringTable.LookupString(-1936661817)] = node.LastWriteTime;
		
		if ((node.Method & 0xFFF0) == 0) {
			metadata[StringTable.LookupString(-1936661683)] = (SharpCabLib.MSCab.CompressionMethod)node.Method;
		} else {
			metadata[StringTable.LookupString(-1936661683)] = string.Format(StringTable.LookupString(-1936509405),
			                         Enum.ToObject( typeof( SharpCabLib.MSCab.CompressionMethod ), (node.Method & 0x000F) ),
			                         (node.Method & 0x1F00) >> 8);
		}
		
		if (node.Attributes != 0)
			metadata[StringTable.LookupString(-1936661734)] = Enum.ToObject(typeof(FileAttributes), node.Attributes);
		metadata[StringTable.LookupString(-1936621549)] = node.FolderIndex;
		return metadata;
	}
	
	/// <summary>
	/// Determines whether the specified object is known to refer to a folder.
	/// </summary>
	/// <param name="item">The item to be tested.</param>
	/// <returns>Always <c>false</c>.</returns>
	public override bool IsFolder(object item) {
		return false;
	}
	
	/// <summary>
	/// Determines whether an item returned by <see cref="Search"/>
	/// refers to a directory.
	/// </summary>
	/// <param name="item">The item to be tested.</param>
	/// <returns><c>true</c> if the item refers to a directory;
	/// otherwise, <c>false</c>.</returns>
	public override bool IsFile(object item) {
		CabNode node = item as CabNode;
		if (node != null)
			return node.IsDirectory;
		
		string s = item.ToString();
		int length = s.Length;
		
		return (length > 0) ? s[length - 1] == Path.DirectorySeparatorChar || s[length - 1] == Path.AltDirectorySeparatorChar : false;
	}
	
	/// <summary>
	/// Determines whether an item is extractable.
	/// </summary>
	/// <param name="item">The item to test. Can be <c>null</c>.</param>
	/// <returns><c>false</c> if the item is an entry that cannot be
	/// decompressed or is split across cabinets; otherwise, whether
	/// the archive is still open.</returns>
	public override bool IsReadable(object item) {
		CabNode node = item as CabNode;
		return ((node != null &&
		        (!node.CanDecompress || node.SplitBefore || node.IsSplitAfter))) ? false : cabinet != null;
	}
	
	#region Extraction
	
	/// <summary>
	/// Extracts an item.
	/// </summary>
	/// <param name="item">The item to extract.</param>
	/// <param name="flags">A combination of flags determining the kind
	/// of the reply.</param>
	/// <param name="loader">An <see cref="IImageLoader"/> instance or <c>null</c>.</param>
	/// <param name="onItem">A delegate to receive information about the item
	/// or <c>null</c>.</param>
	/// <param name="onProgress">A delegate to receive progress information
	/// or <c>null</c>.</param>
	/// <returns>The result of the extraction or <c>null</c>.</returns>
	public override object Run(object item, int flags, IImageLoader loader, ItemCallback onItem, ProcessCallback onProgress) {
		// Directories are not extracted
		if (this.IsFile(item))
			return null;
		
		if (cabinet == null) // Check if the archive is still open
			return null;
		
		CabFile cab = cabinet; // Get the archive from which to extract the item
		string volume = null; // No particular volume file name
		
		string name = item.ToString();
		CabNode node = item as CabNode;
		if (node == null) {
			CabEntry entry = cab.GetEntry(name); // Try to find an entry with that name
			if (entry == null) {
				return null;
			}
			
			node = CreateNode(volume, 0, entry, null); // Create a node for the entry
		} else {
			volume = node.VolumePath; // The volume file name of the entry, if any
		}
		
		object result; // The result of the extraction or null
		
		if (volume != null) {
			// Create a new CabFile instance
			using ( cab = new CabFile(volume) ) {
				result = ExtractNode(cab, node, flags, loader, onItem, onProgress);
			}
		}
		else
			return ExtractNode(cab, node, flags, loader, onItem, onProgress);
		
		return result;
	}
	
	private object ExtractNode(CabFile cab, CabNode node, int flags, IImageLoader loader, ItemCallback onItem, ProcessCallback onProgress) {
		object result = null;
		
		if (node != null && IsReadable(node)) {
			bool proceed = true; // Extract by default
			if (onItem != null) { // Notify the delegate, if available
				FileEventArgs args = new FileEventArgs(node.Name);
				onItem(args);
				proceed = args.ShouldContinue();
			}
			
			if (proceed) {
				CabFolder folder = cab.GetFolder(node.Name); // Get the folder this file is in
				if (folder != null && !folder.SplitBefore) {
					foreach (CabEntry entry in folder) {
						if (entry.Name == node.Name) {
							Stream folderStream = cab.GetFolderStream(folder); // Open the data stream of the folder
							if (folderStream == null)
								break;
							
							using(folderStream) {
								result = ExtractEntry(new StreamSection(folderStream, node.InflatedSize, node.Offset), node.InflatedSize, node.Name, flags, loader, onItem, onProgress);
							}
							break;
						}
					}
				}
			}
		}
		return result;
	}
	#endregion

	#region Batch extraction

	/// <summary>
	/// Extracts items in a single operation (for performance).
	/// </summary>
	/// <param name="items">A collection of items to extract.</param>
	/// <param name="destination">The destination folder to extract the items into.</param>
	/// <param name="onItem">A delegate to receive information about the files being processed or null.</param>
	/// <param name="onProgress">A delegate to receive progress information or null.</param>
	/// <returns>If true, the items have been successfully extracted;
	/// otherwise, false.</returns>
	public override bool TryRun(ICollection items, string destination, ItemCallback onItem, ProcessCallback onProgress) {
		if (cabinet == null)
			return false;
		
		CabFile cab = cabinet;
		
		short setID = cab.CabinetSetId;
		short index = cab.CabinetIndex;

		if (!ValidateFolders(cab, items, destination, onItem, onProgress))
			return false;
		
		if (cab.HasNextVolume) {
			string volumeName = cab.GetNextVolumeName();
			while (volumeName != null) {
				using ( cab = new CabFile(volumeName) ) {
					if (cab.CabinetSetId != setID)
						break;
					if (++index != cab.CabinetIndex)
						break;
					if (!ValidateFolders(cab, items, destination, onItem, onProgress))
						return false;
					
					if (!cab.HasNextVolume)
						break;
					volumeName = cab.GetNextVolumeName();
				}
			}
		}
		return true;
	}
	
	protected bool ValidateFolders(CabFile cab, ICollection items, string destination, ItemCallback onItem, ProcessCallback onProgress) {
		IList list = cab.GetFolders();
		if (list != null) {
			foreach (CabFolder folder in list) {
				if (folder.SplitBefore)
					continue;
				
				// The folder stream is opened on the first matching entry
				Stream stream = null;
				
				foreach (CabEntry entry in folder) {
					string name = entry.Name;
					
					if (ZenviNex.CollectionUtilities.Find(items, new PrefixPredicate(name)) != null) {
						if (stream == null)
							stream = cab.GetFolderStream(folder);
						else if (entry.Offset < stream.Position) {
							// Set the position backwards
							stream.Seek(entry.Offset, SeekOrigin.Begin);
						}
						
						if (!ExtractEntry(stream, entry, destination, onItem, onProgress))
							return false;
					}
				}
			}
		}
		return true;
	}
	#endregion
	
	
	protected static bool ExtractFile(Stream stream, CabEntry entry, string destination, ItemCallback onItem, ProcessCallback onProgress) {
		bool cancel = false;
		string name = entry.Name;
		
		// Sanitize name
		string cleanName = name;
		if (Path.IsPathRooted(cleanName)) { // Rooted?
			// Make unrooted
			string root = Path.GetPathRoot(cleanName);
			if (root != null) {
				root = cleanName.Substring(root.Length);
			}
			cleanName = Path.Combine(Path.GetDirectoryName(root), Path.GetFileName(cleanName));
		}
		
		// Is that name relative?
		if (cleanName.Length > 0) {
			string targetPath = Path.Combine(destination, cleanName.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
			
			bool proceed = true;
			bool isDirectory = entry.IsDirectory;
			
			if (onItem != null) {
				FileEventArgs args = new FileEventArgs(targetPath, isDirectory);
				onItem(args);
				proceed = args.ShouldContinue();
				cancel = args.Cancel;
			}
			
			if (proceed) {
				ExtractionProgress progress = new ExtractionProgress(targetPath, isDirectory);
				if (onProgress != null) {
					onProgress(progress);
					proceed = progress.ShouldContinue();
					cancel   = progress.Cancel;
				}
				
				try {
					// Start event
					progress.SetCancelled(true);
					StreamCopier source = new StreamSection(stream, entry.InflatedSize, entry.Offset);
					proceed = source.CopyTo(null, progress, onProgress);
					progress.SetFinished(true);
				} catch (Exception ex) {
					progress.SetError(ex);
				} finally {
					if (onProgress != null) {
						onProgress(progress);
						proceed = progress.ShouldContinue();
						cancel   = progress.Cancel;
					}
				}
			}
			
			if (cancel)
				return false;
		}
		return true;
	}
	
	protected static bool ExtractEntry(Stream stream, CabEntry entry, string destination, ItemCallback onItem, ProcessCallback onProgress)
	{
		bool cancel = false;
		string name = entry.Name;
		
		// Sanitize name
		string cleanName = name;
		if (Path.IsPathRooted(cleanName)) { // Rooted?
			// Make unrooted
			string root = Path.GetPathRoot(cleanName);
			if (root != null) {
				root = cleanName.Substring(root.Length);
			}
			cleanName = Path.Combine(Path.GetDirectoryName(root), Path.GetFileName(cleanName));
		}
		
		// Is that name relative?
		if (cleanName.Length > 0) {
			string targetPath = Path.Combine(destination, cleanName.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
			if (!IsInsideDirectory(targetPath, destination))
				return true;
			
			if (entry.IsDirectory) {
				bool proceed = true;
				if (onItem != null) {
					FileEventArgs args = new FileEventArgs(targetPath, true);
					onItem(args);
					proceed = args.ShouldContinue();
					cancel = args.Cancel;
				}
				
				if (proceed) {
					ExtractionProgress progress = new ExtractionProgress(targetPath, true);
					if (onProgress != null) {
						onProgress(progress);
						proceed = progress.ShouldContinue();
						cancel   = progress.Cancel;
					}
					
					try {
						// Start event
						progress.SetCancelled(true);
						
						// Create directory
						if (!Directory.Exists(targetPath)) {
							Directory.CreateDirectory(targetPath);
						}
						
						// Check Timestamp and set it if required
						if (entry.Timestamp != 0) {
							DateTime stamp = CabEntry.DosToDateTime(entry.Timestamp);
							DateTime dt = Directory.GetLastWriteTime(targetPath);
							if (dt != stamp) {
								FileUtilities.TrySetLastWriteTime(targetPath, stamp);
							}
						}
						
						// Done event
						progress.SetFinished(true);
					} catch (Exception ex) {
						progress.SetError(ex);
					} finally {
						if (onProgress != null) {
							onProgress(progress);
							proceed = progress.ShouldContinue();
							cancel   = progress.Cancel;
						}
					}
				}
			}
			else // (!entry.IsDirectory)
			{
				bool proceed = true;
				if (onItem != null) {
					FileEventArgs args = new FileEventArgs(targetPath);
					onItem(args);
					proceed = args.ShouldContinue();
					cancel = args.Cancel;
				}
				
				if (proceed) {
					ExtractionProgress progress = new ExtractionProgress(targetPath);
					if (onProgress != null) {
						onProgress(progress);
						proceed = progress.ShouldContinue();
						cancel   = progress.Cancel;
					}
					
					if (proceed) {
						try {
							// Start event
							progress.SetCancelled(true);
						
							// Create the directory if it does not exist yet
							string dirName = Path.GetDirectoryName(Path.GetFullPath(targetPath));
							if (dirName != null) {
								if (!Directory.Exists(dirName)) {
									Directory.CreateDirectory(dirName);
								}
							}
						
							// Extract file
							FileUtilities.DeleteFileIfExists(targetPath); // Delete an existing file first
							using (FileStream output = File.Create(targetPath)) {
								StreamCopier source = new StreamSection(stream, entry.InflatedSize, entry.Offset - stream.Position);
								proceed = source.CopyTo(output, progress, onProgress);
							}
						
							if (proceed) {
								// Check Timestamp and set it if required
								if (entry.Timestamp != 0) {
									DateTime stamp = CabEntry.DosToDateTime(entry.Timestamp);
									DateTime dt = File.GetLastWriteTime(targetPath);
									if (dt != stamp) {
										File.SetLastWriteTime(targetPath, stamp);
									}
								}
							
								// Check attributes and set them
								if (entry.Attributes != -1) {
									FileAttributes attributes = (FileAttributes)entry.Attributes;
									attributes &=
										(FileAttributes.ReadOnly |
										 FileAttributes.Hidden |
										 FileAttributes.System |
										 FileAttributes.Archive);
									File.SetAttributes(targetPath, attributes);
								}
								progress.SetBytesDone(new FileInfo(targetPath).Length); // Report the bytes written
							} else {
								FileUtilities.DeleteFileIfExists(targetPath); // Delete the incomplete file
							}
						
							// Done event
							progress.SetFinished(true);
						} catch (Exception ex) {
							progress.SetError(ex);
						} finally {
							if (onProgress != null) {
								onProgress(progress);
								proceed = progress.ShouldContinue();
								cancel   = progress.Cancel;
							}
						}
					}
				}
			}
			
			if (cancel)
				return false;
		}
		return true;
	}
	#endregion

	#region Listing
	
	/// <summary>
	/// Gets a list of items at the specified location.
	/// </summary>
	/// <param name="directory">The directory to retrieve the contents of.
	/// Can be <c>null</c> or <see cref="string.Empty"/> to retrieve the
	/// top level contents.</param>
	/// <param name="patterns">A list of patterns to accept file names with.</param>
	/// <returns>A list of the folders followed by the files at the location,
	/// or <c>null</c> if the archive is closed.</returns>
	public override ICollection Search(string directory, string[] patterns) {
		if (cabinet == null)
			return null;
		
		int baseIndex = 0;
		CabFile cab = cabinet;
		
		short setID = cab.CabinetSetId;
		short index = cab.CabinetIndex;
		
		IList list = cab.GetEntries();
		IDictionary files = new SortedList();
		
		// List of folders - or, rather, prefixes for relative names
		IDictionary folders = new SortedList();
		
		if (list != null) {
			foreach (CabEntry file in list) {
				AddEntry(directory, null, baseIndex, file, folders, files, patterns);
			}
		}
		
		if (cab.HasNextVolume) {
			string volumeName = null;
			baseIndex += cab.FolderCount;
			string nextName = cab.GetNextVolumeName();
			while (nextName != null) {
				using ( CabFile volume = cab = new CabFile(nextName) ) {
					if (volume.CabinetSetId != setID)
						break;
					if (volume.CabinetIndex != ++index)
						break;
					
					list = volume.GetEntries();
					if (list != null) {
						foreach (CabEntry file in list) {
							if (file.Offset == 0 && !file.SplitBefore) {
								volumeName = nextName;
							}
							
							if (file.SplitBefore)
								baseIndex--; // safety factor for potential odd files
							AddEntry(directory, volumeName, baseIndex, file, folders, files, patterns);
						}
					}
					
					if (!volume.HasNextVolume)
						break;
					baseIndex += volume.FolderCount;
					nextName = volume.GetNextVolumeName();
				}
			}
		}
		
		ArrayList items = new ArrayList(folders.Values);
		items.AddRange(files.Values);
		return items;
	}
	#endregion

	#region Helpers
	
	private static void AddEntry(string directory, string volumeName, int baseIndex, CabEntry entry, IDictionary folders, IDictionary files, string[] patterns) {
		string name = entry.Name;
		
		string n = ArchiveBase.GetRelativePath(directory, name); // Handles all separators
		if (n != null && n.Length > 0) {
			int p2 = n.IndexOfAny(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar } );
			if (p2 < 0) {
				// Filter for the accepted patterns
				if (FileUtilities.ContainsPatternMatch(n, patterns))
					files[name] = CreateNode(volumeName, baseIndex, entry, files[name] as CabNode);
			} else {
				string folder = directory + n.Substring(0, p2 + 1);
				if (folder.Length == name.Length && entry.IsDirectory) {
					folders[name] = CreateNode(volumeName, baseIndex, entry, null);
				}
				else if (!folders.Contains(folder)) {
					folders[folder] = new CabNode(folder, true);
				}
			}
		}
	}
	
	private static CabNode CreateNode(string volumeName, int baseIndex, CabEntry entry, CabArchive.CabNode previous) {
		CabNode node = new CabNode(entry.Name);
		node.IsDirectory = entry.IsDirectory;
		node.Method = entry.Method;
		node.CanDecompress = entry.CanDecompress;
		node.InflatedSize = entry.InflatedSize;
		node.Offset = entry.Offset;
		node.IsSplitAfter = entry.SplitAfter;
		
		if (previous != null && previous.IsSplitAfter && entry.SplitBefore) {
			node.VolumePath = previous.VolumePath;
			node.SplitBefore = previous.SplitBefore;
		} else {
			if (volumeName != null) {
				node.VolumePath = volumeName;
			}
			node.SplitBefore = entry.SplitBefore;
		}
		
		if (entry.Timestamp != 0) {
			node.LastWriteTime = CabEntry.DosToDateTime(entry.Timestamp);
		}
		
		node.Attributes = entry.Attributes;
		node.FolderIndex = baseIndex + entry.Folder.FolderIndex;
		
		return node;
	}
	#endregion
	
	
	private static readonly string[] metadataKeys;
	
	static CabArchive() {
		string[] keys =
		{
			StringTable.LookupString(-1936661973),
			StringTable.LookupString(-1936600886),
			StringTable.LookupString(-1936661817),
			StringTable.LookupString(-1936661683),
			StringTable.LookupString(-1936661734),
			StringTable.LookupString(-1936621549)
		};
		metadataKeys = keys;
	}
}
