using System;

internal partial class WiaDeviceNode : IFileSet, System.IDisposable {
	/// <summary>
	/// Column keys returned by GetFileNames; GetProperties writes its values under these same three
	/// keys, so the two lists must stay in the same order and spelling.
	/// </summary>
	private static readonly string[] propertyKeys;

	private readonly IFileSet parent;

	private string deviceName;

	private ZenviNex.WIA.WiaDeviceType deviceType;

	private string deviceId;

	private string itemPath;

	private bool disposed;

	private SessionEventHandler sessionHandler;

	public WiaDeviceNode() {
	}
	public WiaDeviceNode(string deviceId) {
		this.deviceId = deviceId;
	}
	public WiaDeviceNode(IFileSet parent, string deviceId) {
		this.parent = parent;
		this.deviceId = deviceId;
	}
	static WiaDeviceNode() {
		string[] keys = new string[3];
		keys[0] = StringTable.LookupString(-1936661973);
		keys[1] = StringTable.LookupString(-1936600886);
		keys[2] = StringTable.LookupString(-1936661635);
		propertyKeys = keys;
	}
	~WiaDeviceNode() {
		ReleaseResources(false);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddSessionListener(SessionEventHandler handler) {
		sessionHandler = (SessionEventHandler)System.Delegate.Combine(sessionHandler, handler);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveSessionListener(SessionEventHandler handler) {
		sessionHandler = (SessionEventHandler)System.Delegate.Remove(sessionHandler, handler);
	}
	/// <summary>
	/// Connects, fetches the item by info.title and transfers it only when it carries the file
	/// flag; folders and other items yield null. format -1 or 0 decode through a loader, while any
	/// other value wraps the raw bytes with that format.
	/// </summary>
	protected virtual object AcquireItem(ItemInfo info, int format, IImageLoader loader, ItemCallback callback) {
		object obj = null;
		using (ZenviNex.WIA.IDevice device = ConnectDevice()) {
			if (device == null) {
				return null;
			}
			ZenviNex.WIA.IItem item = device.GetItem(info.title);
			try {
				if (item == null) {
					return null;
				}
				ZenviNex.WIA.IProperties properties = item.Properties;
				try {
					ZenviNex.WIA.WiaItemFlag flags = GetFlagsProperty(properties, StringTable.LookupString(-1936371458));
					if ((flags & ZenviNex.WIA.WiaItemFlag.FileItemFlag) == ZenviNex.WIA.WiaItemFlag.FileItemFlag) {
						ZenviNex.WIA.IImageFile file = TransferImage(item);
						try {
							ZenviNex.WIA.IVector fileData = file.FileData;
							try {
								byte[] array = fileData.BinaryData as byte[];
								if (array != null) {
									// With no loader, audio and video bytes are returned
									// undecoded; only for format 0 are other non-image items also
									// kept as raw bytes instead of going to the default loader.
									if (format == -1) {
										if (loader == null) {
											if ((flags & ZenviNex.WIA.WiaItemFlag.AudioItemFlag) == ZenviNex.WIA.WiaItemFlag.AudioItemFlag) {
												return new BinaryDocument(array);
											}
											if ((flags & ZenviNex.WIA.WiaItemFlag.VideoItemFlag) == ZenviNex.WIA.WiaItemFlag.VideoItemFlag) {
												return new BinaryDocument(array);
											}
											loader = ContextFactory.CreateLoader();
										}
										obj = loader.ConvertBytes(array, callback, new object[0]);
									} else if (format == 0) {
										if (loader == null) {
											if ((flags & ZenviNex.WIA.WiaItemFlag.AudioItemFlag) == ZenviNex.WIA.WiaItemFlag.AudioItemFlag) {
												return new BinaryDocument(array);
											}
											if ((flags & ZenviNex.WIA.WiaItemFlag.VideoItemFlag) == ZenviNex.WIA.WiaItemFlag.VideoItemFlag) {
												return new BinaryDocument(array);
											}
											if ((flags & ZenviNex.WIA.WiaItemFlag.ImageItemFlag) != ZenviNex.WIA.WiaItemFlag.ImageItemFlag) {
												return new ByteArrayResource(array);
											}
											loader = ContextFactory.CreateLoader();
										}
										obj = loader.ConvertBytes(array, callback, new object[0]);
									} else {
										obj = new BinaryDocumentBase(array, format);
									}
								}
								return obj;
							} finally {
								if (fileData != null) {
									((System.IDisposable)fileData).Dispose();
								}
							}
						} finally {
							if (file != null) {
								((System.IDisposable)file).Dispose();
							}
						}
					}
				} finally {
					if (properties != null) {
						((System.IDisposable)properties).Dispose();
					}
				}
			} finally {
				if (item != null) {
					((System.IDisposable)item).Dispose();
				}
			}
		}
		return obj;
	}
	protected static ZenviNex.WIA.IImageFile TransferImage(ZenviNex.WIA.IItem item) {
		using (ZenviNex.WIA.ICommonDialog commonDialog = (ZenviNex.WIA.ICommonDialog)ZenviNex.Com.ComWrapper.CreateInstance(typeof(ZenviNex.WIA.ICommonDialog))) {
			return commonDialog.ShowTransfer(item, StringTable.LookupString(-1936371536), false);
		}
	}
	/// <summary>
	/// With no deviceId the user is asked to pick a device, and ApplyDevice then stores its id so
	/// later calls connect directly. A null from the dialog or an unknown id returns null.
	/// </summary>
	private ZenviNex.WIA.IDevice ConnectDevice() {
		ZenviNex.WIA.IDevice iDevice = null;
		if (deviceId == null) {
			using (ZenviNex.WIA.ICommonDialog commonDialog = (ZenviNex.WIA.ICommonDialog)ZenviNex.Com.ComWrapper.CreateInstance(typeof(ZenviNex.WIA.ICommonDialog))) {
				iDevice = commonDialog.ShowSelectDevice(ZenviNex.WIA.WiaDeviceType.UnspecifiedDeviceType, false, false);
				ApplyDevice(iDevice);
				return iDevice;
			}
		}
		using (ZenviNex.WIA.IDeviceManager deviceManager = (ZenviNex.WIA.IDeviceManager)ZenviNex.Com.ComWrapper.CreateInstance(typeof(ZenviNex.WIA.IDeviceManager))) {
			using (ZenviNex.WIA.IDeviceInfos deviceInfos = deviceManager.DeviceInfos) {
				using (ZenviNex.WIA.IDeviceInfo deviceInfo = deviceInfos[(object)deviceId]) {
					if (deviceInfo != null) {
						iDevice = deviceInfo.Connect();
						ApplyDevice(iDevice);
					}
				}
			}
		}
		return iDevice;
	}
	private void ApplyDevice(ZenviNex.WIA.IDevice device) {
		if (device != null) {
			deviceId = device.DeviceID;
			deviceType = device.Type;
			using (ZenviNex.WIA.IProperties properties = device.Properties) {
				deviceName = GetStringProperty(properties, StringTable.LookupString(-1936589625));
			}
		}
	}
	private static string GetStringProperty(ZenviNex.WIA.IProperties properties, object key) {
		if (properties.Exists(key)) {
			using (ZenviNex.WIA.IProperty property = properties[key]) {
				return Convert.ToString(property.Value);
			}
		}
		return null;
	}
	/// <summary>
	/// A vector value is used as a date only when it has exactly 8 elements; any other length gives
	/// null rather than an exception.
	/// </summary>
	private static object GetDateProperty(ZenviNex.WIA.IProperties properties, object key) {
		if (properties.Exists(key)) {
			using (ZenviNex.WIA.IProperty property = properties[key]) {
				object value = property.Value;
				if (property.IsVector) {
					using (ZenviNex.WIA.IVector iVector = (ZenviNex.WIA.IVector)ZenviNex.Com.ComWrapper.Wrap(value, typeof(ZenviNex.WIA.IVector))) {
						if (iVector.Count == 8) {
							return iVector.Date;
						}
						return null;
					}
				}
				return Convert.ToDateTime(value);
			}
		}
		return null;
	}
	/// <summary>
	/// A missing flags property reads as FreeItemFlag, so such items fall through every flag test
	/// as neither file nor folder.
	/// </summary>
	private static ZenviNex.WIA.WiaItemFlag GetFlagsProperty(ZenviNex.WIA.IProperties properties, object key) {
		if (properties.Exists(key)) {
			using (ZenviNex.WIA.IProperty property = properties[key]) {
				return (ZenviNex.WIA.WiaItemFlag)Enum.ToObject(typeof(ZenviNex.WIA.WiaItemFlag), property.Value);
			}
		}
		return ZenviNex.WIA.WiaItemFlag.FreeItemFlag;
	}
	/// <summary>
	/// -1 marks a missing value; GetProperties leaves the length entry out when it sees -1.
	/// </summary>
	private static long GetLongProperty(ZenviNex.WIA.IProperties properties, object key) {
		if (properties.Exists(key)) {
			using (ZenviNex.WIA.IProperty property = properties[key]) {
				return Convert.ToInt64(property.Value);
			}
		}
		return -1;
	}
	public System.Collections.ICollection GetMatching(string[] filters) {
		using (ZenviNex.WIA.IDevice device = ConnectDevice()) {
			if (device != null) {
				return CollectItems(device, filters);
			}
		}
		return null;
	}
	protected virtual System.Collections.ICollection CollectItems(ZenviNex.WIA.IDevice device, string[] filters) {
		if (itemPath != null) {
			using (ZenviNex.WIA.IItem iItem = device.GetItem(itemPath)) {
				if (iItem != null) {
					return CollectItemInfos(filters, iItem.Items);
				}
			}
			return null;
		}
		return CollectItemInfos(filters, device.Items);
	}
	public string GetPathOf(object item) {
		ItemInfo info = item as ItemInfo;
		if (info == null) {
			return null;
		}
		string result;
		using (System.IO.StringWriter stringWriter = new System.IO.StringWriter()) {
			stringWriter.Write(info.path);
			if (info.tag != null && info.tag.Length != 0) {
				stringWriter.Write('.');
				stringWriter.Write(info.tag);
			}
			result = stringWriter.ToString();
		}
		return result;
	}
	public string GetNameOf(object item) {
		ItemInfo info = item as ItemInfo;
		string result;
		using (System.IO.StringWriter stringWriter = new System.IO.StringWriter()) {
			if (deviceName == null) {
				if (info != null) {
					stringWriter.Write(info.alias);
				}
			} else {
				stringWriter.Write(deviceName);
				if (info != null) {
					stringWriter.Write(StringTable.LookupString(-1936497281), info.alias);
				}
			}
			result = stringWriter.ToString();
		}
		return result;
	}
	/// <summary>
	/// Returns an icon index: folder is tested before device and image, so an item with several
	/// flags gets the first match; items with none of these flags fall back to the kind of their
	/// path.
	/// </summary>
	public int GetIndexOf(object item) {
		ItemInfo info = item as ItemInfo;
		if (info == null) {
			return 15;
		}
		ZenviNex.WIA.WiaItemFlag flags = info.flags;
		if ((flags & ZenviNex.WIA.WiaItemFlag.FolderItemFlag) == ZenviNex.WIA.WiaItemFlag.FolderItemFlag) {
			return 33;
		}
		if ((flags & ZenviNex.WIA.WiaItemFlag.DeviceItemFlag) == ZenviNex.WIA.WiaItemFlag.DeviceItemFlag) {
			return 20;
		}
		if ((flags & ZenviNex.WIA.WiaItemFlag.ImageItemFlag) == ZenviNex.WIA.WiaItemFlag.ImageItemFlag) {
			return 2;
		}
		if ((flags & ZenviNex.WIA.WiaItemFlag.AudioItemFlag) == ZenviNex.WIA.WiaItemFlag.AudioItemFlag) {
			return 25;
		}
		if ((flags & ZenviNex.WIA.WiaItemFlag.VideoItemFlag) == ZenviNex.WIA.WiaItemFlag.VideoItemFlag) {
			return 26;
		}
		return FileUtilities.GetFileKind(info.path);
	}
	public string GetKeyOf(object item) {
		ItemInfo info = item as ItemInfo;
		if (info == null) {
			return null;
		}
		return info.flags.ToString();
	}
	/// <summary>
	/// The session listeners are raised after every query, with the item and its result, even when
	/// the result is null.
	/// </summary>
	public object Query(object item, int format, IImageLoader loader, ItemCallback callback, ProcessCallback progress) {
		ItemInfo info = item as ItemInfo;
		object obj = ((info != null) ? AcquireItem(info, format, loader, callback) : AcquireCurrent(format, loader, callback));
		if (sessionHandler != null) {
			sessionHandler(this, new KeyValueEventArgs(item, obj));
		}
		return obj;
	}
	/// <summary>
	/// Acquires the item at the current item path; at the device top there is none.
	/// </summary>
	protected virtual object AcquireCurrent(int format, IImageLoader loader, ItemCallback callback) {
		if (itemPath == null) {
			return null;
		}
		return AcquireItem(new ItemInfo(itemPath, null, ZenviNex.WIA.WiaItemFlag.FreeItemFlag), format, loader, callback);
	}
	/// <summary>
	/// The items as ItemInfo: the item id, its name, flags and extension, its time and its size.
	/// File items are kept only when no filters are given or their name matches one; folders and
	/// other items are always listed so navigation still works.
	/// </summary>
	protected System.Collections.ICollection CollectItemInfos(string[] filters, ZenviNex.WIA.IItems items) {
		System.Collections.IList infos = new System.Collections.ArrayList();
		foreach (ZenviNex.WIA.IItem item in items) {
			using (item) {
				using (ZenviNex.WIA.IProperties iProperties = item.Properties) {
					ZenviNex.WIA.WiaItemFlag flags = GetFlagsProperty(iProperties, StringTable.LookupString(-1936371458));
					string name = GetStringProperty(iProperties, StringTable.LookupString(-1936371355));
					string type = GetStringProperty(iProperties, StringTable.LookupString(-1936371339));
					object dateTime = GetDateProperty(iProperties, StringTable.LookupString(-1936371446));
					// WIA_IPA_ITEM_SIZE
					long length = GetLongProperty(iProperties, 4116);
					ItemInfo info = new ItemInfo(item.ItemID, name, flags, type, dateTime, length);
					info.alias = GetStringProperty(iProperties, StringTable.LookupString(-1936371404));
					if ((flags & ZenviNex.WIA.WiaItemFlag.FileItemFlag) != ZenviNex.WIA.WiaItemFlag.FileItemFlag
						|| filters == null || FileUtilities.ContainsPatternMatch(GetPathOf(info), filters)) {
						infos.Add(info);
					}
				}
			}
		}
		return infos;
	}
	/// <summary>
	/// Copies the items into the target folder through SaveItem; false when the device is not there
	/// or a copy was cancelled.
	/// </summary>
	public bool TryApply(System.Collections.ICollection items, string target, ItemCallback callback, ProcessCallback progress) {
		using (ZenviNex.WIA.IDevice device = ConnectDevice()) {
			if (device == null) {
				return false;
			}
			foreach (ItemInfo info in items) {
				if (!SaveItem(device, info, System.IO.Path.Combine(target, GetPathOf(info)), callback, progress)) {
					return false;
				}
			}
		}
		return true;
	}
	public object GetSource() {
		return itemPath;
	}
	public string ItemPath() {
		return itemPath;
	}
	public void SetItemPath(string path) {
		itemPath = path;
	}
	/// <summary>
	/// Moves one level up in place and returns this; only at the top level does it hand back
	/// parent. Reaching a root item, a path with no separator or an unreachable device all reset
	/// itemPath to null, the device top.
	/// </summary>
	public IFileSet GetSubset() {
		if (itemPath == null) {
			return parent;
		}
		string text = itemPath;
		int num = text.LastIndexOfAny(new char[2] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar });
		if (num < 0) {
			itemPath = null;
		} else {
			using (ZenviNex.WIA.IDevice device = ConnectDevice()) {
				if (device == null) {
					itemPath = null;
				} else {
					using (ZenviNex.WIA.IItem iItem = device.GetItem(itemPath.Substring(0, num))) {
						using (ZenviNex.WIA.IProperties iProperties = iItem.Properties) {
							ZenviNex.WIA.WiaItemFlag flags = GetFlagsProperty(iProperties, StringTable.LookupString(-1936371458));
							if ((flags & ZenviNex.WIA.WiaItemFlag.RootItemFlag) == ZenviNex.WIA.WiaItemFlag.RootItemFlag) {
								itemPath = null;
							} else {
								itemPath = iItem.ItemID;
							}
						}
					}
				}
			}
		}
		return this;
	}
	/// <summary>
	/// Reports true whenever there is a level to go up to, that is an item path or a parent; it is
	/// false only at the top of a node with no parent.
	/// </summary>
	public bool IsEmpty() {
		if (itemPath == null && parent == null) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Only folder items can be entered: itemPath is changed in place and this same node is
	/// returned, so callers share the new position.
	/// </summary>
	public IFileSet Filter(object item, ItemCallback callback, ProcessCallback progress) {
		ItemInfo info = item as ItemInfo;
		if (info == null) {
			return null;
		}
		IFileSet result = null;
		if ((info.flags & ZenviNex.WIA.WiaItemFlag.FolderItemFlag) == ZenviNex.WIA.WiaItemFlag.FolderItemFlag) {
			itemPath = info.title;
			result = this;
		}
		return result;
	}
	/// <summary>
	/// Copies one item to target. A file item is transferred and saved; a folder or device item is
	/// copied recursively through SaveItemTree. Returns false when a callback asked to cancel or a
	/// subtree copy stopped; items of any other kind are skipped and return true.
	/// </summary>
	protected bool SaveItem(ZenviNex.WIA.IDevice device, ItemInfo info, string target, ItemCallback callback, ProcessCallback progress) {
		bool result = true;
		using (ZenviNex.WIA.IItem iItem = device.GetItem(info.title)) {
			if (iItem != null) {
				ZenviNex.WIA.IProperties iProperties = iItem.Properties;
				try {
					ZenviNex.WIA.WiaItemFlag flags = GetFlagsProperty(iProperties, StringTable.LookupString(-1936371458));
					object obj = GetDateProperty(iProperties, StringTable.LookupString(-1936371446));
					if ((flags & ZenviNex.WIA.WiaItemFlag.FileItemFlag) == ZenviNex.WIA.WiaItemFlag.FileItemFlag) {
						bool flag = true;
						if (callback != null) {
							FileEventArgs args = new FileEventArgs(target);
							callback(args);
							flag = args.ShouldContinue();
							result = !args.Cancel;
						}
						if (flag) {
							ExtractionProgress extraction = new ExtractionProgress(target);
							if (progress != null) {
								progress(extraction);
								flag = extraction.ShouldContinue();
								result = !extraction.Cancel;
							}
							try {
								// The progress record is marked cancelled before the transfer so
								// that any failure partway through still reports as not completed;
								// SetFinished only follows a successful save.
								extraction.SetCancelled(true);
								using (ZenviNex.WIA.IImageFile iImageFile = TransferImage(iItem)) {
									// The existing file is deleted first so a failed save cannot
									// leave the previous contents looking like the new copy.
									FileUtilities.DeleteFileIfExists(target);
									iImageFile.SaveFile(target);
									// The device timestamp is applied only when it was read as a
									// DateTime and the file really exists after the save; a vector
									// date of the wrong length yields null and is skipped.
									if (obj is DateTime && System.IO.File.Exists(target)) {
										System.IO.File.SetLastWriteTime(target, (DateTime)obj);
									}
								}
								// Byte count is taken from the saved file on disk, so it reflects
								// what was written rather than any size the device reported.
								extraction.SetBytesDone(new System.IO.FileInfo(target).Length);
								extraction.SetFinished(true);
							} catch (Exception value) {
								extraction.SetError(value);
							} finally {
								// The final progress call always runs, even after an error, so
								// listeners see the outcome; its Cancel flag overrides the earlier
								// result.
								if (progress != null) {
									progress(extraction);
									flag = extraction.ShouldContinue();
									result = !extraction.Cancel;
								}
							}
						}
					} else if ((flags & ZenviNex.WIA.WiaItemFlag.FolderItemFlag) == ZenviNex.WIA.WiaItemFlag.FolderItemFlag || (flags & ZenviNex.WIA.WiaItemFlag.DeviceItemFlag) == ZenviNex.WIA.WiaItemFlag.DeviceItemFlag) {
						bool proceed = true;
						if (callback != null) {
							FileEventArgs args2 = new FileEventArgs(target, true);
							callback(args2);
							proceed = args2.ShouldContinue();
							result = !args2.Cancel;
						}
						if (proceed && !SaveItemTree(iItem, target, callback, progress)) {
							result = false;
						}
					}
				} finally {
					if (iProperties != null) {
						((System.IDisposable)iProperties).Dispose();
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Recursively copies the children of folder into target, creating the directory first. Returns
	/// false as soon as any callback sets Cancel, including from a nested folder, so cancellation
	/// stops the whole copy rather than one level.
	/// </summary>
	protected bool SaveItemTree(ZenviNex.WIA.IItem folder, string target, ItemCallback callback, ProcessCallback progress) {
		bool flag = false;
		bool result = true;
		ExtractionProgress extraction = new ExtractionProgress(target, true);
		if (progress != null) {
			progress(extraction);
			// Here result holds the callback's choice and flag holds Cancel; only flag ends the
			// method, so a progress listener that declines without cancelling still lets the
			// children be copied.
			result = extraction.ShouldContinue();
			flag = extraction.Cancel;
		}
		try {
			extraction.SetCancelled(true);
			if (!System.IO.Directory.Exists(target)) {
				System.IO.Directory.CreateDirectory(target);
			}
			extraction.SetFinished(true);
		} catch (Exception value) {
			extraction.SetError(value);
		} finally {
			if (progress != null) {
				progress(extraction);
				result = extraction.ShouldContinue();
				flag = extraction.Cancel;
			}
		}
		// Checked after the directory step so a cancel raised during creation is honoured before
		// any child is transferred.
		if (flag) {
			return false;
		}
		using (ZenviNex.WIA.IItems iItems = folder.Items) {
			foreach (ZenviNex.WIA.IItem item in iItems) {
				using (item) {
					using (ZenviNex.WIA.IProperties iProperties = item.Properties) {
						ZenviNex.WIA.WiaItemFlag flags = GetFlagsProperty(iProperties, StringTable.LookupString(-1936371458));
						string name = GetStringProperty(iProperties, StringTable.LookupString(-1936371355));
						string type = GetStringProperty(iProperties, StringTable.LookupString(-1936371339));
						object dateTime = GetDateProperty(iProperties, StringTable.LookupString(-1936371446));
						string comment = GetStringProperty(iProperties, StringTable.LookupString(-1936371404));
						// The ItemInfo is built only to reuse GetPathOf, so the file name on disk
						// follows the same path-plus-tag rule used for display.
						ItemInfo info = new ItemInfo(item.ItemID, name, flags, type);
						info.alias = comment;
						string text = System.IO.Path.Combine(target, GetPathOf(info));
						if ((flags & ZenviNex.WIA.WiaItemFlag.FileItemFlag) == ZenviNex.WIA.WiaItemFlag.FileItemFlag) {
							bool flag2 = true;
							if (callback != null) {
								FileEventArgs args = new FileEventArgs(text);
								callback(args);
								flag2 = args.ShouldContinue();
								flag = args.Cancel;
							}
							if (flag2) {
								ExtractionProgress itemExtraction = new ExtractionProgress(text);
								if (progress != null) {
									progress(itemExtraction);
									flag2 = itemExtraction.ShouldContinue();
									flag = itemExtraction.Cancel;
								}
								try {
									itemExtraction.SetCancelled(true);
									using (ZenviNex.WIA.IImageFile iImageFile = TransferImage(item)) {
										FileUtilities.DeleteFileIfExists(text);
										iImageFile.SaveFile(text);
										if (dateTime is DateTime && System.IO.File.Exists(text)) {
											System.IO.File.SetLastWriteTime(text, (DateTime)dateTime);
										}
									}
									itemExtraction.SetBytesDone(new System.IO.FileInfo(text).Length);
									itemExtraction.SetFinished(true);
								} catch (Exception value2) {
									itemExtraction.SetError(value2);
								} finally {
									if (progress != null) {
										progress(itemExtraction);
										flag2 = itemExtraction.ShouldContinue();
										flag = itemExtraction.Cancel;
									}
								}
							}
						} else if ((flags & ZenviNex.WIA.WiaItemFlag.FolderItemFlag) == ZenviNex.WIA.WiaItemFlag.FolderItemFlag || (flags & ZenviNex.WIA.WiaItemFlag.DeviceItemFlag) == ZenviNex.WIA.WiaItemFlag.DeviceItemFlag) {
							// Reset for each subfolder so a refusal for one sibling does not carry
							// over to the next.
							result = true;
							if (callback != null) {
								FileEventArgs args2 = new FileEventArgs(text, true);
								callback(args2);
								result = args2.ShouldContinue();
								flag = args2.Cancel;
							}
							if (result && !SaveItemTree(item, text, callback, progress)) {
								return false;
							}
						}
					}
				}
				// Checked after each child is disposed, so a cancel from either the file or the
				// folder branch stops the loop without leaking the current COM item.
				if (flag) {
					return false;
				}
			}
		}
		return true;
	}
	public string[] GetFileNames() {
		return propertyKeys;
	}
	public System.Collections.IDictionary GetProperties(object item) {
		ItemInfo info = item as ItemInfo;
		if (info == null) {
			return null;
		}
		System.Collections.IDictionary dictionary = new System.Collections.Hashtable();
		dictionary[StringTable.LookupString(-1936661973)] = info.flags;
		if (info.length != -1) {
			dictionary[StringTable.LookupString(-1936600886)] = info.length.ToString(StringTable.LookupString(-1936661954));
		}
		dictionary[StringTable.LookupString(-1936661635)] = info.data;
		return dictionary;
	}
	/// <summary>
	/// Disposing this node also disposes its parent, so the parent must not be used afterwards. The
	/// finalizer path only sets the flag and touches no other object.
	/// </summary>
	protected virtual void ReleaseResources(bool disposing) {
		if (!disposed) {
			if (disposing) {
				OnRelease();
				if (parent != null) {
					parent.Dispose();
				}
			}
			disposed = true;
		}
	}
	protected virtual void OnRelease() {
	}
	/// <summary>
	/// Refresh reuses the release hook without marking the node disposed, so it can be called
	/// repeatedly.
	/// </summary>
	public void Refresh() {
		OnRelease();
	}
	public void Dispose() {
		ReleaseResources(true);
		System.GC.SuppressFinalize(this);
	}
	public override string ToString() {
		if (itemPath == null) {
			return deviceName;
		}
		return string.Format(StringTable.LookupString(-1936661847), deviceName, itemPath);
	}
	public string GetRootPath() {
		switch (deviceType) {
		case ZenviNex.WIA.WiaDeviceType.CameraDeviceType:
			return StringTable.LookupString(-1936371263);
		case ZenviNex.WIA.WiaDeviceType.ScannerDeviceType:
			return StringTable.LookupString(-1936371221);
		case ZenviNex.WIA.WiaDeviceType.VideoDeviceType:
			return StringTable.LookupString(-1936371307);
		default:
			return StringTable.LookupString(-1936371263);
		}
	}
	public object GetOwner() {
		return null;
	}
	public int GetCount() {
		return 7;
	}
	public string DeviceName() {
		return deviceName;
	}
	public string DeviceId() {
		return deviceId;
	}
	public ZenviNex.WIA.WiaDeviceType DeviceType() {
		return deviceType;
	}
}
