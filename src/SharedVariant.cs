/*
 * Wraps one movable global memory block that holds a typed value in one of four container layouts,
 * and converts between that block and managed values. Each layout ReadValue handles starts with a
 * 16-bit item type code at offset 0. A single value sits at offset 2. A range keeps five 4-byte
 * fields at offsets 2, 6, 10, 14 and 18. An enumeration keeps an Int32 count at 2, a current index
 * at 6, a default index at 10 and its items from 14, while an array keeps the count at 2 and its
 * items from 6. WriteValue allocates the block on first use, locks it, writes by Kind and item
 * type, unlocks it and records the value in Value; ReadValue locks the same block and rebuilds a
 * managed result from the type code stored in it.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout with 2-byte packing places the two Int16 fields back to back ahead of Handle.
/// DataType and Kind are set once in a constructor, and Handle is created lazily by WriteValue and
/// released by Dispose or the finalizer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal sealed class SharedVariant : IDisposable
{
    /// <summary>
    /// Holds the CapabilityCode passed to the constructor, narrowed to 16 bits; WriteValue only
    /// uses it to build the text of its exception message.
    /// </summary>
    public Int16 DataType;
    /// <summary>
    /// SelectionKind narrowed to 16 bits, or -1 from the one-argument constructor; both WriteValue
    /// and ReadValue cast it back to choose the block layout.
    /// </summary>
    public Int16 Kind;
    /// <summary>
    /// Global memory handle, IntPtr.Zero until the first WriteValue and again after ReleaseMemory;
    /// it must be locked before its bytes are touched.
    /// </summary>
    public IntPtr Handle;

    /// <summary>
    /// Set only at the end of WriteValue, after the block is unlocked; ReadValue returns fresh data
    /// from the block and leaves this field alone.
    /// </summary>
    public object Value; // 当填充后存储到此变量

    public SharedVariant(CapabilityCode Item)
    {
        this.DataType = (Int16)Item;
        // With Kind at -1, both WriteValue and ReadValue fall through to their default branch
        // unless SelectionKind defines that value.
        this.Kind = -1;
    }

    public SharedVariant(CapabilityCode Item, SelectionKind Kind)
    {
        this.DataType = (Int16)Item;
        this.Kind = (Int16)Kind;
    }

    ~SharedVariant()
    {
        // Runs only when Dispose was never called, because Dispose suppresses finalization; it
        // still frees the native block.
        Dispose(false);
    }

    /// <summary>
    /// Handle is cleared after the free, so a second call frees nothing.
    /// </summary>
    protected void ReleaseMemory()
    {
        // The zero check makes repeated releases harmless, whether they come from Dispose, the
        // finalizer or both.
        if (this.Handle != IntPtr.Zero)
        {
            NativeMethods.GlobalFree(this.Handle);
            this.Handle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// The disposing flag is not read: both the explicit and finalizer paths only free the native
    /// block, since no managed resource is owned.
    /// </summary>
    private void Dispose(bool disposing)
    {
        ReleaseMemory();
    }

    public void Dispose()
    {
        Dispose(true);
        // Suppressing finalization after the free keeps the finalizer from running ReleaseMemory a
        // second time later.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// All the readers and writers below take a byte offset from the locked pointer; as Int16 it
    /// covers offsets up to 32767.
    /// </summary>
    private static Byte GetByteAt(IntPtr ptr, Int16 byteOffset)
    {
        return Marshal.ReadByte(ptr, byteOffset);
    }

    private static void SetByteAt(IntPtr ptr, Int16 byteOffset, Byte value)
    {
        Marshal.WriteByte(ptr, byteOffset, value);
    }

    private static UInt16 GetUInt16At(IntPtr ptr, Int16 byteOffset)
    {
        // Reads the same two bytes as GetInt16At but reinterprets them, so bytes holding -1 come
        // back as 65535.
        return (UInt16)Marshal.ReadInt16(ptr, byteOffset);
    }

    private static Int16 GetInt16At(IntPtr ptr, Int16 byteOffset)
    {
        return Marshal.ReadInt16(ptr, byteOffset);
    }

    private static void SetInt16At(IntPtr ptr, Int16 byteOffset, Int16 value)
    {
        Marshal.WriteInt16(ptr, byteOffset, value);
    }

    private static UInt32 GetUInt32At(IntPtr ptr, Int16 byteOffset)
    {
        return (UInt32)Marshal.ReadInt32(ptr, byteOffset);
    }

    private static Int32 GetInt32At(IntPtr ptr, Int16 byteOffset)
    {
        return Marshal.ReadInt32(ptr, byteOffset);
    }

    private static void SetInt32At(IntPtr ptr, Int16 byteOffset, Int32 value)
    {
        Marshal.WriteInt32(ptr, byteOffset, value);
    }

    private static Boolean GetBoolAt(IntPtr ptr, Int16 byteOffset)
    {
        // Only a byte equal to 1 counts as true; 0, 2 or 255 all read as false, and any byte after
        // the first is ignored.
        if (Marshal.ReadByte(ptr, byteOffset) == 1)
            return true;
        else
            return false;
    }

    private static void SetBoolAt(IntPtr ptr, Int16 byteOffset, Boolean val)
    {
        // Writes a single byte of 1 or 0 and leaves the bytes after it as they were.
        if (val)
            Marshal.WriteByte(ptr, byteOffset, (Byte)(1));
        else
            Marshal.WriteByte(ptr, byteOffset, (Byte)(0));
    }

    private static Single GetFix32At(IntPtr ptr, Int16 byteOffset)
    {
        // Reads a signed 16-bit X at the offset and an unsigned 16-bit Y two bytes further on,
        // then lets Point16.GetValue combine them into a Single.
        Point16 fix32 = new Point16();
        fix32.X = Marshal.ReadInt16(ptr, byteOffset);
        fix32.Y = (UInt16)Marshal.ReadInt16(ptr, byteOffset + 2);
        return fix32.GetValue();
    }

    private static void SetTW_FIX32At(IntPtr ptr, Int16 byteOffset, Single val)
    {
        // Mirror of GetFix32At: Point16 splits the Single into X and Y, and Y is cast to Int16
        // only to reuse WriteInt16, which keeps its bit pattern (Y of 0x8000 is written as -32768,
        // the same two bytes).
        Point16 fix32 = new Point16();
        fix32.SetFromValue(val);
        Marshal.WriteInt16(ptr, byteOffset, fix32.X);
        Marshal.WriteInt16(ptr, byteOffset + 2, (Int16)fix32.Y);
    }

    private static PointQuad GetFrameAt(IntPtr ptr, Int16 byteOffset)
    {
        PointQuad Frame = new PointQuad();
        // PointQuad fills itself from the pointer; enumeration and array code treat each one as 16
        // bytes wide when stepping through items.
        Frame.GetFromPtrAt(ptr, byteOffset);
        return Frame;
    }

    private static void SetFrameAt(IntPtr ptr, Int16 byteOffset, PointQuad val)
    {
        val.SetInPtrAt(ptr, byteOffset);
    }

    private static String GetStringAt(IntPtr ptr, Int16 byteOffset)
    {
        // Reads ANSI bytes from the offset up to the first zero byte, so the zero padding written
        // by SetStringAt is dropped and the result can be shorter than the field.
        return Marshal.PtrToStringAnsi(new IntPtr(ptr.ToInt64() + byteOffset));
    }

    /// <summary>
    /// The bytes a string item of a list takes: its width plus padding. 1026 is used when the type
    /// is none of the narrower widths.
    /// </summary>
    private static Int16 GetStringItemSize(DataTypeCode lenByteOrWord)
    {
        // Example: Str32 gives 34, so item 2 of a Str32 enumeration starts at 14 + 2 * 34 = 82;
        // Str64 gives 68, putting its item 2 at 14 + 2 * 68 = 150.
        switch (lenByteOrWord)
        {
            case DataTypeCode.Str32:
                return 32 + 2;
            case DataTypeCode.Str64:
                return 64 + 4;
            case DataTypeCode.Str128:
                return 128 + 2;
            case DataTypeCode.Str255:
                return 255 + 1;
            case DataTypeCode.Str512:
                return 512 + 2;
            default:
                return 1024 + 2;
        }
    }

    private static void SetStringAt(IntPtr ptr, Int16 byteOffset, String val, int MaxLength)
    {
        // A null val throws NullReferenceException here, before anything is written to the block.
        if (val.Length > MaxLength)
            val = val.Substring(0, MaxLength); // 截取指定长度的字符串
        // After truncation and padding the text is exactly MaxLength + 1 characters long, so the
        // last byte written is always a zero terminator.
        val = val.PadRight(MaxLength + 1, '\0'); // 填充指定长度，不足部分用'\0'填充

        // Each character is cast to a byte, which keeps only its low 8 bits. Example: "abc" with
        // MaxLength 32 writes a, b, c and then 30 zero bytes, 33 bytes in all.
        for (int i = 0; i < MaxLength + 1; i++)
        {
            Marshal.WriteByte(ptr, byteOffset+i,(byte)val[i]);
        }
    }

    public void WriteValue(DataTypeCode ItemType, Object val)
    {
        // The container layout comes from Kind, fixed at construction, while ItemType chooses the
        // encoding inside that layout.
        SelectionKind localType = (SelectionKind)this.Kind;
        SelectionKind lclType = localType;
        if (this.Handle == IntPtr.Zero)
        {
            // On the first write this allocates 1028 bytes with GMEM_MOVEABLE and GMEM_ZEROINIT,
            // so unwritten fields read back as zero; later writes reuse and overwrite the same
            // block.
            this.Handle = NativeMethods.GlobalAlloc( 0x0002 | 0x0040, 1028 );
        }
        IntPtr ptrLocked = IntPtr.Zero;
        try
        {
            // A movable block must be locked to get a usable address; the finally below unlocks it
            // on every path, including thrown exceptions.
            ptrLocked = NativeMethods.GlobalLock(this.Handle);
            IntPtr ptr = ptrLocked;
            switch (lclType)
            {
                case SelectionKind.One:
                    {
                        switch (ItemType)
                        {
                            case DataTypeCode.Int16:
                                // Writes the item type code at offset 0 and the value at offset 2;
                                // ReadValue later switches on this code to decide how to read
                                // offset 2.
                                Marshal.WriteInt16(ptr, 0, 1);  // ItemType
                                // The 16-bit types are also written as a 4-byte Int32, so the two
                                // bytes after the value are overwritten as well. Convert.ToInt32
                                // throws OverflowException for a UInt32 above Int32.MaxValue, such
                                // as 3000000000.
                                Marshal.WriteInt32(ptr, 2, Convert.ToInt32(val));
                                break;
                            case DataTypeCode.Int32:
                                Marshal.WriteInt16(ptr, 0, 2);  // ItemType
                                Marshal.WriteInt32(ptr, 2, Convert.ToInt32(val));
                                break;
                            case DataTypeCode.UInt16:
                                Marshal.WriteInt16(ptr, 0, 4);  // ItemType
                                Marshal.WriteInt32(ptr, 2, Convert.ToInt32(val));
                                break;
                            case DataTypeCode.UInt32:
                                Marshal.WriteInt16(ptr, 0, 5);  // ItemType
                                Marshal.WriteInt32(ptr, 2, Convert.ToInt32(val));
                                break;
                            case DataTypeCode.Bool:
                                Marshal.WriteInt16(ptr, 0, 6);  // ItemType
                                // An unboxing cast, so val must be a boxed bool; any other type
                                // throws InvalidCastException.
                                if ((bool)val)
                                {
                                    Marshal.WriteInt32(ptr, 2, 1);  // Value
                                }
                                else
                                {
                                    Marshal.WriteInt32(ptr, 2, 0);  // Value
                                }
                                break;
                            case DataTypeCode.Fix32:
                                Marshal.WriteInt16(ptr, 0, 7);  // ItemType
                                Point16 fix32 = new Point16();
                                fix32.SetFromValue(Convert.ToSingle(val));
                                // X goes at offset 2 and Y at offset 4, the same positions
                                // GetFix32At reads for a single value.
                                Marshal.WriteInt16(ptr, 2, fix32.X);
                                Marshal.WriteInt16(ptr, 4, (Int16)fix32.Y);
                                break;
                            case DataTypeCode.Frame:
                                Marshal.WriteInt16(ptr, 0, 8);  // ItemType
                                SetFrameAt(ptr, 2, (PointQuad)val);
                                break;
                            case DataTypeCode.Str32:
                                Marshal.WriteInt16(ptr, 0, 9);  // ItemType
                                // At offset 2 the longest field, Str1024, takes 1025 bytes and
                                // ends at offset 1026, inside the 1028-byte block.
                                SetStringAt(ptr, 2, (String)val, 32);
                                break;
                            case DataTypeCode.Str64:
                                Marshal.WriteInt16(ptr, 0, 10);  // ItemType
                                SetStringAt(ptr, 2, (String)val, 64);
                                break;
                            case DataTypeCode.Str128:
                                Marshal.WriteInt16(ptr, 0, 11);  // ItemType
                                SetStringAt(ptr, 2, (String)val, 128);
                                break;
                            case DataTypeCode.Str255:
                                Marshal.WriteInt16(ptr, 0, 12);  // ItemType
                                SetStringAt(ptr, 2, (String)val, 255);
                                break;
                            case DataTypeCode.Str1024:
                                Marshal.WriteInt16(ptr, 0, 13);  // ItemType
                                SetStringAt(ptr, 2, (String)val, 1024);
                                break;
                            case DataTypeCode.Str512:
                                Marshal.WriteInt16(ptr, 0, 14);  // ItemType
                                SetStringAt(ptr, 2, (String)val, 512);
                                break;
                            // An unlisted ItemType writes nothing, yet execution still reaches the
                            // assignment to Value after the unlock.
                            default:
                                break;
                        }
                        break;

                    }

                case SelectionKind.Range:
                    {
                        switch (ItemType)
                        {
                            case DataTypeCode.UInt8:
                            case DataTypeCode.Int8:
                                // Only the field at offset 18 is written; the type code at offset
                                // 0 and the other four range fields stay as they already are in
                                // the block. ReadValue hands offset 18 to SetFirst.
                                SetByteAt(ptr, 18, Convert.ToByte(val));
                                break;
                            case DataTypeCode.Int16:
                            case DataTypeCode.UInt16:
                                // Convert.ToInt16 throws OverflowException for values outside
                                // -32768 to 32767, so a UInt16 above 32767 cannot be written here.
                                SetInt16At(ptr, 18, Convert.ToInt16(val));
                                break;
                            case DataTypeCode.Int32:
                            case DataTypeCode.UInt32:
                                SetInt32At(ptr, 18, Convert.ToInt32(val));
                                break;
                            case DataTypeCode.Bool:
                                // Unlike the single-value branch, this unboxes val as Int16, so a
                                // boxed bool or Int32 throws InvalidCastException; only 1 becomes
                                // true.
                                if ((Int16)val == 1)
                                    SetBoolAt(ptr, 18, true);
                                else
                                    SetBoolAt(ptr, 18, false);
                                break;
                            case DataTypeCode.Fix32:
                                SetTW_FIX32At(ptr, 18, Convert.ToSingle(val));
                                break;
                            case DataTypeCode.Frame:
                                SetFrameAt(ptr, 18,(PointQuad) val);
                                break;
                            case DataTypeCode.Str32:
                                SetStringAt(ptr, 18, Convert.ToString(val), 32);
                                break;
                            case DataTypeCode.Str64:
                                SetStringAt(ptr, 18, Convert.ToString(val), 64);
                                break;
                            case DataTypeCode.Str128:
                                SetStringAt(ptr, 18, Convert.ToString(val), 128);
                                break;
                            case DataTypeCode.Str255:
                                SetStringAt(ptr, 18, Convert.ToString(val), 255);
                                break;
                            case DataTypeCode.Str1024:
                                SetStringAt(ptr, 18, Convert.ToString(val), 1024);
                                break;
                            case DataTypeCode.Str512:
                                SetStringAt(ptr, 18, Convert.ToString(val), 512);
                                break;
                            default:
                                // StringTable.LookupString supplies the message text; the
                                // exception is thrown while locked, and the finally still unlocks.
                                throw new NotImplementedException(StringTable.LookupString(-1936328969));
                        }
                        break;

                    }


                case SelectionKind.Array:
                    // Leaves the block untouched; only Value is updated afterwards.
                    break;
                case SelectionKind.Enum:
                    {
                        // The item count is taken from the block, so the enumeration list must
                        // already be there; WriteValue only rewrites the type code and the current
                        // index.
                        int NumItems = GetInt32At(ptr, 2); //NumItems
                        switch (ItemType)
                        {
                            case DataTypeCode.Int16:
                            case DataTypeCode.UInt16:
                                {
                                    if (ItemType == DataTypeCode.Int16)
                                        Marshal.WriteInt16(ptr, 0, 1);
                                    else
                                        Marshal.WriteInt16(ptr, 0, 4);
                                    // Items are 2 bytes apart starting at offset 14. The first
                                    // match has its index written as an Int32 at offset 6, the
                                    // current index ReadValue reports; with no match, offset 6
                                    // keeps its earlier value.
                                    for (int i = 0; i < NumItems; i++)
                                        if (GetInt16At(ptr, (Int16)(14 + i * 2)) == (ItemType == DataTypeCode.Int16 ? Convert.ToInt16(val) : (Int16)Convert.ToUInt16(val)))
                                        {
                                            Marshal.WriteInt32(ptr, 6, (Int16)i);
                                            break;
                                        }
                                }
                                break;

                            case DataTypeCode.Int32:
                            case DataTypeCode.UInt32:
                                {
                                    // Writes the DataTypeCode value itself as the header. Example:
                                    // items 100, 200 and 300 sit at offsets 14, 18 and 22; val 200
                                    // matches at i = 1, so 1 is written at offset 6.
                                    Marshal.WriteInt16(ptr, 0, (Int16)ItemType);
                                    for (int i = 0; i < NumItems; i++)
                                        if ((Int32)GetInt32At(ptr, (Int16)(14 + i * 4)) == Convert.ToInt32(val))
                                        {
                                            Marshal.WriteInt32(ptr, 6, (Int16)i);
                                            break;
                                        }
                                }
                                break;

                            case DataTypeCode.Bool:
                                {
                                    Marshal.WriteInt16(ptr, 0, 6);
                                    for (int i = 0; i < NumItems; i++)
                                        if ((Boolean)GetBoolAt(ptr, (Int16)(14 + i * 2)) == Convert.ToBoolean(val))
                                        {
                                            Marshal.WriteInt32(ptr, 6, (Int16)i);
                                            break;
                                        }
                                }
                                break;

                            case DataTypeCode.Fix32:
                                {
                                    Marshal.WriteInt16(ptr, 0, 7);
                                    for (int i = 0; i < NumItems; i++)
                                        if ((Double)GetFix32At(ptr, (Int16)(14 + i * 4)) == Convert.ToDouble(val))
                                        {
                                            Marshal.WriteInt32(ptr, 6, (Int16)i);
                                            break;
                                        }
                                }
                                break;

                            case DataTypeCode.Frame:
                                {
                                    Marshal.WriteInt16(ptr, 0, 8);
                                    for (int i = 0; i < NumItems; i++)
                                        if (GetFrameAt(ptr, (Int16)(14 + i * 16)) == (PointQuad)val)
                                        {
                                            Marshal.WriteInt32(ptr, 6, (Int16)i);
                                            break;
                                        }
                                }
                                break;

                            case DataTypeCode.Str32:
                            case DataTypeCode.Str64:
                            case DataTypeCode.Str128:
                            case DataTypeCode.Str255:
                            case DataTypeCode.Str1024:
                            case DataTypeCode.Str512:
                                {
                                    // Despite its name this holds a byte stride per item, the same
                                    // widths GetStringItemSize returns for each string type.
                                    Int16 charsPerString = 0;
                                    if (ItemType == DataTypeCode.Str32)
                                    {
                                        Marshal.WriteInt16(ptr, 0, 9);
                                        charsPerString = 32 + 2;
                                    }
                                    else if (ItemType == DataTypeCode.Str64)
                                    {
                                        Marshal.WriteInt16(ptr, 0, 10);
                                        charsPerString = 64 + 4;
                                    }
                                    else if (ItemType == DataTypeCode.Str128)
                                    {
                                        Marshal.WriteInt16(ptr, 0, 11);
                                        charsPerString = 128 + 2;
                                    }
                                    else if (ItemType == DataTypeCode.Str255)
                                    {
                                        Marshal.WriteInt16(ptr, 0, 12);
                                        charsPerString = 255 + 1;
                                    }
                                    else if (ItemType == DataTypeCode.Str512)
                                    {
                                        Marshal.WriteInt16(ptr, 0, 14);
                                        charsPerString = 512 + 2;
                                    }
                                    else
                                    {
                                        Marshal.WriteInt16(ptr, 0, 13);
                                        charsPerString = 1024 + 2;
                                    }

                                    for (int i = 0; i < NumItems; i++)
                                        if ((String)GetStringAt(ptr, (Int16)(14 + i * charsPerString)) == Convert.ToString(val))
                                        {
                                            Marshal.WriteInt32(ptr, 6, (Int16)i);
                                            break;
                                        }
                                }
                                break;
                            case DataTypeCode.UInt8:
                            case DataTypeCode.Int8:
                                {
                                    if ((UInt16)ItemType == 0)
                                        Marshal.WriteInt16(ptr, 0, 0);
                                    else
                                        Marshal.WriteInt16(ptr, 0, 3);
                                    // Byte items are packed one per byte from offset 14.
                                    for (int i = 0; i < NumItems; i++)
                                        if ((Byte)GetByteAt(ptr, (Int16)(14 + i)) == Convert.ToByte(val))
                                        {
                                            Marshal.WriteInt32(ptr, 6, (Int16)i);
                                            break;
                                        }
                                }
                                break;
                            default:
                                throw new NotImplementedException(StringTable.LookupString(-1936328969));
                        }
                        break;

                    }
                default:
                    // Reached for Array is not, but any Kind outside the four cases, including -1,
                    // lands here; the message is formatted with the item type, the container kind
                    // and the capability code.
                    throw new NotImplementedException(string.Format(StringTable.LookupString(-1936329080), ItemType, localType, (CapabilityCode)this.DataType));
            }

        }
        finally
        {
            NativeMethods.GlobalUnlock(this.Handle);
        }
        // Skipped whenever an exception was thrown above, so Value changes only after a write that
        // completed.
        this.Value = val;
    }

    public Object ReadValue()
    {
        SelectionKind ContainerType = (SelectionKind)this.Kind;
        object vardata = null;
        try
        {
            // Locks the same block WriteValue fills; the finally unlocks it on every path.
            IntPtr ctrHandle = NativeMethods.GlobalLock(this.Handle);
            IntPtr ptrLocked = ctrHandle;
            switch (ContainerType)
            {
                case SelectionKind.Enum:
                    {
                        object[] valDataEnumMulti;
                        // A negative count makes the array allocations below throw
                        // OverflowException; a count of zero gives an empty item list.
                        int NumItems = GetInt32At(ptrLocked, 2);
                        // The item type is taken from the block header rather than from a
                        // parameter, so it reflects the last code written there.
                        DataTypeCode ItemType = (DataTypeCode)(UInt16)Marshal.ReadInt16(ptrLocked, 0);
                        switch (ItemType)
                        {
                            case DataTypeCode.Int16:
                            case DataTypeCode.UInt16:
                                {
                                    ValueArray enumerationContainer = new ValueArray();
                                    valDataEnumMulti = new object[NumItems];
                                    for (int i = 0; i < NumItems; i++)
                                        valDataEnumMulti[i] = GetInt16At(ptrLocked, (Int16)(14 + i * 2));

                                    enumerationContainer.SetItems(valDataEnumMulti);
                                    // Offset 6 holds the current index, which WriteValue's
                                    // enumeration branch updates, and offset 10 holds the default
                                    // index, which WriteValue never writes.
                                    enumerationContainer.SetCurrentIndex(GetInt32At(ptrLocked, 6));
                                    enumerationContainer.SetDefaultIndex(GetInt32At(ptrLocked, 10));
                                    vardata =  enumerationContainer;
                                    break;
                                }
                            case DataTypeCode.Int32:
                            case DataTypeCode.UInt32:
                                {
                                    ValueArray enumerationContainer = new ValueArray();
                                    valDataEnumMulti = new object[NumItems];
                                    for (int i = 0; i < NumItems; i++)
                                        valDataEnumMulti[i] = GetInt32At(ptrLocked, (Int16)(14 + i * 4));
                                    enumerationContainer.SetItems(valDataEnumMulti);
                                    enumerationContainer.SetCurrentIndex(GetInt32At(ptrLocked, 6));
                                    enumerationContainer.SetDefaultIndex(GetInt32At(ptrLocked, 10));
                                    vardata = enumerationContainer;
                                    break;
                                }
                            case DataTypeCode.UInt8:
                                throw new NotImplementedException(StringTable.LookupString(-1936328969));
                            case DataTypeCode.Bool:
                                {
                                    ValueArray enumerationContainer = new ValueArray();
                                    valDataEnumMulti = new object[NumItems];
                                    for (int i = 0; i < NumItems; i++)
                                        valDataEnumMulti[i] = GetBoolAt(ptrLocked, (Int16)(14 + i * 2));
                                    enumerationContainer.SetItems(valDataEnumMulti);
                                    enumerationContainer.SetCurrentIndex(GetInt32At(ptrLocked, 6));
                                    enumerationContainer.SetDefaultIndex(GetInt32At(ptrLocked, 10));
                                    vardata = enumerationContainer;
                                }
                                break;
                            case DataTypeCode.Fix32:
                                {
                                    ValueArray enumerationContainer = new ValueArray();
                                    valDataEnumMulti = new object[NumItems];
                                    for (int i = 0; i < NumItems; i++)
                                        valDataEnumMulti[i] = GetFix32At(ptrLocked, (Int16)(14 + i * 4));
                                    enumerationContainer.SetItems(valDataEnumMulti);
                                    enumerationContainer.SetCurrentIndex(GetInt32At(ptrLocked, 6));
                                    enumerationContainer.SetDefaultIndex(GetInt32At(ptrLocked, 10));
                                    vardata = enumerationContainer;
                                    break;
                                }
                            case DataTypeCode.Frame:
                                {
                                    ValueArray enumerationContainer = new ValueArray();
                                    valDataEnumMulti = new object[NumItems];
                                    for (int i = 0; i < NumItems; i++)
                                        valDataEnumMulti[i] = GetFrameAt(ptrLocked, (Int16)(14 + i * 16));
                                    enumerationContainer.SetItems(valDataEnumMulti);
                                    enumerationContainer.SetCurrentIndex(GetInt32At(ptrLocked, 6));
                                    enumerationContainer.SetDefaultIndex(GetInt32At(ptrLocked, 10));
                                    vardata = enumerationContainer;
                                    break;
                                }
                            case DataTypeCode.Str32:
                            case DataTypeCode.Str64:
                                {
                                    ValueArray enumerationContainer = new ValueArray();
                                    // Only Str32 and Str64 enumerations are read here. Str64
                                    // items, for example, are 68 bytes apart, so item 1 starts at
                                    // offset 82.
                                    Int16 offsetInBytes = GetStringItemSize(ItemType);

                                    String[] valDataEnumString = new string[NumItems];
                                    for (int i = 0; i < NumItems; i++)
                                      valDataEnumString[i] = GetStringAt(ptrLocked, (Int16)(14 + i * offsetInBytes));
                                    enumerationContainer.SetItems(valDataEnumString);
                                    enumerationContainer.SetCurrentIndex(GetInt32At(ptrLocked, 6));
                                    enumerationContainer.SetDefaultIndex(GetInt32At(ptrLocked, 10));
                                    vardata = enumerationContainer;
                                    break;
                                }
                            default:
                                throw new NotImplementedException(StringTable.LookupString(-1936328969));
                        }
                    }
                    break;
                case SelectionKind.One:
                    // A single value always starts at offset 2, after the 16-bit type code.
                    switch ((DataTypeCode)(UInt16)Marshal.ReadInt16(ptrLocked, 0))
                    {
                        case DataTypeCode.UInt8:
                        case DataTypeCode.Int8:
                            vardata = GetByteAt(ptrLocked, 2);
                            break;
                        case DataTypeCode.Int16:
                            vardata = GetInt16At(ptrLocked, 2);
                            break;
                        case DataTypeCode.Int32:
                            vardata = GetInt32At(ptrLocked, 2);
                            break;
                        case DataTypeCode.UInt16:
                            vardata = GetUInt16At(ptrLocked, 2);
                            break;
                        case DataTypeCode.UInt32:
                            vardata = GetUInt32At(ptrLocked, 2);
                            break;
                        case DataTypeCode.Bool:
                            vardata = GetBoolAt(ptrLocked, 2);
                            break;
                        case DataTypeCode.Fix32:
                            vardata = GetFix32At(ptrLocked, 2);
                            break;
                        case DataTypeCode.Frame:
                            vardata = GetFrameAt(ptrLocked, 2);
                            break;
                        case DataTypeCode.Str32:
                        case DataTypeCode.Str64:
                        case DataTypeCode.Str128:
                        case DataTypeCode.Str255:
                        case DataTypeCode.Str1024:
                        case DataTypeCode.Str512:
                            // Every string width reads the same way, up to the first zero byte, so
                            // the declared width only limits what WriteValue stores.
                            vardata = GetStringAt(ptrLocked, 2);
                            break;
                        case DataTypeCode.Null:
                            // A Null type code gives a null result with no exception.
                            vardata = null;
                            break;
                        default:
                            throw new NotImplementedException(StringTable.LookupString(-1936328969));
                    }
                    break;

                case SelectionKind.Range:

                    // Each range field occupies a 4-byte slot; 16-bit types read only the first
                    // two bytes of each.
                    switch ((DataTypeCode)(UInt16)Marshal.ReadInt16(ptrLocked, 0))
                    {
                        case DataTypeCode.Int16:
                        case DataTypeCode.UInt16:
                            SlotHolder rangeContainerintTInt16 = new SlotHolder();
                            // The five slots map in this order: offset 2 to SetFourth, 6 to
                            // SetThird, 10 to SetFifth, 14 to SetSecond and 18 to SetFirst, so the
                            // field WriteValue writes at offset 18 surfaces through SetFirst.
                            rangeContainerintTInt16.SetFourth(GetInt16At(ptrLocked, 2));
                            rangeContainerintTInt16.SetThird(GetInt16At(ptrLocked, 6));
                            rangeContainerintTInt16.SetFifth(GetInt16At(ptrLocked, 10));
                            rangeContainerintTInt16.SetSecond(GetInt16At(ptrLocked, 14));
                            rangeContainerintTInt16.SetFirst(GetInt16At(ptrLocked, 18));
                            vardata = rangeContainerintTInt16;
                            break;
                        case DataTypeCode.Int32:
                        case DataTypeCode.UInt32:
                            SlotHolder rangeContainerintTInt32 = new SlotHolder();
                            rangeContainerintTInt32.SetFourth(GetInt32At(ptrLocked, 2));
                            rangeContainerintTInt32.SetThird(GetInt32At(ptrLocked, 6));
                            rangeContainerintTInt32.SetFifth(GetInt32At(ptrLocked, 10));
                            rangeContainerintTInt32.SetSecond(GetInt32At(ptrLocked, 14));
                            rangeContainerintTInt32.SetFirst(GetInt32At(ptrLocked, 18));
                            vardata = rangeContainerintTInt32;
                            break;
                        case DataTypeCode.UInt8:
                        case DataTypeCode.Bool:
                            // Byte and boolean ranges raise an exception with their own message.
                            throw new NotImplementedException(StringTable.LookupString(-1936328877));
                        case DataTypeCode.Fix32:
                            SlotHolder rangeContainerintTFix32 = new SlotHolder();
                            rangeContainerintTFix32.SetFourth(GetFix32At(ptrLocked, 2));
                            rangeContainerintTFix32.SetThird(GetFix32At(ptrLocked, 6));
                            rangeContainerintTFix32.SetFifth(GetFix32At(ptrLocked, 10));
                            rangeContainerintTFix32.SetSecond(GetFix32At(ptrLocked, 14));
                            rangeContainerintTFix32.SetFirst(GetFix32At(ptrLocked, 18));
                            vardata = rangeContainerintTFix32;
                            break;
                        case DataTypeCode.Null:
                            vardata = null;
                            break;
                        default:
                            throw new NotImplementedException(StringTable.LookupString(-1936328877));
                    }
                    break;

                case SelectionKind.Array:
                    // Arrays have no current or default index, so items start at offset 6,
                    // straight after the Int32 count at 2.
                    switch ((DataTypeCode)(UInt16)Marshal.ReadInt16(ptrLocked, 0))
                    {
                        case DataTypeCode.UInt8:
                        case DataTypeCode.Int8:
                            {
                                int NumItems = GetInt32At(ptrLocked, 2);
                                object[] valDataArrayByte = new object[NumItems];
                                for (int i = 0; i < NumItems; i++)
                                    valDataArrayByte[i] = GetByteAt(ptrLocked, (Int16)(6 + i));
                                vardata = valDataArrayByte;
                            }
                            break;
                        case DataTypeCode.Int16:
                            {
                                int NumItems = GetInt32At(ptrLocked, 2);
                                object[] valDataArrayInt16 = new object[NumItems];
                                for (int i = 0; i < NumItems; i++)
                                    valDataArrayInt16[i] = GetInt16At(ptrLocked, (Int16)(6 + i * 2));
                                vardata = valDataArrayInt16;
                                break;
                            }
                        case DataTypeCode.Int32:
                        case DataTypeCode.UInt32:
                            {
                                int NumItems = GetInt32At(ptrLocked, 2);
                                object[] valDataArrayInt32 = new object[NumItems];
                                for (int i = 0; i < NumItems; i++)
                                    valDataArrayInt32[i] = GetInt32At(ptrLocked, (Int16)(6 + i * 4));
                                vardata = valDataArrayInt32;
                                break;
                            }
                        case DataTypeCode.UInt16:
                            {
                                int NumItems = GetInt32At(ptrLocked, 2);
                                object[] valDataArrayUInt16 = new object[NumItems];
                                for (int i = 0; i < NumItems; i++)
                                    valDataArrayUInt16[i] = GetUInt16At(ptrLocked, (Int16)(6 + i * 2));
                                vardata = valDataArrayUInt16;
                                break;
                            }
                        case DataTypeCode.Bool:
                            {
                                int NumItems = GetInt32At(ptrLocked, 2);
                                object[] valDataArrayBool = new object[NumItems];
                                for (int i = 0; i < NumItems; i++)
                                    valDataArrayBool[i] = GetBoolAt(ptrLocked, (Int16)(6 + i * 2));
                                vardata = valDataArrayBool;
                                break;
                            }
                        case DataTypeCode.Fix32:
                            {
                                int NumItems = GetInt32At(ptrLocked, 2);
                                object[] valDataArrayFix32 = new object[NumItems];
                                for (int i = 0; i < NumItems; i++)
                                    valDataArrayFix32[i] = GetFix32At(ptrLocked, (Int16)(6 + i * 4));
                                vardata = valDataArrayFix32;
                                break;
                            }
                        case DataTypeCode.Frame:
                            {
                                int NumItems = GetInt32At(ptrLocked, 2);
                                object[] valDataArrayFrame = new object[NumItems];
                                for (int i = 0; i < NumItems; i++)
                                    valDataArrayFrame[i] = GetFrameAt(ptrLocked, (Int16)(6 + i * 16));
                                vardata = valDataArrayFrame;
                                break;
                            }
                        case DataTypeCode.Str32:
                        case DataTypeCode.Str64:
                        case DataTypeCode.Str128:
                        case DataTypeCode.Str255:
                        case DataTypeCode.Str1024:
                        case DataTypeCode.Str512:
                            {
                                int NumItems = GetInt32At(ptrLocked, 2);
                                // The stride comes from the header's own type code. Example: Str32
                                // items are 34 bytes apart, so item 1 starts at 6 + 34 = 40.
                                Int16 offsetInBytes = GetStringItemSize((DataTypeCode)(UInt16)Marshal.ReadInt16(ptrLocked, 0));
                                String[] valDataArrayString = new string[NumItems];
                                for (int i = 0; i < NumItems; i++)
                                    valDataArrayString[i] = GetStringAt(ptrLocked, (Int16)(6 + i * offsetInBytes));
                                vardata = valDataArrayString;
                                break;
                            }
                        default:
                            throw new NotImplementedException(StringTable.LookupString(-1936328969));
                    }
                    break;
                default:
                    // Any Kind outside the four layouts, such as -1, throws here, and the finally
                    // still unlocks the block.
                    throw new NotImplementedException(StringTable.LookupString(-1936328948));
            }

        }
        finally
        {
            // Balances the GlobalLock at the start of the try, including when a read throws.
            NativeMethods.GlobalUnlock(this.Handle);
        }
        return vardata;
    }
}
