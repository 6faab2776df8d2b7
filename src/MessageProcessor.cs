/*
 * Drives a TWAIN data source manager through the DSM_Entry export of twain_32.dll to pick a
 * scanner or camera source, read and set its capabilities, and pull images or audio from it.
 * Session state lives in two identities: a nonzero appId.Id means the manager is open, and a
 * nonzero sourceId.Id means a source is open. Most public methods reopen the manager through
 * OpenSource when appId.Id is zero, and open the source through OpenDataSource when sourceEnabled
 * is false. A typical run is OpenSource or SelectSource, then ConfigureScan, then passing window
 * messages to ProcessWindowMessage until it reports XferReady, then TransferImages or
 * TransferToList. The image helpers decode each transfer, add it to the caller's list and, on most
 * paths, raise imageAdded. CloseSource and CloseManager zero the Ids again, and Dispose also frees
 * the unmanaged event buffer made by the constructor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ZenviNex;
using ZenviNex.TwainLib;

/// <summary>
/// Only AddImageHandler and RemoveImageHandler lock; every other member reads and writes the shared
/// identities and the event buffer without any locking.
/// </summary>
internal sealed class MessageProcessor : IDisposable
{
	#region DllImports

	/// <summary>
	/// Every overload below binds the same native entry point and differs only in how its last
	/// argument is marshaled. The type used at a call site must match the data group, argument type
	/// and message being sent. Passing IntPtr.Zero as the second argument addresses the manager
	/// itself rather than a source.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, IntPtr zeroPtr, TwDataGroup dg, TwDataArgType dat, TwMessage msg, ref IntPtr hwndPtr);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, IntPtr zeroPtr, TwDataGroup dg, TwDataArgType dat, TwMessage msg, [In, Out] TwIdentity refPtr);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, IntPtr zeroPtr, TwDataGroup dg, TwDataArgType dat, TwMessage msg, [In, Out] TwStatus refPtr);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In, Out] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, TwCallback data);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In, Out] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, ref NativeHandleRecord userInterface);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, [In, Out] TwStatus refPtr);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, [In, Out] SharedVariant capability);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, [In, Out] BitmapHeader imageInfo);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, [In, Out] TwImageNativeXfer info);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, [In, Out] TwImageFrame imageLayout);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, ref NativeDeviceRecord setup);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, ref NativeBitmapInfo name);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, ref Triplet meminfo);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, ref NativeCapabilityRecord meminfo);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, ref PaletteRecord palette);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, ref IntPtr liHandle);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, [In, Out] PendingTransfers val);

	[System.Runtime.InteropServices.DllImport("twain_32.dll", EntryPoint="DSM_Entry")]
	private static extern TwReturnCode dsmSetup([In, Out] TwIdentity dsmId, [In] TwIdentity srcId, TwDataGroup dg, TwDataArgType dat, TwMessage msg, ref NativeFileRecord val);

	#endregion

	#region Construction and Destruction

	/// <summary>
	/// Builds the two identities and the event buffer but opens nothing native; the first call that
	/// needs the manager opens it lazily.
	/// </summary>
	public MessageProcessor(IntPtr hwnd, string productName, string manufacturer, string productFamily, string info, int majorNum, int minorNum)
	{
		windowHandle = hwnd;
		appId = new TwIdentity();
		// An Id of zero is the closed-manager marker; OpenDsm supplies the real Id.
		appId.Id = 0;
		appId.Version.MajorNum = (short)majorNum;
		appId.Version.MinorNum = (short)minorNum;
		appId.Version.Language = 19;
		appId.Version.Country = 1;
		appId.Version.Info = info;
		appId.ProtocolMajor = 1;
		appId.ProtocolMinor = 9;
		appId.SupportedGroups = 7;
		appId.Manufacturer = productFamily;
		appId.ProductFamily = manufacturer;
		appId.ProductName = productName;
		// A fresh identity with Id zero means no source is open yet. OpenSource, DisableSource or
		// SelectSource fill or replace it later.
		sourceId = new TwIdentity();
		sourceId.Id = 0;
		// The block is sized for one EventMessage. ProcessWindowMessage writes each window message
		// into it, and ReleaseBuffer frees it once and zeroes the pointer, so a later call finds
		// nothing to free.
		eventRecord.Handle = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(eventMessage));
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddImageHandler(SelectionEventHandler handler)
	{
		// Delegate.Combine with a null current value simply returns the handler, so the first
		// subscription needs no special case.
		imageAdded = (SelectionEventHandler)System.Delegate.Combine(imageAdded, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveImageHandler(SelectionEventHandler handler)
	{
		// Removing a handler that was never added leaves the delegate as it was; removing the last
		// one makes it null, and the raise sites test for that.
		imageAdded = (SelectionEventHandler)System.Delegate.Remove(imageAdded, handler);
	}

	~MessageProcessor()
	{
		// The finalizer path also reaches CloseManager through ReleaseBuffer, so native close
		// calls can happen on the finalizer thread.
		Dispose(false);
	}

	/// <summary>
	/// Only the ConditionCode that comes back is checked; the return code of the status call itself
	/// is not. Any condition other than Success is thrown as LoadError.
	/// </summary>
	public void ReadStatus()
	{
		TwStatus status = new TwStatus();

		dsmSetup(appId, IntPtr.Zero, TwDataGroup.Control, TwDataArgType.Status, TwMessage.Get, status);

		TwCC code = (TwCC)status.ConditionCode;
		if (code != TwCC.Success)
			throw new LoadError(code);
	}

	/// <summary>
	/// Same check as ReadStatus, but addressed to the current source. GetCapabilityValues calls it
	/// on failure, so it can throw from there.
	/// </summary>
	public void ClearStatus()
	{
		TwStatus status = new TwStatus();
		dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Status, TwMessage.Get, status);

		TwCC code = (TwCC)status.ConditionCode;
		if (code != TwCC.Success)
			throw new LoadError(code);
	}

	/// <summary>
	/// CloseSource runs first and always leaves sourceEnabled false, so every call returns true and
	/// leaves no source open.
	/// </summary>
	public bool IsSourceDisabled()
	{
		CloseSource();
		return !sourceEnabled;
	}

	/// <summary>
	/// Any open manager and source are torn down first, then the manager is opened on windowHandle
	/// and asked for its default source, which is written into sourceId. If OpenDsm succeeds but
	/// GetDefault fails, the method returns false while the manager stays open with a nonzero
	/// appId.Id. That is why callers re-check appId.Id instead of relying on the return value.
	/// </summary>
	public bool OpenSource()
	{
		CloseManager();

		TwReturnCode rc = dsmSetup(appId, IntPtr.Zero, TwDataGroup.Control, TwDataArgType.Parent, TwMessage.OpenDsm, ref windowHandle);
		if (rc.Equals(TwReturnCode.Success))
		{
			rc = dsmSetup(appId, IntPtr.Zero, TwDataGroup.Control, TwDataArgType.Identity, TwMessage.GetDefault, sourceId);
			if (rc.Equals(TwReturnCode.Success))
				return true;
		}

		return false;
	}

	/// <summary>
	/// Opens the source described by sourceId and records the outcome in sourceEnabled. It does not
	/// enable acquisition; ConfigureScan does that with EnableDs.
	/// </summary>
	private bool OpenDataSource()
	{
		TwReturnCode rc = dsmSetup(appId, IntPtr.Zero, TwDataGroup.Control, TwDataArgType.Identity, TwMessage.OpenDs, sourceId);
		if (!rc.Equals(TwReturnCode.Success))
			sourceEnabled = false;
		else
			sourceEnabled = true;
		return sourceEnabled;
	}

	/// <summary>
	/// CloseManager runs before the free, so no source can still be processing events against the
	/// buffer when it goes away.
	/// </summary>
	protected void ReleaseBuffer()
	{
		CloseManager();
		if (eventRecord.Handle != IntPtr.Zero)
		{
			System.Runtime.InteropServices.Marshal.FreeHGlobal(eventRecord.Handle);
			eventRecord.Handle = IntPtr.Zero;
		}
	}

	/// <summary>
	/// The disposing flag does not change anything: both the explicit and the finalizer path just
	/// release the buffer and close the manager.
	/// </summary>
	private void Dispose(bool disposing)
	{
		ReleaseBuffer();
	}

	public void Dispose()
	{
		Dispose(true);
		// SuppressFinalize keeps the finalizer from running ReleaseBuffer a second time.
		System.GC.SuppressFinalize(this);
	}

	#endregion

	#region Properties

	/// <summary>
	/// Sources are keyed by ProductName in a SortedList, so the dictionary comes back ordered by
	/// name. Two sources with the same product name make Add throw ArgumentException. The result is
	/// null when the manager cannot be opened, and empty when GetFirst fails.
	/// </summary>
	public IDictionary GetSourceList()
	{
		IDictionary sources = new SortedList();

		// Closing the source first means enumeration runs with only the manager open.
		CloseSource();

		// A zero Id on appId is read as the manager being closed; OpenSource is tried once, and a
		// value still zero means it could not be opened.
		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return null;
		}

		// A new identity is made for each reply because the previous object is now stored in the
		// dictionary, and reusing it would overwrite that entry.
		TwIdentity source = new TwIdentity();
		if (dsmSetup(appId, IntPtr.Zero, TwDataGroup.Control, TwDataArgType.Identity, TwMessage.GetFirst, source).Equals(TwReturnCode.Success))
		{
			sources.Add(source.ProductName, source);
			TwReturnCode rc;
			// The loop always ends through the return on the first non-success reply, such as the
			// end of the list; the while condition never gets a chance to stop it.
			do {
				source = new TwIdentity();
				rc = dsmSetup(appId, IntPtr.Zero, TwDataGroup.Control, TwDataArgType.Identity, TwMessage.GetNext, source);
				if (rc.Equals(TwReturnCode.Success))
					sources.Add(source.ProductName, source);
				else
					return sources;
			} while (rc.Equals(TwReturnCode.Success));
		}

		return sources;
	}

	/// <summary>
	/// Sends two FileSystem requests to the source: ChangeDirectory with width, then GetInfo with
	/// height. Both records are passed by reference, so the source's replies come back to the
	/// caller. Any failed step closes the source and returns false.
	/// </summary>
	public bool SetCapabilityPair(ref NativeFileRecord width, ref NativeFileRecord height)
	{
		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return false;
		}

		// Short-circuit evaluation means OpenDataSource runs only when the source is not already
		// open, so an open source is reused as is.
		if (!sourceEnabled && !OpenDataSource())
			return false;

		TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.FileSystem, TwMessage.ChangeDirectory, ref width);
		if (!rc.Equals(TwReturnCode.Success))
		{
			CloseSource();
			return false;
		}

		rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.FileSystem, TwMessage.GetInfo, ref height);
		if (!rc.Equals(TwReturnCode.Success))
		{
			CloseSource();
			return false;
		}

		return true;
	}

	/// <summary>
	/// Changes the source's file-system directory to x, then collects entries with GetFirstFile and
	/// GetNextFile until a call does not return Success. An empty directory gives an empty list,
	/// not null. If the directory change fails, ClearStatus runs before the source is closed, so
	/// LoadError can surface here instead of null.
	/// </summary>
	public ICollection GetCapabilityValues(ref NativeFileRecord x)
	{
		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return null;
		}

		if (!sourceEnabled && !OpenDataSource())
			return null;

		TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.FileSystem, TwMessage.ChangeDirectory, ref x);
		if (!rc.Equals(TwReturnCode.Success))
		{
			ClearStatus();
			CloseSource();
			return null;
		}

		IList result = new ArrayList();
		NativeFileRecord value = new NativeFileRecord();
		rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.FileSystem, TwMessage.GetFirstFile, ref value);
		if (rc.Equals(TwReturnCode.Success))
		{
			result.Add(value);
			do {
				rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.FileSystem, TwMessage.GetNextFile, ref value);
				if (rc.Equals(TwReturnCode.Success))
					result.Add(value);
			} while (rc.Equals(TwReturnCode.Success));
		}

		// GetClose is sent whether or not any entries were read, and its return code is not
		// checked.
		dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.FileSystem, TwMessage.GetClose, ref value);

		return result;
	}

	/// <summary>
	/// Closes any open source, makes sure the manager is open, then sends UserSelect, which has the
	/// manager ask the user to choose a source. The result is true on Success and false on Cancel.
	/// On Failure, ReadStatus throws LoadError unless the status reads Success, in which case the
	/// method returns false.
	/// </summary>
	public bool DisableSource()
	{
		CloseSource();

		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return false;
		}

		// On Success, the chosen source's identity is written into sourceId.
		TwReturnCode rc = dsmSetup(appId, IntPtr.Zero, TwDataGroup.Control, TwDataArgType.Identity, TwMessage.UserSelect, sourceId);
		switch(rc)
		{
			case TwReturnCode.Success:
				return true;
			case TwReturnCode.Cancel:
				return false;
			case TwReturnCode.Failure:
				{
					ReadStatus();
					break;
				}
		}
		return false;
	}

	/// <summary>
	/// Reopens the source from scratch, then sets the transfer mechanism, limits the transfer count
	/// to one, adjusts the image frame, and enables the source with its parent window. Each failed
	/// step closes the source and returns false, so a false result never leaves a half-configured
	/// source open. After true, transfers are announced through ProcessWindowMessage.
	/// </summary>
	public bool ConfigureScan(bool useLongAlign, TwXfermechType xferMech, RectangleF vRect)
	{
		CloseSource();

		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return false;
		}

		// CloseSource zeroed sourceId.Id but kept the rest of the identity. OpenDs is sent with
		// that identity, and on success the manager's reply is written back into it.
		if (!OpenDataSource())
			return false;

		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_XFERMECH, SelectionKind.One))
		{
			val.WriteValue(DataTypeCode.UInt16, xferMech);
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Set, val);
			if (!rc.Equals(TwReturnCode.Success))
			{
				CloseSource();
				return false;
			}
		}

		using (SharedVariant val = new SharedVariant(CapabilityCode.CAP_XFERCOUNT, SelectionKind.One))
		{
			// CAP_XFERCOUNT is set to 1, so the source is asked for a single image per
			// acquisition.
			val.WriteValue(DataTypeCode.Int16, 1);
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Set, val);
			if (!rc.Equals(TwReturnCode.Success))
			{
				CloseSource();
				return false;
			}
		}

		// If reading the layout fails, the frame step is skipped silently and setup carries on to
		// EnableDs.
		TwImageFrame frame = new TwImageFrame();
		TwReturnCode rc2 = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.ImageLayout, TwMessage.Get, frame);
		if (rc2.Equals(TwReturnCode.Success))
		{
			bool modify = false;
			// Each edge is replaced only when its value is nonzero, so zero means keep the
			// source's edge. For example, vRect with Left 0, Top 1, Width 8.5 and Height 11 sets
			// Top 1, Bottom 12 and Right 8.5 and leaves Left unchanged.
			if (vRect.Top != 0f)
			{
				frame.Frame.Top.SetFromValue(vRect.Top);
				modify = true;
			}
			if (vRect.Bottom != 0f)
			{
				frame.Frame.Bottom.SetFromValue(vRect.Bottom);
				modify = true;
			}
			if (vRect.Left != 0f)
			{
				frame.Frame.Left.SetFromValue(vRect.Left);
				modify = true;
			}
			if (vRect.Right != 0f)
			{
				frame.Frame.Right.SetFromValue(vRect.Right);
				modify = true;
			}
			// The frame is written back only if an edge changed, and a rejected Set closes the
			// source.
			if (modify)
			{
				rc2 = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.ImageLayout, TwMessage.Set, frame);
				if (!rc2.Equals(TwReturnCode.Success))
				{
					CloseSource();
					return false;
				}
			}
		}
		TwCallback data = new TwCallback();
		// useLongAlign switches ShowUI and ModalUI together; there is no way to show the UI
		// non-modally through this method.
		if (useLongAlign)
		{
			data.ShowUI = 1;
			data.ModalUI = 1;
		}
		else
		{
			data.ShowUI = 0;
			data.ModalUI = 0;
		}
		data.ParentHandle = windowHandle;
		TwReturnCode rc3 = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.UserInterface, TwMessage.EnableDs, data);
		if (!rc3.Equals(TwReturnCode.Success))
		{
			CloseSource();
			return false;
		}

		return true;
	}

	/// <summary>
	/// Reads ICAP_IMAGEDATASET as a single integer. It returns -1 when the manager or source cannot
	/// be opened or the Get fails; Convert.ToInt32 throws if the value returned is not convertible.
	/// </summary>
	public int GetImageCount()
	{
		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return -1;
		}

		if (!sourceEnabled && !OpenDataSource())
			return -1;

		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_IMAGEDATASET, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Get, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				int result = Convert.ToInt32(val.ReadValue());

				return result;
			}
		}

		return -1;
	}

	/// <summary>
	/// Asks for ICAP_XFERMECH as an enumeration. The result is null if the Get fails or the value
	/// is not a ValueArray. Enum.ToObject also accepts integers that have no named member, so
	/// undefined mechanisms pass through as raw values.
	/// </summary>
	public TwXfermechType[] GetXferMechanisms()
	{
		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return null;
		}

		if (!sourceEnabled && !OpenDataSource())
			return null;

		TwXfermechType[] result = null;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_XFERMECH, SelectionKind.Enum))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Get, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				ValueArray array = val.ReadValue() as ValueArray;
				if (array != null)
				{
					object[] obj = array.GetItems();
					result = new TwXfermechType[obj.Length];
					for (int num = 0; num < obj.Length; num++)
					{
						result[num] = (TwXfermechType)Enum.ToObject(typeof(TwXfermechType), obj[num]);
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Same pattern as GetXferMechanisms, but for the audio mechanism capability.
	/// </summary>
	public TwXfermechType[] GetAudioXferMechanisms()
	{
		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return null;
		}

		if (!sourceEnabled && !OpenDataSource())
			return null;

		TwXfermechType[] result = null;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ACAP_XFERMECH, SelectionKind.Enum))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Get, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				ValueArray array = val.ReadValue() as ValueArray;
				if(array != null)
				{
					object[] obj = array.GetItems();
					result = new TwXfermechType[obj.Length];
					for (int num = 0; num < obj.Length; num++)
					{
						result[num] = (TwXfermechType)Enum.ToObject(typeof(TwXfermechType), obj[num]);
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Same enumeration read, applied to ICAP_IMAGEFILEFORMAT.
	/// </summary>
	public TwImageFileFormat[] GetImageFileFormats()
	{
		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return null;
		}

		if (!sourceEnabled && !OpenDataSource())
			return null;

		TwImageFileFormat[] result = null;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_IMAGEFILEFORMAT, SelectionKind.Enum))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Get, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				ValueArray array = val.ReadValue() as ValueArray;
				if (array != null)
				{
					object[] obj = array.GetItems();
					result = new TwImageFileFormat[obj.Length];
					for (int num = 0; num < obj.Length; num++)
					{
						result[num] = (TwImageFileFormat)Enum.ToObject(typeof(TwImageFileFormat), obj[num]);
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Same enumeration read, applied to ACAP_AUDIOFILEFORMAT.
	/// </summary>
	public TwAudioFileFormat[] GetAudioFileFormats()
	{
		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return null;
		}

		if (!sourceEnabled && !OpenDataSource())
			return null;

		TwAudioFileFormat[] result = null;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ACAP_AUDIOFILEFORMAT, SelectionKind.Enum))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Get, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				ValueArray array = val.ReadValue() as ValueArray;
				if (array != null)
				{
					object[] obj = array.GetItems();
					result = new TwAudioFileFormat[obj.Length];
					for (int num = 0; num < obj.Length; num++)
					{
						result[num] = (TwAudioFileFormat)Enum.ToObject(typeof(TwAudioFileFormat), obj[num]);
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Same enumeration read, applied to ICAP_COMPRESSION; GetCompression returns only the current
	/// value.
	/// </summary>
	public TwCompression[] GetCompressionTypes()
	{
		if (appId.Id == 0)
		{
			OpenSource();
			if (appId.Id == 0)
				return null;
		}

		if (!sourceEnabled && !OpenDataSource())
			return null;

		TwCompression[] result = null;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_COMPRESSION, SelectionKind.Enum))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Get, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				ValueArray array = val.ReadValue() as ValueArray;
				if (array != null)
				{
					object[] obj = array.GetItems();
					result = new TwCompression[obj.Length];
					for (int num = 0; num < obj.Length; num++)
					{
						result[num] = (TwCompression)Enum.ToObject(typeof(TwCompression), obj[num]);
					}
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Pulls every pending image with the mechanism currently set on the source. Each pass reads
	/// ImageInfo, transfers one image, then sends EndXfer, which writes the remaining count into
	/// pending.Count; the loop stops at zero. Any failed step closes the source and returns the
	/// images gathered so far. With no source identity open, an empty list comes back.
	/// </summary>
	public IList TransferImages(IImageLoader loader)
	{
		IList result = new ArrayList();

		// A zero source Id means no source is open, so nothing is sent to the manager.
		if (sourceId.Id == 0)
			return result;

		TwReturnCode rc;
		IntPtr ptr = IntPtr.Zero;
		PendingTransfers pending = new PendingTransfers();
		TwXfermechType xferMechs = TwXfermechType.NATIVE;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_XFERMECH, SelectionKind.One))
		{
			rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (!rc.Equals(TwReturnCode.Success))
			{
				CloseSource();
				return result;
			}
			// The mechanism is read once, and every image in this call uses it. A value outside
			// the four handled cases skips the transfer and goes straight to EndXfer.
			xferMechs = (TwXfermechType)Enum.ToObject(typeof(TwXfermechType), val.ReadValue());
		}

		do
		{
			// Count and handle are reset each pass, so a value left from the last image is never
			// read as this one's.
			pending.Count = 0;
			ptr = IntPtr.Zero;
			BitmapHeader info = new BitmapHeader();
			rc = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.ImageInfo, TwMessage.Get, info);
			if (!rc.Equals(TwReturnCode.Success))
			{
				CloseSource();
				return result;
			}
			TwImageFrame frame = new TwImageFrame();
			rc = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.ImageLayout, TwMessage.Get, frame);

			switch (xferMechs)
			{
				case TwXfermechType.NATIVE:
					// A native transfer signals success with XferDone rather than Success. The
					// handle in ptr is passed to GetBitmapsFromNative, which unlocks and frees it.
					rc = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.ImageNativeXfer, TwMessage.Get, ref ptr);
					if(!rc.Equals(TwReturnCode.XferDone))
					{
						CloseSource();
						return result;
					}
					GetBitmapsFromNative(loader, result, ptr, info);
					break;

				case TwXfermechType.FILE:
					NativeDeviceRecord setup = new NativeDeviceRecord();
					rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.SetupFileXfer, TwMessage.GetDefault, ref setup);
					if(!rc.Equals(TwReturnCode.Success))
					{
						CloseSource();
						return result;
					}

					// Path.GetTempFileName creates an empty file and returns its name; the source
					// writes the image there. DeleteFileIfExists runs only after
					// GetBitmapsFromFile returns.
					setup.DeviceName = Path.GetTempFileName();
					string dstFile = setup.DeviceName;
					rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.SetupFileXfer, TwMessage.Set, ref setup);
					if(!rc.Equals(TwReturnCode.Success))
					{
						CloseSource();
						return result;
					}

					rc = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.ImageFileXfer, TwMessage.Get, ref ptr);
					if(!rc.Equals(TwReturnCode.XferDone))
					{
						CloseSource();
						return result;
					}

					GetBitmapsFromFile(loader, result, dstFile);
					FileUtilities.DeleteFileIfExists(dstFile);
					break;

				case TwXfermechType.FILE2:
					NativeBitmapInfo fstr = new NativeBitmapInfo();
					rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.SetupFileXfer, TwMessage.GetDefault, ref fstr);
					if(!rc.Equals(TwReturnCode.Success))
					{
						CloseSource();
						return result;
					}
					string tempFile = Path.GetTempFileName();
					// fstr.Handle points at a 1024-byte native buffer that receives the
					// destination path, and fstr.Width says whether that path is stored as ANSI or
					// Unicode text.
					fstr.Handle = System.Runtime.InteropServices.Marshal.AllocHGlobal(1024);
					// The name's characters go into the buffer, in the form its type names.
					byte[] name = DataTypeCode.Str1024.Equals((DataTypeCode)fstr.Width) ? System.Text.Encoding.Default.GetBytes(tempFile + "\0") : System.Text.Encoding.Unicode.GetBytes(tempFile + "\0");
					System.Runtime.InteropServices.Marshal.Copy(name, 0, fstr.Handle, name.Length);
					// Reading the name back gives the path exactly as the source will see it after
					// encoding, so loading and deleting target the same file.
					if (DataTypeCode.Str1024.Equals((DataTypeCode)fstr.Width))
					{
						tempFile = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(fstr.Handle);
					}
					else
					{
						tempFile = System.Runtime.InteropServices.Marshal.PtrToStringUni(fstr.Handle);
					}
					rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.SetupFileXfer, TwMessage.Set, ref fstr);
					if(!rc.Equals(TwReturnCode.Success))
					{
						CloseSource();
						return result;
					}
					rc = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.ImageFileXfer, TwMessage.Get, ref ptr);
					if(!rc.Equals(TwReturnCode.XferDone))
					{
						CloseSource();
						return result;
					}

					GetBitmapsFromFile(loader, result, tempFile);
					FileUtilities.DeleteFileIfExists(tempFile);
					break;

				// Memory transfer: the mi.Blue field of the SetupMemXfer reply sizes both the
				// managed chunk array and the native extent that each chunk is written into.
				case TwXfermechType.MEMORY:
					Triplet mi = new Triplet();
					rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.SetupMemXfer, TwMessage.Get, ref mi);
					if(!rc.Equals(TwReturnCode.Success))
					{
						CloseSource();
						return result;
					}
					byte[] bytes = new byte[mi.Blue];
					using (NativeExtent extent = new NativeExtent(mi.Blue))
					{
						NativeCapabilityRecord record = new NativeCapabilityRecord(extent);
						using (MemoryStream memStream = new MemoryStream())
						{
							// Each Get fills the extent with one chunk, and record.Flags gives its
							// byte count. Success means more chunks follow; XferDone marks the
							// last one. For example, with mi.Blue at 65536 and a 150000-byte image
							// filled to capacity, the chunks are 65536, 65536 and 18928 bytes, and
							// the loop ends on the third.
							do
							{
								rc = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.ImageMemXfer, TwMessage.Get, ref record);
								if (rc.Equals(TwReturnCode.Success) || rc.Equals(TwReturnCode.XferDone))
								{
									Marshal.Copy(record.Extent.Handle, bytes, 0, record.Flags);
									memStream.Write(bytes, 0, record.Flags);
								}
							} while (rc.Equals(TwReturnCode.Success));

							// Any code other than XferDone after the loop, including a Failure
							// part way through, closes the source.
							if (!rc.Equals(TwReturnCode.XferDone))
							{
								CloseSource();
								return result;
							}

							GetBitmapsFromStream(loader, result, info, memStream);
						}
					}
					break;
			}

			// EndXfer tells the source this image is finished and writes the number of images
			// still waiting into pending.Count; any nonzero count runs the loop again.
			rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.PendingXfers, TwMessage.EndXfer, pending);
			if (!rc.Equals(TwReturnCode.Success))
			{
				CloseSource();
				return result;
			}
		}
		while (pending.Count != 0);

		// With the count already at zero, Reset is sent only to close out the transfer state, and
		// its result is not checked.
		rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.PendingXfers, TwMessage.Reset, pending);

		return result;
	}

	/// <summary>
	/// Decodes a memory transfer using the header read before it. Only NONE and JPEG compression
	/// produce an image; any other compression adds nothing. Without a loader, a Bitmap is built
	/// directly from the bytes. With a loader, an in-memory DIB (header, color table, pixels) is
	/// assembled and decoded by StreamHelper.ReadDib. The header's fields are used as follows:
	/// Flags and Length give width and height, Channels the bits per pixel, Planes the pixel type,
	/// and Id and Version the resolution.
	/// </summary>
	private void GetBitmapsFromStream(IImageLoader loader, IList images, BitmapHeader header, System.IO.MemoryStream data)
	{
		TwCompression compression = (TwCompression)header.Compression;
		if (compression == TwCompression.NONE)
		{
			if (loader == null)
			{
				byte[] bytes = data.ToArray();

				// When header.Depth is 0, bytes 0 and 2 of each group of header.Format bytes are
				// swapped; with Format 3, a group a,b,c becomes c,b,a.
				if (header.Depth == 0)
				{
					for (int ix = 0; ix < bytes.Length; ix += header.Format)
					{
						byte swap = bytes[ix];
						bytes[ix] = bytes[ix + 2];
						bytes[ix + 2] = swap;
					}
				}

				// Bit counts not listed in the switch fall back to 24 bits per pixel RGB.
				PixelFormat pixfmt = PixelFormat.Format24bppRgb;
				switch (header.Channels)
				{
					case 1:
						pixfmt = PixelFormat.Format1bppIndexed;
						break;

					case 4:
						pixfmt = PixelFormat.Format4bppIndexed;
						break;

					case 8:
						pixfmt = PixelFormat.Format8bppIndexed;
						break;

					case 16:
						pixfmt = PixelFormat.Format16bppRgb565;
						break;

					case 24:
						pixfmt = PixelFormat.Format24bppRgb;
						break;

					case 32:
						pixfmt = PixelFormat.Format32bppArgb;
						break;

					case 48:
						pixfmt = PixelFormat.Format48bppRgb;
						break;

					case 64:
						pixfmt = PixelFormat.Format64bppArgb;
						break;
				}

				Bitmap img = new Bitmap(header.Flags, header.Length, pixfmt);

				BitmapData bmpdata = img.LockBits(new Rectangle(0, 0, img.Width, img.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, pixfmt);

				// The received bytes are copied to Scan0 as one block, so each row of the transfer
				// must already be padded to bmpdata.Stride and the total must fit in the locked
				// area.
				Marshal.Copy(bytes, 0, bmpdata.Scan0, bytes.Length);

				img.UnlockBits(bmpdata);

				switch ((TwPixelType)header.Planes)
				{
					case TwPixelType.BW:
						ColorPalette mono = ImageUtilities.CreatePalette(2);
						TwPixelFlavor pf = GetPixelFlavor();
						// For VANILLA, entries 0 and 1 of the two-color palette are swapped; every
						// other flavor keeps CreatePalette's order.
						if (pf == TwPixelFlavor.VANILLA)
						{
							Color temp = mono.Entries[0];
							mono.Entries[0] = mono.Entries[1];
							mono.Entries[1] = temp;
						}
						img.Palette = mono;
						break;

					case TwPixelType.Gray:
						ColorPalette gray = ImageUtilities.CreatePalette(256);
						Color[] gentries = gray.Entries;
						// Gray levels form a ramp where entry i is (i, i, i), so entry 0 is black
						// and entry 255 is white.
						for (int i = 0; i < gentries.Length; i++)
						{
							gentries[i] = Color.FromArgb(255, i, i, i);
						}

						img.Palette = gray;
						break;

					case TwPixelType.Palette:
						PaletteRecord pal = new PaletteRecord();

						// If reading the palette fails, the bitmap keeps whatever palette it was
						// created with.
						TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.Palette8, TwMessage.Get, ref pal);
						if(rc.Equals(TwReturnCode.Success))
						{
							ColorPalette palette = ImageUtilities.CreatePalette(pal.Count);
							Color[] pentries = palette.Entries;
							for (int i = 0; i < pentries.Length; i++)
							{
								ColorBytes rgb = pal.Entries[i];
								pentries[i] = Color.FromArgb(255, rgb.Green, rgb.Red, rgb.Alpha);
							}

							img.Palette = palette;
						}
						break;
				}

				// Resolution is set only when both values are positive; otherwise the Bitmap's
				// default resolution stays.
				if(header.Id > 0 && header.Version > 0)
					img.SetResolution(header.Id, header.Version);

				IImageFrame simg = new ImageWrapper(img);
				// Subscribers see the image before it is added to the caller's list.
				if (imageAdded != null)
					imageAdded(this, new KeyValueEventArgs(null, simg));
				images.Add(simg);
			}
			else
			{
				// The header is filled for an uncompressed DIB of the transfer's size and bit
				// depth.
				StreamHelper.BitmapInfoHeader infoHeader = new StreamHelper.BitmapInfoHeader();
				infoHeader.Size = Marshal.SizeOf(typeof(StreamHelper.BitmapInfoHeader));
				infoHeader.Width = header.Flags;
				infoHeader.Height = header.Length;
				infoHeader.Planes = 1;
				infoHeader.BitCount = header.Channels;
				infoHeader.Compression = 0;
				infoHeader.SizeImage = 0;
				// Dots per inch become pixels per meter by dividing by 0.0254 meters per inch; 300
				// dpi gives 11811.
				infoHeader.XPelsPerMeter = (int)(header.Id / 0.0254);
				infoHeader.YPelsPerMeter = (int)(header.Version / 0.0254);
				infoHeader.ClrUsed = 0;
				infoHeader.ClrImportant = 0;

				// Each row is rounded up to a multiple of 32 bits and then converted to bytes. For
				// width 101 at 24 bits: 2424 + 31 = 2455, masked to 2432 bits, which is 304 bytes;
				// with height 50, SizeImage is 15200.
				if (infoHeader.SizeImage == 0)
				{
					infoHeader.SizeImage = ((infoHeader.Width * infoHeader.BitCount + 31 & ~31) >> 3) * infoHeader.Height;

					if (infoHeader.Compression != 0)
					{
						infoHeader.SizeImage = infoHeader.SizeImage * 3 / 2;
					}
				}

				// Pixel types not handled in the switch leave entries null, so no color table is
				// written.
				Color[] entries = null;

				switch ((TwPixelType)header.Planes)
				{
					case TwPixelType.BW:
						ColorPalette pal = ImageUtilities.CreatePalette(2);
						entries = pal.Entries;
						TwPixelFlavor pf = GetPixelFlavor();
						if (pf == TwPixelFlavor.VANILLA)
						{
							Color temp = entries[0];
							entries[0] = entries[1];
							entries[1] = temp;
						}
						break;

					case TwPixelType.Gray:
						ColorPalette gray = ImageUtilities.CreatePalette(256);
						entries = gray.Entries;
						for (int i = 0; i < entries.Length; i++)
						{
							entries[i] = Color.FromArgb(255, i, i, i);
						}
						break;

					case TwPixelType.Palette:
						PaletteRecord palColors = new PaletteRecord();
						TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Image, TwDataArgType.Palette8, TwMessage.Get, ref palColors);
						if(rc.Equals(TwReturnCode.Success))
						{
							// ClrUsed and ClrImportant are set to the number of palette entries,
							// so a reader knows how long the color table that follows is.
							infoHeader.ClrUsed = palColors.Count;
							infoHeader.ClrImportant = palColors.Count;

							ColorPalette palette = ImageUtilities.CreatePalette(palColors.Count);
							entries = palette.Entries;
							for (int i = 0; i < entries.Length; i++)
							{
								ColorBytes rgb = palColors.Entries[i];
								entries[i] = Color.FromArgb(255, rgb.Green, rgb.Red, rgb.Alpha);
							}
						}
						else
						{
							// If the palette cannot be read, a 256-entry table from CreatePalette
							// is written instead, so the DIB still has a color table.
							ColorPalette fallback = ImageUtilities.CreatePalette(256);
							entries = fallback.Entries;
						}
						break;
				}

				using (MemoryStream xdcfile = new MemoryStream())
				using (BinaryWriter bwr = new BinaryWriter(xdcfile))
				{
					// The layout written is the info header, then the color table, then the
					// pixels, with no file header in front; ReadDib reads it starting at position
					// 0.
					StreamHelper.WriteBitmapInfoHeader(bwr, infoHeader);

					if (entries != null)
					{
						for (int count = 0; count < entries.Length; count++)
						{
							// BinaryWriter writes the 0xAARRGGBB value from ToArgb in
							// little-endian order, so each entry lands as the bytes B, G, R, A.
							bwr.Write(entries[count].ToArgb());
						}
					}

					// The same byte swap as on the Bitmap path, done here in chunks of
					// header.Format bytes read from the start of the data stream.
					if (header.Depth == 0)
					{
						int bytesRead = 0;

						data.Position = 0L;
						byte[] bytes = new byte[header.Format];
						while ((bytesRead = data.Read(bytes, 0, bytes.Length)) > 0)
						{
							byte swap = bytes[0];
							bytes[0] = bytes[2];
							bytes[2] = swap;
							xdcfile.Write(bytes, 0, bytesRead);
						}
					}
					else
					{
						data.WriteTo(xdcfile);
					}

					// The stream is rewound because writing left the position at the end.
					xdcfile.Position = 0L;
					IImageFrame simg = StreamHelper.ReadDib(xdcfile, loader);
					if (imageAdded != null)
						imageAdded(this, new KeyValueEventArgs(null, simg));
					images.Add(simg);

					bwr.Close();
				}
			}
		}
		else if (compression == TwCompression.JPEG)
		{
			// JPEG data is handed to the loader as one complete byte array; without a loader,
			// nothing is added and no event is raised.
			byte[] jpegBytes = data.ToArray();
			if (loader != null)
			{
				IImageFrame simg = loader.ConvertBytes(jpegBytes, null, new object[0]);
				if (imageAdded != null)
					imageAdded(this, new KeyValueEventArgs(null, simg));
				images.Add(simg);
			}
		}
	}

	/// <summary>
	/// Loads an image file written by a file transfer. Without a loader, the file is loaded as a
	/// native bitmap handle, converted to a 32-bit ARGB Bitmap, and the handle is deleted. A failed
	/// load throws BadImageFormatException carrying the system message for the last Win32 error.
	/// With a loader, the file is streamed to loader.ConvertStream.
	/// </summary>
	private void GetBitmapsFromFile(IImageLoader loader, IList images, string file)
	{
		if (loader == null)
		{
			IntPtr iHBitmap = NativeMethods.LoadImage(IntPtr.Zero, file, 0, 0, 0, 0x2010);

			if (IntPtr.Zero.Equals(iHBitmap))
			{
				int last = ApplicationUtilities.GetLastWin32Error();
				throw new System.BadImageFormatException(ResourceParser.FormatSystemMessage(last, new string[] { file }), file);
			}

			// The Bitmap is built before DeleteObject runs, so the handle stays valid for the
			// whole conversion.
			IImageFrame simg = new ImageWrapper(StreamHelper.BitmapFromHBitmap(iHBitmap, IntPtr.Zero, PixelFormat.Format32bppArgb));
			NativeMethods.DeleteObject(iHBitmap);
			if(imageAdded != null)
				imageAdded(this, new KeyValueEventArgs(null, simg));
			images.Add(simg);
		}
		else
		{
			// The stream is closed before TransferImages deletes the file.
			using (System.IO.Stream fileBytes = System.IO.File.OpenRead(file))
			{
				IImageFrame myimg = loader.ConvertStream(fileBytes, file, null, null, new object[0]);
				if (imageAdded != null)
					imageAdded(this, new KeyValueEventArgs(null, myimg));
				images.Add(myimg);
			}
		}
	}

	/// <summary>
	/// Decodes the global memory block from a native transfer, which holds a packed DIB, and then
	/// unlocks and frees it, so the handle must not be used again after this call. Without a
	/// loader, a bitmap is made from the header dimensions and the DIB bits, and it is added
	/// without raising imageAdded.
	/// </summary>
	private void GetBitmapsFromNative(IImageLoader loader, IList images, IntPtr handle, BitmapHeader header)
	{
		// GlobalSize can report more than the DIB itself; the loader path copies that whole size.
		int size = NativeMethods.GlobalSize(handle);

		IntPtr fileBuffer = NativeMethods.GlobalLock(handle);

		if (loader == null)
		{
			IntPtr bmi = StreamHelper.GetDibBits(fileBuffer);

			IntPtr bmp = StreamHelper.CreateDibBitmap(header.Flags, header.Length, header.Channels, fileBuffer, bmi, fileBuffer);

			images.Add(new ImageWrapper(StreamHelper.BitmapFromHBitmap(bmp, IntPtr.Zero, PixelFormat.Format32bppArgb)));

			NativeMethods.DeleteObject(bmp);
		}
		else
		{
			// The bytes are copied out before the block is unlocked and freed, so ReadDib works
			// only on managed memory.
			byte[] bytes = new byte[size];
			System.Runtime.InteropServices.Marshal.Copy(fileBuffer, bytes, 0, bytes.Length);

			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes))
			{
				IImageFrame myimg = StreamHelper.ReadDib(ms, loader);
				if (imageAdded != null)
					imageAdded(this, new KeyValueEventArgs(null, myimg));
				images.Add(myimg);
			}
		}

		NativeMethods.GlobalUnlock(handle);

		NativeMethods.GlobalFree(handle);
	}

	/// <summary>
	/// These getters read the current value of one capability and do not open the manager or source
	/// themselves; when the call does not return Success they return a fixed default, here 24.
	/// </summary>
	public int GetBitDepth()
	{
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_BITDEPTH, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToInt32(val.ReadValue());
			}
		}

		return 24;
	}

	/// <summary>
	/// LSBFIRST is returned when the source does not answer with Success.
	/// </summary>
	public TwBitOrderCodes GetBitOrder()
	{
		TwBitOrderCodes result = TwBitOrderCodes.LSBFIRST;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_BITORDER, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				result = (TwBitOrderCodes)Enum.ToObject(typeof(TwBitOrderCodes), val.ReadValue());
			}
		}

		return result;
	}

	/// <summary>
	/// CHOCOLATE is the fallback, and only a VANILLA answer makes GetBitmapsFromStream swap the
	/// two-color palette.
	/// </summary>
	public TwPixelFlavor GetPixelFlavor()
	{
		TwPixelFlavor result = TwPixelFlavor.CHOCOLATE;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_PIXELFLAVOR, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				result = (TwPixelFlavor)Enum.ToObject(typeof(TwPixelFlavor), val.ReadValue());
			}
		}

		return result;
	}

	/// <summary>
	/// RGB is the fallback when the current pixel type cannot be read.
	/// </summary>
	public TwPixelType GetPixelType()
	{
		TwPixelType result = TwPixelType.RGB;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_PIXELTYPE, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				result = (TwPixelType)Enum.ToObject(typeof(TwPixelType), val.ReadValue());
			}
		}

		return result;
	}

	/// <summary>
	/// NONE is the fallback, so a failed read looks the same as no compression.
	/// </summary>
	public TwCompression GetCompression()
	{
		TwCompression result = TwCompression.NONE;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_COMPRESSION, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				result = (TwCompression)Enum.ToObject(typeof(TwCompression), val.ReadValue());
			}
		}

		return result;
	}

	/// <summary>
	/// CHUNKY is the fallback when the source does not answer with Success.
	/// </summary>
	public TwPlanarChunky GetPlanarChunky()
	{
		TwPlanarChunky result = TwPlanarChunky.CHUNKY;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_PLANARCHUNKY, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				result = (TwPlanarChunky)Enum.ToObject(typeof(TwPlanarChunky), val.ReadValue());
			}
		}

		return result;
	}

	/// <summary>
	/// The Set's return code is ignored, so a rejected value leaves the caller with no indication.
	/// </summary>
	public void SetPlanarChunky(TwPlanarChunky xfer)
	{
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_PLANARCHUNKY, SelectionKind.One))
		{
			val.WriteValue(DataTypeCode.UInt16, xfer);
			dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Set, val);
		}
	}

	/// <summary>
	/// Inches is the fallback unit.
	/// </summary>
	public TwUnit GetUnit()
	{
		TwUnit result = TwUnit.Inches;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_UNITS, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				result = (TwUnit)Enum.ToObject(typeof(TwUnit), val.ReadValue());
			}
		}

		return result;
	}

	/// <summary>
	/// The boolean getters return false both when the capability is off and when it cannot be read.
	/// </summary>
	public bool IsCameraPreviewUi()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.CAP_CAMERAPREVIEWUI, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToBoolean(value.ReadValue());
			}
		}

		return false;
	}

	public bool IsUiOnlyEnabled()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.CAP_ENABLEDSUIONLY, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToBoolean(value.ReadValue());
			}
		}

		return false;
	}

	public bool IsUiControllable()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.CAP_UICONTROLLABLE, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToBoolean(value.ReadValue());
			}
		}

		return false;
	}

	public bool IsIndicatorsEnabled()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.CAP_INDICATORS, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToBoolean(value.ReadValue());
			}
		}

		return false;
	}

	/// <summary>
	/// The Set's return code is ignored, as in SetPlanarChunky.
	/// </summary>
	public void SetIndicatorsEnabled(bool enabled)
	{
		using (SharedVariant val = new SharedVariant(CapabilityCode.CAP_INDICATORS, SelectionKind.One))
		{
			val.WriteValue(DataTypeCode.Bool, enabled);
			dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.Set, val);
		}
	}

	public bool IsDeviceOnline()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.CAP_DEVICEONLINE, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToBoolean(value.ReadValue());
			}
		}

		return false;
	}

	/// <summary>
	/// The float getters return 0f when the capability cannot be read, which cannot be told apart
	/// from a real zero.
	/// </summary>
	public float GetXResolution()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.ICAP_XRESOLUTION, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(value.ReadValue());
			}
		}

		return 0f;
	}

	public float GetYResolution()
	{
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_YRESOLUTION, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(val.ReadValue());
			}
		}

		return 0f;
	}

	public float GetXNativeResolution()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.ICAP_XNATIVERESOLUTION, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(value.ReadValue());
			}
		}

		return 0f;
	}

	public float GetYNativeResolution()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.ICAP_YNATIVERESOLUTION, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(value.ReadValue());
			}
		}

		return 0f;
	}

	public float GetPhysicalWidth()
	{
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_PHYSICALWIDTH, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(val.ReadValue());
			}
		}

		return 0f;
	}

	public float GetPhysicalHeight()
	{
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_PHYSICALHEIGHT, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(val.ReadValue());
			}
		}

		return 0f;
	}

	public float GetGamma()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.ICAP_GAMMA, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(value.ReadValue());
			}
		}

		return 0f;
	}

	public float GetThreshold()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.ICAP_THRESHOLD, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(value.ReadValue());
			}
		}

		return 0f;
	}

	public float GetShadow()
	{
		using (SharedVariant val = new SharedVariant(CapabilityCode.ICAP_SHADOW, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(val.ReadValue());
			}
		}

		return 0f;
	}

	public float GetBrightness()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.ICAP_BRIGHTNESS, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(value.ReadValue());
			}
		}

		return 0f;
	}

	public float GetContrast()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.ICAP_CONTRAST, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToSingle(value.ReadValue());
			}
		}

		return 0f;
	}

	/// <summary>
	/// The string getters return null when the capability cannot be read.
	/// </summary>
	public string GetAuthor()
	{
		using (SharedVariant val = new SharedVariant(CapabilityCode.CAP_AUTHOR, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToString(val.ReadValue());
			}
		}

		return null;
	}

	public string GetCaption()
	{
		using (SharedVariant value = new SharedVariant(CapabilityCode.CAP_CAPTION, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, value);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToString(value.ReadValue());
			}
		}

		return null;
	}

	public string GetSerialNumber()
	{
		using (SharedVariant val = new SharedVariant(CapabilityCode.CAP_SERIALNUMBER, SelectionKind.One))
		{
			TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (rc.Equals(TwReturnCode.Success))
			{
				return Convert.ToString(val.ReadValue());
			}
		}

		return null;
	}

	/// <summary>
	/// Audio counterpart of TransferImages. It reads the current audio mechanism once, then on each
	/// pass reads AudioInfo, transfers one clip and sends EndXfer until no transfers remain. Each
	/// clip is converted by a loader from ContextFactory and added to the list without raising
	/// imageAdded. Any failed step closes the source and returns what was gathered so far. Only
	/// NATIVE, FILE and FILE2 transfer data; any other mechanism goes straight to EndXfer.
	/// </summary>
	public ArrayList TransferToList()
	{
		ArrayList result = new ArrayList();

		if (sourceId.Id == 0)
			return result;

		TwReturnCode rc;
		IntPtr hnaHandle = IntPtr.Zero;
		PendingTransfers pending = new PendingTransfers();
		TwXfermechType xferMechs = TwXfermechType.NATIVE;
		using (SharedVariant val = new SharedVariant(CapabilityCode.ACAP_XFERMECH, SelectionKind.One))
		{
			rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Capability, TwMessage.GetCurrent, val);
			if (!rc.Equals(TwReturnCode.Success))
			{
				CloseSource();
				return result;
			}
			xferMechs = (TwXfermechType)Enum.ToObject(typeof(TwXfermechType), val.ReadValue());
		}

		// One loader is created per call and reused for every clip.
		IImageLoader loader = ContextFactory.CreateLoader();

		do
		{
			pending.Count = 0;
			hnaHandle = IntPtr.Zero;
			TwImageNativeXfer info = new TwImageNativeXfer();
			rc = dsmSetup(appId, sourceId, TwDataGroup.Audio, TwDataArgType.AudioInfo, TwMessage.Get, info);
			if (!rc.Equals(TwReturnCode.Success))
			{
				CloseSource();
				return result;
			}

			switch (xferMechs)
			{
				case TwXfermechType.NATIVE:
					rc = dsmSetup(appId, sourceId, TwDataGroup.Audio, TwDataArgType.AudioNativeXfer, TwMessage.Get, ref hnaHandle);
					if (!rc.Equals(TwReturnCode.XferDone))
					{
						CloseSource();
						return result;
					}
					// The handle holds the sound as a file in memory; it is copied, then unlocked
					// and freed here.
					byte[] sound = new byte[NativeMethods.GlobalSize(hnaHandle)];
					System.Runtime.InteropServices.Marshal.Copy(NativeMethods.GlobalLock(hnaHandle), sound, 0, sound.Length);
					NativeMethods.GlobalUnlock(hnaHandle);
					NativeMethods.GlobalFree(hnaHandle);
					result.Add(loader.ConvertBytes(sound, null, new object[0]));
					break;

				case TwXfermechType.FILE:
					NativeDeviceRecord setup = new NativeDeviceRecord();
					rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.SetupFileXfer, TwMessage.GetDefault, ref setup);
					if (!rc.Equals(TwReturnCode.Success))
					{
						CloseSource();
						return result;
					}

					// Unlike the image FILE path, the destination name here comes from
					// FileUtilities rather than Path.GetTempFileName.
					setup.DeviceName = FileUtilities.CreateUniqueTempFileName(null, null, null, false);

					string dstFile = setup.DeviceName;
					rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.SetupFileXfer, TwMessage.Set, ref setup);
					if (!rc.Equals(TwReturnCode.Success))
					{
						CloseSource();
						return result;
					}

					rc = dsmSetup(appId, sourceId, TwDataGroup.Audio, TwDataArgType.AudioFileXfer, TwMessage.Get, ref hnaHandle);
					if (!rc.Equals(TwReturnCode.XferDone))
					{
						CloseSource();
						return result;
					}

					using (System.IO.Stream fileStream = File.OpenRead(dstFile))
					{
						result.Add(loader.ConvertStream(fileStream, dstFile, null, null, new object[0]));
					}

					FileUtilities.DeleteFileIfExists(dstFile);
					break;

				case TwXfermechType.FILE2:
					NativeBitmapInfo fstr = new NativeBitmapInfo();
					rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.SetupFileXfer, TwMessage.GetDefault, ref fstr);
					if (!rc.Equals(TwReturnCode.Success))
					{
						CloseSource();
						return result;
					}

					fstr.Handle = System.Runtime.InteropServices.Marshal.AllocHGlobal(1024);
					// The name's characters go into the buffer, in the form its type names.
					string tmpFile = Path.GetTempFileName();
					byte[] name = DataTypeCode.Str1024.Equals((DataTypeCode)fstr.Width) ? System.Text.Encoding.Default.GetBytes(tmpFile + "\0") : System.Text.Encoding.Unicode.GetBytes(tmpFile + "\0");
					System.Runtime.InteropServices.Marshal.Copy(name, 0, fstr.Handle, name.Length);
					string file2 = null;
					// Reading the name back from the buffer gives the path the source will use, so
					// opening and deleting target that file.
					if(DataTypeCode.Str1024.Equals((DataTypeCode)fstr.Width))
					{
						file2 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(fstr.Handle);
					}
					else
					{
						file2 = System.Runtime.InteropServices.Marshal.PtrToStringUni(fstr.Handle);
					}
					rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.SetupFileXfer, TwMessage.Set, ref fstr);
					if (!rc.Equals(TwReturnCode.Success))
					{
						CloseSource();
						return result;
					}

					rc = dsmSetup(appId, sourceId, TwDataGroup.Audio, TwDataArgType.AudioFileXfer, TwMessage.Get, ref hnaHandle);
					if (!rc.Equals(TwReturnCode.XferDone))
					{
						CloseSource();
						return result;
					}

					using (System.IO.Stream fileStream2 = File.OpenRead(file2))
					{
						result.Add(loader.ConvertStream(fileStream2, file2, null, null, new object[0]));
					}

					FileUtilities.DeleteFileIfExists(file2);
					break;
			}

			rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.PendingXfers, TwMessage.EndXfer, pending);
			if (!rc.Equals(TwReturnCode.Success))
			{
				CloseSource();
				return result;
			}
		}
		while (pending.Count != 0);

		rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.PendingXfers, TwMessage.Reset, pending);

		return result;
	}

	/// <summary>
	/// Hands one window message to the open source and maps the outcome to a FilterResult. With no
	/// source open, it returns NotHandled without calling the manager. After Dispose, sourceId.Id
	/// is zero, so the freed event buffer is never used.
	/// </summary>
	public FilterResult ProcessWindowMessage(ref System.Windows.Forms.Message msg)
	{
		if (sourceId.Id == 0)
			return FilterResult.NotHandled;

		// GetMessagePos packs x into the low 16 bits and y into the high 16 bits. The short casts
		// keep negative coordinates: a value of 0xFFF60064 gives x 100 and y -10.
		int pos = NativeMethods.GetMessagePos();
		eventMessage.WindowHandle = msg.HWnd;
		eventMessage.Message = msg.Msg;
		eventMessage.WParam = msg.WParam;
		eventMessage.LParam = msg.LParam;
		eventMessage.Time = NativeMethods.GetMessageTime();
		eventMessage.PointX = (short)pos;
		eventMessage.PointY = (short)(pos >> 16);
		// The struct holds only value fields, so passing false releases nothing already in the
		// buffer.
		System.Runtime.InteropServices.Marshal.StructureToPtr(eventMessage, eventRecord.Handle, false);
		// Flags is cleared so a value left by the previous call is not read as this call's result.
		eventRecord.Flags = 0;

		TwReturnCode rc = dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.Event, TwMessage.ProcessEvent, ref eventRecord);
		if (rc.Equals(TwReturnCode.NotDsEvent))
			return FilterResult.NotHandled;
		else
		{
			// The four Flags values map, in order, to XferReady, CloseDsReq, CloseDsOk and
			// DeviceEvent; any other value, including 0, gives Handled.
			if (eventRecord.Flags == 257)
				return FilterResult.XferReady;
			else if (eventRecord.Flags == 258)
				return FilterResult.CloseDsReq;
			else if (eventRecord.Flags == 259)
				return FilterResult.CloseDsOk;
			else if (eventRecord.Flags == 260)
				return FilterResult.DeviceEvent;
		}
		return FilterResult.Handled;
	}

	/// <summary>
	/// The source is disabled before it is closed, and neither return code is checked. Only the Id
	/// is cleared; the rest of sourceId stays, so OpenDataSource can reopen the same source.
	/// sourceEnabled is cleared even when no source was open.
	/// </summary>
	public void CloseSource()
	{
		if (sourceId.Id != 0)
		{
			TwCallback data = new TwCallback();
			dsmSetup(appId, sourceId, TwDataGroup.Control, TwDataArgType.UserInterface, TwMessage.DisableDs, data);

			dsmSetup(appId, IntPtr.Zero, TwDataGroup.Control, TwDataArgType.Identity, TwMessage.CloseDs, sourceId);

			// A zero Id on sourceId is what the rest of the class reads as no source open.
			sourceId.Id = 0;
		}

		sourceEnabled = false;
	}

	/// <summary>
	/// The source is closed before the manager because closing the manager needs no source open.
	/// Zeroing appId.Id makes the next lazy call reopen the manager.
	/// </summary>
	public void CloseManager()
	{
		CloseSource();
		if (appId.Id != 0)
		{
			dsmSetup(appId, IntPtr.Zero, TwDataGroup.Control, TwDataArgType.Parent, TwMessage.CloseDsm, ref windowHandle);

			appId.Id = 0;
		}
	}

	/// <summary>
	/// Returns the live identity, so changes made through it affect this session.
	/// </summary>
	public TwIdentity GetAppIdentity()
	{
		return appId;
	}

	/// <summary>
	/// Returns the live identity, which SelectSource and the manager's replies may change later.
	/// </summary>
	public TwIdentity GetSourceIdentity()
	{
		return sourceId;
	}

	public bool IsSourceEnabled()
	{
		return sourceEnabled;
	}

	/// <summary>
	/// A name is returned only while a source is open; after CloseSource it is null even though
	/// ProductName is still set.
	/// </summary>
	public string GetSourceName()
	{
		if ((sourceId != null) && (sourceId.Id != 0))
			return sourceId.ProductName;

		return null;
	}

	/// <summary>
	/// GetSourceList closes any open source first, so an unknown name leaves sourceId unchanged but
	/// closed. A found name replaces sourceId with the identity from the listing, to be opened
	/// later through OpenDataSource. A null name makes SortedList.Contains throw
	/// ArgumentNullException.
	/// </summary>
	public void SelectSource(string name)
	{
		IDictionary sources = GetSourceList();
		if(sources != null)
		{
			if (sources.Contains(name))
				sourceId = sources[name] as TwIdentity;
		}
	}

	/// <summary>
	/// Static helper that does not touch the session. It opens a device context for a name from
	/// StringTable, multiplies two GetDeviceCaps values, and deletes the context before returning.
	/// </summary>
	public static int GetScreenBitDepth()
	{
		IntPtr devicectxptr = NativeMethods.CreateDC(StringTable.LookupString(-1936328754), null, null, IntPtr.Zero);
		int res = NativeMethods.GetDeviceCaps(devicectxptr, 12);
		res = res * NativeMethods.GetDeviceCaps(devicectxptr, 14);
		NativeMethods.DeleteDC(devicectxptr);
		return res;
	}

	/// <summary>
	/// Field order and packing make up the block layout written into the event buffer, so fields
	/// must not be reordered or retyped. The coordinates are stored as int although they are filled
	/// from shorts.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	private struct EventMessage
	{
		public IntPtr WindowHandle;
		public int Message;
		public IntPtr WParam;
		public IntPtr LParam;
		public int Time;
		public int PointX;
		public int PointY;
	}
	#endregion

	#region Fields

	/// <summary>
	/// Passed by reference to OpenDsm and CloseDsm, and used as the parent window of the source's
	/// UI.
	/// </summary>
	private IntPtr windowHandle;
	/// <summary>
	/// The reference is readonly, but its Id changes as the manager opens and closes.
	/// </summary>
	private readonly TwIdentity appId;
	/// <summary>
	/// Replaced by SelectSource and filled by the manager's replies; a zero Id means no source is
	/// open.
	/// </summary>
	private TwIdentity sourceId;
	/// <summary>
	/// Holds the unmanaged event buffer pointer and the Flags value the source returns from
	/// ProcessEvent.
	/// </summary>
	private NativeHandleRecord eventRecord;
	/// <summary>
	/// Staging copy of the current window message, rewritten on every ProcessWindowMessage call.
	/// </summary>
	private EventMessage eventMessage;
	/// <summary>
	/// True only between a successful OpenDataSource and the next CloseSource.
	/// </summary>
	private bool sourceEnabled;

	/// <summary>
	/// Combined handler list, raised with each decoded image on most transfer paths.
	/// </summary>
	private SelectionEventHandler imageAdded;

	#endregion
}
