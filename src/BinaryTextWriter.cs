/// <summary>
/// Holds plain settings and descriptions for media and frames, and converts a binary component
/// stream into indented text. MediaSettings and FrameInfo are field bags; FrameInfo builds a
/// one-line summary from its fields. BinaryTextWriter reads a signature and then one root object
/// through a ValueReader, writing properties, values and child objects while tracking the nesting
/// depth in a shared field. StreamEntries is a chunk reader that wraps two chunk names in
/// containers. IndexedNode and KindedNode resolve a frame lazily, one by dithering with a stored
/// index, the other by decoding and then loading an image from a file or memory stream.
/// </summary>
internal sealed class MediaSettings {
    public string Title;
    public string Author;
    public int Width;
    public int Height;
    /// <summary>
    /// Only these fields, FrameRate, BufferSize and StreamIndex have non-zero starting values; the
    /// others start at zero or null until set.
    /// </summary>
    public int BitRate = 64000;
    public int SampleRate = 44100;
    public int BitDepth;
    public long Duration;
    public int Channels;
    public int Quality;
    public string Language;
    public int Bitrate;
    public int Profile;
    public int BufferSize = 200000;
    public ZenviNex.SRational FrameRate = new ZenviNex.SRational(25, 1);
    public System.Drawing.Size FrameSize;
    public ZenviNex.SRational AspectRatio;
    public string Encoder;
    public int Level;
    public int Tracks;
    public int Flags;
    public int Layer;
    public int Version;
    public int Mode;
    public int StreamIndex = -1;
    /// <summary>
    /// Both constructors differ only in how Encoder is chosen; all other fields keep their
    /// initializers.
    /// </summary>
    public MediaSettings() {
        Encoder = StringTable.LookupString(-1936616028);
    }
    public MediaSettings(int bitsPerPixel) {
        Encoder = FfmpegHelper.GetPixelFormatForBitsPerPixel(bitsPerPixel);
    }
}
internal sealed class FrameInfo {
    public FrameInfo(int sequence) {
        Sequence = sequence;
    }
    public int Sequence;
    public int Index;
    public string Label;
    public int Kind;
    public int Code;
    public int Delay;
    public ZenviNex.SRational Rate;
    public System.Drawing.Size Resolution;
    public ZenviNex.SRational Aspect;
    public string Note;
    /// <summary>
    /// Format parts are added in a fixed order. The codec part appears only when ArrayCodec returns
    /// a name for Code. The note follows a comma only when non-null. Rate is rounded to three
    /// places (29.97002997 becomes 29.97). Delay is treated as thousandths and shown only when
    /// non-zero, so 1500 prints as 1.5.
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.AppendFormat(StringTable.LookupString(-1936616010), Sequence, Index);
        builder.Append(Label);
        string codecName = ArrayCodec.GetCodecName(Code);
        if (codecName != null) {
            builder.AppendFormat(StringTable.LookupString(-1936616889), codecName);
        }
        if (Note != null) {
            builder.Append(',');
            builder.Append(Note);
        }
        builder.AppendFormat(StringTable.LookupString(-1936616853), Resolution.Width, Resolution.Height, System.Math.Round(Rate.Value, 3));
        if (Delay != 0) {
            builder.AppendFormat(StringTable.LookupString(-1936616867), System.Convert.ToDecimal(Delay) / 1000m);
        }
        return builder.ToString();
    }
}
/// <summary>
/// One instance converts the stream by reading forward through its reader. Nothing here rewinds it,
/// so a second ToString or WriteRoot call starts wherever the previous one stopped.
/// </summary>
internal sealed class BinaryTextWriter: System.IDisposable {
    /// <summary>
    /// One copy of these two spaces is written per nesting level.
    /// </summary>
    internal static readonly char[] Indent = new char[] { ' ', ' ' };
    private bool disposed;
    /// <summary>
    /// Current nesting depth. Every increment for an object, list, collection, binary block or
    /// wrapped string is paired with a decrement before that construct's closing text.
    /// </summary>
    private int level;
    private string objectName;
    /// <summary>
    /// Last property name read; it only labels the exception for an unknown value type.
    /// </summary>
    private string propertyName;
    private readonly ValueReader reader;
    public BinaryTextWriter(System.IO.Stream stream) {
        // The reader owns the stream access and is released in Dispose.
        reader = new ValueReader(stream, 4096);
    }
    ~BinaryTextWriter() {
        Dispose(false);
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
    /// <summary>
    /// The reader is disposed only on an explicit Dispose, not from the finalizer. The flag makes
    /// repeated calls harmless.
    /// </summary>
    private void Dispose(bool disposing) {
        if (disposed) {
            return;
        }
        if (disposing) {
            reader.Dispose();
        }
        disposed = true;
    }
    public override string ToString() {
        // Invariant culture keeps integers written through writer.Write independent of the
        // machine's locale.
        using (System.IO.StringWriter writer = new System.IO.StringWriter(System.Globalization.CultureInfo.InvariantCulture)) {
            WriteRoot(writer);
            return writer.ToString();
        }
    }
    internal void WriteRoot(System.IO.TextWriter writer) {
        // The signature must be consumed before the root object header can be read.
        reader.ReadSignature();
        WriteObject(writer);
    }
    private void WriteIndent(System.IO.TextWriter writer) {
        for (int i = 0; i < level; i++) {
            writer.Write(Indent);
        }
    }
    private void NewLine(System.IO.TextWriter writer) {
        writer.WriteLine();
        WriteIndent(writer);
    }
    private void WriteObjectHeader(System.IO.TextWriter writer) {
        ZenviNex.Vcl.TFilerFlags flags;
        int position = 0;
        // position is filled only when the flags carry a child position; otherwise it stays 0 and
        // is not printed.
        reader.ReadPropertyFlags(out flags, ref position);
        string className = reader.ReadShortString();
        objectName = reader.ReadShortString();
        WriteIndent(writer);
        // Inherited takes precedence over inline when both flags are set; otherwise a third
        // keyword is used.
        if ((flags & ZenviNex.Vcl.TFilerFlags.ffInherited) != 0) {
            writer.Write(StringTable.LookupString(-1936330125));
        } else if ((flags & ZenviNex.Vcl.TFilerFlags.ffInline) != 0) {
            writer.Write(StringTable.LookupString(-1936330240));
        } else {
            writer.Write(StringTable.LookupString(-1936330222));
        }
        if (objectName.Length != 0) {
            writer.Write(objectName);
            writer.Write(StringTable.LookupString(-1936509707));
        }
        writer.Write(className);
        if ((flags & ZenviNex.Vcl.TFilerFlags.ffChildPos) != 0) {
            writer.Write(StringTable.LookupString(-1936330204));
            writer.Write(position);
            writer.Write(']');
        }
        // An unnamed object falls back to its class name for objectName.
        if (objectName.Length == 0) {
            objectName = className;
        }
        writer.WriteLine();
    }
    /// <summary>
    /// A 4-byte count is followed by the raw bytes, written as hex in chunks of 32 bytes (64
    /// characters). With a count of 70, each of the chunks of 32, 32 and 6 bytes starts a new
    /// indented line. With a count of 10, the 20 hex characters stay inline between the braces. The
    /// closing brace follows the last chunk directly.
    /// </summary>
    private void WriteBinary(System.IO.TextWriter writer) {
        int count;
        byte[] buffer = new byte[32];
        char[] chars = new char[64];
        reader.ReadValueType();
        writer.Write('{');
        level++;
        reader.ReadRawInt32(out count, 4);
        bool multiLine = count >= 32;
        while (count > 0) {
            if (multiLine) {
                NewLine(writer);
            }
            int chunk = count >= 32 ? 32 : count;
            reader.ReadBytesInto(buffer, chunk);
            NumberFormatting.WriteHex(buffer, 0, chars, 0, chunk);
            writer.Write(chars, 0, chunk << 1);
            count -= chunk;
        }
        level--;
        writer.Write('}');
    }
    /// <summary>
    /// An object is its header, then properties up to a null marker, then child objects up to a
    /// second null marker. Children recurse one level deeper, and the closing keyword is written at
    /// the parent's indent.
    /// </summary>
    private void WriteObject(System.IO.TextWriter writer) {
        WriteObjectHeader(writer);
        level++;
        while (!reader.PeekNull()) {
            WriteProperty(writer);
        }
        reader.ExpectListEnd();
        while (!reader.PeekNull()) {
            WriteObject(writer);
        }
        reader.ExpectListEnd();
        level--;
        WriteIndent(writer);
        writer.WriteLine(StringTable.LookupString(-1936330195));
    }
    /// <summary>
    /// Each case consumes exactly one value, peeking first to choose the format.
    /// </summary>
    private void WriteValue(System.IO.TextWriter writer) {
        int position;
        switch (reader.PeekValueType()) {
        case ZenviNex.Vcl.TValueType.vaNull:
        case ZenviNex.Vcl.TValueType.vaIdent:
        case ZenviNex.Vcl.TValueType.vaFalse:
        case ZenviNex.Vcl.TValueType.vaTrue:
        case ZenviNex.Vcl.TValueType.vaNil:
            // Null, identifiers, booleans and nil are all written as the identifier text the
            // reader returns.
            writer.Write(reader.ReadIdentString());
            return;
        // Each list item starts a new line one level deeper, and the closing parenthesis follows
        // the last item on its line.
        case ZenviNex.Vcl.TValueType.vaList:
            reader.ReadValueType();
            writer.Write('(');
            level++;
            while (!reader.PeekNull()) {
                NewLine(writer);
                WriteValue(writer);
            }
            reader.ExpectListEnd();
            level--;
            writer.Write(')');
            return;
        case ZenviNex.Vcl.TValueType.vaInt8:
        case ZenviNex.Vcl.TValueType.vaInt16:
        // Every integer width is widened and written as a plain 32-bit number.
        case ZenviNex.Vcl.TValueType.vaInt32:
            writer.Write(reader.ReadInt32());
            return;
        case ZenviNex.Vcl.TValueType.vaExtended:
        case ZenviNex.Vcl.TValueType.vaDouble:
            // Up to 15 significant digits are used, with invariant formatting.
            writer.Write(NumberFormatting.FormatDouble(reader.ReadExtended(), FormatOptions.General, 15, 0, System.Globalization.NumberFormatInfo.InvariantInfo));
            return;
        case ZenviNex.Vcl.TValueType.vaString:
        case ZenviNex.Vcl.TValueType.vaLString:
        case ZenviNex.Vcl.TValueType.vaWString:
        case ZenviNex.Vcl.TValueType.vaUTF8String:
            string text = reader.ReadWideString();
            int length = text != null ? text.Length : 0;
            // A null or empty string is written as a fixed literal from the table.
            if (length == 0) {
                writer.Write(StringTable.LookupString(-1936330189));
                return;
            }
            position = 0;
            level++;
            try {
                // Strings longer than 64 characters start on their own indented line.
                if (length > 64) {
                    NewLine(writer);
                }
                int lineStart = position;
                do {
                    bool wrap = false;
                    // Printable ASCII other than the quote character is grouped into quoted runs.
                    // Anything else is written as '#' plus its code, so "it's" becomes 'it'#39's'
                    // and "é" becomes #233.
                    if (text[position] >= ' ' && text[position] != '\'' && text[position] <= 127) {
                        int start = position;
                        do {
                            position++;
                        } while (position < length && text[position] >= ' ' && text[position] != '\'' && position - lineStart < 64 && text[position] <= 127);
                        if (position - lineStart >= 64) {
                            wrap = true;
                        }
                        writer.Write('\'');
                        for (; start < position; start++) {
                            writer.Write(text[start]);
                        }
                        writer.Write('\'');
                    } else {
                        writer.Write('#');
                        writer.Write((int)text[position]);
                        position++;
                        if (position - lineStart >= 64) {
                            wrap = true;
                        }
                    }
                    // A line break and continuation text are written only if text remains, so the
                    // last line never ends with the continuation marker.
                    if (wrap && position < length) {
                        writer.Write(StringTable.LookupString(-1936330184));
                        NewLine(writer);
                        lineStart = position;
                    }
                } while (position < length);
            } finally {
                // Restores the level even if writing throws partway through the string.
                level--;
            }
            return;
        case ZenviNex.Vcl.TValueType.vaBinary:
            WriteBinary(writer);
            return;
        // Set members are short strings ending at an empty one; position counts members so the
        // separator goes only between them.
        case ZenviNex.Vcl.TValueType.vaSet:
            reader.ReadValueType();
            writer.Write('[');
            position = 0;
            string name = reader.ReadShortString();
            while (name.Length != 0) {
                if (position > 0) {
                    writer.Write(StringTable.LookupString(-1936596991));
                }
                writer.Write(name);
                position++;
                name = reader.ReadShortString();
            }
            writer.Write(']');
            return;
        // Each collection item is a keyword, an optional bracketed index, and a property list
        // closed by the end keyword. The closing '>' follows the last item's end keyword.
        case ZenviNex.Vcl.TValueType.vaCollection:
            reader.ReadValueType();
            writer.Write('<');
            level++;
            while (!reader.PeekNull()) {
                NewLine(writer);
                writer.Write(StringTable.LookupString(-1936330047));
                ZenviNex.Vcl.TValueType valueType = reader.PeekValueType();
                // The index test relies on the declared order of TValueType. Only value types from
                // vaInt8 up to but not including vaExtended count as an index.
                if (valueType >= ZenviNex.Vcl.TValueType.vaInt8 && valueType < ZenviNex.Vcl.TValueType.vaExtended) {
                    writer.Write(StringTable.LookupString(-1936330204));
                    WriteValue(writer);
                    writer.Write(']');
                }
                writer.WriteLine();
                // The item's properties must arrive as a list; ExpectValue consumes that marker
                // before the properties are read.
                reader.ExpectValue(ZenviNex.Vcl.TValueType.vaList);
                level++;
                while (!reader.PeekNull()) {
                    WriteProperty(writer);
                }
                reader.ExpectListEnd();
                level--;
                WriteIndent(writer);
                writer.Write(StringTable.LookupString(-1936330195));
            }
            reader.ExpectListEnd();
            level--;
            writer.Write('>');
            return;
        case ZenviNex.Vcl.TValueType.vaSingle:
            // Single, currency and date values get a type suffix from the table. Dates are written
            // as OLE Automation day numbers.
            writer.Write(NumberFormatting.FormatDouble(reader.ReadSingle(), FormatOptions.General, 15, 0, System.Globalization.NumberFormatInfo.InvariantInfo) + StringTable.LookupString(-1936330028));
            return;
        case ZenviNex.Vcl.TValueType.vaCurrency:
            writer.Write(NumberFormatting.FormatNumber(reader.ReadCurrency(), FormatOptions.General, 0, System.Globalization.NumberFormatInfo.InvariantInfo) + StringTable.LookupString(-1936330020));
            return;
        case ZenviNex.Vcl.TValueType.vaDate:
            writer.Write(NumberFormatting.FormatDouble(reader.ReadDate().ToOADate(), FormatOptions.General, 15, 0, System.Globalization.NumberFormatInfo.InvariantInfo) + StringTable.LookupString(-1936369533));
            return;
        case ZenviNex.Vcl.TValueType.vaInt64:
            writer.Write(reader.ReadInt64());
            return;
        default:
            // The unknown type is only peeked, not consumed. Its byte is read back as signed for
            // the exception value.
            int value = (sbyte)(byte)reader.PeekValueType();
            throw new System.ComponentModel.InvalidEnumArgumentException(propertyName, value, typeof(ZenviNex.Vcl.TValueType));
        }
    }
    private void WriteProperty(System.IO.TextWriter writer) {
        WriteIndent(writer);
        // Stored so an unknown value type inside this property can be reported by name.
        propertyName = reader.ReadShortString();
        writer.Write(propertyName);
        writer.Write(StringTable.LookupString(-1936330012));
        WriteValue(writer);
        writer.WriteLine();
    }
}
internal sealed class StreamEntries: ChunkReader {
    public StreamEntries(System.IO.Stream stream) : base((string)null, stream) {
    }
    public StreamEntries(System.IO.Stream stream, long offset, long length) : base((string)null, stream, offset, length) {
    }
    protected override DataBlock CreateChunk(string name, long offset, int size) {
        // Chunks with either of these two names become containers that hold this reader; all
        // others use the base chunk type.
        if (name == StringTable.LookupString(-1936497449) || name == StringTable.LookupString(-1936335505)) {
            return new ChunkContainer(name, this, offset, size);
        }
        return base.CreateChunk(name, offset, size);
    }
    /// <summary>
    /// Returns the first entry's text, or null when there are no entries.
    /// </summary>
    public override string ToString() {
        System.Collections.IEnumerator enumerator = GetEnumerator();
        if (enumerator.MoveNext()) {
            return enumerator.Current.ToString();
        }
        return null;
    }
}
internal sealed class IndexedNode: ContextBase {
    private int index;
    public IndexedNode(IImageFrame frame, string name, string title, int index) : base(frame, name, title) {
        this.index = index;
    }
    public int GetIndex() {
        return index;
    }
    public void SetIndex(int index) {
        this.index = index;
    }
    /// <summary>
    /// A new processor is made over the current frame on each call and dithered with the stored
    /// index, so SetIndex affects only later resolves.
    /// </summary>
    protected override IImageFrame Resolve(ZenviNex.ICustomContext context) {
        ImageProcessor processor = new ImageProcessor(GetFrame());
        return processor.Dither(index);
    }
}
internal sealed class KindedNode: TaggedEntry {
    private short kind;
    public KindedNode(short kind, IImageFrame frame, string name, string title, string[] arguments, string extension) : base(frame, name, title, arguments, extension) {
        this.kind = kind;
    }
    public short GetKind() {
        return kind;
    }
    public void SetKind(short kind) {
        this.kind = kind;
    }
    /// <summary>
    /// Returns null when the decoder does not match the frame or PerformEach fails. Only when
    /// GetEnabled is false is the decoded data written out and loaded. Kinds other than 1 and 2
    /// leave the result null. The stream and decoder are both disposed before returning.
    /// </summary>
    protected override IImageFrame Resolve(ZenviNex.ICustomContext context) {
        IImageFrame result = null;
        using (StreamHelper.Decoder decoder = new StreamHelper.Decoder(kind)) {
            if (!decoder.Matches(GetFrame(), new PageCallback(HandleValidating))) {
                return null;
            }
            if (!PerformEach(context, decoder, GetTargets())) {
                return null;
            }
            if (!GetEnabled()) {
                string fileName = GetLabel();
                using (System.IO.Stream stream = CreateStream(fileName)) {
                    decoder.WriteTo(stream);
                    // Rewinds so the loader reads the data just written from its start.
                    stream.Position = 0L;
                    switch (kind) {
                    case 1:
                        result = IconImage.FromStream(stream, fileName, new ProcessCallback(HandleFinished));
                        break;
                    case 2:
                        result = IconImage2.CreateFromStream(stream, fileName, new ProcessCallback(HandleFinished));
                        break;
                    }
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Without a label the data stays in memory. Otherwise File.Create creates the file at that
    /// path, or truncates it if it already exists.
    /// </summary>
    private static System.IO.Stream CreateStream(string fileName) {
        if (fileName == null) {
            return new System.IO.MemoryStream();
        }
        return System.IO.File.Create(fileName);
    }
}
