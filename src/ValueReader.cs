/*
 * Decodes a tagged binary value stream in which each value starts with a one-byte TValueType tag
 * followed by a little-endian payload. Bytes come from the stream in chunks into an inherited
 * buffer: bufferLength is the read cursor within it and bufferPosition marks the end of valid
 * data, so bufferPosition - bufferLength is the count of unread bytes. EnsureBuffer and FillBuffer
 * refill that buffer, the ReadRaw methods decode fixed-width payloads, and the typed readers
 * dispatch on the tag. Peeking reads a tag and then steps the cursor back by one byte, and the
 * Skip methods walk over whole values, lists and nested item trees without decoding them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using ZenviNex.Vcl;

internal sealed class ValueReader : StreamBufferBase, IDisposable
{
	/// <summary>
	/// Set once the first Dispose call has run, so later calls return early and the stream is
	/// sought at most once.
	/// </summary>
	private bool disposed;
	public ValueReader(Stream stream, int bufferSize) : base(stream, bufferSize)
	{
	}
	~ValueReader()
	{
		// The finalizer passes false, so it never touches the stream.
		Dispose(false);
	}
	/// <summary>
	/// Skips list elements one by one until a vaNull tag is peeked, then consumes that terminator.
	/// </summary>
	private static void SkipList(ValueReader reader)
	{
		while (!reader.PeekNull())
		{
			reader.SkipValue();
		}
		reader.ExpectListEnd();
	}
	private static void SkipSizedData(ValueReader reader, int itemSize)
	{
		int length;
		reader.ReadRawInt32(out length, 4);
		// Rejects negative lengths and any length whose byte count would overflow int. For
		// example, with itemSize 2 the largest length accepted is int.MaxValue / 2.
		if (length < 0 || length > int.MaxValue / itemSize)
		{
			throw new ArgumentOutOfRangeException();
		}
		reader.SkipBytes(length * itemSize);
	}
	/// <summary>
	/// Each collection item may begin with an optional value whose tag lies from vaInt8 up to but
	/// not including vaExtended. After that value, one more byte is skipped, followed by name/value
	/// properties up to a vaNull, and the closing terminator. The loop repeats until the outer
	/// vaNull.
	/// </summary>
	private static void SkipCollection(ValueReader reader)
	{
		while (!reader.PeekNull())
		{
			TValueType valueType = reader.PeekValueType();
			if (valueType >= TValueType.vaInt8 && valueType < TValueType.vaExtended)
			{
				reader.SkipValue();
			}
			reader.SkipBytes(1);
			while (!reader.PeekNull())
			{
				reader.SkipString();
			}
			reader.ExpectListEnd();
		}
		reader.ExpectListEnd();
	}
	public void ExpectValue(TValueType expected)
	{
		TValueType actual = ReadValueType();
		if (actual == expected)
		{
			return;
		}
		// Stepping back one byte lets SkipValue re-read the tag, so the whole unexpected value is
		// consumed before the exception is thrown.
		bufferLength--;
		SkipValue();
		throw new ArgumentOutOfRangeException();
	}
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	private void Dispose(bool disposing)
	{
		if (this.disposed)
		{
			return;
		}
		if (disposing)
		{
			// bufferLength - bufferPosition is minus the number of unread bytes, so the stream
			// moves back to the logical read position. This seek happens only on an explicit
			// Dispose.
			stream.Seek((long)(bufferLength - bufferPosition), SeekOrigin.Current);
		}
		this.disposed = true;
	}
	public bool PeekNull()
	{
		// Peeks only: the tag is read and the cursor is then moved back one byte.
		bool result = ReadValueType() == TValueType.vaNull;
		bufferLength--;
		return result;
	}
	internal void EnsureBuffer(int count)
	{
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		// Unread bytes, from the cursor up to the end of valid data.
		int available = bufferPosition - bufferLength;
		if (available < count)
		{
			// On seekable streams, a request that the remaining stream cannot satisfy fails before
			// any read takes place.
			if (stream.CanSeek && (long)(count - available) > stream.Length - stream.Position)
			{
				throw new ArgumentOutOfRangeException();
			}
			// Passes the unread byte count so those bytes are kept at the start of the buffer,
			// then more data is read after them.
			FillBuffer(available, true);
			byte[] current = buffer;
			// If the buffer is smaller than the request, a larger array is allocated with the old
			// bytes copied into it, and the space after bufferPosition is filled.
			if ((current != null ? current.Length : 0) < count)
			{
				byte[] grown = new byte[count];
				if (current != null)
				{
					Array.Copy(current, grown, Math.Min(current.Length, count));
				}
				buffer = grown;
				FillBuffer(bufferPosition, false);
			}
			// Still short after refilling means the stream ran out.
			if (bufferPosition - bufferLength < count)
			{
				throw new ArgumentOutOfRangeException();
			}
		}
	}
	public override void Flush()
	{
		// Moves the stream to the logical read position and discards the buffer, so the next read
		// refills it from there.
		stream.Position = GetPosition();
		bufferLength = 0;
		bufferPosition = 0;
	}
	internal int CalculatePosition()
	{
		int streamPosition = (int)stream.Position;
		// Stream position minus unread buffered bytes. For example, with the stream at 4096, 4096
		// valid bytes and the cursor at 100, the result is 4096 - 3996 = 100.
		return streamPosition - (bufferPosition - bufferLength);
	}
	public TValueType PeekValueType()
	{
		TValueType result = ReadValueType();
		bufferLength--;
		return result;
	}
	/// <summary>
	/// Assembles up to eight bytes little-endian. With fewer bytes the value is zero-extended, and
	/// the cursor always advances by nBytesToRead.
	/// </summary>
	public void ReadRawInt64(out long Value, int nBytesToRead)
	{
		Value = 0L;
		EnsureBuffer(nBytesToRead);
		if (nBytesToRead > 0)
		{
			Value = buffer[bufferLength];
			if (nBytesToRead > 1)
			{
				Value |= (long)buffer[bufferLength + 1] << 8;
				if (nBytesToRead > 2)
				{
					Value |= (long)buffer[bufferLength + 2] << 16;
					if (nBytesToRead > 3)
					{
						Value |= (long)buffer[bufferLength + 3] << 24;
						if (nBytesToRead > 4)
						{
							Value |= (long)buffer[bufferLength + 4] << 32;
							if (nBytesToRead > 5)
							{
								Value |= (long)buffer[bufferLength + 5] << 40;
								if (nBytesToRead > 6)
								{
									Value |= (long)buffer[bufferLength + 6] << 48;
									if (nBytesToRead > 7)
									{
										Value |= (long)buffer[bufferLength + 7] << 56;
									}
								}
							}
						}
					}
				}
			}
		}
		bufferLength += nBytesToRead;
	}
	public void ReadRawSingle(out float Value, int nBytesToRead)
	{
		Value = 0f;
		EnsureBuffer(nBytesToRead);
		if (nBytesToRead >= 4)
		{
			// Only four or more bytes produce a value; with fewer the result stays 0, but the
			// cursor still advances.
			Value = BitConverter.ToSingle(buffer, bufferLength);
		}
		bufferLength += nBytesToRead;
	}
	public void ReadRawUInt32(out uint Value, int nBytesToRead)
	{
		Value = 0u;
		EnsureBuffer(nBytesToRead);
		if (nBytesToRead > 0)
		{
			Value = buffer[bufferLength];
			if (nBytesToRead > 1)
			{
				Value |= (uint)buffer[bufferLength + 1] << 8;
				if (nBytesToRead > 2)
				{
					Value |= (uint)buffer[bufferLength + 2] << 16;
					if (nBytesToRead > 3)
					{
						Value |= (uint)buffer[bufferLength + 3] << 24;
					}
				}
			}
		}
		bufferLength += nBytesToRead;
	}
	public void ReadBytesInto(byte[] Buffer, int nLength)
	{
		CopyBytes(Buffer, 0, nLength);
	}
	public void ReadRawDouble(out double Value, int nBytesToRead)
	{
		byte[] array = new byte[10];
		Value = 0.0;
		EnsureBuffer(nBytesToRead);
		// Ten or more bytes are decoded as a 10-byte extended value. ReadBytesInto already
		// advanced the cursor by 10, so only the remainder is added afterwards.
		if (nBytesToRead >= 10)
		{
			ReadBytesInto(array, 10);
			Value = NumberFormatting.ReadDouble(array);
			bufferLength += nBytesToRead - 10;
			return;
		}
		if (nBytesToRead >= 8)
		{
			Value = BitConverter.ToDouble(buffer, bufferLength);
		}
		else if (nBytesToRead >= 4)
		{
			// Four to seven bytes are read as a float and widened to double.
			Value = BitConverter.ToSingle(buffer, bufferLength);
		}
		bufferLength += nBytesToRead;
	}
	public void ReadRawByte(out byte Value, int nBytesToRead)
	{
		Value = 0;
		EnsureBuffer(nBytesToRead);
		if (nBytesToRead > 0)
		{
			Value = buffer[bufferLength];
		}
		bufferLength += nBytesToRead;
	}
	public void ReadRawChar(out char Value, int nBytesToRead)
	{
		Value = '\0';
		EnsureBuffer(nBytesToRead);
		// A single byte maps directly to a char, and two or more bytes form one little-endian
		// UTF-16 code unit.
		if (nBytesToRead == 1)
		{
			Value = (char)buffer[bufferLength];
		}
		else if (nBytesToRead >= 2)
		{
			Value = (char)(buffer[bufferLength] | (buffer[bufferLength + 1] << 8));
		}
		bufferLength += nBytesToRead;
	}
	public void ReadRawInt16(out short Value, int nBytesToRead)
	{
		Value = 0;
		EnsureBuffer(nBytesToRead);
		if (nBytesToRead > 0)
		{
			Value = buffer[bufferLength];
			if (nBytesToRead > 1)
			{
				// Bytes 0x34 then 0x12 give 0x1234.
				Value = (short)((ushort)Value | (ushort)(buffer[bufferLength + 1] << 8));
			}
		}
		bufferLength += nBytesToRead;
	}
	public void ReadRawInt32(out int Value, int nBytesToRead)
	{
		Value = 0;
		EnsureBuffer(nBytesToRead);
		if (nBytesToRead > 0)
		{
			Value = buffer[bufferLength];
			if (nBytesToRead > 1)
			{
				Value |= buffer[bufferLength + 1] << 8;
				if (nBytesToRead > 2)
				{
					Value |= buffer[bufferLength + 2] << 16;
					if (nBytesToRead > 3)
					{
						Value |= buffer[bufferLength + 3] << 24;
					}
				}
			}
		}
		bufferLength += nBytesToRead;
	}
	public void ReadRawSByte(out sbyte Value, int nBytesToRead)
	{
		Value = 0;
		EnsureBuffer(nBytesToRead);
		if (nBytesToRead > 0)
		{
			Value = (sbyte)buffer[bufferLength];
		}
		bufferLength += nBytesToRead;
	}
	public void ReadRawUInt16(out ushort Value, int nBytesToRead)
	{
		Value = 0;
		EnsureBuffer(nBytesToRead);
		if (nBytesToRead > 0)
		{
			Value = buffer[bufferLength];
			if (nBytesToRead > 1)
			{
				Value = (ushort)(Value | (buffer[bufferLength + 1] << 8));
			}
		}
		bufferLength += nBytesToRead;
	}
	public void ReadRawUInt64(out ulong Value, int nBytesToRead)
	{
		Value = 0uL;
		EnsureBuffer(nBytesToRead);
		if (nBytesToRead > 0)
		{
			Value = buffer[bufferLength];
			if (nBytesToRead > 1)
			{
				Value |= (ulong)buffer[bufferLength + 1] << 8;
				if (nBytesToRead > 2)
				{
					Value |= (ulong)buffer[bufferLength + 2] << 16;
					if (nBytesToRead > 3)
					{
						Value |= (ulong)buffer[bufferLength + 3] << 24;
						if (nBytesToRead > 4)
						{
							Value |= (ulong)buffer[bufferLength + 4] << 32;
							if (nBytesToRead > 5)
							{
								Value |= (ulong)buffer[bufferLength + 5] << 40;
								if (nBytesToRead > 6)
								{
									Value |= (ulong)buffer[bufferLength + 6] << 48;
									if (nBytesToRead > 7)
									{
										Value |= (ulong)buffer[bufferLength + 7] << 56;
									}
								}
							}
						}
					}
				}
			}
		}
		bufferLength += nBytesToRead;
	}
	public void CopyBytes(byte[] Buffer, int nOffset, int nLength)
	{
		// Copies in chunks; when no unread bytes remain, the whole buffer is refilled from offset
		// 0 and its full valid length becomes available.
		while (nLength > 0)
		{
			int second = bufferPosition - bufferLength;
			if (second <= 0)
			{
				FillBuffer(0, needsMore: true);
				second = bufferPosition;
			}
			if (second > nLength)
			{
				second = nLength;
			}
			Array.Copy(buffer, bufferLength, Buffer, nOffset, second);
			nLength -= second;
			nOffset += second;
			bufferLength += second;
		}
	}
	public bool ReadBoolean()
	{
		// Consumes one tag; any tag other than vaTrue yields false.
		return ReadValueType() == TValueType.vaTrue;
	}
	internal void FillBuffer(int nAmountUsed, bool needsMore)
	{
		// Moves nAmountUsed bytes to the front of the buffer before the new data is read in after
		// them.
		if (needsMore && nAmountUsed > 0)
		{
			byte[] array = buffer;
			Array.Copy(buffer, ((array != null) ? array.Length : 0) - nAmountUsed, buffer, 0, nAmountUsed);
		}
		byte[] array2 = buffer;
		bufferPosition = stream.Read(buffer, nAmountUsed, ((array2 != null) ? array2.Length : 0) - nAmountUsed);
		// Zero bytes read means end of stream, which is reported as an out-of-range error.
		if (bufferPosition == 0)
		{
			throw new ArgumentOutOfRangeException();
		}
		// The valid data now spans the kept bytes plus the bytes just read, and the cursor
		// restarts at 0.
		bufferPosition += nAmountUsed;
		bufferLength = 0;
	}
	public char ReadChar()
	{
		return ReadSingleChar();
	}
	public CurrencyValue ReadCurrency()
	{
		// When the tag is not vaCurrency, the value is read as an extended value and converted.
		if (PeekValueType() == TValueType.vaCurrency)
		{
			ReadValueType();
			long Value;
			ReadRawInt64(out Value, 8);
			return CurrencyValue.FromInt64(Value);
		}
		return (CurrencyValue)ReadExtended();
	}
	public DateTime ReadDate()
	{
		if (PeekValueType() == TValueType.vaDate)
		{
			ReadValueType();
			double Value;
			ReadRawDouble(out Value, 8);
			// The 8-byte payload is interpreted as an OLE Automation date.
			return DateTime.FromOADate(Value);
		}
		return DateTime.FromOADate(ReadExtended());
	}
	public double ReadDouble()
	{
		if (PeekValueType() == TValueType.vaDouble)
		{
			ReadValueType();
			double Value;
			ReadRawDouble(out Value, 8);
			return Value;
		}
		// Each typed reader peeks its own tag and otherwise falls back to a narrower one: Extended
		// to Double to Single to Int64 to Int32, which throws on any non-integer tag.
		return ReadSingle();
	}
	public double ReadExtended()
	{
		if (PeekValueType() == TValueType.vaExtended)
		{
			ReadValueType();
			byte[] array = new byte[10];
			ReadBytesInto(array, 10);
			return NumberFormatting.ReadDouble(array);
		}
		return ReadDouble();
	}
	public string ReadIdentString()
	{
		TValueType aVType = ReadValueType();
		if (aVType == TValueType.vaNull)
		{
			// vaNull, vaFalse, vaTrue and vaNil each map to a fixed string from StringTable; only
			// vaIdent carries its own text.
			return StringTable.LookupString(-1936330006);
		}
		switch (aVType)
		{
		case TValueType.vaIdent:
			return ReadShortString();
		case TValueType.vaFalse:
			return StringTable.LookupString(-1936329999);
		case TValueType.vaTrue:
			return StringTable.LookupString(-1936330107);
		case TValueType.vaNil:
			return StringTable.LookupString(-1936330104);
		default:
			throw new ArgumentOutOfRangeException();
		}
	}
	public long ReadInt64()
	{
		if (PeekValueType() == TValueType.vaInt64)
		{
			ReadValueType();
			long Value;
			ReadRawInt64(out Value, 8);
			return Value;
		}
		return ReadInt32();
	}
	public int ReadInt32()
	{
		int Value;
		TValueType aVType = ReadValueType();
		switch (aVType)
		{
		case TValueType.vaInt8:
			EnsureBuffer(1);
			// The single payload byte is sign-extended, so 0xFF gives -1.
			Value = (sbyte)buffer[bufferLength];
			bufferLength++;
			break;
		case TValueType.vaInt16:
			EnsureBuffer(2);
			Value = BitConverter.ToInt16(buffer, bufferLength);
			bufferLength += 2;
			break;
		case TValueType.vaInt32:
			EnsureBuffer(4);
			Value = BitConverter.ToInt32(buffer, bufferLength);
			bufferLength += 4;
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return Value;
	}
	public void ExpectListStart()
	{
		ExpectValue(TValueType.vaList);
	}
	public void ExpectListEnd()
	{
		ExpectValue(TValueType.vaNull);
	}
	public void ReadPropertyFlags(out TFilerFlags Flags, ref int Index)
	{
		Flags = default(TFilerFlags);
		// A peeked tag whose high nibble is 0xF is a flags prefix; its low nibble holds the flags.
		// For example, 0xF2 gives flags 2. Any other tag is left unconsumed.
		if ((byte)((byte)PeekValueType() & 0xF0) == 0xF0)
		{
			Flags = (TFilerFlags)(byte)((byte)ReadValueType() & 0x0F);
			if ((Flags & TFilerFlags.ffChildPos) != 0)
			{
				Index = ReadInt32();
			}
		}
	}
	protected internal string ReadSetValue(Type eVT)
	{
		StringBuilder stringBuilder = new StringBuilder();
		try
		{
			if (ReadValueType() != TValueType.vaSet)
			{
				throw new ArgumentOutOfRangeException();
			}
			string text = ReadShortString();
			while (text.Length != 0)
			{
				// Each member is prefixed with a space, so members "A" and "B" followed by an
				// empty string give " A B".
				stringBuilder.Append(' ');
				stringBuilder.Append(text);
				text = ReadShortString();
			}
		}
		catch (Exception)
		{
			// On failure, the remaining members are skipped so the reader ends past the set, and
			// the original exception is rethrown.
			SkipSet();
			throw;
		}
		return stringBuilder.ToString();
	}
	public void ReadSignature()
	{
		int value;
		ReadRawInt32(out value, 4);
		// The first four bytes, read little-endian, must equal a fixed constant.
		if (value != 809914452)
		{
			throw new BadImageFormatException();
		}
	}
	public float ReadSingle()
	{
		if (PeekValueType() == TValueType.vaSingle)
		{
			ReadValueType();
			float Value;
			ReadRawSingle(out Value, 4);
			return Value;
		}
		// A non-vaSingle tag is read as an integer and converted to float.
		return ReadInt64();
	}
	public string ReadShortString()
	{
		byte Value;
		// The one-byte length prefix limits short strings to 255 bytes. For example, 03 'a' 'b'
		// 'c' gives "abc" and advances the cursor by 4.
		ReadRawByte(out Value, 1);
		EnsureBuffer(Value);
		string @string = Encoding.Default.GetString(buffer, bufferLength, Value);
		bufferLength += Value;
		return @string;
	}
	public string ReadAnyString()
	{
		TValueType aVType = PeekValueType();
		switch (aVType)
		{
		// Wide and UTF-8 tags are handled by ReadWideString; the tag is only peeked, so that
		// method reads it again.
		case TValueType.vaWString:
		case TValueType.vaUTF8String:
			return ReadWideString();
		}
		int Value = 0;
		TValueType aVType2 = ReadValueType();
		switch (aVType2)
		{
		case TValueType.vaString:
			// vaString has a one-byte length and vaLString a four-byte length, both followed by
			// bytes decoded with Encoding.Default.
			ReadRawInt32(out Value, 1);
			break;
		case TValueType.vaLString:
			ReadRawInt32(out Value, 4);
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		EnsureBuffer(Value);
		string @string = Encoding.Default.GetString(buffer, bufferLength, Value);
		bufferLength += Value;
		return @string;
	}
	public TValueType ReadValueType()
	{
		EnsureBuffer(1);
		TValueType result = (TValueType)buffer[bufferLength];
		bufferLength++;
		return result;
	}
	public object ReadValue()
	{
		switch (PeekValueType())
		{
		case TValueType.vaNull:
		case TValueType.vaNil:
			// vaNil yields null, while vaNull yields DBNull.Value.
			if (ReadValueType() != TValueType.vaNil)
			{
				return DBNull.Value;
			}
			return null;
		case TValueType.vaInt8:
			// ReadInt32 sign-extends vaInt8, and the cast back to byte turns -1 into 255.
			return (byte)ReadInt32();
		case TValueType.vaInt16:
			return (short)ReadInt32();
		case TValueType.vaInt32:
			return ReadInt32();
		case TValueType.vaExtended:
			return ReadExtended();
		case TValueType.vaString:
		case TValueType.vaLString:
			return ReadAnyString();
		case TValueType.vaFalse:
		case TValueType.vaTrue:
			return ReadBoolean();
		case TValueType.vaSingle:
			return ReadSingle();
		case TValueType.vaCurrency:
			return ReadCurrency();
		case TValueType.vaDate:
			return ReadDate();
		case TValueType.vaWString:
		case TValueType.vaUTF8String:
			return ReadWideString();
		case TValueType.vaInt64:
			return ReadInt64();
		case TValueType.vaDouble:
			return ReadDouble();
		default:
			throw new InvalidEnumArgumentException();
		}
	}
	public char ReadSingleChar()
	{
		string text = ReadAnyString();
		// Only strings of length 0 or 1 pass the length check.
		if (text == null)
		{
			throw new ArgumentNullException();
		}
		if (text.Length > 1)
		{
			throw new ArgumentOutOfRangeException();
		}
		return text[0];
	}
	public string ReadWideString()
	{
		TValueType aVType = PeekValueType();
		// Narrow string tags are handed to ReadAnyString, which in turn hands wide tags back here;
		// the two tag sets do not overlap, so this does not recurse endlessly.
		if (aVType == TValueType.vaString || aVType == TValueType.vaLString)
		{
			return ReadAnyString();
		}
		int Value = 0;
		TValueType tValueType = ReadValueType();
		if (tValueType != TValueType.vaWString)
		{
			if (tValueType == TValueType.vaUTF8String)
			{
				ReadRawInt32(out Value, 4);
				EnsureBuffer(Value);
				string @string = Encoding.UTF8.GetString(buffer, bufferLength, Value);
				bufferLength += Value;
				return @string;
			}
			throw new ArgumentOutOfRangeException();
		}
		ReadRawInt32(out Value, 4);
		// The count is in UTF-16 units. Capping it at int.MaxValue / 2 keeps the byte count Value
		// << 1 from overflowing, so 3 units need 6 bytes.
		if (Value < 0 || Value > int.MaxValue / 2)
		{
			throw new ArgumentOutOfRangeException();
		}
		EnsureBuffer(Value << 1);
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < Value; i++)
		{
			int num = bufferLength + (i << 1);
			stringBuilder.Append((char)(buffer[num] | (buffer[num + 1] << 8)));
		}
		bufferLength += Value << 1;
		return stringBuilder.ToString();
	}
	protected internal void SeekTo(int nPos)
	{
		// Discarding the buffer makes the next read refill from the new position.
		stream.Position = nPos;
		bufferLength = 0;
		bufferPosition = 0;
	}
	protected internal void SkipBytes(int Count)
	{
		// Consumes bytes through a 256-byte scratch array. For example, 600 bytes are read as 256,
		// 256 and 88.
		byte[] array = new byte[256];
		while (Count > 0)
		{
			if (Count > array.Length)
			{
				ReadBytesInto(array, array.Length);
				Count -= array.Length;
			}
			else
			{
				ReadBytesInto(array, Count);
				Count = 0;
			}
		}
	}
	protected internal void SkipItems(bool skipHeader)
	{
		// With skipHeader, an optional flags prefix and two short strings are consumed first. Then
		// name/value properties are skipped up to a vaNull, followed by child items, skipped
		// recursively, up to a second vaNull.
		if (skipHeader)
		{
			TFilerFlags Flags;
			int Index = 0;
			ReadPropertyFlags(out Flags, ref Index);
			ReadShortString();
			ReadShortString();
		}
		while (!PeekNull())
		{
			SkipString();
		}
		ExpectListEnd();
		while (!PeekNull())
		{
			SkipItems(true);
		}
		ExpectListEnd();
	}
	protected internal void SkipString()
	{
		// A property is a short-string name followed by one tagged value.
		ReadShortString();
		SkipValue();
	}
	protected internal void SkipSet()
	{
		// Set members are short strings ending with an empty one.
		while (ReadShortString().Length != 0)
		{
		}
	}
	public void SkipValue()
	{
		TValueType aVType = ReadValueType();
		switch (aVType)
		{
		case TValueType.vaList:
			SkipList(this);
			return;
		case TValueType.vaInt8:
			SkipBytes(1);
			return;
		case TValueType.vaInt16:
			SkipBytes(2);
			return;
		case TValueType.vaInt32:
			SkipBytes(4);
			return;
		case TValueType.vaExtended:
			SkipBytes(10);
			return;
		case TValueType.vaString:
		case TValueType.vaIdent:
			ReadShortString();
			return;
		case TValueType.vaBinary:
			SkipSizedData(this, 1);
			return;
		case TValueType.vaSet:
			SkipSet();
			return;
		case TValueType.vaLString:
			// vaBinary, vaLString and vaUTF8String share a four-byte byte count; vaWString counts
			// two-byte units.
			SkipSizedData(this, 1);
			return;
		case TValueType.vaCollection:
			SkipCollection(this);
			return;
		case TValueType.vaSingle:
			SkipBytes(4);
			return;
		case TValueType.vaCurrency:
			SkipBytes(8);
			return;
		case TValueType.vaDate:
			SkipBytes(8);
			return;
		case TValueType.vaWString:
			SkipSizedData(this, 2);
			return;
		case TValueType.vaInt64:
			SkipBytes(8);
			return;
		case TValueType.vaUTF8String:
			SkipSizedData(this, 1);
			return;
		case TValueType.vaDouble:
			SkipBytes(8);
			return;
		case TValueType.vaFalse:
		case TValueType.vaTrue:
		case TValueType.vaNil:
			return;
		default:
			// Tags without a case here, like the boolean and nil tags, consume only the tag byte.
			return;
		}
	}
	public int GetPosition()
	{
		return CalculatePosition();
	}
	public void Seek(int nPos)
	{
		SeekTo(nPos);
	}
}
