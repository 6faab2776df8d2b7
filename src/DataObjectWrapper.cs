/*
 * Exposes the system clipboard's OLE data object as an IFileSet whose items are FormatEtc entries,
 * one for each format the clipboard offers. Query and CreateObject fetch one format's data through
 * GetDataFromObject and pass the returned storage medium, chosen by its Tymed, to a Read*Medium
 * reader. That reader turns it into strings, images, typed result objects, loader-converted
 * documents or raw bytes, depending on the format name and a mode value. TryApply, SaveObject and
 * SaveStorageObject write formats to disk through SaveMedium and the Save*Medium writers, which
 * consult the item and progress callbacks before and after each write. The data object is fetched
 * lazily and cached in dataObject; Refresh and Dispose drop it, and the next GetDataObject call
 * fetches the clipboard again.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

using ZenviNex;

using FileInfo = System.IO.FileInfo;
using IDataObject = ZenviNex.OleHelper.IDataObject;

/// <summary>
/// Each item handed to this set is expected to be an OleHelper.FormatEtc, or, for Query, GetPathOf
/// and GetNameOf, any object whose ToString gives a format name. GetIndexOf, GetKeyOf and
/// GetProperties unbox their argument to FormatEtc, so passing any other non-null object throws
/// InvalidCastException.
/// </summary>
sealed internal class DataObjectWrapper : IFileSet, IDisposable {
    /// <summary>
    /// Holds the four property keys built by the static constructor, in the same order
    /// GetProperties writes them. GetFileNames returns this array itself rather than a copy, so a
    /// change made by one caller is seen by every instance.
    /// </summary>
    static readonly string[] propertyNames;
    /// <summary>
    /// Holds the cached clipboard data object. It is null after ReleaseDataObject, and
    /// GetDataObject then fetches a fresh one, so every reader goes through GetDataObject instead
    /// of reading this field directly.
    /// </summary>
    IDataObject dataObject;
    /// <summary>
    /// Set by ReleaseResources so that its release work runs at most once, whether Dispose or the
    /// finalizer calls it first.
    /// </summary>
    bool disposed;
    /// <summary>
    /// Holds the multicast delegate raised by Query after every lookup. Listeners are added and
    /// removed under the instance lock taken by the Synchronized attribute.
    /// </summary>
    SessionEventHandler sessionChanged;

    /// <summary>
    /// Takes a snapshot of the clipboard's data object at construction time. Later clipboard
    /// changes are not seen until Refresh or Dispose drops this object and GetDataObject fetches a
    /// new one.
    /// </summary>
    public DataObjectWrapper() {
        this.dataObject = OleHelper.GetClipboardDataObject();
    }

    /// <summary>
    /// Fills propertyNames with four keys looked up from StringTable. Indices 0 to 3 are the same
    /// keys GetProperties uses for Tymed, Aspect, Index and TargetDevice, so both places must keep
    /// the same lookups.
    /// </summary>
    static DataObjectWrapper() {
        string[] formats = new string[4];
        formats[0] = StringTable.LookupString(-1936661973);
        formats[1] = StringTable.LookupString(-1936369814);
        formats[2] = StringTable.LookupString(-1936661831);
        formats[3] = StringTable.LookupString(-1936369793);
        propertyNames = formats;
    }

    /// <summary>
    /// Passes false, so the finalizer only marks the instance as disposed. It leaves the data
    /// object alone, and ReleaseDataObject is reached only through Dispose or Refresh.
    /// </summary>
    ~DataObjectWrapper() {
        this.ReleaseResources(false);
    }

    /// <summary>
    /// MethodImplOptions.Synchronized locks the instance for the whole call, so concurrent add and
    /// remove calls cannot lose a handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSessionListener(SessionEventHandler handler) {
        this.sessionChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSessionListener(SessionEventHandler handler) {
        this.sessionChanged -= handler;
    }

    /// <summary>
    /// Fetches and caches the clipboard data object on first use after a release. Every data access
    /// below goes through here, so a Refresh in between is picked up automatically.
    /// </summary>
    protected IDataObject GetDataObject() {
        if (this.dataObject == null) {
            this.dataObject = OleHelper.GetClipboardDataObject();
        }

        return this.dataObject;
    }

    /// <summary>
    /// Reads one format and returns a converted object, or null when GetData fails or the medium
    /// has no handle. With mode 0, three specific format names skip the medium readers entirely and
    /// return a DataObjectResult around a nested data object extracted for that FormatEtc. The mode
    /// value is passed unchanged to every reader, where -1 and 0 select decoded results and any
    /// other value asks for raw bytes in a BinaryDocumentBase.
    /// </summary>
    protected object CreateObject(OleHelper.FormatEtc formatEtc, int mode,
                                  IImageLoader loader, ItemCallback itemCallback,
                                  ProcessCallback progress) {
        object result = null;
        OleHelper.StgMedium medium;
        string format = System.Windows.Forms.DataFormats.GetFormat((int) formatEtc.ClipFormat).Name;
        if (mode == 0) {
            if (StringTable.LookupString(-1936369160).Equals(format) ||
                StringTable.LookupString(-1936369262).Equals(format) ||
                StringTable.LookupString(-1936369247).Equals(format)) {
                return new DataObjectResult(OleHelper.ExtractDataObject(this.GetDataObject(), formatEtc));
            }
        }

        // For this one format the request is pinned to index 0. TryApply and SaveObject treat the
        // same format as a directory of indexed items, and here only the first item is read.
        if (StringTable.LookupString(-1936369217).Equals(format)) {
            formatEtc.Index = 0;
        }

        // May fall back to GetDataHere with a stream or storage the code allocates itself (see
        // GetDataFromObject), so the Tymed of the medium can differ from the first one returned.
        uint hr = this.GetDataFromObject(ref formatEtc, out medium);
        if (hr == 0) {
            if (medium.Handle != System.IntPtr.Zero) {
                // Any Tymed not listed here leaves result null, but the medium is still released
                // below.
                switch (medium.Tymed) {
                case OleHelper.Tymed.HGlobal:
                    result = ReadHGlobalMedium(format, mode, medium.Handle, loader, itemCallback, progress);
                    break;

                case OleHelper.Tymed.File:
                    result = ReadFileMedium(format, mode, medium.Handle, loader);
                    break;

                case OleHelper.Tymed.IStream:
                    result = ReadStreamMedium(format, mode, medium.Handle, loader, itemCallback, progress);
                    break;

                case OleHelper.Tymed.IStorage:
                    result = ReadStorageMedium(format, mode, medium.Handle, loader, itemCallback, progress);
                    break;

                case OleHelper.Tymed.GDI:
                    result = ReadGdiMedium(format, mode, medium.Handle, loader);
                    break;

                case OleHelper.Tymed.MFPict:
                    result = ReadMetafilePictMedium(format, mode, medium.Handle, loader);
                    break;

                case OleHelper.Tymed.EnhMF:
                    result = ReadEnhMetafileMedium(format, mode, medium.Handle, loader);
                    break;
                }
            }

            // The medium is released after the reader returns on every successful GetData,
            // including when its handle was zero. Readers therefore copy bytes or clone images
            // before returning anything that must outlive the medium.
            OleHelper.ReleaseStgMedium(ref medium);
        }

        return result;
    }

    /// <summary>
    /// For a file medium the handle is a BSTR holding a path. Modes -1 and 0 return that path
    /// string, and any other mode returns a BinaryDocumentBase built from CopyBytes. A zero handle
    /// gives null.
    /// </summary>
    static object ReadFileMedium(string format, int data, IntPtr hobject,
                                 IImageLoader nhost) {
        if (hobject != System.IntPtr.Zero) {
            switch (data) {
            case -1:
            case 0:
                return Marshal.PtrToStringBSTR(hobject);

            default:
                return new BinaryDocumentBase(CopyBytes(hobject, 0), data);
            }
        }

        return null;
    }

    /// <summary>
    /// Reads a GDI handle. Mode -1 always yields a 32-bit ARGB bitmap. Mode 0 returns the palette
    /// data for the Palette format and a bitmap otherwise. Any other mode serializes the palette or
    /// bitmap into bytes and returns them as a BinaryDocumentBase tagged with the mode.
    /// </summary>
    static object ReadGdiMedium(string format, int data, IntPtr hglobal,
                                IImageLoader nhost) {
        object result = null;
        if (hglobal != System.IntPtr.Zero) {
            switch (data) {
            case -1:
                result = new ImageWrapper((Image) StreamHelper.BitmapFromHBitmap(hglobal, System.IntPtr.Zero, System.Drawing.Imaging.PixelFormat.Format32bppArgb));
                break;

            case 0:
                if (DataFormats.Palette.Equals(format)) {
                    result = StreamHelper.ReadPalette(hglobal);
                } else {
                    result = new ImageWrapper((Image) StreamHelper.BitmapFromHBitmap(hglobal, System.IntPtr.Zero, System.Drawing.Imaging.PixelFormat.Format32bppArgb));
                }

                break;

            default: {
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    try {
                        if (DataFormats.Palette.Equals(format)) {
                            // Disposing the BinaryWriter also closes ms. ms.ToArray below still
                            // works, because MemoryStream.ToArray is allowed on a closed stream.
                            using(System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms)) {
                                StreamHelper.NativeImageInfo logPalette = StreamHelper.ReadPalette(hglobal);
                                StreamHelper.WritePalette(bw, logPalette);
                            }
                        } else {
                            StreamHelper.WriteBitmap(ms, hglobal, System.IntPtr.Zero, 0, 0, 0, 0, true, true);
                        }

                        result = new BinaryDocumentBase(ms.ToArray(), data);
                    } finally {
                        if (ms != null) {
                            ((IDisposable) (ms)).Dispose();
                        }
                    }

                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Reads an enhanced-metafile handle. Modes -1 and 0 return an image, and any other mode
    /// returns the raw metafile bits from GetEnhMetafileBits.
    /// </summary>
    static object ReadEnhMetafileMedium(string format, int data, IntPtr handle,
                                        IImageLoader nhost) {
        object result = null;
        if (handle != System.IntPtr.Zero) {
            switch (data) {
            case -1:
            case 0: {
                    // The false argument keeps the Metafile from deleting the handle, which
                    // belongs to the medium that CreateObject releases. The Clone gives
                    // ImageWrapper an image that stays valid after this temporary Metafile is
                    // disposed in the finally block.
                    Metafile metafile = new Metafile(handle, false);
                    try {
                        result = new ImageWrapper((Image) ((ICloneable) (metafile)).Clone());
                    } finally {
                        if (metafile != null) {
                            ((IDisposable) (metafile)).Dispose();
                        }
                    }

                    break;
                }

            default:
                result = new BinaryDocumentBase(StreamHelper.GetEnhMetafileBits(handle), data);
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// The locked block starts with a WmfHeader holding width, height and a metafile handle. Modes
    /// -1 and 0 build an image from that handle, and any other mode copies the whole block, of
    /// GlobalSize bytes, into a BinaryDocumentBase.
    /// </summary>
    static object ReadMetafilePictMedium(string format, int data, IntPtr handle,
                                         IImageLoader nhost) {
        object result = null;
        if (handle != System.IntPtr.Zero) {
            uint dataLength = ((uint) (NativeMethods.GlobalSize(handle)));
            IntPtr dataPtr = NativeMethods.GlobalLock(handle);
            try {
                switch (data) {
                case -1:
                case 0: {
                        StreamHelper.WmfHeader meta = (StreamHelper.WmfHeader) (System.Runtime.InteropServices.Marshal.PtrToStructure(dataPtr, typeof(StreamHelper.WmfHeader)));
                        StreamHelper.CheckMetafile(meta.MetafileHandle);
                        // The placeable header only gets its right and bottom bounds, taken from
                        // the header's width and height; left and top stay 0. The casts to short
                        // keep only the low 16 bits, so a width of 40000 becomes -25536.
                        System.Drawing.Imaging.WmfPlaceableFileHeader header = new System.Drawing.Imaging.WmfPlaceableFileHeader();
                        header.BboxRight = (short) meta.Width;
                        header.BboxBottom = (short) meta.Height;
                        Metafile mfile = new Metafile(meta.MetafileHandle, header, false);
                        result = new ImageWrapper((Image) ((ICloneable) (mfile)).Clone());

                        break;
                    }

                default:
                    result = new BinaryDocumentBase(CopyBytes(dataPtr, (int) (dataLength)),
                                                    data);
                    break;
                }
            } finally {
                // Unlocking in finally keeps the lock count balanced even when the header is
                // unreadable or CheckMetafile throws.
                NativeMethods.GlobalUnlock(handle);
            }
        }

        return result;
    }

    /// <summary>
    /// Copies the COM stream into a new HGlobal so the HGlobal reader can do the decoding, then
    /// frees that copy in finally. The caller's medium, and with it the stream, is released
    /// separately by CreateObject.
    /// </summary>
    static object ReadStreamMedium(string format, int data, IntPtr ppstm,
                                   IImageLoader nhost, ItemCallback itemCallback,
                                   ProcessCallback progress) {
        object result = null;
        if (ppstm != System.IntPtr.Zero) {
            OleHelper.IStream iStream = (OleHelper.IStream) (System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(ppstm));
            IntPtr hGlobal = OleHelper.StreamToHGlobal(iStream);
            try {
                result = ReadHGlobalMedium(format, data, hGlobal, nhost, itemCallback, progress);
            } finally {
                NativeMethods.GlobalFree(hGlobal);
            }
        }

        return result;
    }

    /// <summary>
    /// Works like ReadStreamMedium: the storage is flattened into a temporary HGlobal, decoded by
    /// ReadHGlobalMedium, and the temporary HGlobal is freed even when decoding throws.
    /// </summary>
    static object ReadStorageMedium(string format, int data, IntPtr pUnkForm,
                                    IImageLoader nhost, ItemCallback itemCallback,
                                    ProcessCallback progress) {
        object result = null;
        if (pUnkForm != System.IntPtr.Zero) {
            OleHelper.IStorage storage = (OleHelper.IStorage) (System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(pUnkForm));
            IntPtr hGlobal = OleHelper.StorageToHGlobal(storage);
            try {
                result = ReadHGlobalMedium(format, data, hGlobal, nhost, itemCallback, progress);
            } finally {
                NativeMethods.GlobalFree(hGlobal);
            }
        }

        return result;
    }

    /// <summary>
    /// Decodes an HGlobal by format name. Mode -1 leans on the image loader, creating one when
    /// needed and giving every unrecognised buffer to ConvertBytes. Mode 0 returns typed wrappers
    /// and falls back to ByteArrayResource. Any other mode returns the raw block as a
    /// BinaryDocumentBase. The result is null when the handle is zero or GlobalLock fails.
    /// </summary>
    static object ReadHGlobalMedium(string format, int data, IntPtr hGlobal,
                                    IImageLoader nhost, ItemCallback itemCallback,
                                    ProcessCallback progress) {
        object result = null;
        if (hGlobal != System.IntPtr.Zero) {
            // GlobalSize reports the allocation size, which can be larger than the data written
            // into it. Every CopyBytes below copies the whole allocation, trailing padding
            // included, while the PtrToString readers stop at the first null character.
            uint dataLength = ((uint) (NativeMethods.GlobalSize(hGlobal)));
            IntPtr dataPtr = NativeMethods.GlobalLock(hGlobal);
            if (dataPtr != System.IntPtr.Zero) {
                try {
                    switch (data) {
                    case -1: {
                            // Here the Metafile is created with the delete flag set to true, so it
                            // takes over the metafile handle from the header. The mode -1 and mode
                            // 0 branches differ from ReadMetafilePictMedium, which clones the
                            // image instead.
                            if (DataFormats.MetafilePict.Equals(format) ||
                                StringTable.LookupString(-1936391990).Equals(format)) {
                                StreamHelper.WmfHeader meta = (StreamHelper.WmfHeader) (System.Runtime.InteropServices.Marshal.PtrToStructure(dataPtr, typeof(StreamHelper.WmfHeader)));
                                System.Drawing.Imaging.WmfPlaceableFileHeader header = new System.Drawing.Imaging.WmfPlaceableFileHeader();
                                header.BboxRight = (short) meta.Width;
                                header.BboxBottom = (short) meta.Height;
                                Image mfile = new Metafile(meta.MetafileHandle,
                                                          header, true);
                                result = new ImageWrapper(mfile);
                            } else if (DataFormats.OemText.Equals(format)) {
                                // Decodes with the OEM code page of the current UI culture rather
                                // than Encoding.Default, which the ANSI text branch implicitly
                                // uses through PtrToStringAnsi.
                                Encoding encoding = Encoding.GetEncoding(Application.CurrentCulture.TextInfo.OEMCodePage);
                                result = FileUtilities.DecodeStringFromBytes(CopyBytes(dataPtr, (int) dataLength), encoding);
                            } else if (DataFormats.Text.Equals(format) ||
                                       StringTable.LookupString(-1936696492).Equals(format)) {
                                result = Marshal.PtrToStringAnsi(dataPtr);
                            } else if (DataFormats.UnicodeText.Equals(format) ||
                                       StringTable.LookupString(-1936696471).Equals(format)) {
                                result = Marshal.PtrToStringUni(dataPtr);
                            } else if (DataFormats.FileDrop.Equals(format) ||
                                       StringTable.LookupString(-1936370102).Equals(format)) {
                                // GetDroppedFilePaths receives the HGlobal handle itself, not the
                                // locked pointer, while the block stays locked around the call.
                                result = FileUtilities.GetDroppedFilePaths(hGlobal);
                            } else if (StringTable.LookupString(-1936712120).Equals(format)) {
                                result = new string[1] { Marshal.PtrToStringAnsi(dataPtr) };
                            } else if (StringTable.LookupString(-1936376305).Equals(format)) {
                                result = new string[1] { Marshal.PtrToStringUni(dataPtr) };
                            } else if (StringTable.LookupString(-1936370080).Equals(format)) {
                                result = new string[1] { Marshal.PtrToStringUni(dataPtr) };
                            } else if (StringTable.LookupString(-1936370052).Equals(format)) {
                                // Splits on every null character, so terminators and padding
                                // produce empty entries. For example, the bytes "a\0b\0\0" give
                                // four items: "a", "b", "" and "".
                                result = Encoding.Default.GetString(CopyBytes(dataPtr, (int) dataLength)).Split(new char[1] {
                                        '\0'
                                    });
                            } else if (StringTable.LookupString(-1936391931).Equals(format) ||
                                       StringTable.LookupString(-1936370166).Equals(format)) {
                                result = Encoding.Unicode.GetString(CopyBytes(dataPtr, (int) dataLength)).Split(new char[1] {
                                        '\0'
                                    });
                            } else {
                                // The whole block is copied into a managed buffer so the
                                // MemoryStream and the final ConvertBytes fallback no longer
                                // depend on the locked memory.
                                byte[] cBuffer = CopyBytes(dataPtr,
                                                           (int) dataLength);
                                using(System.IO.MemoryStream ms = new System.IO.MemoryStream(cBuffer)) {
                                    if (DataFormats.Dib.Equals(format) ||
                                        StringTable.LookupString(-1936696565).Equals(format) ||
                                        StringTable.LookupString(-1936696543).Equals(format) ||
                                        StringTable.LookupString(-1936392149).Equals(format) ||
                                        StringTable.LookupString(-1936392134).Equals(format)) {
                                        // The loader may still be null here; ReadDib receives it
                                        // as is, unlike the metafile and TIFF branches, which
                                        // create one first.
                                        result = StreamHelper.ReadDib(ms, nhost);
                                    } else if (DataFormats.EnhancedMetafile.Equals(format) ||
                                               StringTable.LookupString(-1936376228).Equals(format)) {
                                        if (nhost == null) {
                                            nhost = ContextFactory.CreateLoader();
                                        }

                                        result = nhost.ConvertStream(ms, format, itemCallback,
                                                                     progress, new object[0]);
                                    } else if (DataFormats.Tiff.Equals(format) ||
                                               format.StartsWith(StringTable.LookupString(-1936376212)) ||
                                               format.StartsWith(StringTable.LookupString(-1936376206)) ||
                                               format.StartsWith(StringTable.LookupString(-1936376200))) {
                                        if (nhost == null) {
                                            nhost = ContextFactory.CreateLoader();
                                        }

                                        result = nhost.ConvertStream(ms, format, itemCallback,
                                                                     progress, new object[0]);
                                    } else if (DataFormats.Riff.Equals(format) ||
                                               DataFormats.WaveAudio.Equals(format)) {
                                        result = BinaryDocument.FromStreamWithName(ms,
                                                                                   format, progress);
                                    } else {
                                        // TryDeserialize reads past the signature even when it
                                        // fails, so the stream is rewound to 0 before the loader
                                        // sees it. A successful result is passed on as is, except
                                        // that an Image is wrapped and a byte array is handed to a
                                        // loader created on demand.
                                        result = TryDeserialize(ms);
                                        if (result == null) {
                                            if (nhost != null) {
                                                ms.Position = 0;
                                                result = nhost.ConvertStream(ms, format,
                                                                             itemCallback,
                                                                             progress, new object[0]);
                                            }
                                        } else {
                                            Image imgNet = result as Image;
                                            if (imgNet != null) {
                                                result = new ImageWrapper(imgNet);
                                            }

                                            byte[] imgBuf = result as byte[];
                                            if (imgBuf != null) {
                                                if (nhost == null) {
                                                    nhost = ContextFactory.CreateLoader();
                                                }

                                                result = nhost.ConvertBytes(imgBuf, itemCallback,
                                                                            new object[] { format });
                                            }
                                        }
                                    }
                                }

                                // Any buffer still undecoded goes to a loader, created here if
                                // needed, so in mode -1 an unrecognised format yields whatever
                                // ConvertBytes returns rather than raw bytes.
                                if (result == null) {
                                    if (nhost == null) {
                                        nhost = ContextFactory.CreateLoader();
                                    }

                                    result = nhost.ConvertBytes(cBuffer, itemCallback,
                                                                new object[] { format });
                                }
                            }

                            break;
                        }

                    // Mode 0 checks format names in a fixed order, and the first match wins. For
                    // example, the Rtf prefix test runs before the plain Text tests.
                    case 0: {
                            if (DataFormats.MetafilePict.Equals(format) ||
                                StringTable.LookupString(-1936391990).Equals(format)) {
                                StreamHelper.WmfHeader meta = (StreamHelper.WmfHeader) (System.Runtime.InteropServices.Marshal.PtrToStructure(dataPtr, typeof(StreamHelper.WmfHeader)));
                                System.Drawing.Imaging.WmfPlaceableFileHeader header = new System.Drawing.Imaging.WmfPlaceableFileHeader();
                                header.BboxRight = (short) meta.Width;
                                header.BboxBottom = (short) meta.Height;
                                Image mfile = new Metafile(meta.MetafileHandle,
                                                          header, true);
                                result = new ImageWrapper(mfile);
                            } else if (DataFormats.Html.Equals(format)) {
                                result = new HtmlDataResult(CopyBytes(dataPtr,
                                                                      (int) dataLength));
                            } else if (StringTable.LookupString(-1936392018).Equals(format)) {
                                result = new BitmapResource(CopyBytes(dataPtr,
                                                                     (int) dataLength));
                            } else if (string.Compare(DataFormats.CommaSeparatedValue,
                                                      format, true,
                                                      CultureInfo.InvariantCulture) ==
                                       0 ||
                                       DataFormats.Dif.Equals(format) ||
                                       DataFormats.SymbolicLink.Equals(format) ||
                                       StringTable.LookupString(-1936391938).Equals(format) ||
                                       format.StartsWith(StringTable.LookupString(-1936392056)) ||
                                       StringTable.LookupString(-1936392034).Equals(format)) {
                                result = new TextDocument(CopyBytes(dataPtr,
                                                                    (int) dataLength));
                            } else if (StringTable.LookupString(-1936392011).Equals(format) ||
                                       StringTable.LookupString(-1936391842).Equals(format) ||
                                       StringTable.LookupString(-1936391830).Equals(format)) {
                                result = new TextDataResult(CopyBytes(dataPtr,
                                                                      (int) dataLength));
                            } else if (DataFormats.OemText.Equals(format)) {
                                Encoding encoding = Encoding.GetEncoding(Application.CurrentCulture.TextInfo.OEMCodePage);
                                result = FileUtilities.DecodeStringFromBytes(CopyBytes(dataPtr, (int) dataLength),
                                                                             encoding);
                            } else if (format.StartsWith(DataFormats.Rtf)) {
                                result = new BitmapResource(CopyBytes(dataPtr,
                                                                      (int) dataLength));
                            } else if (DataFormats.Text.Equals(format) ||
                                       StringTable.LookupString(-1936696492).Equals(format)) {
                                result = Marshal.PtrToStringAnsi(dataPtr);
                            } else if (DataFormats.UnicodeText.Equals(format) ||
                                       StringTable.LookupString(-1936696471).Equals(format)) {
                                result = Marshal.PtrToStringUni(dataPtr);
                            } else if (DataFormats.Locale.Equals(format) ||
                                       StringTable.LookupString(-1936370151).Equals(format) ||
                                       StringTable.LookupString(-1936370125).Equals(format)) {
                                // Locale and the two related formats hold a 32-bit value read from
                                // the first four bytes of the block, which must therefore be at
                                // least four bytes long.
                                result = Marshal.ReadInt32(dataPtr);
                            } else if (StringTable.LookupString(-1936369973).Equals(format) ||
                                       StringTable.LookupString(-1936369938).Equals(format) ||
                                       StringTable.LookupString(-1936370043).Equals(format) ||
                                       StringTable.LookupString(-1936370016).Equals(format)) {
                                // The 32-bit value is boxed as DragDropEffects without any range
                                // check, so flag combinations and unknown bits are kept as they
                                // are.
                                result = Enum.ToObject(typeof(DragDropEffects),
                                                       Marshal.ReadInt32(dataPtr));
                            } else if (StringTable.LookupString(-1936369990).Equals(format)) {
                                // The Guid(byte[]) constructor accepts only an array of exactly 16
                                // bytes and throws ArgumentException otherwise, so this branch
                                // needs a block whose GlobalSize is 16.
                                result = new Guid(CopyBytes(dataPtr,
                                                            (int) dataLength));
                            } else if (DataFormats.FileDrop.Equals(format) ||
                                       StringTable.LookupString(-1936370102).Equals(format)) {
                                result = FileUtilities.GetDroppedFilePaths(hGlobal);
                            } else if (StringTable.LookupString(-1936712120).Equals(format)) {
                                result = new string[1] { Marshal.PtrToStringAnsi(dataPtr) };
                            } else if (StringTable.LookupString(-1936376305).Equals(format)) {
                                result = new string[1] { Marshal.PtrToStringUni(dataPtr) };
                            } else if (StringTable.LookupString(-1936370080).Equals(format)) {
                                result = new string[1] { Marshal.PtrToStringUni(dataPtr) };
                            } else if (StringTable.LookupString(-1936370052).Equals(format)) {
                                result = Encoding.Default.GetString(CopyBytes(dataPtr, (int) dataLength)).Split(new char[1] {
                                        '\0'
                                    });
                            } else if (StringTable.LookupString(-1936391931).Equals(format) ||
                                       StringTable.LookupString(-1936370166).Equals(format)) {
                                result = Encoding.Unicode.GetString(CopyBytes(dataPtr, (int) dataLength)).Split(new char[1] {
                                        '\0'
                                    });
                            } else if (StringTable.LookupString(-1936391974).Equals(format) ||
                                       StringTable.LookupString(-1936369848).Equals(format) ||
                                       StringTable.LookupString(-1936391957).Equals(format)) {
                                result = FileUtilities.ReadTrimmedLines(CopyBytes(dataPtr, (int) dataLength));
                            } else if (StringTable.LookupString(-1936376242).Equals(format)) {
                                result = new DocumentLoader(CopyBytes(dataPtr, (int) dataLength));
                            } else {
                                byte[] cBuffer = CopyBytes(dataPtr,
                                                           (int) dataLength);
                                using(System.IO.MemoryStream ms = new System.IO.MemoryStream(cBuffer)) {
                                    if (DataFormats.Dib.Equals(format) ||
                                        StringTable.LookupString(-1936696565).Equals(format) ||
                                        StringTable.LookupString(-1936696543).Equals(format) ||
                                        StringTable.LookupString(-1936392149).Equals(format) ||
                                        StringTable.LookupString(-1936392134).Equals(format)) {
                                        result = StreamHelper.ReadDib(ms, nhost);
                                    } else if (DataFormats.EnhancedMetafile.Equals(format) ||
                                               StringTable.LookupString(-1936376228).Equals(format)) {
                                        if (nhost == null) {
                                            nhost = ContextFactory.CreateLoader();
                                        }

                                        result = nhost.ConvertStream(ms, format,
                                                                     itemCallback,
                                                                     progress, new object[0]);
                                    } else if (DataFormats.Tiff.Equals(format) ||
                                               format.StartsWith(StringTable.LookupString(-1936376212)) ||
                                               format.StartsWith(StringTable.LookupString(-1936376206)) ||
                                               format.StartsWith(StringTable.LookupString(-1936376200))) {
                                        if (nhost == null) {
                                            nhost = ContextFactory.CreateLoader();
                                        }

                                        result = nhost.ConvertStream(ms, format,
                                                                     itemCallback,
                                                                     progress, new object[0]);
                                    } else if (DataFormats.Riff.Equals(format) ||
                                               DataFormats.WaveAudio.Equals(format)) {
                                        result = BinaryDocument.FromStreamWithName(ms,
                                                                                   format, progress);
                                    } else if (StringTable.LookupString(-1936391920).Equals(format)) {
                                        // The two ReadItemCollection formats differ only in the
                                        // boolean flag passed to the reader.
                                        result = FileUtilities.ReadItemCollection(ms,
                                                                                  false);
                                    } else if (StringTable.LookupString(-1936391882).Equals(format)) {
                                        result = FileUtilities.ReadItemCollection(ms,
                                                                                  true);
                                    } else if (StringTable.LookupString(-1936391731).Equals(format)) {
                                        result = FileUtilities.ReadEntryCollection(ms);
                                    } else if (StringTable.LookupString(-1936391720).Equals(format) ||
                                               StringTable.LookupString(-1936391695).Equals(format)) {
                                        result = FileUtilities.ReadTableCollection(ms);
                                    } else if (StringTable.LookupString(-1936391787).Equals(format) ||
                                               StringTable.LookupString(-1936391763).Equals(format)) {
                                        result = FileUtilities.ReadFileHeader(ms);
                                    } else {
                                        // Unlike mode -1, a deserialized byte array is wrapped in
                                        // a ByteArrayResource when no loader was supplied, instead
                                        // of creating a loader, and a failed deserialization is
                                        // left null for the fallback below.
                                        result = TryDeserialize(ms);
                                        if (result == null) {
                                            if (nhost != null) {
                                                ms.Position = 0;
                                                result = nhost.ConvertStream(ms, format,
                                                                             itemCallback,
                                                                             progress, new object[0]);
                                            }
                                        } else {
                                            Image imgNet = result as Image;
                                            if (imgNet != null) {
                                                result = new ImageWrapper(imgNet);
                                            }

                                            byte[] imgBuf = result as byte[];
                                            if (imgBuf != null) {
                                                if (nhost == null) {
                                                    result = new ByteArrayResource(imgBuf);
                                                } else {
                                                    result = nhost.ConvertBytes(imgBuf, itemCallback,
                                                                                new object[] { format });
                                                }
                                            }
                                        }
                                    }
                                }

                                // In mode 0 an undecoded buffer is returned as raw bytes; no
                                // loader is created.
                                if (result == null) {
                                    result = new ByteArrayResource(cBuffer);
                                }
                            }

                            break;
                        }

                    // Any mode other than -1 or 0 returns the raw allocation, and the mode value
                    // itself is stored with it.
                    default:
                        result = new BinaryDocumentBase(CopyBytes(dataPtr, (int) dataLength),
                                                        data);
                        break;
                    }
                } finally {
                    // Unlocking in finally keeps the lock balanced even when a decoder throws
                    // partway through.
                    NativeMethods.GlobalUnlock(hGlobal);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Copies iLen bytes from unmanaged memory. An iLen of 0 gives an empty array. A negative iLen,
    /// which is what the (int) casts above produce from sizes over int.MaxValue, makes the array
    /// allocation throw.
    /// </summary>
    static byte[] CopyBytes(IntPtr source, int iLen) {
        byte[] result = new byte[iLen];
        System.Runtime.InteropServices.Marshal.Copy(source, result, 0, iLen);
        return result;
    }

    /// <summary>
    /// Deserializes the stream only when it starts with OleHelper.SerializationSignature. A stream
    /// shorter than the signature, or one that differs in any byte, gives null. On a match,
    /// deserialization continues from the byte right after the signature, and a
    /// SerializationException, including one raised by the binder, also gives null.
    /// </summary>
    static object TryDeserialize(System.IO.Stream stream) {
        bool found = true;
        byte[] binByte = OleHelper.SerializationSignature;
        byte[] chunk = new byte[binByte.Length];
        int iLen;
        iLen = stream.Read(chunk, 0, chunk.Length);
        if (iLen < chunk.Length) {
            found = false;
        } else {
            for (int i = 0; i < binByte.Length; i++) {
                if (binByte[i] != chunk[i]) {
                    found = false;
                    break;
                }
            }
        }

        if (found) {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder restricts which type names may appear in the serialized graph; see
            // AllowedTypesBinder.
            bf.Binder = new AllowedTypesBinder();
            try {
                return bf.Deserialize(stream);
            } catch (SerializationException) {
                return null;
            }
        } else {
            return null;
        }
    }

    /// <summary>
    /// Accepts a type only when its full name equals that of string, byte[] or Bitmap, and throws
    /// SerializationException for any other name, which TryDeserialize turns into null. The
    /// assembly name is not checked.
    /// </summary>
    sealed class AllowedTypesBinder : SerializationBinder {
        static readonly string[] allowedTypes = new string[] {
            typeof(string).FullName,
            typeof(byte[]).FullName,
            typeof(Bitmap).FullName
        };

        public override Type BindToType(string assemblyName, string typeName) {
            if (Array.IndexOf(allowedTypes, typeName) < 0) {
                throw new SerializationException(typeName);
            }

            // Returning null leaves type resolution to the formatter's default handling once the
            // name has passed the check.
            return null;
        }
    }

    /// <summary>
    /// Returns the clipboard's FormatEtc entries as listed by OleHelper.EnumFormatEtc for the given
    /// format names, using the cached data object.
    /// </summary>
    public ICollection GetMatching(string[] formats) {
        return this.GetFormatList(formats);
    }

    IList GetFormatList(string[] formats) {
        IDataObject data = this.GetDataObject();
        return OleHelper.EnumFormatEtc(data, formats);
    }

    /// <summary>
    /// A FormatEtc maps to its registered clipboard format name through DataFormats.GetFormat and
    /// its numeric id. Any other object uses its ToString, and null gives an empty string. Query
    /// relies on this mapping to find a format by name.
    /// </summary>
    public string GetPathOf(object item) {
        string result = string.Empty;
        if (item != null) {
            if (item is OleHelper.FormatEtc) {
                OleHelper.FormatEtc formatEtc = (OleHelper.FormatEtc) item;
                result = System.Windows.Forms.DataFormats.GetFormat((int) formatEtc.ClipFormat).Name;
            } else {
                result = item.ToString();
            }
        }

        return result;
    }

    /// <summary>
    /// Names and paths are the same string for this set.
    /// </summary>
    public string GetNameOf(object item) {
        return this.GetPathOf(item);
    }

    /// <summary>
    /// Maps a FormatEtc to a fixed integer category; null gives -1. The medium type is tested
    /// before the name. For example, a Palette format offered with the GDI Tymed gives 18, while
    /// any format offered with the File Tymed gives 32 whatever its name. Only when none of those
    /// Tymed bits is set do the name checks decide, with 10 for unmatched names.
    /// </summary>
    public int GetIndexOf(object item) {
        int result = -1;
        if (item != null) {
            OleHelper.FormatEtc formatEtc = (OleHelper.FormatEtc) item;
            string format = System.Windows.Forms.DataFormats.GetFormat((int) formatEtc.ClipFormat).Name;
            if ((formatEtc.Tymed & OleHelper.Tymed.GDI) !=
                0) {
                if (DataFormats.Palette.Equals(format)) {
                    result = 18;
                } else {
                    result = 2;
                }
            } else if ((formatEtc.Tymed & OleHelper.Tymed.MFPict) !=
                       0) {
                result = 2;
            } else if ((formatEtc.Tymed & OleHelper.Tymed.EnhMF) !=
                       0) {
                result = 2;
            } else if ((formatEtc.Tymed & OleHelper.Tymed.File) !=
                       0) {
                result = 32;
            } else if (DataFormats.Bitmap.Equals(format) ||
                       DataFormats.MetafilePict.Equals(format) ||
                       DataFormats.EnhancedMetafile.Equals(format) ||
                       DataFormats.Dib.Equals(format) ||
                       DataFormats.Tiff.Equals(format) ||
                       StringTable.LookupString(-1936392149).Equals(format) ||
                       StringTable.LookupString(-1936392134).Equals(format) ||
                       StringTable.LookupString(-1936391990).Equals(format) ||
                       StringTable.LookupString(-1936376228).Equals(format) ||
                       format.StartsWith(StringTable.LookupString(-1936376212)) ||
                       format.StartsWith(StringTable.LookupString(-1936376206)) ||
                       format.StartsWith(StringTable.LookupString(-1936376200)) ||
                       typeof(Bitmap).FullName.Equals(format)) {
                result = 2;
            } else if (string.Compare(DataFormats.CommaSeparatedValue,
                                      format, true,
                                      CultureInfo.InvariantCulture) ==
                       0 ||
                       DataFormats.Dif.Equals(format)) {
                result = 6;
            } else if (DataFormats.Text.Equals(format) ||
                       DataFormats.OemText.Equals(format) ||
                       DataFormats.UnicodeText.Equals(format) ||
                       DataFormats.StringFormat.Equals(format) ||
                       StringTable.LookupString(-1936392034).Equals(format) ||
                       StringTable.LookupString(-1936392018).Equals(format) ||
                       StringTable.LookupString(-1936391830).Equals(format)) {
                result = 11;
            } else if (StringTable.LookupString(-1936696565).Equals(format) ||
                       StringTable.LookupString(-1936696543).Equals(format)) {
                result = 13;
            } else if (DataFormats.Serializable.Equals(format)) {
                result = 17;
            } else if (DataFormats.Html.Equals(format)) {
                result = 23;
            } else if (DataFormats.WaveAudio.Equals(format) ||
                       DataFormats.Riff.Equals(format)) {
                result = 25;
            } else if (format.StartsWith(DataFormats.Rtf)) {
                result = 27;
            } else if (DataFormats.PenData.Equals(format)) {
                result = 28;
            } else if (DataFormats.Locale.Equals(format)) {
                result = 29;
            } else if (StringTable.LookupString(-1936696492).Equals(format) ||
                       StringTable.LookupString(-1936696471).Equals(format)) {
                result = 30;
            } else if (DataFormats.FileDrop.Equals(format) ||
                       StringTable.LookupString(-1936712120).Equals(format) ||
                       StringTable.LookupString(-1936376305).Equals(format) ||
                       StringTable.LookupString(-1936391720).Equals(format) ||
                       DataFormats.SymbolicLink.Equals(format)) {
                result = 32;
            } else if (StringTable.LookupString(-1936391938).Equals(format)) {
                result = 35;
            } else if (StringTable.LookupString(-1936376242).Equals(format)) {
                result = 43;
            } else {
                result = 10;
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the FormatEtc's Tymed value as text, or null for a null item.
    /// </summary>
    public string GetKeyOf(object item) {
        string result = null;
        if (item != null) {
            OleHelper.FormatEtc formatEtc = (OleHelper.FormatEtc) item;
            result = ((object) (formatEtc.Tymed)).ToString();
        }

        return result;
    }

    /// <summary>
    /// A FormatEtc is read directly. Any other item is matched by name against every format on the
    /// clipboard, and the first FormatEtc whose GetPathOf text equals item.ToString() is read.
    /// Listeners are then told about the item and the result, even when the result is null.
    /// </summary>
    public object Query(object item, int mode, IImageLoader loader,
                        ItemCallback itemCallback, ProcessCallback progress) {
        object result = null;
        if (item is OleHelper.FormatEtc) {
            OleHelper.FormatEtc oleObject = (OleHelper.FormatEtc) item;
            result = this.CreateObject(oleObject, mode, loader, itemCallback,
                                       progress);
        } else {
            IList formats = this.GetFormatList(null);
            if (formats != null) {
                string format = item.ToString();
                foreach (OleHelper.FormatEtc dataObj in formats) {
                    if (format == this.GetPathOf(dataObj)) {
                        result = this.CreateObject(dataObj, mode, loader,
                                                   itemCallback, progress);
                        break;
                    }
                }
            }
        }

        if (this.sessionChanged != null) {
            this.sessionChanged(this, new KeyValueEventArgs(item, result));
        }

        return result;
    }

    /// <summary>
    /// These members return fixed answers: no source, no subset, no owner, and the set never
    /// reports itself as empty.
    /// </summary>
    public object GetSource() {
        return null;
    }

    public IFileSet GetSubset() {
        return null;
    }

    public bool IsEmpty() {
        return false;
    }

    /// <summary>
    /// Only the format name checked here produces a nested set, a ResourceEntry2 built over this
    /// wrapper with the same callbacks. Every other item, and null, gives null.
    /// </summary>
    public IFileSet Filter(object item, ItemCallback itemCallback, ProcessCallback progress) {
        if (item == null) {
            return null;
        }

        string path = this.GetPathOf(item);
        IFileSet result = null;
        if (StringTable.LookupString(-1936376242).Equals(path)) {
            result = new ResourceEntry2(this, path, item, itemCallback, progress);
        }

        return result;
    }

    /// <summary>
    /// Calls GetData first. If it fails and the request allows IStream, a memory-backed COM stream
    /// is created and GetDataHere is asked to fill it. Otherwise, if it allows IStorage, a new
    /// storage is used the same way. IStream is tried first, so when both bits are set the storage
    /// is never tried. If the fallback also fails, the reference is released and the handle zeroed,
    /// so callers must check the returned HRESULT before using the medium.
    /// </summary>
    protected uint GetDataFromObject(ref OleHelper.FormatEtc formatetcIn,
                                     out OleHelper.StgMedium mediumOut) {
        IDataObject data = this.GetDataObject();
        uint hr = data.GetData(ref formatetcIn, out mediumOut);
        if (hr != 0) {
            if ((formatetcIn.Tymed & OleHelper.Tymed.IStream) ==
                OleHelper.Tymed.IStream) {
                mediumOut.Tymed = OleHelper.Tymed.IStream;
                mediumOut.Handle =
                    Marshal.GetIUnknownForObject(OleHelper.CreateComStream(new System.IO.MemoryStream()));
                hr = this.GetDataObject().GetDataHere(ref formatetcIn, ref mediumOut);
                if (hr != 0) {
                    Marshal.Release(mediumOut.Handle);
                    mediumOut.Handle = System.IntPtr.Zero;
                }
            } else if ((formatetcIn.Tymed &
                       OleHelper.Tymed.IStorage) ==
                       OleHelper.Tymed.IStorage) {
                mediumOut.Tymed = OleHelper.Tymed.IStorage;
                mediumOut.Handle =
                    Marshal.GetIUnknownForObject(OleHelper.CreateStorage());
                hr = this.GetDataObject().GetDataHere(ref formatetcIn, ref mediumOut);
                if (hr != 0) {
                    Marshal.Release(mediumOut.Handle);
                    mediumOut.Handle = System.IntPtr.Zero;
                }
            }
        }

        return hr;
    }

    /// <summary>
    /// Saves each format under targetDir and stops with false at the first failed save or
    /// cancellation. An empty collection returns true. One format name is saved as a directory of
    /// indexed items through SaveObject. Every other format becomes a single file through
    /// SaveStorageObject, named by GetEntryFileName. For example, ClipFormat 13 with an empty name
    /// gives the file "13", and a name containing directory parts keeps only its last part.
    /// </summary>
    public bool TryApply(ICollection formats, string targetDir,
                         ItemCallback itemCallback, ProcessCallback progress) {
        bool cancel = false;
        foreach (OleHelper.FormatEtc format in formats) {
            string formatName = System.Windows.Forms.DataFormats.
                                GetFormat((int) format.ClipFormat).Name;
            if (StringTable.LookupString(-1936369217).Equals(formatName)) {
                string dirPath = System.IO.Path.Combine(targetDir, formatName);
                bool result = true;
                // The item callback may skip this directory, in which case result is false and
                // SaveObject is not called, or cancel the whole run. A skipped directory without
                // cancellation moves on to the next format.
                if (itemCallback != null) {
                    FileEventArgs ate = new FileEventArgs(dirPath, true);
                    itemCallback(ate);
                    result = ate.ShouldContinue();
                    cancel = ate.Cancel;
                }

                if (result && !this.SaveObject(format, dirPath, itemCallback, progress)) {
                    return false;
                }

                if (cancel) {
                    return false;
                }
            } else {
                if (!this.SaveStorageObject(format, targetDir, GetEntryFileName(formatName, ((int) format.ClipFormat).ToString(CultureInfo.InvariantCulture)), itemCallback, progress)) {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Reports the creation of dirPath through a progress event marked cancelled before the work
    /// and finished only after it succeeds, so an exception leaves the event showing both the
    /// cancel flag and the error. It then reads items at index 0, 1, 2 and so on until GetData
    /// fails, saving each one under a name formatted from its index. The first failed save is
    /// returned.
    /// </summary>
    protected bool SaveObject(OleHelper.FormatEtc formatEtc, string dirPath,
                              ItemCallback itemCallback, ProcessCallback progress) {
        OleHelper.StgMedium medium;
        bool result = true;
        ExtractionProgress fe = new ExtractionProgress(dirPath, true);
        if (progress != null) {
            progress(fe);
            fe.ShouldContinue();
            result = !fe.Cancel;
        }

        try {
            fe.SetCancelled(true);
            if (!System.IO.Directory.Exists(dirPath)) {
                System.IO.Directory.CreateDirectory(dirPath);
            }

            fe.SetFinished(true);
        } catch (System.Exception err) {
            fe.SetError(err);
        } finally {
            if (progress != null) {
                progress(fe);
                fe.ShouldContinue();
                result = !fe.Cancel;
            }
        }

        // Index is post-incremented while the name is built, so the first file uses index 0 and
        // the next request asks for index 1.
        formatEtc.Index = 0;
        while (this.GetDataFromObject(ref formatEtc, out medium) == 0) {
            string fileName = string.Format(StringTable.LookupString(-1936369832),
                                            formatEtc.Index++);
            result = SaveMedium(ref medium, dirPath, fileName, true, itemCallback, progress);
            OleHelper.ReleaseStgMedium(ref medium);
            if (!result) {
                return result;
            }
        }

        return result;
    }

    /// <summary>
    /// Saves a single medium under the given file name. When GetData fails nothing is written and
    /// true is returned, so a missing format does not stop TryApply.
    /// </summary>
    protected bool SaveStorageObject(OleHelper.FormatEtc formatEtc, string targetDir,
                                     string fileName, ItemCallback itemCallback,
                                     ProcessCallback progress) {
        OleHelper.StgMedium medium;
        bool result = true;
        uint hr = this.GetDataFromObject(ref formatEtc, out medium);
        if (hr == 0) {
            result = SaveMedium(ref medium, targetDir, fileName, false, itemCallback, progress);
            OleHelper.ReleaseStgMedium(ref medium);
        }

        return result;
    }

    /// <summary>
    /// Sends the medium to the writer for its Tymed. A zero handle or an unlisted Tymed returns
    /// true without writing anything. useSourceName matters only for file, stream and storage
    /// media, where the source's own name can replace strFileName.
    /// </summary>
    protected static bool SaveMedium(ref OleHelper.StgMedium medium, string tempDir,
                                     string strFileName, bool useSourceName,
                                     ItemCallback itemCallback, ProcessCallback progress) {
        bool result = true;
        IntPtr handle = System.IntPtr.Zero;
        if (medium.Handle == handle) {
            return result;
        }

        switch (medium.Tymed) {
        case OleHelper.Tymed.HGlobal:
            result = SaveHGlobalMedium(medium.Handle, tempDir, strFileName, itemCallback, progress);
            break;

        case OleHelper.Tymed.File:
            result = SaveFileMedium(medium.Handle, tempDir, strFileName, useSourceName, itemCallback, progress);
            break;

        case OleHelper.Tymed.IStream:
            result = SaveStreamMedium(medium.Handle, tempDir, strFileName, useSourceName, itemCallback, progress);
            break;

        case OleHelper.Tymed.IStorage:
            result = SaveStorageMedium(medium.Handle, tempDir, strFileName, useSourceName, itemCallback, progress);
            break;

        case OleHelper.Tymed.GDI:
            result = SaveGdiMedium(medium.Handle, tempDir, strFileName, itemCallback, progress);
            break;

        case OleHelper.Tymed.MFPict:
            result = SaveMetafilePictMedium(medium.Handle, tempDir, strFileName, itemCallback, progress);
            break;

        case OleHelper.Tymed.EnhMF:
            result = SaveEnhMetafileMedium(medium.Handle, tempDir, strFileName, itemCallback, progress);
            break;
        }

        return result;
    }

    /// <summary>
    /// The handle is a BSTR holding the source path; an empty path returns true without copying.
    /// The item callback may skip the copy or set cancel. The progress callback is raised before
    /// and after a File.Copy that overwrites any existing file. Copy errors are only recorded on
    /// the event, so false is returned only when cancel was set.
    /// </summary>
    static bool SaveFileMedium(IntPtr hGlobal, string dirPath, string name,
                               bool useSourceName, ItemCallback itemCallback,
                               ProcessCallback progress) {
        string fileName =
            System.Runtime.InteropServices.Marshal.PtrToStringBSTR(hGlobal);
        if (fileName.Length == 0) {
            return true;
        }

        string fullName = System.IO.Path.Combine(dirPath, useSourceName
                                                 ?
                                                 System.IO.Path.GetFileName(fileName)
                                                 : name);
        bool cancel = false;
        bool handled = true;
        if (itemCallback != null) {
            FileEventArgs oEvent = new FileEventArgs(fullName);
            itemCallback(oEvent);
            handled = oEvent.ShouldContinue();
            cancel = oEvent.Cancel;
        }

        if (handled) {
            ExtractionProgress oEvent = new ExtractionProgress(fullName);
            if (progress != null) {
                progress(oEvent);
                handled = oEvent.ShouldContinue();
                cancel = oEvent.Cancel;
            }

            if (handled) {
                try {
                    // The event is marked cancelled before copying and finished only after the
                    // copy and byte count succeed, so the final progress call shows whether the
                    // work completed.
                    oEvent.SetCancelled(true);
                    System.IO.File.Copy(fileName, fullName, true);
                    oEvent.SetBytesDone(new FileInfo(fileName).Length);
                    oEvent.SetFinished(true);
                } catch (System.Exception err) {
                    oEvent.SetError(err);
                } finally {
                    if (progress != null) {
                        progress(oEvent);
                        handled = oEvent.ShouldContinue();
                        cancel = oEvent.Cancel;
                    }
                }
            }
        }

        if (cancel) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Writes the HGlobal to dirPath/name unless the item callback skips it. false comes back when
    /// OleHelper.SaveHGlobal fails or when the callback set cancel, even if the write itself
    /// already happened.
    /// </summary>
    static bool SaveHGlobalMedium(IntPtr hGlobal, string dirPath, string name,
                                  ItemCallback itemCallback, ProcessCallback progress) {
        string fullName = System.IO.Path.Combine(dirPath, name);
        bool cancel = false;
        bool handled = true;
        if (itemCallback != null) {
            FileEventArgs oEvent = new FileEventArgs(fullName);
            itemCallback(oEvent);
            handled = oEvent.ShouldContinue();
            cancel = oEvent.Cancel;
        }

        if (handled) {
            if (!OleHelper.SaveHGlobal(hGlobal, fullName, progress)) {
                return false;
            }
        }

        if (cancel) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// With useSourceName, the stream's own name from Stat is reduced to its last path part by
    /// GetEntryFileName, so "..\\x.bin" becomes "x.bin" and the file lands directly in dirPath. An
    /// empty or null name falls back to the given name. The same skip and cancel rules as
    /// SaveHGlobalMedium then apply.
    /// </summary>
    static bool SaveStreamMedium(IntPtr ppstm, string dirPath, string name,
                                 bool useSourceName, ItemCallback itemCallback,
                                 ProcessCallback progress) {
        string streamName = null;
        OleHelper.IStream iStream = (OleHelper.IStream) (System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(ppstm));
        if (useSourceName) {
            OleHelper.OleStreamInfo statstg;
            iStream.Stat(out statstg, 0);
            string nameSrc = statstg.Name;
            if (nameSrc == null || nameSrc.Length == 0) {
                streamName = System.IO.Path.Combine(dirPath, name);
            } else {
                streamName = System.IO.Path.Combine(dirPath, GetEntryFileName(nameSrc, name));
            }
        } else {
            streamName = System.IO.Path.Combine(dirPath, name);
        }

        bool cancel = false;
        bool handled = true;
        if (itemCallback != null) {
            FileEventArgs oEvent = new FileEventArgs(streamName);
            itemCallback(oEvent);
            handled = oEvent.ShouldContinue();
            cancel = oEvent.Cancel;
        }

        if (handled) {
            if (!OleHelper.SaveStream(iStream, streamName, progress)) {
                return false;
            }
        }

        if (cancel) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Mirrors SaveStreamMedium for an IStorage: the optional source name from Stat is reduced by
    /// GetEntryFileName, then OleHelper.SaveStorage writes it unless the item callback skips it.
    /// </summary>
    static bool SaveStorageMedium(IntPtr pUnkForm, string dirPath, string name,
                                  bool useSourceName, ItemCallback itemCallback,
                                  ProcessCallback progress) {
        string storageName = null;
        OleHelper.IStorage storage = (OleHelper.IStorage) (System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(pUnkForm));
        if (useSourceName) {
            OleHelper.OleStreamInfo statstg;
            storage.Stat(out statstg, 0);
            string nameSrc = statstg.Name;
            if (nameSrc == null || nameSrc.Length == 0) {
                storageName = System.IO.Path.Combine(dirPath, name);
            } else {
                storageName = System.IO.Path.Combine(dirPath, GetEntryFileName(nameSrc, name));
            }
        } else {
            storageName = System.IO.Path.Combine(dirPath, name);
        }

        bool cancel = false;
        bool handled = true;
        if (itemCallback != null) {
            FileEventArgs oEvent = new FileEventArgs(storageName);
            itemCallback(oEvent);
            handled = oEvent.ShouldContinue();
            cancel = oEvent.Cancel;
        }

        if (handled) {
            if (!OleHelper.SaveStorage(storage, storageName, progress)) {
                return false;
            }
        }

        if (cancel) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Keeps only the file-name part of nameSrc. For example, "C:\\a\\b.txt" becomes "b.txt". It
    /// falls back to name when that part is empty, as for "dir\\", or when it is "." or "..".
    /// </summary>
    static string GetEntryFileName(string nameSrc, string name) {
        string fileName = System.IO.Path.GetFileName(nameSrc);
        if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..") {
            return name;
        }

        return fileName;
    }

    /// <summary>
    /// Picks the palette writer when the target file name itself equals the Palette format name,
    /// which is the case when TryApply passes the format name as the entry name. Otherwise the
    /// handle is written as a bitmap.
    /// </summary>
    static bool SaveGdiMedium(IntPtr hGlobal, string dirPath, string name,
                              ItemCallback itemCallback, ProcessCallback progress) {
        string fullName = System.IO.Path.Combine(dirPath, name);
        bool cancel = false;
        bool handled = true;
        if (itemCallback != null) {
            FileEventArgs oEvent = new FileEventArgs(fullName);
            itemCallback(oEvent);
            handled = oEvent.ShouldContinue();
            cancel = oEvent.Cancel;
        }

        if (handled) {
            if (DataFormats.Palette.Equals(name)) {
                if (!OleHelper.SavePalette(hGlobal, fullName, progress)) {
                    return false;
                }
            } else {
                if (!OleHelper.SaveBitmap(hGlobal, fullName, progress)) {
                    return false;
                }
            }
        }

        if (cancel) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same skip and cancel rules as SaveHGlobalMedium, with OleHelper.SaveMetafilePict doing the
    /// write.
    /// </summary>
    static bool SaveMetafilePictMedium(IntPtr hGlobal, string dirPath, string name,
                                       ItemCallback itemCallback, ProcessCallback progress) {
        string fullName = System.IO.Path.Combine(dirPath, name);
        bool cancel = false;
        bool handled = true;
        if (itemCallback != null) {
            FileEventArgs oEvent = new FileEventArgs(fullName);
            itemCallback(oEvent);
            handled = oEvent.ShouldContinue();
            cancel = oEvent.Cancel;
        }

        if (handled) {
            if (!OleHelper.SaveMetafilePict(hGlobal, fullName, progress)) {
                return false;
            }
        }

        if (cancel) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same skip and cancel rules as SaveHGlobalMedium, with OleHelper.SaveEnhMetafile doing the
    /// write.
    /// </summary>
    static bool SaveEnhMetafileMedium(IntPtr hGlobal, string dirPath, string name,
                                      ItemCallback itemCallback, ProcessCallback progress) {
        string fullName = System.IO.Path.Combine(dirPath, name);
        bool cancel = false;
        bool handled = true;
        if (itemCallback != null) {
            FileEventArgs oEvent = new FileEventArgs(fullName);
            itemCallback(oEvent);
            handled = oEvent.ShouldContinue();
            cancel = oEvent.Cancel;
        }

        if (handled) {
            if (!OleHelper.SaveEnhMetafile(hGlobal, fullName, progress)) {
                return false;
            }
        }

        if (cancel) {
            return false;
        }

        return true;
    }

    public string[] GetFileNames() {
        return propertyNames;
    }

    /// <summary>
    /// Builds a Hashtable with the Tymed and Aspect of a FormatEtc under the first two
    /// propertyNames keys. Index is added only when it is not -1, and TargetDevice only when it is
    /// a non-zero pointer, so the table holds two to four entries. A null item gives null.
    /// </summary>
    public IDictionary GetProperties(object item) {
        IDictionary result = null;
        if (item != null) {
            OleHelper.FormatEtc dataObj = (OleHelper.FormatEtc) item;
            result = new Hashtable();
            result[StringTable.LookupString(-1936661973)] = dataObj.Tymed;
            result[StringTable.LookupString(-1936369814)] = dataObj.Aspect;
            if (dataObj.Index != -1) {
                result[StringTable.LookupString(-1936661831)] = dataObj.Index;
            }

            IntPtr nulData = System.IntPtr.Zero;
            if (!nulData.Equals(dataObj.TargetDevice)) {
                result[StringTable.LookupString(-1936369793)] = dataObj.TargetDevice;
            }
        }

        return result;
    }

    /// <summary>
    /// Follows the dispose pattern. Only an explicit Dispose, which passes true, releases the COM
    /// data object; both paths set disposed so later calls do nothing.
    /// </summary>
    protected void ReleaseResources(bool disposing) {
        if (!(this.disposed)) {
            if (disposing) {
                this.ReleaseDataObject();
            }

            this.disposed = true;
        }
    }

    /// <summary>
    /// Releases the COM data object through OleHelper and clears the field, which makes the next
    /// GetDataObject call fetch the clipboard again.
    /// </summary>
    protected void ReleaseDataObject() {
        if (this.dataObject != null) {
            OleHelper.ReleaseComObject(this.dataObject, false);
            this.dataObject = null;
        }
    }

    /// <summary>
    /// Drops the cached data object so the next read sees the current clipboard contents.
    /// </summary>
    public void Refresh() {
        this.ReleaseDataObject();
    }

    /// <summary>
    /// Releases the data object, then suppresses the finalizer, whose own call would find disposed
    /// already set.
    /// </summary>
    public void Dispose() {
        this.ReleaseResources(true);
        System.GC.SuppressFinalize(this);
    }

    public override string ToString() {
        return null;
    }

    /// <summary>
    /// The root path is a fixed string from StringTable and is the same for every instance.
    /// </summary>
    public string GetRootPath() {
        return StringTable.LookupString(-1936376289);
    }

    public object GetOwner() {
        return null;
    }

    /// <summary>
    /// Returns a constant 4, the same as the number of keys in propertyNames.
    /// </summary>
    public int GetCount() {
        return 4;
    }
}
