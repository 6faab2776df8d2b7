// Stand-in for the SwfDotNet library (SwfDotNet.IO): the members the viewer calls. The library is
// not in this source and no package serves it. The header of a Flash file is read here (plain,
// zlib or LZMA-flagged signature, version, frame rectangle, rate and count); the tags are not:
// ReadSwf reports that it cannot parse the file by returning null, as the callers expect.
using System;
using System.IO;
using SwfDotNet.IO.Tags;
using SwfDotNet.IO.Tags.Types;
using SwfDotNet.IO.Utils;

namespace SwfDotNet.IO
{
    /// <summary>
    /// Reads a Flash file from a stream, a byte array or a file.
    /// </summary>
    public class SwfReader
    {
        private readonly Stream stream;

        public SwfReader(Stream stream)
        {
            this.stream = stream;
        }

        public SwfReader(byte[] buffer)
            : this(new MemoryStream(buffer, false))
        {
        }

        public SwfReader(string path)
            : this(File.OpenRead(path))
        {
        }

        /// <summary>
        /// The whole file with its tags; null, since this stand-in parses no tags.
        /// </summary>
        public Swf ReadSwf()
        {
            return null;
        }

        /// <summary>
        /// The file's header, or null when the stream does not start with a Flash signature.
        /// </summary>
        public SwfHeader ReadSwfHeader()
        {
            byte[] start = new byte[8];
            if (stream.Read(start, 0, 8) != 8)
            {
                return null;
            }
            string signature = System.Text.Encoding.ASCII.GetString(start, 0, 3);
            Stream body;
            if (signature == "FWS")
            {
                body = stream;
            }
            else if (signature == "CWS")
            {
                // zlib: two header bytes, then deflate data.
                stream.ReadByte();
                stream.ReadByte();
                body = new System.IO.Compression.DeflateStream(stream, System.IO.Compression.CompressionMode.Decompress, true);
            }
            else
            {
                // "ZWS" (LZMA) bodies are not read.
                return null;
            }
            BufferedBinaryReader reader = new BufferedBinaryReader(body);
            int bits = (int)reader.ReadUBits(5);
            int xMin = reader.ReadSBits(bits);
            int xMax = reader.ReadSBits(bits);
            int yMin = reader.ReadSBits(bits);
            int yMax = reader.ReadSBits(bits);
            reader.AlignToByte();
            int rate = reader.ReadByte() | (reader.ReadByte() << 8);
            int frames = reader.ReadByte() | (reader.ReadByte() << 8);
            return new SwfHeader(signature, start[3], BitConverter.ToUInt32(start, 4), new Rect(xMin, xMax, yMin, yMax), rate / 256f, (ushort)frames);
        }

        public void Close()
        {
            stream.Close();
        }
    }

    /// <summary>
    /// A parsed Flash file.
    /// </summary>
    public class Swf
    {
        public Swf(SwfHeader header, BaseTagCollection tags)
        {
            Header = header;
            Tags = tags;
        }

        public SwfHeader Header { get; private set; }

        public BaseTagCollection Tags { get; private set; }

        public byte Version
        {
            get { return Header.Version; }
        }
    }

    /// <summary>
    /// The header of a Flash file; the rectangle in twips, the rate in frames a second.
    /// </summary>
    public class SwfHeader
    {
        public SwfHeader(string signature, byte version, uint fileSize, Rect size, float fps, ushort frames)
        {
            Signature = signature;
            Version = version;
            FileSize = fileSize;
            Size = size;
            Fps = fps;
            Frames = frames;
        }

        public string Signature { get; private set; }

        public byte Version { get; private set; }

        public uint FileSize { get; private set; }

        public Rect Size { get; private set; }

        public float Fps { get; private set; }

        public ushort Frames { get; private set; }
    }
}

namespace SwfDotNet.IO.Utils
{
    /// <summary>
    /// Reads bytes, and bit fields most significant bit first, from a stream.
    /// </summary>
    public class BufferedBinaryReader : BinaryReader
    {
        private int bitBuffer;
        private int bitCount;

        public BufferedBinaryReader(Stream stream)
            : base(stream)
        {
        }

        public uint ReadUBits(uint count)
        {
            uint value = 0;
            for (uint i = 0; i < count; i++)
            {
                if (bitCount == 0)
                {
                    bitBuffer = base.ReadByte();
                    bitCount = 8;
                }
                bitCount--;
                value = (value << 1) | (uint)((bitBuffer >> bitCount) & 1);
            }
            return value;
        }

        public int ReadSBits(int count)
        {
            uint value = ReadUBits((uint)count);
            // Sign-extend from the top bit of the field.
            return count == 0 ? 0 : (int)(value << (32 - count)) >> (32 - count);
        }

        public void AlignToByte()
        {
            bitCount = 0;
        }

        public override byte ReadByte()
        {
            AlignToByte();
            return base.ReadByte();
        }
    }
}

namespace SwfDotNet.IO.Tags.Types
{
    /// <summary>
    /// A rectangle in twips (1/20 pixel).
    /// </summary>
    public class Rect
    {
        private readonly int xMin;
        private readonly int xMax;
        private readonly int yMin;
        private readonly int yMax;

        public Rect(int xMin, int xMax, int yMin, int yMax)
        {
            this.xMin = xMin;
            this.xMax = xMax;
            this.yMin = yMin;
            this.yMax = yMax;
        }

        /// <summary>
        /// The rectangle in pixels.
        /// </summary>
        public System.Drawing.Rectangle Rectangle
        {
            get { return System.Drawing.Rectangle.FromLTRB(xMin / 20, yMin / 20, xMax / 20, yMax / 20); }
        }
    }
}
