using System;
using SharpCabLib;

/// <summary>
/// Holds a table of bit decoders and an offset into it; the static DecodeBitTree reads a value from
/// the same kind of table without using these fields.
/// </summary>
internal struct BitTreeDecoder {
    readonly BitDecoder[] virtualBits;
    readonly int virtualBitsOffset;

    /// <summary>
    /// Reads numBits bits, each with the decoder at virtualBitsOffset + bitMask, where bitMask
    /// walks a binary tree from node 1 by appending each decoded bit. Bits land in value least
    /// significant first. Example with numBits 2, decoding 1 then 0: node 1 gives bit 1, so bitMask
    /// becomes 3 and value 1; node 3 gives 0, so bitMask becomes 6 and value stays 1.
    /// </summary>
    public static uint
    DecodeBitTree(
        BitDecoder[] virtualBits,
        uint virtualBitsOffset,
        RangeDecoder bitsReader,
        int numBits)
    {
        uint bitMask = 1;
        uint value = 0;
        for (int i = 0; i < (int)numBits; i++) {
            uint bit = virtualBits[virtualBitsOffset + bitMask].GetBits(bitsReader);
            bitMask <<= 1;
            bitMask += bit;
            value |= bit << i;
        }
        return value;
    }
}

/// <summary>
/// Parses a header of (Start, End) value pairs under a running CRC, checks the zero padding and a
/// stored 32-bit checksum, then answers totals over the pairs.
/// </summary>
internal sealed class CabFileReader {
    long headersSize;
    ByteRange[] dataBlocks;
    public CabFileReader(System.IO.Stream stream) {
        ICSharpCode.SharpZipLib.Checksum.Crc32 headerChecksum = new ICSharpCode.SharpZipLib.Checksum.Crc32();
        // Seeds the CRC with one zero byte before any header byte; the +1 terms in the padding and
        // header size calculations below count this byte along with the bytes read.
        headerChecksum.Update(new byte[1], 0, 1);
        Crc32InputStream infileCrcStream = new Crc32InputStream(stream, 0, 4294967295L, headerChecksum);
        long startabsoff = infileCrcStream.Position;

        // Only the negative check applies to non-seekable streams, because the length bound needs
        // stream.Length.
        long cFDATACount = CabReader.ReadValue(infileCrcStream);
        /* Every data range holds two values of at least one byte each */
        if(cFDATACount < 0 || (stream.CanSeek && cFDATACount > (stream.Length - stream.Position) / 2)) {
            throw new System.InvalidOperationException();
        }

        dataBlocks = new ByteRange[cFDATACount];
        for(long curdata = 0; curdata < dataBlocks.Length; curdata++) {
            dataBlocks[curdata].Start = CabReader.ReadValue(infileCrcStream);
            dataBlocks[curdata].End = CabReader.ReadValue(infileCrcStream);
        }

        long padBytes = 4 - ((stream.Position - startabsoff + 1) & 0x3);
        padBytes = padBytes != 4 ? padBytes : 0;
        for(long pad = 0; pad < padBytes; pad++) {
            if(infileCrcStream.ReadByte() != 0) {
                throw new System.InvalidOperationException();
            }
        }
        // The checksum is read from the underlying stream, not through the CRC wrapper, so these
        // four bytes stay out of the value it is compared with.
        var reader = new System.IO.BinaryReader(stream);
        long cFDATACountChkSum = reader.ReadUInt32();
        if(infileCrcStream.CrcValue != cFDATACountChkSum) {
            string messageFormat = MessageKeys.Get(-1877275844);
            throw new CabException(ResourceHelper.FormatMessageResourceString(messageFormat, new object[] { cFDATACountChkSum, infileCrcStream.CrcValue }));
        }
        // Header size counts every byte consumed since the start, including the checksum, plus the
        // seeded byte.
        headersSize = stream.Position - startabsoff + 0x1;
    }
    public ByteRange[] GetFolders() {
        return this.dataBlocks;
    }
    public long GetDataStart() {
        return this.headersSize;
    }
    /// <summary>
    /// Sums the Start field of every range; an empty table gives 0.
    /// </summary>
    public long GetUncompressedSize() {
        long offsetSum = 0;
        for(int index = 0; index < dataBlocks.Length; index += 0x1) {
            ByteRange dataInfo = dataBlocks[index];
            offsetSum += dataInfo.Start;
        }
        return offsetSum;
    }
    /// <summary>
    /// Rounds each Start up to a multiple of 4 before summing. For example, 5 becomes 8 and 8 stays
    /// 8.
    /// </summary>
    public long GetAlignedSize() {
        long sizeSum = 0;
        for(int index = 0; index < dataBlocks.Length; index += 0x1) {
            ByteRange dataInfo = dataBlocks[index];
            sizeSum += (dataInfo.Start + 3) & -4;
        }
        return sizeSum;
    }
    public long GetCompressedSize() {
        long u2DataSizeSum = 0;
        for(int index = 0; index < dataBlocks.Length; index += 0x1) {
            ByteRange dataInfo = dataBlocks[index];
            u2DataSizeSum += dataInfo.End;
        }
        return u2DataSizeSum;
    }
    /// <summary>
    /// Adds one record per range, in table order.
    /// </summary>
    public ChecksumTracker BuildSegments() {
        ChecksumTracker result = new ChecksumTracker();
        for(int index = 0; index < dataBlocks.Length; index += 0x1) {
            ByteRange dataInfo = dataBlocks[index];
            result.AddRecord(dataInfo.Start, dataInfo.End);
        }
        return result;
    }
    
}


/// <summary>
/// The <see cref="CabDecompressStream"/> provides a <see cref="System.IO.Stream"/> on compressed streams.
/// </summary>
internal sealed class CabDecompressStream : System.IO.Stream {
    readonly SharpCabLib.Compression.IDecompressor decompressor;
    readonly System.IO.Stream source;
    /// <summary>
    /// buffer holds the latest decompressed chunk, bufPos is the next unread index in it, and
    /// bufLen is the count of bytes still unread.
    /// </summary>
    byte[] buffer;
    int bufLen;
    int bufPos;
    /// <summary>
    /// Counts bytes handed to callers. It is compared with length to cap how much is decompressed.
    /// </summary>
    long position;
    readonly long length;
    /// <summary>
    /// Provides the initialized <see cref="CabDecompressStream"/>.
    /// </summary>
    /// <param name="stream">The compressed source <see cref="System.IO.Stream"/>.</param>
    /// <param name="u2DataSizesSum">The sum of the length of uncompressed data</param>
    public CabDecompressStream(System.IO.Stream stream, long u2DataSizesSum) {
        this.source = stream;
        this.length = u2DataSizesSum;
        this.decompressor = new Decompressor(stream);
    }

    /// <summary>
    /// Serves leftover buffered bytes first, then fetches and decompresses 32768-byte chunks until
    /// count is met or the decompressor yields nothing.
    /// </summary>
    public override int Read(byte[] buffer, int offset, int count) {
        if(count <= 0) {
            return 0;
        }
        int count2 = count;
        /* Serve the request from the buffered data when it holds enough */
        if(this.bufLen >= count2) {
            Array.Copy(this.buffer, this.bufPos, buffer, offset, count2);
            this.bufLen -= count2;
            this.bufPos += count2;
            this.position += count;
            return count;
        }
        /* Consume any remaining data in the decompression queue */
        if(this.bufLen > 0) {
            Array.Copy(this.buffer, this.bufPos, buffer, offset, this.bufLen);
            offset += this.bufLen;
            count2 -= this.bufLen;
            this.position += this.bufLen;
        }
        /* Reset the buffer to ensure that it will be filled when needed */
        this.bufPos = 0;
        this.bufLen = 0;
        while(count2 > 0) {
            this.buffer = this.decompressor.GetOutputData(32768);
            this.bufPos = 0;

            /* Ensure that we didn't read more than the entire cabinet */
            this.bufLen = this.decompressor.Decompress(this.buffer, 0, (int)Math.Min(this.length - this.position, (long)this.buffer.Length));
            if(this.bufLen >= count2) {
                Array.Copy(this.buffer, this.bufPos, buffer, offset, count2);

                this.bufPos += count2;
                this.bufLen -= count2;
                this.position += count2;
                count2 = 0;
            } else {
                /* No more data could be decompressed */
                if(this.bufLen == 0) {
                    break;
                }

                Array.Copy(this.buffer, this.bufPos, buffer, offset, this.bufLen);
                offset += this.bufLen;
                count2 -= this.bufLen;

                /* Total up how much has been read */
                this.position += this.bufLen;

                /* This buffer was emptied and will be filled on the next iteration */
                this.bufPos = 0;
                this.bufLen = 0;
            }
        }
        // This is the number of bytes copied, which is less than count when decompression ran out.
        return count - count2;
    }
    /// <summary>
    /// Only non-negative offsets are allowed. Begin resets all state and the decompressor. Current
    /// has no case, so it skips forward from where the stream is. End is rejected. The skip reads
    /// and discards data, and the return value is the number of bytes actually skipped.
    /// </summary>
    public override long Seek(long offset, System.IO.SeekOrigin origin) {
        if(offset < 0) {
            throw new ArgumentOutOfRangeException(MessageKeys.Get(-1877276333), ResourceHelper.GetMessageResourceString(MessageKeys.Get(-1877276346)));
        }
        switch(origin) {
            case System.IO.SeekOrigin.Begin:
                position = 0;
                bufPos = 0;
                bufLen = 0;
                decompressor.Reset();
                break;
            case System.IO.SeekOrigin.End:
                throw new ArgumentOutOfRangeException(MessageKeys.Get(-1877276307));
        }

        // Skips in slices of at most 2048 bytes. Example: offset 5000 reads 2048, 2048, then 904.
        int bytesToRead = 0x800;
        if(offset < bytesToRead) {
            bytesToRead = (int)offset;
        }
        byte[] bytes = new byte[bytesToRead];
        long seekTarget = offset;
        while(seekTarget > 0) {
            if(seekTarget < bytesToRead) {
                bytesToRead = (int)seekTarget;
            }
            int readBytes = this.Read(bytes, 0, bytesToRead);
            if(readBytes == 0) {
                break;
            }
            seekTarget -= readBytes;
        }
        return offset - seekTarget;
    }
    public override bool CanRead {
        get {
            return this.source.CanRead;
        }
    }
    public override bool CanWrite {
        get {
            return false;
        }
    }
    public override bool CanSeek {
        get {
            return true;
        }
    }
    /// <summary>
    /// The body is empty, so the source stream is not closed here.
    /// </summary>
    public override void Close() {
    }
    public override void Flush() {
        if(this.source != null) {
            this.source.Flush();
        }
    }
    public override long Length {
        get {
            return length;
        }
    }
    public override long Position {
        get {
            return position;
        }
        // Any different value, forward or backward, restarts from the beginning and decompresses
        // value bytes again.
        set {
            long iPosition = position;
            long pos = value;

            /* If the position is different, we have to seek */
            if(iPosition != pos) {
                this.Seek(value, System.IO.SeekOrigin.Begin);
            }

            /* If it happens to be the same, we don't have to do anything */
        }
    }
    public override void SetLength(long value) {
        throw new NotSupportedException(MessageKeys.Get(-1877274890));
    }
    public override void Write(byte[] buffer, int offset, int count) {
        throw new NotSupportedException(MessageKeys.Get(-1877275134));
    }
}
/// <summary>
/// Builds the base collection from the folder's owner and its enumerator, and keeps the folder
/// itself.
/// </summary>
internal sealed class RarFolderEnumerator : EntryCollectionBase {

    readonly SharpCabLib.Rar.RarFolder folder;
    internal RarFolderEnumerator(SharpCabLib.Rar.RarFolder folder) : base(folder.Owner, folder.GetEnumerator()) {
        this.folder = folder;
    }
}
/// <summary>
/// Small adaptive state of a range value, a shift and a step counter.
/// </summary>
internal sealed class ProbabilityModel {
    public ushort range;
    public byte shift;
    public byte count;

    public ProbabilityModel() {
    }
    /// <summary>
    /// Example: symbol 5 sets range to 40 with shift 3 and count set to moveBits.
    /// </summary>
    public void SetState(uint symbol, byte moveBits) {
        shift = 3;
        range = (ushort)(symbol << shift);
        count = moveBits;
    }
    /// <summary>
    /// Removes range &gt;&gt; shift from range and returns that amount, or 1 when it is zero. This
    /// changes state: range 40 with shift 3 returns 5 and leaves 35.
    /// </summary>
    public uint GetCost() {
        uint rRange = (uint)(range >> shift);
        range -= (ushort)rRange;

        uint andSymbol = (rRange == 0) ? 1u: 0u;
        return (uint)((long)rRange + andSymbol);
    }
    /// <summary>
    /// Counts down only while shift is below 7. At zero, range doubles, the count restarts at 3
    /// &lt;&lt; shift using the old shift, and shift grows. Example: at shift 3 the count becomes
    /// 24 and shift becomes 4.
    /// </summary>
    public void Update() {
        if(shift < 7) {
            count--;
            if(count == 0) {
                range += range;
                count = (byte)(3 << shift);
                shift++;
            }
        }
    }
}
internal static class CabUtility {
}
