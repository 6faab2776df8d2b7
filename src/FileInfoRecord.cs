internal struct FileInfoRecord {
    public int Flags;
    public System.Guid ClassId;
    public System.Drawing.Size Size;
    public System.Drawing.Point Position;
    public int Attributes;
    public System.DateTime CreateTime;
    public System.DateTime AccessTime;
    public System.DateTime WriteTime;
    public uint SizeHigh;
    public uint SizeLow;
    public string Name;
    public override string ToString() {
        System.Collections.IDictionary values = new System.Collections.Specialized.ListDictionary();
        using (System.IO.StringWriter writer = new System.IO.StringWriter()) {
            ZenviNex.FileDescriptorFlags flags = (ZenviNex.FileDescriptorFlags)System.Enum.ToObject(typeof(ZenviNex.FileDescriptorFlags), Flags);
            values.Add(StringTable.LookupString(-1936338467), flags);
            values.Add(StringTable.LookupString(-1936338463), Name);
            // Only fields whose flag is set are listed. Name and the flags themselves are always
            // included.
            if ((flags & ZenviNex.FileDescriptorFlags.fdClsid) == ZenviNex.FileDescriptorFlags.fdClsid) {
                values.Add(StringTable.LookupString(-1936338447), ClassId);
            }
            if ((flags & ZenviNex.FileDescriptorFlags.fdCreateTime) == ZenviNex.FileDescriptorFlags.fdCreateTime) {
                values.Add(StringTable.LookupString(-1936338539), CreateTime);
            }
            if ((flags & ZenviNex.FileDescriptorFlags.fdAccessTime) == ZenviNex.FileDescriptorFlags.fdAccessTime) {
                values.Add(StringTable.LookupString(-1936338527), AccessTime);
            }
            if ((flags & ZenviNex.FileDescriptorFlags.fdWriteSTime) == ZenviNex.FileDescriptorFlags.fdWriteSTime) {
                values.Add(StringTable.LookupString(-1936338504), WriteTime);
            }
            if ((flags & ZenviNex.FileDescriptorFlags.fdSizePoint) == ZenviNex.FileDescriptorFlags.fdSizePoint) {
                values.Add(StringTable.LookupString(-1936339374), Position);
                values.Add(StringTable.LookupString(-1936339349), Size);
            }
            if ((flags & ZenviNex.FileDescriptorFlags.fdFileSize) == ZenviNex.FileDescriptorFlags.fdFileSize) {
                // Rebuilds the 64-bit size from its two halves. For example, SizeHigh 1 and
                // SizeLow 5 give 4294967301.
                long fileSize = (long)SizeHigh << 32 | SizeLow;
                values.Add(StringTable.LookupString(-1936339452), fileSize.ToString(StringTable.LookupString(-1936661954)));
            }
            if ((flags & ZenviNex.FileDescriptorFlags.fdAttributes) == ZenviNex.FileDescriptorFlags.fdAttributes) {
                // Only the low 15 bits of Attributes are kept before they are shown as
                // FileAttributes.
                values.Add(StringTable.LookupString(-1936339428), System.Enum.ToObject(typeof(System.IO.FileAttributes), Attributes & 32767));
            }
            writer.WriteLine(string.Format(new ZenviNex.DictionaryFormatInfo(), StringTable.LookupString(-1936596820), new object[] { values }));
            return writer.ToString();
        }
    }
}
