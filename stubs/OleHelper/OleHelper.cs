// Stand-in for OleHelper, the OLE helper library (clipboard data objects, structured storage, the
// RichEdit OLE interface) that the viewer calls; it is not in this source. OLE (ole32) is not
// available under Mono, so nothing here reaches it: data objects, storages and streams are never
// obtained (null), conversions give no handle, saves and embeds report failure, and a COM object
// handed back is released through the runtime.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

namespace ZenviNex
{
    internal static class OleHelper
    {
        /// <summary>
        /// TYMED: the kinds of storage medium.
        /// </summary>
        [Flags]
        internal enum Tymed
        {
            Null = 0,
            HGlobal = 1,
            File = 2,
            IStream = 4,
            IStorage = 8,
            GDI = 16,
            MFPict = 32,
            EnhMF = 64,
        }

        /// <summary>
        /// FORMATETC.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct FormatEtc
        {
            public short ClipFormat;
            public IntPtr TargetDevice;
            public int Aspect;
            public int Index;
            public Tymed Tymed;
        }

        /// <summary>
        /// STGMEDIUM.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct StgMedium
        {
            public Tymed Tymed;
            public IntPtr Handle;
        }

        /// <summary>
        /// STATSTG: a stream's or storage's name and size.
        /// </summary>
        internal struct OleStreamInfo
        {
            public string Name;
            public long Size;
        }

        internal interface IDataObject
        {
            uint GetData(ref FormatEtc format, out StgMedium medium);

            uint GetDataHere(ref FormatEtc format, ref StgMedium medium);
        }

        internal interface IStream
        {
            void Stat(out OleStreamInfo info, int flags);

            void Seek(long offset, int origin);

            void CopyTo(IStream target, long count, long[] written);
        }

        internal interface IStorage
        {
            void Stat(out OleStreamInfo info, int flags);
        }

        internal interface IOleObject
        {
        }

        internal interface IRichEditOle
        {
            void SetHostNames(string application, string document);
        }

        internal interface ITextDocument
        {
            void Open(ref object file, int flags, int codePage);
        }

        /// <summary>
        /// The first bytes of a .NET object serialized to the clipboard (the Windows Forms data
        /// object's signature).
        /// </summary>
        internal static readonly byte[] SerializationSignature = new Guid("FD9EA796-3B13-4370-A679-56106BB288FB").ToByteArray();

        #region Data objects

        internal static IDataObject GetClipboardDataObject()
        {
            return null;
        }

        internal static object ExtractDataObject(IDataObject data, FormatEtc format)
        {
            return null;
        }

        /// <summary>
        /// The formats the data object offers, of the given names; none without a data object.
        /// </summary>
        internal static IList EnumFormatEtc(IDataObject data, string[] formats)
        {
            return new ArrayList();
        }

        internal static void ReleaseStgMedium(ref StgMedium medium)
        {
        }

        #endregion

        #region Storages and streams

        internal static IStorage OpenStorage(string fileName, bool writable)
        {
            return null;
        }

        internal static IStorage CreateStorage()
        {
            return null;
        }

        internal static IStream OpenStream(IStorage storage, string name)
        {
            return null;
        }

        internal static IStream CreateComStream(Stream stream)
        {
            return null;
        }

        internal static IStorage CreateStream(IStorage storage, string name)
        {
            return null;
        }

        internal static IStorage GetStreamForRead(string name, bool writable)
        {
            return null;
        }

        internal static IntPtr GetHGlobalFromStream(IStorage stream)
        {
            return IntPtr.Zero;
        }

        internal static IntPtr StreamToHGlobal(IStream stream)
        {
            return IntPtr.Zero;
        }

        internal static IntPtr StorageToHGlobal(IStorage storage)
        {
            return IntPtr.Zero;
        }

        #endregion

        #region Saving media to files

        internal static bool SaveHGlobal(IntPtr handle, string fileName, ProcessCallback progress)
        {
            return false;
        }

        internal static bool SaveStream(IStream stream, string fileName, ProcessCallback progress)
        {
            return false;
        }

        internal static bool SaveStorage(IStorage storage, string fileName, ProcessCallback progress)
        {
            return false;
        }

        internal static bool SavePalette(IntPtr handle, string fileName, ProcessCallback progress)
        {
            return false;
        }

        internal static bool SaveBitmap(IntPtr handle, string fileName, ProcessCallback progress)
        {
            return false;
        }

        internal static bool SaveMetafilePict(IntPtr handle, string fileName, ProcessCallback progress)
        {
            return false;
        }

        internal static bool SaveEnhMetafile(IntPtr handle, string fileName, ProcessCallback progress)
        {
            return false;
        }

        #endregion

        #region RichEdit embedding

        internal static bool GetObjectExtent(IRichEditOle richEdit, string id)
        {
            return false;
        }

        internal static bool CanExpand(IRichEditOle richEdit, string name)
        {
            return false;
        }

        internal static bool nbs(IRichEditOle richEdit, string label)
        {
            return false;
        }

        internal static NativeMethods.FormatEtc GetObjectFormat(IOleObject oleObject, System.Drawing.Size size)
        {
            return default(NativeMethods.FormatEtc);
        }

        internal static bool InsertObject(IRichEditOle richEdit, IOleObject oleObject, NativeMethods.FormatEtc format)
        {
            return false;
        }

        internal static void nbx(object site)
        {
        }

        #endregion

        /// <summary>
        /// Releases a COM object (all its references when final is set); other objects are left.
        /// </summary>
        internal static void ReleaseComObject(object value, bool final)
        {
            if (value != null && Marshal.IsComObject(value))
            {
                if (final)
                {
                    Marshal.FinalReleaseComObject(value);
                }
                else
                {
                    Marshal.ReleaseComObject(value);
                }
            }
        }
    }
}
