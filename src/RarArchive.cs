/*
 * Wraps a RAR archive, read from a file path, an open stream, or at an offset inside a larger
 * file, so the surrounding archive browser can list, describe and extract its entries. A RarFile
 * does the parsing, and RarItemInfo snapshots of its entries are what browsing code passes around.
 * Run and ExtractObject pull one entry out through a callback, while TryRun and
 * ExtractFolderEntries write matching entries to disk. Multi-volume sets are handled by opening
 * each following volume in a short-lived RarFile that carries the password forward. The shared
 * handlingPassword flag makes sure the password prompt is raised once per extraction run.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using SharpCabLib;
using SharpCabLib.Check;
using SharpCabLib.Rar;

internal sealed class RarArchive : ArchiveBase {
	/// <summary>
	/// Property names offered by ListEntries; each of these thirteen names is also used as a
	/// dictionary key in GetMetadata, so the listed columns line up with the metadata values.
	/// </summary>
	private static readonly string[] archiveProperties = {
		StringTable.LookupString(-1936661973),
		StringTable.LookupString(-1936600886),
		StringTable.LookupString(-1936662425),
		StringTable.LookupString(-1936661817),
		StringTable.LookupString(-1936661635),
		StringTable.LookupString(-1936661745),
		StringTable.LookupString(-1936662505),
		StringTable.LookupString(-1936662489),
		StringTable.LookupString(-1936661683),
		StringTable.LookupString(-1936661734),
		StringTable.LookupString(-1936662336),
		StringTable.LookupString(-1936662466),
		StringTable.LookupString(-1936662416)
	};
	private RarFile rarFile;
	/// <summary>
	/// Stream supplied by the caller; Close closes it, so this archive takes ownership of it.
	/// </summary>
	private Stream temporaryStream;
	/// <summary>
	/// Set once a password has been asked for, so ExtractEntryToDisk stops prompting for later
	/// encrypted entries; TryRun and Close reset it.
	/// </summary>
	private bool handlingPassword;
	private readonly string fileName;
	/// <summary>
	/// Byte offset of the archive inside a larger (self-extracting) file; zero means the archive
	/// starts at the beginning.
	/// </summary>
	private readonly long sfxOffset;

	public RarArchive(string file) {
		fileName  = file;
		rarFile   = new RarFile();
		rarFile.AskingPassword +=
			new AskingPasswordEventHandler(OnHandlePassword);
	}

	/// <summary>
	/// A FileStream supplies both the data and the name, taken from FileStream.Name.
	/// </summary>
	public RarArchive(FileStream stream) {
		fileName        = stream.Name;
		temporaryStream = stream;
		rarFile         = new RarFile();
		rarFile.AskingPassword +=
			new AskingPasswordEventHandler(OnHandlePassword);
	}

	public RarArchive(Stream stream, string name) {
		fileName        = name;
		temporaryStream = stream;
		rarFile         = new RarFile();
		rarFile.AskingPassword +=
			new AskingPasswordEventHandler(OnHandlePassword);
	}

	public RarArchive(string file, long offset) {
		fileName  = file;
		sfxOffset = offset;
		rarFile   = new RarFile();
		rarFile.AskingPassword +=
			new AskingPasswordEventHandler(OnHandlePassword);
	}

	public RarArchive(FileStream stream, long offset) {
		fileName        = stream.Name;
		temporaryStream = stream;
		sfxOffset       = offset;
		rarFile         = new RarFile();
		rarFile.AskingPassword +=
			new AskingPasswordEventHandler(OnHandlePassword);
	}

	public RarArchive(Stream stream, string name, long offset) {
		fileName        = name;
		temporaryStream = stream;
		sfxOffset       = offset;
		rarFile         = new RarFile();
		rarFile.AskingPassword +=
			new AskingPasswordEventHandler(OnHandlePassword);
	}

	/// <summary>
	/// Turns the RarFile's password request into an Extracting event. The event carries a one-key
	/// options dictionary whose password value starts as null. After the handlers run, their cancel
	/// and continue choices are copied back. If options come back, the returned value is stored on
	/// both the RarFile and the request.
	/// </summary>
	private void OnHandlePassword(Object sender, AskingPasswordEventArgs e) {
		RarFile file = sender as RarFile;
		if (file != null) {
			IDictionary data = new Hashtable();
			data.Add(StringTable.LookupString(-1936697105), null);
			FileEventArgs fe = new FileEventArgs(null, false, data);
			OnExtracting(fe);
			e.Cancel = fe.Cancel;
			e.Skip   = !fe.ShouldContinue();
			if ((data = fe.GetOptions()) != null) {
				file.Password = e.Password = data[StringTable.LookupString(-1936697105)] as String;
				handlingPassword = true;
			}
		}
	}

	/// <summary>
	/// Opens the archive from the caller's stream if one was given, and from the file name
	/// otherwise; the offset overloads are used only when sfxOffset is non-zero.
	/// </summary>
	public override void Refresh() {
		if (temporaryStream != null) {
			if (sfxOffset != 0L) {
				rarFile.Open(temporaryStream, sfxOffset);
			} else {
				rarFile.Open(temporaryStream);
			}
		} else if (sfxOffset != 0L) {
			rarFile.Open(fileName, sfxOffset);
		} else {
			rarFile.Open(fileName);
		}
	}

	/// <summary>
	/// Scans the first part of a stream for an embedded RAR signature and returns an archive
	/// positioned at the first match, or null. An eight-byte little-endian window slides one byte
	/// per step, so its low byte is the byte at index. The scan covers positions 0 to min(0x400000,
	/// length - 32); a 100-byte stream checks positions 0 to 68. A stream shorter than 32 bytes is
	/// never scanned.
	/// </summary>
	public static IDirectoryWalker FindEmbedded(Stream stream, string fileName) {
		if (stream == null) {
			throw new ArgumentNullException(StringTable.LookupString(-1936661619));
		}
		long offset = 0x400000;
		long length = stream.Length;
		if ((length - 32) < offset) {
			offset = length - 32;
		}
		BinaryReader reader = new BinaryReader(stream);
		// With offset negative, the stream is too short to hold a header, so nothing is read and
		// null is returned.
		if (offset >= 0L) {
			ulong window = reader.ReadUInt64();
			for (long index = 0; index <= offset; ++index) {
				// A full eight-byte match is accepted at once; the match position becomes
				// sfxOffset, so a match at 0 opens the archive without an offset.
				if (window == 289283788398930UL) {
					return new RarArchive(stream, fileName, index);
				}
				// If only the low seven bytes match, the header is checked instead. The byte at
				// index+7 and the byte read next form a 16-bit CRC. The CRC32 of the following 11
				// bytes must match it in its low 16 bits, and the first of those bytes must be
				// 0x73.
				if ((window&0xffffffffffffffUL) == 7808811688274UL) {
					short  crc   = (short)((reader.ReadByte()<<8)|(int)(window>>56));
					ICSharpCode.SharpZipLib.Checksum.Crc32 check =
						new ICSharpCode.SharpZipLib.Checksum.Crc32();
					byte[] data  = reader.ReadBytes(11);
					byte   type  = data[0];
					check.Update(data);
					if ((type == 0x73) && (crc == (short)check.Value)) {
						return new RarArchive(stream, fileName, index);
					}
					// Moves back to index+8, the position just past the current window, so the
					// next single-byte read continues the slide as if no header bytes had been
					// consumed.
					stream.Seek(index+8, SeekOrigin.Begin);
				}
				ulong read = (ulong)stream.ReadByte();
				// Shifts the oldest byte out and puts the new byte in the top position, moving the
				// window forward by one.
				window     = (window>>8)|(read<<56);
			}
		}
		return null;
	}

	/// <summary>
	/// Unsubscribing with a new delegate works because delegates with the same target and method
	/// compare equal. After Close, rarFile is null, and the other members return null or false.
	/// </summary>
	public override void Close() {
		if (rarFile != null) {
			rarFile.Close();
			rarFile.AskingPassword -=
				new AskingPasswordEventHandler(OnHandlePassword);
			handlingPassword = false;
			rarFile = null;
		}
		if (temporaryStream != null) {
			temporaryStream.Close();
			temporaryStream = null;
		}
	}

	/// <summary>
	/// Picks one of four fixed strings, depending on whether the archive version is 1 and whether
	/// it sits at a non-zero sfxOffset.
	/// </summary>
	public override String GetBasePath() {
		if (rarFile == null) {
			return null;
		}
		if (rarFile.Version == 1) {
			if (sfxOffset != 0) {
				return StringTable.LookupString(-1936661597);
			}
			return StringTable.LookupString(-1936661582);
		}
		if (sfxOffset != 0) {
			return StringTable.LookupString(-1936661575);
		}
		return StringTable.LookupString(-1936662453);
	}

	/// <summary>
	/// Returns the archive comment as text. A classic comment block is tried first and decoded with
	/// the system default encoding. If there is none, a sub-block entry with a fixed name is read
	/// instead. Null is returned when there is no comment, when its compression method is
	/// unsupported, or when it cannot be fully read.
	/// </summary>
	public override string GetCurrentPath() {
		if (rarFile == null) {
			return null;
		}
		RarComment comment = rarFile.GetComment(0);
		if (comment != null) {
			using (Stream cstream = rarFile.GetCommentStream(comment)) {
				byte[] bytes = ReadAllBytes(new StreamCopier(cstream), comment.Size,
					StringTable.LookupString(-1936662447), null);
				if (bytes == null) {
					return null;
				}
				return DecodeText(bytes, Encoding.Default);
			}
		}
		RarEntry cmtEntry = rarFile.GetSubBlockEntry(StringTable.LookupString(-1936662447));
		if ((cmtEntry != null)
				&& cmtEntry.IsCompressionMethodSupported()) {
			Stream dstream = rarFile.GetEntryStream(StringTable.LookupString(-1936662447));
			if (dstream == null) {
				return null;
			}
			using (dstream) {
				byte[] bytes = ReadAllBytes(new StreamCopier(dstream), cmtEntry.Size,
					StringTable.LookupString(-1936662447), null);
				if (bytes == null) {
					return null;
				}
				// Attribute bit 0x1 on the comment sub-block selects UTF-16 (Encoding.Unicode);
				// otherwise the system default encoding is used.
				if ((cmtEntry.Attributes&0x1) != 0) {
					return DecodeText(bytes, Encoding.Unicode);
				}
				return DecodeText(bytes, Encoding.Default);
			}
		}
		return null;
	}

	public override string[] ListEntries() {
		return archiveProperties;
	}

	/// <summary>
	/// Accepts any object and works on its ToString form, so both RarItemInfo instances and plain
	/// path strings are handled.
	/// </summary>
	public override String GetDisplayName(object obj) {
		if (obj == null) {
			return null;
		}
		String path = obj.ToString();
		char[] sep  = new char[] {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar};
		return GetLastSegment(path, sep);
	}

	public override String GetFullName(object obj) {
		if (obj == null) {
			return null;
		}
		String path = obj.ToString();
		char[] sep  = new char[] {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar};
		return GetLeadingPath(path, sep);
	}

	/// <summary>
	/// Builds a property dictionary for a RarItemInfo, keyed by the names in archiveProperties; any
	/// other object gives null. Size, packed size and hash are added only for files, and only when
	/// known. Size and packed size stay -1 when they are unknown.
	/// </summary>
	public override IDictionary GetMetadata(object item) {
		RarItemInfo entry = item as RarItemInfo;
		if (entry == null) {
			return null;
		}
		IDictionary infos = new Hashtable();
		String method = null;
		if (entry.IsDirectory) {
			method = GetSystemDirectory();
		} else {
			method = FileUtilities.GetShellDisplayName(GetDisplayName(item), true);
			if (entry.Size != -1L) {
				infos[StringTable.LookupString(-1936600886)] =
					entry.Size.ToString(StringTable.LookupString(-1936661954));
			}
			if (entry.PackedSize != -1L) {
				infos[StringTable.LookupString(-1936662425)] =
					entry.PackedSize.ToString(StringTable.LookupString(-1936661954));
			}
			if (entry.Hash != null) {
				infos[StringTable.LookupString(-1936662416)] = entry.Hash.ToString();
			}
		}
		// A link entry gets its redirection type appended to the type text, placed between two
		// fixed strings.
		if (entry.RedirectionType != default(RarRedirectionType)) {
			method = String.Concat(method, StringTable.LookupString(-1936662522),
				entry.RedirectionType, StringTable.LookupString(-1936662513));
		}
		infos[StringTable.LookupString(-1936661973)] = method;
		infos[StringTable.LookupString(-1936661635)] = entry.CreationTime;
		infos[StringTable.LookupString(-1936661817)] = entry.LastWriteTime;
		infos[StringTable.LookupString(-1936661745)] = entry.LastAccessTime;
		infos[StringTable.LookupString(-1936662505)] = entry.IsEncrypted ? '+': '-';
		infos[StringTable.LookupString(-1936662489)] = entry.IsSolid ? '+': '-';
		StringBuilder builder = new StringBuilder();
		// Methods 0x30 to 0x35 are shown as a number from 0 to 5. For files, a colon and 16 +
		// DictionarySize + archive Version follow. For example, method 0x33 with DictionarySize 4
		// and Version 1 gives the formatted 3 followed by ":21". Other method bytes are shown raw.
		if ((entry.Method >= 0x30) && (entry.Method <= 0x35)) {
			builder.AppendFormat(StringTable.LookupString(-1936662485), entry.Method-0x30);
			if (!entry.IsDirectory) {
				builder.Append(':');
				int size = 16+entry.DictionarySize;
				if (rarFile != null) {
					size += rarFile.Version;
				}
				builder.Append(size);
			}
		} else {
			builder.Append(entry.Method);
		}
		infos[StringTable.LookupString(-1936661683)] = builder.ToString();
		infos[StringTable.LookupString(-1936662466)] = entry.Version;
		switch (entry.HostOs) {
		case (int)HostSystemID.Msdos:
		case (int)HostSystemID.OS2:
		case (int)HostSystemID.Win32:
			// Attributes are treated as FileAttributes only for the three host systems listed, and
			// the mask keeps the low 15 bits.
			if (entry.Attributes != 0) {
				infos[StringTable.LookupString(-1936661734)] = (FileAttributes)(entry.Attributes&0x7fff);
			}
			break;
		default:
			break;
		}
		infos[StringTable.LookupString(-1936662336)] = (HostSystemID)entry.HostOs;
		return infos;
	}

	public override bool IsFolder(object item) {
		return false;
	}

	/// <summary>
	/// A RarItemInfo answers with its IsDirectory flag. Any other object counts when its text ends
	/// in either directory separator, so "a/b/" matches but "a/b" and "" do not.
	/// </summary>
	public override bool IsFile(object item) {
		RarItemInfo entry = item as RarItemInfo;
		if (entry != null) {
			return entry.IsDirectory;
		}
		String path = item.ToString();
		int    last = path.Length;
		if (last > 0) {
			return (path[last-1] == Path.DirectorySeparatorChar) ||
				(path[last-1] == Path.AltDirectorySeparatorChar);
		}
		return false;
	}

	/// <summary>
	/// Refuses entries with an unsupported compression method and entries split across volumes in
	/// either direction. Objects that are not RarItemInfo pass as long as the archive is open.
	/// </summary>
	public override bool IsReadable(object item) {
		if (rarFile == null) {
			return false;
		}
		RarItemInfo entry = item as RarItemInfo;
		if (entry != null) {
			if (!entry.IsSupported || entry.SplitBefore || entry.SplitAfter) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Extracts one entry through ExtractObject. A plain name is first resolved against the open
	/// archive and given no volume path, so it is read from rarFile. A RarItemInfo with a
	/// VolumePath, set by Search for entries found in later volumes, is read from that volume
	/// instead. The volume is opened in a separate RarFile with the current password, and that
	/// RarFile is disposed afterwards.
	/// </summary>
	public override object Run(object item, int type,
			IImageLoader update, ItemCallback extrFunc,
			ProcessCallback compFunc) {
		if (IsFile(item)) {
			return null;
		}
		if (rarFile == null) {
			return null;
		}
		RarFile rarStream = rarFile;
		String  extrFname = null;
		String  fileEntry = item.ToString();
		RarItemInfo entry = (item as RarItemInfo);
		RarEntry rarEntry = null;
		if (entry == null) {
			rarEntry = rarStream.GetFileEntry(fileEntry);
			if (rarEntry == null) {
				return null;
			}
			entry = EntryItemFor(extrFname, rarEntry, null);
		} else {
			extrFname = entry.VolumePath;
		}
		String password = rarStream.Password;
		object extract  = null;
		if (extrFname != null) {
			using (rarStream = new RarFile()) {
				rarStream.Password                = password;
				rarStream.AskingPassword         += OnHandlePassword;
				rarStream.Open(extrFname);
				extract = ExtractObject(rarStream, entry, type, update, extrFunc, compFunc);
			}
		} else {
			return ExtractObject(rarStream, entry, type, update, extrFunc, compFunc);
		}
		return extract;
	}

	/// <summary>
	/// Locates the entry's bytes inside its folder's unpacked stream and hands that slice to
	/// ExtractEntry. For encrypted items, the callback first gets a chance to supply a password.
	/// Solid folders and folders continued from an earlier volume are not extracted, and null is
	/// returned then.
	/// </summary>
	private object ExtractObject(RarFile file, RarItemInfo item, int type,
			IImageLoader update, ItemCallback extrFunc, ProcessCallback compFunc) {
		object extract = null;
		if ((item != null) && IsReadable(item)) {
			bool extraction = true;
			ItemCallback extrAction = extrFunc;
			if (extrAction != null) {
				IDictionary data = null;
				if (item.IsEncrypted) {
					data = new Hashtable();
					data.Add(StringTable.LookupString(-1936697105), null);
				}
				FileEventArgs data1 = new FileEventArgs(item.Name, false, data);
				extrAction(data1);
				extraction = data1.ShouldContinue();
				// The callback's password value is applied even when it is left null, and
				// handlingPassword is set either way.
				if (data != null) {
					file.Password = data[StringTable.LookupString(-1936697105)] as String;
					handlingPassword   = true;
				}
			}
			if (extraction) {
				// Links are extracted by their target's name, with backslashes turned into forward
				// slashes so the name matches the folder's entry names.
				String entryName = item.RedirectTarget;
				entryName = (entryName == null) ? item.Name :
					entryName.Replace('\\', '/');
				RarFolder folder = file.GetFolder(entryName);
				if ((folder != null) && !folder.Solid && !folder.SplitBefore) {
					long strOffset = 0L;
					foreach (RarEntry rarEntry in folder) {
						if (rarEntry.Name == entryName) {
							Stream folderStream = file.GetFolderStream(folder);
							if (folderStream == null) {
								break;
							}
							using (folderStream) {
								StreamCopier stream =
									new StreamSection(folderStream,
									item.Size, strOffset);
								extract = ExtractEntry(stream, item.Size, item.Name, type, update, extrAction, compFunc);
								break;
							}
						}
						// The running offset grows only for entries without a redirection record.
						// For example, with entries A (10 bytes), a link, then B, the offset for B
						// is 10.
						if (rarEntry.RedirectionRecord == null) {
							strOffset += rarEntry.Size;
						}
					}
				}
			}
		}
		return extract;
	}

	/// <summary>
	/// Extracts matching entries from the open archive, then follows the chain of volumes until one
	/// reports no next volume. Each volume gets a fresh RarFile whose password comes from the
	/// previous one. The first failed or cancelled volume stops the run with false, and the using
	/// block still disposes that volume.
	/// </summary>
	public override bool TryRun(ICollection filter, String extract,
			ItemCallback extrFunc, ProcessCallback progrFunc) {
		if (rarFile == null) {
			return false;
		}
		// Clearing the flag lets the first encrypted entry of this run raise a password prompt
		// again.
		handlingPassword = false;
		RarFile folder = rarFile;
		if (!ExtractFolderEntries(folder, filter, extract, extrFunc, progrFunc)) {
			return false;
		}
		String pass = folder.Password;
		if (folder.IsVolume && folder.HasNextVolume) {
			String file = folder.GetNextVolumeName();
			while (file != null) {
				using (folder = new RarFile()) {
					folder.Password = pass;
					folder.AskingPassword += OnHandlePassword;
					folder.Open(file);
					if (!ExtractFolderEntries(folder, filter, extract, extrFunc, progrFunc)) {
						return false;
					}
					if (!folder.IsVolume || !folder.HasNextVolume) {
						break;
					}
					file = folder.GetNextVolumeName();
					pass = folder.Password;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Walks every folder that is neither solid nor continued from an earlier volume. An entry is
	/// extracted when the filter holds a match for its name, as decided by PrefixPredicate. The
	/// folder stream is opened only for the first match and reused for the rest of that folder.
	/// strOffset tracks each entry's start within the unpacked data.
	/// </summary>
	protected bool ExtractFolderEntries(RarFile file, ICollection filter,
			String extract, ItemCallback extrFunc, ProcessCallback progrFunc) {
		IList folders = file.GetFolders();
		if (folders != null) {
			foreach (RarFolder folder in folders) {
				if (!folder.Solid && !folder.SplitBefore) {
					Stream   folderStream = null;
					long strOffset = 0L;
					foreach (RarEntry entry in folder) {
						String  file1 = entry.Name;
						if (ZenviNex.CollectionUtilities.Find(filter, new PrefixPredicate(file1)) != null) {
							if (folderStream == null) {
								folderStream = file.GetFolderStream(folder);
							}
							// Building the item here collects the entry's pieces from later
							// volumes, which gives the hash of the final piece for verification.
							RarItemInfo item = EntryItemFor(entry);
							if (!ExtractEntryToDisk(folderStream, strOffset,
									item.Hash, entry, extract, extrFunc, progrFunc)) {
								return false;
							}
						}
						if (entry.RedirectionRecord == null) {
							strOffset += entry.Size;
						}
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Runs the extract and progress callbacks for one entry and copies its section of the stream,
	/// giving CopyTo no destination stream. It returns false only when a callback set Cancel.
	/// </summary>
	protected static bool WriteStreamEntry(Stream stream, RarEntry entry,
			String extract, ItemCallback extrFunc, ProcessCallback progrFunc) {
		bool cancel = false;
		String entryName = entry.Name;
		// A rooted name loses its root before it is joined to the target folder; for example
		// "C:\a\b.txt" becomes "a\b.txt".
		if (Path.IsPathRooted(entryName)) {
			string relative = Path.GetPathRoot(entryName);
			if (relative != null) {
				relative = entryName.Substring(relative.Length);
			}
			entryName = Path.Combine(Path.GetDirectoryName(relative),
				Path.GetFileName(entryName));
		}
		if (entryName.Length > 0) {
			string location = Path.Combine(extract, entryName.
				Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
			bool extraction  = true;
			bool isDirectory = entry.Directory || ((entry.Attributes&0x00000010) != 0);
			if (extrFunc != null) {
				FileEventArgs fData = new FileEventArgs(location, isDirectory);
				extrFunc(fData);
				extraction = fData.ShouldContinue();
				cancel     = fData.Cancel;
			}
			if (extraction) {
				ExtractionProgress fData = new ExtractionProgress(location, isDirectory);
				if (progrFunc != null) {
					progrFunc(fData);
					extraction = fData.ShouldContinue();
					cancel = fData.Cancel;
				}
				try {
					try {
						// Marked cancelled before copying, so a copy that throws never reaches
						// SetFinished; the exception is recorded on the progress object instead of
						// being rethrown.
						fData.SetCancelled(true);
						StreamCopier strm = new StreamSection(stream, entry.Size,
							((RarBlock)entry).Offset);
						extraction = strm.CopyTo(null, fData, progrFunc);
						fData.SetFinished(true);
					} catch (Exception e) {
						fData.SetError(e);
					}
				} finally {
					// The progress callback fires a second time with the final state, and its
					// Cancel value is read again.
					if (progrFunc != null) {
						progrFunc(fData);
						extraction = fData.ShouldContinue();
						cancel = fData.Cancel;
					}
				}
			}
			if (cancel) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Writes one entry below the extract folder, creating a directory or writing a file. It then
	/// restores timestamps and, for files, a limited set of attributes. An entry whose resolved
	/// path falls outside the folder is skipped and returns true, so the run continues. False means
	/// a callback asked to cancel.
	/// </summary>
	protected bool ExtractEntryToDisk(Stream rarStream, long streamOffset, RarHash hash,
			RarEntry entry, String extract, ItemCallback extrFunc, 
			ProcessCallback progrFunc) {
		bool         cancel   = false;
		String entryName = entry.Name;
		if (Path.IsPathRooted(entryName)) {
			string relative = Path.GetPathRoot(entryName);
			if (relative != null) {
				relative = entryName.Substring(relative.Length);
			}
			entryName = Path.Combine(Path.GetDirectoryName(relative),
				Path.GetFileName(entryName));
		}
		if (entryName.Length > 0) {
			string location = Path.Combine(extract, entryName.
				Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
			if (!IsWithinFolder(extract, location)) {
				return true;
			}
			if (entry.Directory || ((entry.Attributes&0x00000010) != 0)) {
				bool     extraction = true;
				if (extrFunc != null) {
					FileEventArgs fData = new FileEventArgs(location, true);
					extrFunc(fData);
					extraction = fData.ShouldContinue();
					cancel     = fData.Cancel;
				}
				if (extraction) {
					ExtractionProgress fData = new ExtractionProgress(location, true);
					if (progrFunc != null) {
						progrFunc(fData);
						extraction = fData.ShouldContinue();
						cancel = fData.Cancel;
					}
					try {
						try {
							if (!Directory.Exists(location)) {
								Directory.CreateDirectory(location);
							}
							// Timestamps are written only when they differ from the current value;
							// the Try setters are used for directories.
							if (entry.CreationTime != null) {
								DateTime then = GetDateTime(entry.CreationTime);
								DateTime now  = Directory.GetCreationTime(location);
								if (now != then) {
									FileUtilities.TrySetCreationTime(location, then);
								}
							}
							if (entry.LastWriteTime != null) {
								DateTime then = GetDateTime(entry.LastWriteTime);
								DateTime now  = 
									Directory.GetLastWriteTime(location);
								if (now != then) {
									FileUtilities.TrySetLastWriteTime(location, then);
								}
							}
							if (entry.LastAccessTime != null) {
								DateTime then = GetDateTime(entry.LastAccessTime);
								DateTime now  =
									Directory.GetLastAccessTime(location);
								if (now != then) {
									FileUtilities.TrySetLastAccessTime(location, then);
								}
							}
							fData.SetFinished(true);
						} catch (Exception e) {
							fData.SetError(e);
						}
					} finally {
						if (progrFunc != null) {
							progrFunc(fData);
							extraction = fData.ShouldContinue();
							cancel = fData.Cancel;
						}
					}
				}
			} else {
				bool   extraction = true;
				if (extrFunc != null) {
					IDictionary data = null;
					// The password option is offered only for the first encrypted entry in a run.
					// The answer goes to the owning RarFile, so later entries decrypt with it and
					// are not asked again.
					if (!handlingPassword && entry.Encrypted) {
						data = new Hashtable();
						data.Add(StringTable.LookupString(-1936697105), null);
					}
					FileEventArgs fData = new FileEventArgs(location, false, data);
					extrFunc(fData);
					extraction = fData.ShouldContinue();
					cancel = fData.Cancel;
					if (data != null) {
						entry.Folder.Owner.Password = data[StringTable.LookupString(-1936697105)] as String;
						handlingPassword = true;
					}
				}
				if (extraction) {
					ExtractionProgress fData = new ExtractionProgress(location);
					if (progrFunc != null) {
						progrFunc(fData);
						extraction = fData.ShouldContinue();
						cancel = fData.Cancel;
					}
					try {
						try {
							fData.SetCancelled(true);
							String folder = Path.GetDirectoryName(Path.GetFullPath(location));
							if ((folder != null) && !Directory.Exists(folder)) {
								Directory.CreateDirectory(folder);
							}
							// Any existing file at the location is deleted first, so File.Create
							// starts from an empty file.
							FileUtilities.DeleteFileIfExists(location);
							using (FileStream file = File.Create(location)) {
								byte[] key = null;
								RarRedirectionRecord redirectionRecord = entry.RedirectionRecord;
								if (redirectionRecord == null) {
									RarEncryptionRecord encryptionRecord = entry.EncryptionRecord;
									if (encryptionRecord != null) {
										key = encryptionRecord.GetHashKey();
									}
									// The section offset is the distance from the stream's current
									// position to the entry's start, e.g. streamOffset 300 with
									// Position 100 gives 200. The hash and any encryption key are
									// passed along for verification.
									StreamCopier strm = 
										new HashCheckedStream(rarStream, entry.Size,
										streamOffset-rarStream.Position, hash, key);
									extraction         = strm.CopyTo(file, fData, progrFunc);
								} else {
									// A link is materialized by copying the already-extracted
									// target file. The target path is stripped of its root and
									// checked against the extract folder, the same as entry names.
									// A missing target makes File.OpenRead throw, and the error is
									// recorded on the progress object.
									String link    = redirectionRecord.Name;
									if (Path.IsPathRooted(link)) {
										string relative;
										relative = Path.GetPathRoot(link);
										if (relative != null) {
											relative = link.Substring(relative.Length);
										}
										link     = Path.Combine(Path.GetDirectoryName(relative), Path.
											GetFileName(link));
									}
									String path    = Path.Combine(extract, link.
										Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
									if (!IsWithinFolder(extract, path)) {
										extraction = false;
									} else {
										using (FileStream linkStrm = File.OpenRead(path)) {
											StreamCopier strm =
												new StreamCopier(linkStrm, entry.Size);
											extraction = strm.CopyTo(file, fData, progrFunc);
										}
									}
								}
							}
							if (extraction) {
								if (entry.CreationTime != null) {
									DateTime then = GetDateTime(entry.CreationTime);
									DateTime now  = File.GetCreationTime(location);
									if (now != then) {
										File.SetCreationTime(location, then);
									}
								}
								if (entry.LastWriteTime != null) {
									DateTime then = GetDateTime(entry.LastWriteTime);
									DateTime now  = File.GetLastWriteTime(location);
									if (now != then) {
										File.SetLastWriteTime(location, then);
									}
								}
								if (entry.LastAccessTime != null) {
									DateTime then = GetDateTime(entry.LastAccessTime);
									DateTime now  = File.GetLastAccessTime(location);
									if (now != then) {
										File.SetLastAccessTime(location, then);
									}
								}
								// -1 marks missing attributes; otherwise only the read-only,
								// hidden, system and archive bits are applied.
								if (entry.Attributes != -1)
								{
									FileAttributes fileAttrs
										= (FileAttributes)entry.Attributes;
									fileAttrs &= FileAttributes.ReadOnly
										| FileAttributes.Hidden
										| FileAttributes.System
										| FileAttributes.Archive;
									File.SetAttributes(location, fileAttrs);
								}
								// Bytes done is reported as the size of the file on disk. If
								// extraction was declined or failed, the partial file is removed.
								fData.SetBytesDone(new FileInfo(location).Length);
							} else {
								FileUtilities.DeleteFileIfExists(location);
							}
							fData.SetFinished(true);
						} catch (Exception e) {
							fData.SetError(e);
						}
					} finally {
						if (progrFunc != null) {
							progrFunc(fData);
							extraction = fData.ShouldContinue();
							cancel = fData.Cancel;
						}
					}
				}
			}
			if (cancel) {
				return false;
			}
		}
		return !cancel;
	}

	/// <summary>
	/// Collects folders and matching files under extract from every volume of the set into two
	/// sorted lists, returned folders first. Entries from the first archive get no volume path. In
	/// later volumes, nextName becomes the current volume's file name whenever an entry is neither
	/// solid nor a continuation. Continuation pieces keep the earlier value, so Run reopens the
	/// volume where the entry started.
	/// </summary>
	public override ICollection Search(String extract, String[] filter) {
		if (rarFile == null) {
			return null;
		}
		RarFile folder = rarFile;
		IList   entrys  = folder.GetEntries();
		IDictionary files   = new SortedList();
		IDictionary folders = new SortedList();
		if (entrys != null) {
			foreach (RarEntry entry in entrys) {
				AddEntryFolders(extract, null, entry, folders, files, filter);
			}
		}
		String pass = folder.Password;
		if (folder.IsVolume && folder.HasNextVolume) {
			String nextName = null;
			String file = folder.GetNextVolumeName();
			while (file != null) {
				using (folder = new RarFile()) {
					folder.Password = pass;
					folder.AskingPassword += OnHandlePassword;
					folder.Open(file);
					entrys = folder.GetEntries();
					if (entrys != null) {
						foreach (RarEntry entry in entrys) {
							if (!entry.Solid && !((RarBlock)entry).SplitBefore) {
								nextName = file;
							}
							AddEntryFolders(extract, nextName, entry, folders, files, filter);
						}
					}
					if (!folder.IsVolume || !folder.HasNextVolume) {
						break;
					}
					file = folder.GetNextVolumeName();
					pass = folder.Password;
				}
			}
		}
		ArrayList containers = new ArrayList(folders.Values);
		containers.AddRange(files.Values);
		return containers;
	}

	/// <summary>
	/// Adds one entry if it sits under basePath. A direct child is stored as a folder item, or as a
	/// file item if it matches the filter. For deeper entries, only the first-level folder is
	/// recorded. Files with the same name are merged with the stored piece, so split entries
	/// accumulate their packed size.
	/// </summary>
	private static void AddEntryFolders(string basePath, string volume, RarEntry entry,
			IDictionary folders, IDictionary files, string[] filter) {
		String name  = entry.Name;
		String fName = GetRelativePath(basePath, name);
		if ((fName != null) && (fName.Length > 0)) {
			String extrName = fName;
			int relative;
			String pathend;
			char[] dirSeparators = new char[] {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar};
			if ((relative = extrName.IndexOfAny(dirSeparators)) < 0) {
				if (entry.Directory || ((entry.Attributes&0x00000010) != 0)) {
					folders[name] = EntryItemFor(volume, entry, null);
				} else if (FileUtilities.ContainsPatternMatch(fName, filter)) {
					files[name] = EntryItemFor(volume, entry, files[name] as RarItemInfo);
				}
			} else {
				// Cuts name just before the first separator of the relative part. For example,
				// name "docs/a/b.txt" with relative part "a/b.txt" gives 12 - 7 + 1 = 6
				// characters, "docs/a".
				pathend = name.Substring(0, name.Length-fName.Length+
					relative);
				// A name one character longer than pathend, such as "docs/a/", is the directory
				// entry itself and is stored with its own details rather than as a plain
				// placeholder.
				if ((pathend.Length == (name.Length-1)) &&
					(entry.Directory || ((entry.Attributes&0x00000010) != 0))) {
					folders[name] = EntryItemFor(volume, entry, null);
				} else if (!folders.Contains(pathend)) {
					folders[pathend] = new RarItemInfo(pathend, true);
				}
			}
		}
	}

	/// <summary>
	/// RarTime values are converted; any other value is unboxed as DateTime, which throws
	/// InvalidCastException for other types.
	/// </summary>
	private static DateTime GetDateTime(object time) {
		if (time is RarTime rarTime) {
			return rarTime.ToDate();
		}
		return (DateTime)time;
	}

	/// <summary>
	/// True when path resolves to folder or somewhere beneath it; an empty or null folder means the
	/// current directory. Both sides end in a separator, so "C:\out2\x" is not inside "C:\out". The
	/// comparison ignores case.
	/// </summary>
	private static bool IsWithinFolder(string folder, string path) {
		string separator = Path.DirectorySeparatorChar.ToString();
		string root = Path.GetFullPath(String.IsNullOrEmpty(folder) ? "." : folder);
		if (!root.EndsWith(separator)) {
			root += separator;
		}
		string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + separator;
		return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Snapshots a RarEntry into a RarItemInfo. When prev is a piece marked split-after and entry
	/// continues it, the new item keeps prev's volume path, position and split-before flag and adds
	/// prev's packed size. Hash and the other fields come from the latest piece.
	/// </summary>
	private static RarItemInfo EntryItemFor(String fName, RarEntry entry, RarItemInfo prev) {
		RarItemInfo item = new RarItemInfo(entry.Name){
			IsDirectory = entry.Directory||((entry.Attributes&0x00000010) != 0),
			Method = entry.Method,
			IsEncrypted = entry.Encrypted,
			IsSolid = entry.Solid,
			IsSupported = entry.IsCompressionMethodSupported(),
			Size = entry.Size,
			PackedSize = entry.CompressedSize,
			SplitAfter = ((RarBlock)entry).SplitAfter
		};
		if ((prev != null) && prev.SplitAfter && ((RarBlock)entry).SplitBefore) {
			item.VolumePath = prev.VolumePath;
			item.Position = prev.Position;
			item.SplitBefore = prev.SplitBefore;
			item.PackedSize += prev.PackedSize;
		} else {
			if (fName != null) {
				item.VolumePath = fName;
			}
			item.Position = entry.Position;
			item.SplitBefore = ((RarBlock)entry).SplitBefore;
		}
		if (entry.LastWriteTime != null) {
			item.LastWriteTime = GetDateTime(entry.LastWriteTime);
		}
		if (entry.LastAccessTime != null) {
			item.LastAccessTime = GetDateTime(entry.LastAccessTime);
		}
		if (entry.CreationTime != null) {
			item.CreationTime = GetDateTime(entry.CreationTime);
		}
		RarRedirectionRecord redirectionRecord = entry.RedirectionRecord;
		if (redirectionRecord != null) {
			item.RedirectTarget = redirectionRecord.Name;
			item.RedirectionType = redirectionRecord.RedirectionType;
		}
		item.DictionarySize = entry.DictionarySize;
		// Scales the stored version by a tenth, e.g. 29 becomes 2.9.
		item.Version = 0.1M*entry.Version;
		item.HostOs = (int)entry.HostOS;
		item.Hash = entry.Hash;
		return item;
	}

	/// <summary>
	/// For an entry split after its own volume, opens each following volume to find the entry with
	/// the same name and merges its pieces. The walk stops when the name is missing, a piece does
	/// not continue the previous one, a piece is not split again, or there is no next volume.
	/// </summary>
	private RarItemInfo EntryItemFor(RarEntry entry) {
		RarFile folder = entry.Folder.Owner;
		String extrName = null;
		RarItemInfo item = EntryItemFor(extrName, entry, null);
		String fileName = entry.Name;
		String pass = folder.Password;
		if (((RarBlock)entry).SplitAfter && folder.IsVolume && folder.HasNextVolume) {
			String file = folder.GetNextVolumeName();
			while (file != null) {
				using (folder = new RarFile()) {
					folder.Password = pass;
					folder.AskingPassword += OnHandlePassword;
					folder.Open(file);
					entry = folder.GetFileEntry(fileName);
					if (entry == null) {
						break;
					}
					if (!((RarBlock)entry).SplitBefore) {
						break;
					}
					item = EntryItemFor(null ,entry, item);
					if (!((RarBlock)entry).SplitAfter) {
						break;
					}
					if (!folder.IsVolume || !folder.HasNextVolume) {
						break;
					}
					file = folder.GetNextVolumeName();
					pass = folder.Password;
				}
			}
		}
		return item;
	}

	/// <summary>
	/// Detached snapshot of an entry used by the browsing members. Equality and ordering compare
	/// Name with the other object's ToString, so an item equals a string holding its name. Size and
	/// PackedSize stay -1 until known.
	/// </summary>
	private sealed class RarItemInfo : IComparable {
		public readonly string Name;
		public string VolumePath;
		public string RedirectTarget;
		public RarRedirectionType RedirectionType;
		public bool IsDirectory;
		public bool IsSupported;
		public bool IsEncrypted;
		public bool IsSolid;
		public bool SplitBefore;
		public bool SplitAfter;
		public byte Method;
		public long Position;
		public object CreationTime;
		public object LastWriteTime;
		public object LastAccessTime;
		public int Attributes;
		public int DictionarySize;
		public decimal Version;
		public int HostOs;
		public RarHash Hash;
		public long Size = -1L;
		public long PackedSize = -1L;

		public RarItemInfo(string name) {
			Name = name;
		}

		/// <summary>
		/// Synthesized folder entries get attribute 0x10, the directory bit that the rest of this
		/// class tests.
		/// </summary>
		public RarItemInfo(string name, bool isDirectory) {
			Name = name;
			if (isDirectory) {
				IsDirectory = true;
				Attributes  = 0x10;
			}
		}

		public RarPackingMethod GetPackingMethod() {
			return (RarPackingMethod)Method;
		}

		public override string ToString() {
			return Name;
		}

		public override int GetHashCode() {
			return Name.GetHashCode();
		}

		public override bool Equals(object obj) {
			if (obj == null) {
				return false;
			}
			return string.Equals(Name, obj.ToString());
		}

		public int CompareTo(object obj) {
			if (obj == null) {
				return 1;
			}
			return string.Compare(Name, obj.ToString());
		}
	}

	/// <summary>
	/// Section of an unpacked stream whose contents are checked against the entry's stored hash as
	/// they are copied. The key is passed to the check when the entry is encrypted.
	/// </summary>
	private sealed class HashCheckedStream : StreamSection {
		private readonly RarHash hash;
		private readonly byte[] key;

		public HashCheckedStream(Stream stream, long length, long offset, RarHash hash, byte[] key)
				: base(stream, length, offset) {
			this.hash = hash;
			this.key  = key;
		}

		public HashCheckedStream(Stream stream, long length, long offset, RarHash hash)
				: base(stream, length, offset) {
			this.hash = hash;
		}

		public HashCheckedStream(Stream stream, long length, RarHash hash)
				: base(stream, length, 0L) {
			this.hash = hash;
		}

		public HashCheckedStream(Stream stream, RarHash hash)
				: base(stream, -1L, 0L) {
			this.hash = hash;
		}

		/// <summary>
		/// Hash type -1 selects a CRC32 check and 0 a BLAKE2sp check. A missing hash or any other
		/// type falls back to the base behavior. The input is wrapped so the check sees every byte
		/// copied, and Verify runs only after the base copy succeeds.
		/// </summary>
		protected override bool VerifyHash(Stream output, Stream input,
				ExtractionProgress progress, ProcessCallback callback) {
			if (hash == null) {
				return base.VerifyHash(output, input, progress, callback);
			}
			ICheck check = null;
			long hashType = hash.HashType;
			if (hashType == -1L) {
				check = new RarCrc32Check(key);
			} else if (hashType == 0L) {
				check = new RarBlake2SPCheck(key);
			}
			if (check == null) {
				return base.VerifyHash(output, input, progress, callback);
			}
			using (CheckedInputStream checkedStream =
					new CheckedInputStream(input, hash.GetHashValue(), check)) {
				if (!base.VerifyHash(output, checkedStream, progress, callback)) {
					return false;
				}
				checkedStream.Verify();
			}
			return true;
		}
	}
}
