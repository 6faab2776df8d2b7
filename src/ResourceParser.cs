/*
 * Decodes raw Windows resource data (accelerators, dialogs, menus, string blocks, message tables,
 * font directories and version information) into the ResourceParser structs, and loads resource
 * bytes from a module. Each public Parse method wraps the byte array in a MemoryStream and a
 * BinaryReader with the caller's encoding; a UnicodeEncoding selects the 32-bit layouts and any
 * other encoding the 16-bit layouts. The private readers consume the stream strictly in order and
 * recurse into child structures, so each one must leave the position exactly at the next
 * structure, including any alignment padding. The remaining helpers wrap native resource loading,
 * binary-type detection and system message formatting.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using ZenviNex;

internal sealed partial class ResourceParser {
    #region Resources

    /// <summary>
    /// Resource base name used by ParseStringTable to obtain the ResourceManager for type names.
    /// </summary>
    public static readonly string ResourceName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936333573));
    /// <summary>
    /// Eight looked-up label texts.
    /// </summary>
    public static readonly string[] StatusLabels = new string[] {
        StringTable.LookupString(-1936333677), StringTable.LookupString(-1936333662), StringTable.LookupString(-1936333644), StringTable.LookupString(-1936333639),
        StringTable.LookupString(-1936333492), StringTable.LookupString(-1936333485), StringTable.LookupString(-1936333479), StringTable.LookupString(-1936333449)
    };
    /// <summary>
    /// Two looked-up label texts.
    /// </summary>
    public static readonly string[] HelpLabels = new string[] {
        StringTable.LookupString(-1936333443), StringTable.LookupString(-1936333566)
    };

    #endregion

    /// <summary>
    /// All members are static; the private constructor keeps other classes from creating instances.
    /// </summary>
    private ResourceParser() {
    }

    #region Methods

    /// <summary>
    /// Reads characters through the reader's encoding until a NUL, so with UnicodeEncoding each
    /// character costs two bytes and with a single-byte encoding one. The NUL is consumed but not
    /// returned; an immediate NUL gives an empty string, and data without a terminator ends in
    /// EndOfStreamException from ReadChar.
    /// </summary>
    public static string ReadNullTerminatedString(BinaryReader e) {
        StringBuilder z = new StringBuilder();
        char cv;
        while ('\0' != (cv = e.ReadChar())) {
            z.Append(cv);
        }
        return z.ToString();
    }
    /// <summary>
    /// Replaces each special character with a looked-up escape text and keeps other characters as
    /// they are; a null argument throws at e.Length.
    /// </summary>
    public static string EscapeString(string e) {
        StringBuilder t = new StringBuilder();
        for (int i = 0; i < e.Length; i++) {
            char c = e[i];
            switch (c) {
                case '\n':
                    // A newline uses a different escape text depending on whether it is the last
                    // character of the string.
                    if (i + 1 < e.Length) {
                        t.Append(StringTable.LookupString(-1936373405));
                    } else {
                        t.Append(StringTable.LookupString(-1936373378));
                    }
                    break;
                case '\r':
                    t.Append(StringTable.LookupString(-1936373489));
                    break;
                case '\t':
                    t.Append(StringTable.LookupString(-1936373484));
                    break;
                case '\f':
                    t.Append(StringTable.LookupString(-1936373475));
                    break;
                case '\b':
                    t.Append(StringTable.LookupString(-1936373470));
                    break;
                case '\a':
                    t.Append(StringTable.LookupString(-1936373461));
                    break;
                case '\v':
                    t.Append(StringTable.LookupString(-1936333714));
                    break;
                case '\0':
                    t.Append(StringTable.LookupString(-1936373456));
                    break;
                case '\\':
                    t.Append(StringTable.LookupString(-1936373447));
                    break;
                case '\"':
                    t.Append(StringTable.LookupString(-1936373298));
                    break;
                default:
                    // Remaining control characters, including 0x7F to 0x9F, are written through a
                    // looked-up pattern from their low byte only.
                    if (Char.IsControl(c)) {
                        t.AppendFormat(StringTable.LookupString(-1936333705), (byte)c);
                    } else {
                        t.Append(c);
                    }
                    break;
            }
        }
        return t.ToString();
    }
    /// <summary>
    /// Replaces every occurrence of one looked-up text with another, then rewrites a leading '.' if
    /// one remains.
    /// </summary>
    public static string StripLeadingDot(string e) {
        StringBuilder t = new StringBuilder(e);
        /*
         * Character replacement.
         */
        t.Replace(StringTable.LookupString(-1936333818), StringTable.LookupString(-1936333810));
        if (t.Length > 0 && t[0] == '.') {
            // The start index 0 and count 1 limit this second replacement to the first character,
            // so dots later in the text are untouched.
            t.Replace(StringTable.LookupString(-1936488001), StringTable.LookupString(-1936333801), 0, 1);
        }
        return t.ToString();
    }
    #region AccelTable

    /// <summary>
    /// Reads one 8-byte entry in stream order: flags, key, command and a trailing reserved 16-bit
    /// field.
    /// </summary>
    private static AcceleratorEntry ReadAccelerator(BinaryReader reader) {
        AcceleratorEntry item;
        item.Flags = (AccelTypes)Enum.ToObject(typeof(AccelTypes), reader.ReadInt16());
        item.Key = reader.ReadInt16();
        item.Command = reader.ReadUInt16();
        item.Reserved = reader.ReadInt16();
        return item;
    }
    /// <summary>
    /// 16-bit layout of an entry: a 1-byte flags field, then key and command, 5 bytes in all with
    /// no reserved field.
    /// </summary>
    private static AcceleratorEntry ReadAccelerator16(BinaryReader reader) {
        AcceleratorEntry item;
        item.Flags = (AccelTypes)Enum.ToObject(typeof(AccelTypes), reader.ReadByte());
        item.Key = reader.ReadInt16();
        item.Command = reader.ReadUInt16();
        item.Reserved = 0;
        return item;
    }
    /// <summary>
    /// Reads entries until one carries the END bit; at least one entry is always read, and data
    /// that ends before an END entry throws EndOfStreamException.
    /// </summary>
    private static AcceleratorTable ReadAcceleratorTable(BinaryReader reader) {
        AcceleratorTable table = new AcceleratorTable();
        IList entries = new ArrayList();
        bool isLast;
        do {
            AcceleratorEntry entry = ReadAccelerator(reader);
            isLast = (entry.Flags & AccelTypes.END) == AccelTypes.END;
            if (isLast) {
                // The END bit is cleared so stored entries only carry real accelerator flags.
                entry.Flags &= ~AccelTypes.END;
            }
            entries.Add(entry);
        } while (!isLast);
        table.Entries = entries;
        return table;
    }
    private static AcceleratorTable ReadAcceleratorTable16(BinaryReader reader) {
        AcceleratorTable table = new AcceleratorTable();
        IList entries = new ArrayList();
        bool isLast;
        do {
            AcceleratorEntry entry = ReadAccelerator16(reader);
            isLast = (entry.Flags & AccelTypes.END) == AccelTypes.END;
            if (isLast) {
                entry.Flags &= ~AccelTypes.END;
            }
            entries.Add(entry);
        } while (!isLast);
        table.Entries = entries;
        return table;
    }

    #endregion

    #region DialogInfo

    /// <summary>
    /// Reads the 16-bit dialog layout, where names are byte strings and ordinals are flagged by a
    /// 0xFF byte instead of a 16-bit marker.
    /// </summary>
    private static DialogTemplate ReadDialogTemplate16(BinaryReader reader) {
        DialogTemplate info = new DialogTemplate();
        info.Style = reader.ReadUInt32();
        // The control count is a single byte in this layout, so at most 255 controls.
        info.ItemCount = reader.ReadByte();
        info.X = reader.ReadInt16();
        info.Y = reader.ReadInt16();
        info.Width = reader.ReadInt16();
        info.Height = reader.ReadInt16();
        // A 0xFF byte means a 16-bit menu ordinal follows; any other byte is the first character
        // of the menu name.
        byte checkIt = reader.ReadByte();
        if (checkIt == 0xFF) {
            info.MenuOrdinal = reader.ReadInt16();
        } else {
            // Steps back over the byte just tested so ReadNullTerminatedString sees the whole
            // name.
            reader.BaseStream.Seek(-1, SeekOrigin.Current);
            info.MenuName = ReadNullTerminatedString(reader);
        }
        info.ClassName = ReadNullTerminatedString(reader);
        info.Caption = ReadNullTerminatedString(reader);
        if ((info.Style & (uint)DialogStyles.DS_SETFONT) != 0) {
            info.PointSize = reader.ReadInt16();
            info.FontName = ReadNullTerminatedString(reader);
        }
        IList controls = new ArrayList();
        // Controls follow the header back to back; no alignment padding is skipped in this layout.
        for (int index = 0; index < info.ItemCount; index++) {
            controls.Add(ReadDialogItem16(reader));
        }
        info.Items = controls;
        return info;
    }
    /// <summary>
    /// Reads the 32-bit dialog layout. length counts the 16-bit units taken by the variable strings
    /// so that the padding before the first control can be worked out from its parity.
    /// </summary>
    private static DialogTemplate ReadDialogTemplate(BinaryReader reader) {
        int length = 0;
        DialogTemplate info = new DialogTemplate();
        info.Style = reader.ReadUInt32();
        info.ExStyle = reader.ReadUInt32();
        info.ItemCount = reader.ReadInt16();
        info.X = reader.ReadInt16();
        info.Y = reader.ReadInt16();
        info.Width = reader.ReadInt16();
        info.Height = reader.ReadInt16();
        // A 0xFFFF unit marks an ordinal: the marker is consumed and the 16-bit ordinal read;
        // otherwise a name string is read and counted with its terminator.
        if (reader.PeekChar() == 0xFFFF) {
            reader.ReadChar();
            info.MenuOrdinal = reader.ReadInt16();
        } else {
            info.MenuName = ReadNullTerminatedString(reader);
            length += (info.MenuName.Length + 1);
        }
        if (reader.PeekChar() == 0xFFFF) {
            reader.ReadChar();
            info.ClassOrdinal = reader.ReadInt16();
        } else {
            info.ClassName = ReadNullTerminatedString(reader);
            length += (info.ClassName.Length + 1);
        }
        info.Caption = ReadNullTerminatedString(reader);
        length += (info.Caption.Length + 1);
        if ((info.Style & (uint)DialogStyles.DS_SETFONT) != 0) {
            /*
             * <DS_SETFONT> :
             * The font name and point size are retrieved from the template.
             */
            info.PointSize = reader.ReadInt16();
            info.FontName = ReadNullTerminatedString(reader);
            // The font name is counted without its terminator; since the point size and the
            // terminator add two more units, the parity of the total is unchanged.
            length += (info.FontName.Length);
        }
        // The fixed header is 18 bytes, 2 past a 4-byte boundary, so controls start aligned only
        // when an odd number of units follows. Example: empty menu (1 unit), empty class (1) and
        // caption "Hi" (3) give 5, odd, so no padding: 18 + 10 = 28. An even count skips one unit,
        // unless the stream is already at its end.
        if ((length % 2) == 0 && reader.PeekChar() != -1) {
            reader.ReadChar();
        }
        IList controls = new ArrayList();
        for (int index = 0; index < info.ItemCount; index++) {
            controls.Add(ReadDialogItem(reader));
        }
        info.Items = controls;
        return info;
    }
    /// <summary>
    /// Reads the extended layout when the second 16-bit value is -1; ParseDialogResource checks
    /// that value and rewinds to the start before calling.
    /// </summary>
    private static DialogTemplate ReadDialogTemplateEx(BinaryReader reader) {
        int length = 0;
        DialogTemplate info = new DialogTemplate();
        info.Version = reader.ReadInt16();
        info.Signature = reader.ReadInt16();
        if (info.Signature == -1) {
            /*
             * The template specifies a template extension signature 
             * and template extension type.
             */
            info.HelpId = reader.ReadInt32();
            // Note the field order differs from the standard layout: help id, then extended style,
            // then style.
            info.ExStyle = reader.ReadUInt32();
            info.Style = reader.ReadUInt32();
            info.ItemCount = reader.ReadInt16();
            info.X = reader.ReadInt16();
            info.Y = reader.ReadInt16();
            info.Width = reader.ReadInt16();
            info.Height = reader.ReadInt16();
            if (reader.PeekChar() == 0xFFFF) {
                reader.ReadChar();
                info.MenuOrdinal = reader.ReadInt16();
            } else {
                info.MenuName = ReadNullTerminatedString(reader);
                length += (info.MenuName.Length + 1);
            }
            if (reader.PeekChar() == 0xFFFF) {
                reader.ReadChar();
                info.ClassOrdinal = reader.ReadInt16();
            } else {
                info.ClassName = ReadNullTerminatedString(reader);
                length += (info.ClassName.Length + 1);
            }
            info.Caption = ReadNullTerminatedString(reader);
            length += (info.Caption.Length + 1);
            // Font data is read for DS_SETFONT or DS_FIXEDSYS: point size, weight, italic byte,
            // charset byte, then the name.
            if ((info.Style & ((uint)DialogStyles.DS_SETFONT | (uint)DialogStyles.DS_FIXEDSYS)) != 0) {
                /*
                 * <DS_SETFONT> :
                 * The font name and point size are retrieved from the template.
                 */
                info.PointSize = reader.ReadInt16();
                info.Weight = reader.ReadInt16();
                info.Italic = reader.ReadByte();
                info.Charset = reader.ReadByte();
                info.FontName = ReadNullTerminatedString(reader);
                // As in ReadDialogTemplate, the name is counted without its terminator; the 6
                // fixed font bytes and the terminator add 4 units, which keeps the parity
                // unchanged.
                length += (info.FontName.Length);
            }
            // The fixed part of this header is 26 bytes, also 2 past a boundary, so the same
            // odd/even rule decides whether one unit of padding is skipped.
            if ((length % 2) == 0 && reader.PeekChar() != -1) {
                reader.ReadChar();
            }
            IList controls = new ArrayList();
            for (int index = 0; index < info.ItemCount; index++) {
                controls.Add(ReadDialogItemEx(reader));
            }
            info.Items = controls;
        } else {
            // This branch reads the non-extended layout from wherever the stream now is, after the
            // two 16-bit values above have already been consumed.
            info = ReadDialogTemplate(reader);
        }
        return info;
    }

    #endregion

    #region DialogItem

    /// <summary>
    /// Reads one extended control: help id, extended style, style, position and size, id, class,
    /// title, then the extra-data count and its bytes, followed by the alignment step.
    /// </summary>
    private static DialogControl ReadDialogItemEx(BinaryReader reader) {
        int length = 0;
        DialogControl info = new DialogControl();
        info.HelpId = reader.ReadInt32();
        info.ExStyle = reader.ReadUInt32();
        info.Style = reader.ReadUInt32();
        info.X = reader.ReadInt16();
        info.Y = reader.ReadInt16();
        info.Width = reader.ReadInt16();
        info.Height = reader.ReadInt16();
        // The id occupies 32 bits here; its low 16 bits are kept and the next line skips the high
        // 16 bits.
        info.Id = reader.ReadInt16();
        reader.ReadChar();
        if (reader.PeekChar() == 0xFFFF) {
            reader.ReadChar();
            info.ClassOrdinal = reader.ReadInt16();
        } else {
            info.ClassName = ReadNullTerminatedString(reader);
            length += (info.ClassName.Length + 1);
        }
        if (reader.PeekChar() == 0xFFFF) {
            reader.ReadChar();
            info.TitleOrdinal = reader.ReadInt16();
        } else {
            info.Title = ReadNullTerminatedString(reader);
            length += (info.Title.Length + 1);
        }
        // cbRest counts only the extra bytes that follow; zero or a negative value means none are
        // read.
        short cbRest = reader.ReadInt16();
        if (cbRest > 0) {
            info.ExtraData = reader.ReadBytes(cbRest);
            if (0 != (cbRest % 2)) {
                /*
                 * If <cbRest> is odd,
                 */
                reader.ReadByte();
                // An odd count is followed by one pad byte. Traced: cbRest 3 reads 3 bytes plus
                // the pad, and adds (3 + 1) % 4 / 2 = 0; cbRest 2 adds 2 % 4 / 2 = 1.
                length += (cbRest + 1) % 4 / 2;
            } else {
                length += (cbRest % 4 / 2);
            }
        }
        // One 16-bit unit is skipped when the accumulated count is even and the stream has not
        // ended.
        if ((length % 2) == 0 && reader.PeekChar() != -1) {
            reader.ReadChar();
        }
        return info;
    }
    /// <summary>
    /// Reads one control of the 32-bit non-extended layout, with style before extended style and a
    /// 16-bit id.
    /// </summary>
    private static DialogControl ReadDialogItem(BinaryReader reader) {
        int length = 0;
        DialogControl info = new DialogControl();
        info.Style = reader.ReadUInt32();
        info.ExStyle = reader.ReadUInt32();
        info.X = reader.ReadInt16();
        info.Y = reader.ReadInt16();
        info.Width = reader.ReadInt16();
        info.Height = reader.ReadInt16();
        info.Id = reader.ReadInt16();
        if (reader.PeekChar() == 0xFFFF) {
            reader.ReadChar();
            info.ClassOrdinal = reader.ReadInt16();
        } else {
            info.ClassName = ReadNullTerminatedString(reader);
            length += (info.ClassName.Length + 1);
        }
        if (reader.PeekChar() == 0xFFFF) {
            reader.ReadChar();
            info.TitleOrdinal = reader.ReadInt16();
        } else {
            info.Title = ReadNullTerminatedString(reader);
            length += (info.Title.Length + 1);
        }
        short cbRest = reader.ReadInt16();
        if (cbRest != 0) {
            // Here cbRest is treated as including its own 2 bytes, so cbRest - 2 extra bytes are
            // read; a cbRest of 2 reads an empty array.
            info.ExtraData = reader.ReadBytes(cbRest - sizeof(short));
            if (0 != (cbRest % 2)) {
                /*
                 * If <cbRest> is odd,
                 */
                reader.ReadByte();
                length += (cbRest + 1) % 4 / 2;
            } else {
                length += (cbRest % 4 / 2);
            }
        }
        // Unlike the extended reader, a unit is skipped here when the accumulated count is odd.
        if ((length % 2) != 0 && reader.PeekChar() != -1) {
            reader.ReadChar();
        }
        return info;
    }
    /// <summary>
    /// Reads one control of the 16-bit layout: position, size and id come before the style, and
    /// names are byte strings.
    /// </summary>
    private static DialogControl ReadDialogItem16(BinaryReader reader) {
        DialogControl item = new DialogControl();
        item.X = reader.ReadInt16();
        item.Y = reader.ReadInt16();
        item.Width = reader.ReadInt16();
        item.Height = reader.ReadInt16();
        item.Id = reader.ReadInt16();
        item.Style = reader.ReadUInt32();
        byte potential = reader.ReadByte();
        // Bytes 0x80 to 0x85 are taken as a one-byte class ordinal; any other byte is pushed back
        // and read as the start of a class name.
        switch (potential) {
            case 0x80:
            case 0x81:
            case 0x82:
            case 0x83:
            case 0x84:
            case 0x85: {
                    item.ClassOrdinal = potential;
                    break;
                }
            default: {
                    reader.BaseStream.Seek(-1, SeekOrigin.Current);
                    item.ClassName = ReadNullTerminatedString(reader);
                    break;
                }
        }
        potential = reader.ReadByte();
        // A 0xFF byte marks a 16-bit title ordinal; otherwise the byte is pushed back and the
        // title read as a string.
        if (potential == 0xFF) {
            item.TitleOrdinal = reader.ReadInt16();
        } else {
            reader.BaseStream.Seek(-1, SeekOrigin.Current);
            item.Title = ReadNullTerminatedString(reader);
        }
        // The one-byte count includes itself, so cbRest - 1 bytes of extra data follow.
        byte cbRest = reader.ReadByte();
        if (cbRest != 0) {
            item.ExtraData = reader.ReadBytes(cbRest - sizeof(byte));
        }
        return item;
    }

    #endregion

    #region FontDirectory

    /// <summary>
    /// Reads one font directory entry field by field in the fixed order below, then two
    /// NUL-terminated names.
    /// </summary>
    private static FontDirectoryEntry ReadFontDirectoryEntry(BinaryReader reader) {
        FontDirectoryEntry entry;
        entry.Version = reader.ReadInt16();
        entry.Size = reader.ReadInt32();
        // Reads 60 characters through the reader's encoding (60 bytes with a single-byte encoding)
        // and drops trailing NULs.
        entry.Copyright = new string(reader.ReadChars(60)).TrimEnd('\0');
        entry.Type = reader.ReadInt16();
        entry.Points = reader.ReadInt16();
        entry.VertRes = reader.ReadInt16();
        entry.HorizRes = reader.ReadInt16();
        entry.Ascent = reader.ReadInt16();
        entry.InternalLeading = reader.ReadInt16();
        entry.ExternalLeading = reader.ReadInt16();
        entry.Italic = reader.ReadByte();
        entry.Underline = reader.ReadByte();
        entry.StrikeOut = reader.ReadByte();
        entry.Weight = reader.ReadInt16();
        entry.CharSet = reader.ReadByte();
        entry.PixWidth = reader.ReadInt16();
        entry.PixHeight = reader.ReadInt16();
        entry.PitchAndFamily = reader.ReadByte();
        entry.AvgWidth = reader.ReadInt16();
        entry.MaxWidth = reader.ReadInt16();
        entry.FirstChar = reader.ReadByte();
        entry.LastChar = reader.ReadByte();
        entry.DefaultChar = reader.ReadByte();
        entry.BreakChar = reader.ReadByte();
        entry.WidthBytes = reader.ReadInt16();
        entry.DeviceOffset = reader.ReadInt32();
        entry.FaceOffset = reader.ReadInt32();
        entry.BitsOffset = reader.ReadInt32();
        entry.DeviceName = ReadNullTerminatedString(reader);
        entry.FaceName = ReadNullTerminatedString(reader);
        return entry;
    }

    /// <summary>
    /// Sets the prefix, postfix and separator on the object returned by
    /// CollectionFormatInfo.CurrentInfo and returns it; the ToString methods pass it to
    /// string.Format when writing nested collections.
    /// </summary>
    private static IFormatProvider CreateCollectionFormat() {
        CollectionFormatInfo entry = CollectionFormatInfo.CurrentInfo;
        entry.Prefix = StringTable.LookupString(-1936333796) + Environment.NewLine;
        entry.Postfix = StringTable.LookupString(-1936333792);
        entry.Separator = null;
        return entry;
    }

    #endregion

    #region MenuInfo

    /// <summary>
    /// Reads a menu header and then top-level items until one has bit 0x80 in its Flags; version 1
    /// selects the extended item reader for the whole menu.
    /// </summary>
    private static MenuTemplate ReadMenuTemplate(BinaryReader reader) {
        MenuTemplate info = new MenuTemplate();
        short version = reader.ReadInt16();
        info.Version = version;
        // The second header word is an offset to the first item; the reader skips whatever it
        // still covers.
        short offset = reader.ReadInt16();
        if (version == 1) {
            info.HelpId = reader.ReadInt32();
            // The extended header's help id takes 4 of those offset bytes, so they are subtracted.
            // Example: version 1 with offset 4 reads the help id and then skips nothing.
            offset -= 4;
        }
        if (offset > 0) {
            reader.ReadBytes(offset);
        }
        IList items = new ArrayList();
        MenuItem2 item;
        do {
            if (version == 1) {
                item = ReadMenuItemEx(reader);
            } else {
                item = ReadMenuItem(reader);
            }
            items.Add(item);
        } while ((item.Flags & 0x80) != 0x80);
        info.Items = items;
        return info;
    }
    /// <summary>
    /// Reads one extended item: type, state, command id, the 16-bit flags word and the text, then a
    /// popup's help id and children.
    /// </summary>
    private static MenuItem2 ReadMenuItemEx(BinaryReader reader) {
        MenuItem2 item = new MenuItem2();
        item.Options = (MenuOptions)Enum.ToObject(typeof(MenuOptions), reader.ReadInt32());
        item.ExtraOptions = (MenuOptions)Enum.ToObject(typeof(MenuOptions), reader.ReadInt32());
        item.CommandId = reader.ReadInt32();
        item.Flags = reader.ReadInt16();
        item.Text = ReadNullTerminatedString(reader);
        // The fixed part is 14 bytes and the text takes 2 * (n + 1), so items stay 4-byte aligned
        // only for even n. "File" (4) ends at byte 24 with no pad; a 5-character text ends at 26
        // and one unit is skipped.
        if ((item.Text.Length % 2) != 0) {
            reader.ReadChar();
        }
        // Bit 0x01 marks a popup: its help id follows, then children read recursively until one
        // carries bit 0x80.
        if ((item.Flags & 0x01) == 0x01) {
            item.PopupId = reader.ReadInt32();
            IList children = new ArrayList();
            MenuItem2 child;
            do {
                child = ReadMenuItemEx(reader);
                children.Add(child);
            } while ((child.Flags & 0x80) != 0x80);
            item.Children = children;
        }
        return item;
    }
    /// <summary>
    /// Reads one normal menu item: only a flags word precedes the text of a popup, while plain
    /// items also carry a 16-bit command id.
    /// </summary>
    private static MenuItem2 ReadMenuItem(BinaryReader reader) {
        MenuItem2 item = new MenuItem2();
        item.Flags = reader.ReadInt16();
        // POPUP (0x10) in the raw flags word marks a popup, whose children are read recursively
        // until one carries bit 0x80.
        if ((item.Flags & (int)MenuOptions.POPUP) == (int)MenuOptions.POPUP) {
            item.Text = ReadNullTerminatedString(reader);
            IList children = new ArrayList();
            MenuItem2 child;
            do {
                child = ReadMenuItem(reader);
                children.Add(child);
            } while ((child.Flags & 0x80) != 0x80);
            item.Children = children;
        } else {
            item.CommandId = reader.ReadInt16();
            item.Text = ReadNullTerminatedString(reader);
            // A plain item with empty text is recorded as a separator.
            if (item.Text.Length == 0) {
                item.Options = MenuOptions.SEPARATOR;
            }
        }
        return item;
    }

    #endregion

    #region ResourceInfo

    /// <summary>
    /// Reads one 12-byte message block entry: start id, end id and offset.
    /// </summary>
    private static ResourceBlockEntry ReadBlockEntry(BinaryReader reader) {
        ResourceBlockEntry info;
        info.StartId = reader.ReadUInt32();
        info.EndId = reader.ReadUInt32();
        info.Offset = reader.ReadUInt32();
        return info;
    }

    #endregion

    #region VersionInfo

    /// <summary>
    /// Reads the 32-bit root version block: header, key, optional fixed file info, then children
    /// until the stream position reaches Length.
    /// </summary>
    private static VersionBlock ReadVersionInfo(BinaryReader reader) {
        VersionBlock item = new VersionBlock();
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        item.Type = reader.ReadInt16();
        string cv = ReadNullTerminatedString(reader);
        item.Key = cv;
        // The header is 6 bytes and a key of n characters takes 2 * (n + 1), so the total is
        // 4-byte aligned only for even n; for odd n one unit of padding is skipped.
        if ((cv.Length % 2) != 0) {
            /* 
             * In all version resources, Unicode strings are in unpadded in 
             * which padding is added at the end of the sturcture, if necessary; 
             * ANSI strings are unpadded in .res file, but are padded by padding 
             * at the end of a structure, if necessary, in a .exe or DLL module.
             * 
             * http://blogs.msdn.com/oldnewthing/archive/2004/09/24/232950.aspx
             */
            reader.ReadChar();
        }
        if (item.ValueLength > 0) {
            // A non-zero ValueLength is always read as a FixedFileInfo, which consumes 52 bytes.
            item.Value = ReadFixedFileInfo(reader);
            if (((item.ValueLength) % 2) != 0) {
                /*
                 * If <wValueLength> is odd.
                 */
                reader.ReadChar();
            }
        }
        IList descendants = new ArrayList();
        // The comparison uses the absolute stream position, which matches the block size only
        // because ParseVersionResource reads from a fresh stream starting at 0.
        while (reader.BaseStream.Position < item.Length) {
            descendants.Add(ReadFileInfoBlock(reader));
        }
        item.Children = descendants;
        return item;
    }
    /// <summary>
    /// Reads the 16-bit root version block: there is no type field, the key is a byte string, and
    /// padding aligns to 4 bytes.
    /// </summary>
    private static VersionBlock ReadVersionInfo16(BinaryReader reader) {
        VersionBlock item = new VersionBlock();
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        item.Key = ReadNullTerminatedString(reader);
        // A key of n bytes plus its NUL is padded up to a multiple of 4: a 14-character key takes
        // 15 bytes, and 15 % 4 = 3, so 1 byte is skipped.
        int length = (item.Key.Length + 1) % 4;
        if (length != 0) {
            reader.ReadBytes(4 - length);
        }
        if (item.ValueLength > 0) {
            item.Value = ReadFixedFileInfo(reader);
            // The value is padded the same way: ValueLength 52 gives 52 % 4 = 0, so nothing is
            // skipped.
            length = (item.ValueLength % 4);
            if (length != 0) {
                reader.ReadBytes(4 - length);
            }
        }
        IList descendants = new ArrayList();
        while (reader.BaseStream.Position < item.Length) {
            descendants.Add(ReadFileInfoBlock16(reader));
        }
        item.Children = descendants;
        return item;
    }
    /// <summary>
    /// Reads one 4-byte language and code page pair.
    /// </summary>
    private static Translation ReadTranslation(BinaryReader reader) {
        Translation item;
        item.Language = reader.ReadInt16();
        item.CodePage = reader.ReadInt16();
        return item;
    }
    /// <summary>
    /// Reads a var block whose value is a list of translations rather than a string.
    /// </summary>
    private static VersionBlock ReadVarBlock(BinaryReader reader) {
        VersionBlock item = new VersionBlock();
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        item.Type = reader.ReadInt16();
        string key = ReadNullTerminatedString(reader);
        item.Key = key;
        if ((key.Length % 2) != 0) {
            reader.ReadChar();
        }
        IList descendants = new ArrayList();
        // One Translation is read for each 4 units of ValueLength: 4 gives one pair, 8 gives two.
        for (int index = 0; index < item.ValueLength; index += (short)(sizeof(short) * 2)) {
            descendants.Add(ReadTranslation(reader));
        }
        item.Value = descendants;
        return item;
    }
    /// <summary>
    /// 16-bit form of ReadVarBlock, with 4-byte key padding and no type field.
    /// </summary>
    private static VersionBlock ReadVarBlock16(BinaryReader reader) {
        VersionBlock item = new VersionBlock();
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        string key = ReadNullTerminatedString(reader);
        item.Key = key;
        int length = (key.Length + 1) % 4;
        if (length != 0) {
            reader.ReadBytes(4 - length);
        }
        IList descendants = new ArrayList();
        for (int index = 0; index < item.ValueLength; index += (short)(sizeof(short) * 2)) {
            descendants.Add(ReadTranslation(reader));
        }
        item.Value = descendants;
        return item;
    }
    /// <summary>
    /// Reads one string value: header and key, then every remaining byte up to Length rounded up to
    /// 4, decoded as a whole.
    /// </summary>
    private static VersionBlock ReadStringValue(BinaryReader reader) {
        /* 
         * Binary version varies according to the type of information 
         * stored in the structure. We cannot tell the size of members 
         * unti we inspect <szKey> member. So read all bytes now.
         */
        VersionBlock item = new VersionBlock();
        long offset = reader.BaseStream.Position;
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        item.Type = reader.ReadInt16();
        string key = ReadNullTerminatedString(reader);
        item.Key = key;
        if ((key.Length % 2) != 0) {
            reader.ReadChar();
        }
        // curr is the number of bytes consumed so far within this block.
        long curr = reader.BaseStream.Position - offset;
        // wType 0 selects Encoding.Default and any other value Unicode, independent of the
        // reader's own encoding.
        Encoding encoding = ((item.Type == 0) ? Encoding.Default : Encoding.Unicode);
        // Length is rounded up to a multiple of 4 so the trailing padding is consumed too.
        // Example: Length 46 rounds to 48; with a 7-character key curr is 6 + 16 + 2 = 24, so a
        // 24-byte buffer is read.
        byte[] buffer = new byte[(((item.Length + 3) & ~3) - curr)];
        // Near the end of the stream fewer bytes may be returned, so only result bytes are
        // decoded.
        int result = reader.Read(buffer, 0, buffer.Length);
        key = encoding.GetString(buffer, 0, result);
        // ValueLength 0 gives an empty value even when bytes were read; otherwise trailing NULs
        // are dropped and inner NULs become spaces.
        if (item.ValueLength == 0) {
            item.Value = string.Empty;
        } else {
            item.Value = key.TrimEnd('\0').Replace('\0', ' ');
        }
        return item;
    }
    /// <summary>
    /// 16-bit form of ReadStringValue: no type field, 4-byte key padding, and the value is always
    /// decoded with Encoding.Default.
    /// </summary>
    private static VersionBlock ReadStringValue16(BinaryReader reader) {
        /* 
         * Binary version varies according to the type of information 
         * stored in the structure. We cannot tell the size of members 
         * unti we inspect <szKey> member. So read all bytes now.
         */
        VersionBlock item = new VersionBlock();
        long offset = reader.BaseStream.Position;
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        string key = ReadNullTerminatedString(reader);
        item.Key = key;
        int length = (key.Length + 1) % 4;
        if (length != 0) {
            reader.ReadBytes(4 - length);
        }
        long curr = reader.BaseStream.Position - offset;
        byte[] buffer = new byte[(((item.Length + 3) & ~3) - curr)];
        int result = reader.Read(buffer, 0, buffer.Length);
        key = Encoding.Default.GetString(buffer, 0, result);
        if (item.ValueLength == 0) {
            item.Value = string.Empty;
        } else {
            item.Value = key.TrimEnd('\0').Replace('\0', ' ');
        }
        return item;
    }
    /// <summary>
    /// Reads a string table block and then string values until the bytes consumed since its start
    /// reach Length.
    /// </summary>
    private static VersionBlock ReadStringTableBlock(BinaryReader reader) {
        VersionBlock item = new VersionBlock();
        long offset = reader.BaseStream.Position;
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        item.Type = reader.ReadInt16();
        string key = ReadNullTerminatedString(reader);
        item.Key = key;
        if ((key.Length % 2) != 0) {
            reader.ReadChar();
        }
        IList descendants = new ArrayList();
        long curr = reader.BaseStream.Position - offset;
        // The loop stops on consumed bytes relative to the block start, so it works at any stream
        // position; a child that reads past Length ends the loop at once.
        while (curr < item.Length) {
            descendants.Add(ReadStringValue(reader));
            curr = reader.BaseStream.Position - offset;
        }
        item.Children = descendants;
        return item;
    }
    /// <summary>
    /// 16-bit form of ReadStringTableBlock, with 4-byte key padding and 16-bit string values.
    /// </summary>
    private static VersionBlock ReadStringTableBlock16(BinaryReader reader) {
        VersionBlock item = new VersionBlock();
        long offset = reader.BaseStream.Position;
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        string key = ReadNullTerminatedString(reader);
        item.Key = key;
        int length = (key.Length + 1) % 4;
        if (length != 0) {
            reader.ReadBytes(4 - length);
        }
        IList descendants = new ArrayList();
        long curr = reader.BaseStream.Position - offset;
        while (curr < item.Length) {
            descendants.Add(ReadStringValue16(reader));
            curr = reader.BaseStream.Position - offset;
        }
        item.Children = descendants;
        return item;
    }
    /// <summary>
    /// Reads a first-level child of the root; its own key decides what its children are, and the
    /// check is repeated for each child.
    /// </summary>
    private static VersionBlock ReadFileInfoBlock(BinaryReader reader) {
        VersionBlock item = new VersionBlock();
        long offset = reader.BaseStream.Position;
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        item.Type = reader.ReadInt16();
        string key = ReadNullTerminatedString(reader);
        item.Key = key;
        if ((key.Length % 2) != 0) {
            reader.ReadChar();
        }
        IList descendants = new ArrayList();
        long curr = reader.BaseStream.Position - offset;
        while (curr < item.Length) {
            // A key equal to one looked-up name yields string table blocks, a key equal to a
            // second looked-up name yields var blocks, and any other key yields plain string
            // values.
            if (item.Key == StringTable.LookupString(-1936333770)) {
                descendants.Add(ReadStringTableBlock(reader));
            } else if (item.Key == StringTable.LookupString(-1936333629)) {
                descendants.Add(ReadVarBlock(reader));
            } else {
                descendants.Add(ReadStringValue(reader));
            }
            curr = reader.BaseStream.Position - offset;
        }
        item.Children = descendants;
        return item;
    }
    /// <summary>
    /// 16-bit form of ReadFileInfoBlock, dispatching to the 16-bit child readers on the same two
    /// looked-up keys.
    /// </summary>
    private static VersionBlock ReadFileInfoBlock16(BinaryReader reader) {
        VersionBlock item = new VersionBlock();
        long offset = reader.BaseStream.Position;
        item.Length = reader.ReadInt16();
        item.ValueLength = reader.ReadInt16();
        string key = ReadNullTerminatedString(reader);
        item.Key = key;
        int length = (key.Length + 1) % 4;
        if (length != 0) {
            reader.ReadBytes(4 - length);
        }
        IList descendants = new ArrayList();
        long curr = reader.BaseStream.Position - offset;
        while (curr < item.Length) {
            if (item.Key == StringTable.LookupString(-1936333770)) {
                descendants.Add(ReadStringTableBlock16(reader));
            } else if (item.Key == StringTable.LookupString(-1936333629)) {
                descendants.Add(ReadVarBlock16(reader));
            } else {
                descendants.Add(ReadStringValue16(reader));
            }
            curr = reader.BaseStream.Position - offset;
        }
        item.Children = descendants;
        return item;
    }

    #endregion

    #region VsFixedFileInfo

    /// <summary>
    /// Reads thirteen 32-bit fields, 52 bytes in all. The version numbers are read as separate
    /// 16-bit values in stream order, and BinaryReader is little-endian, so each pair comes low
    /// half first.
    /// </summary>
    private static FixedFileInfo ReadFixedFileInfo(BinaryReader reader) {
        FixedFileInfo info = new FixedFileInfo();
        info.Signature = reader.ReadInt32();
        info.StrucVersion = reader.ReadInt32();
        info.FileVersionMajor = reader.ReadUInt16();
        info.FileVersionMinor = reader.ReadUInt16();
        info.FileVersionBuild = reader.ReadUInt16();
        info.FileVersionRevision = reader.ReadUInt16();
        info.ProductVersionMajor = reader.ReadUInt16();
        info.ProductVersionMinor = reader.ReadUInt16();
        info.ProductVersionBuild = reader.ReadUInt16();
        info.ProductVersionRevision = reader.ReadUInt16();
        info.FileFlagsMask = reader.ReadInt32();
        info.FileFlags2 = reader.ReadInt32();
        info.FileOs = reader.ReadInt32();
        info.FileType = reader.ReadInt32();
        info.FileSubtype = reader.ReadInt32();
        info.FileDateMs = reader.ReadInt32();
        info.FileDateLs = reader.ReadInt32();
        return info;
    }

    #endregion

    #region MessageTable

    /// <summary>
    /// Reads one message entry: a 16-bit total length, a 16-bit type, then the text bytes.
    /// </summary>
    private static string ReadMessageText(BinaryReader reader) {
        short cbBlock = reader.ReadInt16();
        short iBlockType = reader.ReadInt16();
        // The length includes the 4 header bytes: a length of 16 leaves 12 text bytes, 6
        // characters in UTF-16.
        byte[] buffer = reader.ReadBytes((int)(cbBlock - (sizeof(byte) * 4)));
        // Type 0 is decoded with Encoding.Default and any other type as Unicode, regardless of the
        // reader's encoding.
        if (iBlockType == 0) {
            return Encoding.Default.GetString(buffer);
        }
        return Encoding.Unicode.GetString(buffer);
    }

    #endregion

    #endregion

    #region Methods

    /// <summary>
    /// Reads an accelerator table in the 32-bit layout for a UnicodeEncoding and in the 16-bit
    /// layout otherwise, then stores the caller's name and language id.
    /// </summary>
    public static AcceleratorTable ParseAcceleratorTable(byte[] info, Encoding encoding, string szEntryName, short sMenuId) {
        AcceleratorTable resource;
        using (MemoryStream stream = new MemoryStream(info)) {
            using (BinaryReader reader = new BinaryReader(stream, encoding)) {
                bool isUnicode = (encoding is UnicodeEncoding);
                if (isUnicode) {
                    resource = ReadAcceleratorTable(reader);
                } else {
                    resource = ReadAcceleratorTable16(reader);
                }
                resource.Name = szEntryName;
                resource.LanguageId = sMenuId;
            }
        }
        return resource;
    }
    /// <summary>
    /// Reads a list of records, each a 16-bit byte count, type id, name id and text, until a zero
    /// count, and resolves each type id to a display name.
    /// </summary>
    public static ICollection ParseStringTable(byte[] info, Encoding encoding) {
        IList contents = new ArrayList();
        using (MemoryStream stream = new MemoryStream(info)) {
            using (BinaryReader reader = new BinaryReader(stream, encoding)) {
                ResourceManager manager = ApplicationUtilities.GetResourceManager(ResourceName);
                ushort cbBlock;
                // A zero count ends the list; data that ends before a zero count throws
                // EndOfStreamException.
                while ((cbBlock = reader.ReadUInt16()) != 0) {
                    ResourceTypeEntry item = new ResourceTypeEntry();
                    item.TypeId = reader.ReadUInt16();
                    item.NameId = reader.ReadUInt16();
                    // The count includes its own 6 header bytes, so cbBlock - 6 text bytes are
                    // read and decoded with the caller's encoding.
                    item.Text = encoding.GetString(reader.ReadBytes(cbBlock - (sizeof(ushort) * 3)));
                    int typeId = item.TypeId;
                    try {
                        // The type id is formatted as a ResourceTypes value and used as a resource
                        // key; when the manager has no string the key itself is kept, and any
                        // exception leaves TypeName null.
                        string key = Enum.Format(typeof(ResourceTypes), typeId, StringTable.LookupString(-1936510524));
                        item.TypeName = manager.GetString(key);
                        if (item.TypeName == null) {
                            item.TypeName = key;
                        }
                    } catch {
                    }
                    contents.Add(item);
                }
            }
        }
        // The result uses the shared format object with no prefix or postfix and a newline between
        // entries.
        CollectionFormatInfo entry = CollectionFormatInfo.CurrentInfo;
        entry.Prefix = null;
        entry.Postfix = null;
        entry.Separator = Environment.NewLine;
        return new FormattedList(contents, entry);
    }
    /// <summary>
    /// Reads one block of 16 length-prefixed strings; the length prefix is 16-bit for a
    /// UnicodeEncoding and a byte otherwise, and zero-length slots are skipped.
    /// </summary>
    public static StringResourceGroup ParseStringResource(byte[] info, Encoding encoding, int blockId, short sMenuId) {
        StringResourceGroup resource;
        IList contents = new ArrayList();
        using (MemoryStream stream = new MemoryStream(info)) {
            using (BinaryReader reader = new BinaryReader(stream, encoding)) {
                bool isUnicode = (encoding is UnicodeEncoding);
                for (int index = 0; index < 16; index++) {
                    /*
                     * A block of 16 strings, where each block is 
                     * expressed as a variable-length string that 
                     * is not null-terminated.
                     */
                    int cch = isUnicode ? reader.ReadInt16() : reader.ReadByte();
                    if (cch > 0) {
                        StringEntry item;
                        // Block numbers start at 1 and each holds 16 ids, so block 3, slot 5 gives
                        // (3 - 1) * 16 + 5 = 37.
                        item.Id = ((blockId - 1) << 4) + index;
                        // cch counts characters, so the bytes consumed depend on the reader's
                        // encoding.
                        item.Text = new string(reader.ReadChars(cch));
                        contents.Add(item);
                    }
                }
            }
        }
        resource.Strings = contents;
        resource.LanguageId = sMenuId;
        return resource;
    }
    /// <summary>
    /// Reads a count, the block entries and then each block's messages, seeking to the block's
    /// offset first.
    /// </summary>
    public static MessageTable ParseMessageTable(byte[] info, Encoding encoding, short sMenuId) {
        MessageTable resource;
        IList contents = new ArrayList();
        using (MemoryStream stream = new MemoryStream(info)) {
            using (BinaryReader reader = new BinaryReader(stream, encoding)) {
                int cEntry = reader.ReadInt32();
                // Each block entry takes 12 bytes, so the count cannot exceed the remaining bytes
                // divided by 12: a 100-byte resource leaves 96 bytes after the count, allowing at
                // most 8. A negative or larger count throws InvalidDataException.
                if (cEntry < 0 || cEntry > (stream.Length - stream.Position) / (sizeof(uint) * 3)) {
                    throw new InvalidDataException();
                }
                ResourceBlockEntry[] contentItems = new ResourceBlockEntry[cEntry];
                for (int index = 0; index < cEntry; index++) {
                    contentItems[index] = ReadBlockEntry(reader);
                }
                foreach (ResourceBlockEntry contentItem in contentItems) {
                    // Offsets are measured from the start of the resource data, so blocks may be
                    // read in any stream order.
                    stream.Position = (long)(contentItem.Offset);
                    // The range is inclusive, StartId 1 to EndId 3 reads three entries; a StartId
                    // above EndId reads none.
                    for (uint ch = contentItem.StartId; ch <= contentItem.EndId; ch++) {
                        string text = ReadMessageText(reader);
                        MessageEntry item;
                        item.Id = ch;
                        item.Text = text;
                        contents.Add(item);
                    }
                }
            }
        }
        resource.LanguageId = sMenuId;
        resource.Entries = contents;
        return resource;
    }
    /// <summary>
    /// Reads a 16-bit entry count, then for each entry a 16-bit ordinal followed by a
    /// FontDirectoryEntry, keyed and sorted by ordinal.
    /// </summary>
    public static IDictionary ParseFontDirectory(byte[] info, Encoding encoding) {
        IDictionary items = new SortedList();
        using (MemoryStream stream = new MemoryStream(info)) {
            using (BinaryReader reader = new BinaryReader(stream, encoding)) {
                short cEntry = reader.ReadInt16();
                for (int index = 0; index < cEntry; index++) {
                    int key = reader.ReadInt16();
                    FontDirectoryEntry value = ReadFontDirectoryEntry(reader);
                    // SortedList.Add throws ArgumentException when an ordinal repeats.
                    items.Add(key, value);
                }
            }
        }
        // The dictionary is wrapped with a format that puts a looked-up prefix before each entry
        // and a looked-up separator plus newline between entries.
        DictionaryFormatInfo entry = new DictionaryFormatInfo();
        entry.EntryPrefix = StringTable.LookupString(-1936333615);
        entry.EntrySeparator = StringTable.LookupString(-1936619560) + Environment.NewLine;
        return new DictionaryWrapper(items, entry);
    }
    public static MenuTemplate ParseMenuResource(byte[] info, Encoding encoding, string szEntryName, short sMenuId) {
        MenuTemplate resource;
        using (MemoryStream stream = new MemoryStream(info)) {
            using (BinaryReader reader = new BinaryReader(stream, encoding)) {
                // The menu reader picks the extended or normal item layout from the version word
                // itself, so the encoding only affects how strings are decoded.
                resource = ReadMenuTemplate(reader);
                resource.Name = szEntryName;
                resource.LanguageId = sMenuId;
            }
        }
        return resource;
    }
    /// <summary>
    /// Chooses one of three dialog readers: the 16-bit one for any non-Unicode encoding, and for
    /// Unicode the extended or plain one depending on the second 16-bit value.
    /// </summary>
    public static DialogTemplate ParseDialogResource(byte[] info, Encoding encoding, string szEntryName, short sMenuId) {
        DialogTemplate resource;
        using (MemoryStream stream = new MemoryStream(info)) {
            using (BinaryReader reader = new BinaryReader(stream, encoding)) {
                bool isUnicode = (encoding is UnicodeEncoding);
                if (isUnicode) {
                    reader.ReadInt16();
                    short dlgTemplateId = reader.ReadInt16();
                    // Peeking read the first two words, so the stream is rewound and the chosen
                    // reader starts at the header.
                    stream.Position = 0L;
                    if (dlgTemplateId == -1) {
                        resource = ReadDialogTemplateEx(reader);
                    } else {
                        resource = ReadDialogTemplate(reader);
                    }
                } else {
                    resource = ReadDialogTemplate16(reader);
                }
                resource.Name = szEntryName;
                resource.LanguageId = sMenuId;
            }
        }
        return resource;
    }
    /// <summary>
    /// Reads the version tree with the 32-bit readers for a UnicodeEncoding and the 16-bit readers
    /// otherwise; ReadVersionInfo relies on the fresh stream starting at position 0.
    /// </summary>
    public static VersionResource ParseVersionResource(byte[] info, Encoding encoding, string szEntryName) {
        VersionResource resource;
        using (MemoryStream stream = new MemoryStream(info)) {
            using (BinaryReader reader = new BinaryReader(stream, encoding)) {
                bool isUnicode = (encoding is UnicodeEncoding);
                if (isUnicode) {
                    resource.Block = ReadVersionInfo(reader);
                } else {
                    resource.Block = ReadVersionInfo16(reader);
                }
                resource.Name = szEntryName;
            }
        }
        return resource;
    }
    /// <summary>
    /// Finds, loads and copies a resource from a module into a managed array. It returns null when
    /// the resource is not found or its size is zero.
    /// </summary>
    public static byte[] LoadResourceBytes(IntPtr hModule, string szResType, string szResName) {
        // Note the argument order name then type, as FindResource expects, while FindResourceEx
        // below takes type then name.
        IntPtr resHandle = NativeMethods.FindResource(hModule, szResName, szResType);
        if (IntPtr.Zero.Equals(resHandle)) {
            return null;
        }
        byte[] navResource = null;
        IntPtr hData = NativeMethods.LoadResource(hModule, resHandle);
        int cbResource = NativeMethods.SizeofResource(hModule, resHandle);
        if (cbResource != 0) {
            IntPtr lpData = NativeMethods.LockResource(hData);
            navResource = new byte[cbResource];
            // The locked resource memory is copied, so the returned array does not depend on the
            // module handle afterwards.
            Marshal.Copy(lpData, navResource, 0, cbResource);
            NativeMethods.GlobalUnlock(hData);
        }
        NativeMethods.FreeResource(hData);
        return navResource;
    }
    /// <summary>
    /// Language-specific variant of LoadResourceBytes; it also returns null when LoadResource
    /// returns a zero handle.
    /// </summary>
    public static byte[] LoadResourceBytesEx(IntPtr hModule, string szResType, string szResName, short wLang) {
        IntPtr resHandle = NativeMethods.FindResourceEx(hModule, szResType, szResName, wLang);
        if (IntPtr.Zero.Equals(resHandle)) {
            return null;
        }
        byte[] navResource = null;
        IntPtr hData = NativeMethods.LoadResource(hModule, resHandle);
        if (!IntPtr.Zero.Equals(hData)) {
            int cbResource = NativeMethods.SizeofResource(hModule, resHandle);
            if (cbResource != 0) {
                IntPtr lpData = NativeMethods.LockResource(hData);
                navResource = new byte[cbResource];
                Marshal.Copy(lpData, navResource, 0, cbResource);
                NativeMethods.GlobalUnlock(hData);
            }
            NativeMethods.FreeResource(hData);
        }
        return navResource;
    }
    /// <summary>
    /// Returns a CultureInfo, or the lcid itself boxed as an int when CultureInfo rejects it, so
    /// callers test the result with 'as CultureInfo'.
    /// </summary>
    public static object GetCultureByLcid(int lcid) {
        CultureInfo newLocale;
        try {
            newLocale = new CultureInfo(lcid);
        } catch {
            return lcid;
        }
        return newLocale;
    }
    /// <summary>
    /// Picks a file-set wrapper by binary type: DOS gives ResourceItem, PE32 and PE64 give
    /// ImageResource with the type, WOW and OS216 give ObservableResourceLabel, and every other
    /// type gives ImageResource without one.
    /// </summary>
    public static IFileSet OpenBinaryImage(IFileSet document, string fileName) {
        /*
         * GetBinaryType function determines whether a file is 
         * executable, and if so, what kind of executable file it is. 
         * The operating system uses that information to determine how 
         * to load and execute the file.
         */
        BinaryType type;
        int dwType;
        // When the native GetBinaryType call fails, DetectBinaryType supplies the type instead.
        if (NativeMethods.GetBinaryType(fileName, out dwType)) {
            type = ((BinaryType)Enum.ToObject(typeof(BinaryType), dwType));
        } else {
            type = DetectBinaryType(fileName);
        }
        switch (type) {
            case BinaryType.DOS: {
                    return new ResourceItem(document, fileName);
                }
            case BinaryType.PE32:
            case BinaryType.PE64: {
                    return new ImageResource(document, fileName, type);
                }
            case BinaryType.WOW:
            case BinaryType.OS216: {
                    return new ObservableResourceLabel(document, fileName, type);
                }
            default: {
                    return new ImageResource(document, fileName);
                }
        }
    }
    /// <summary>
    /// Returns a resource string named after the BinaryType member, or null when the native call
    /// does not recognise the file; unlike OpenBinaryImage it has no fallback detection.
    /// </summary>
    public static string GetBinaryTypeDescription(string fileName) {
        /*
         * GetBinaryType function determines whether a file is 
         * executable, and if so, what kind of executable file it is. 
         * The operating system uses that information to determine how 
         * to load and execute the file.
         */
        int dwType;
        if (NativeMethods.GetBinaryType(fileName, out dwType)) {
            BinaryType type = ((BinaryType)Enum.ToObject(typeof(BinaryType), dwType));
            string resourceId = ResourceHelper.GetResourceName(StringTable.LookupString(-1936333595));
            return ApplicationUtilities.GetResourceString(resourceId, type.ToString());
        }
        return null;
    }
    public static string FormatSystemMessage(int dwMessageId, string[] arguments) {
        string buffer = null;
        /*
         * FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_ARGUMENT_ARRAY
         */
        int dwFlags = 0x00000100 | 0x00001000 | 0x00002000;
        IntPtr lpSource = IntPtr.Zero;
        // A language id of 0 lets the system choose the message language, and 256 is the size
        // argument passed with the allocate flag. The call's result is not checked, so the method
        // returns whatever buffer holds afterwards, which starts as null.
        NativeMethods.FormatMessage(dwFlags, lpSource, dwMessageId, 0, ref buffer, 256, arguments);
        return buffer;
    }
    /// <summary>
    /// Reads a fixed 62-byte block regardless of content: fourteen 16-bit header fields, four units
    /// of menu data, point size and weight, ten units of font data and a 16-bit charset.
    /// </summary>
    public static ExtendedDialogHeader ReadExtendedDialogHeader(BinaryReader reader) {
        ExtendedDialogHeader header = new ExtendedDialogHeader();
        header.Version = reader.ReadUInt16();
        header.Signature = reader.ReadUInt16();
        header.HelpIdLow = reader.ReadUInt16();
        header.HelpIdHigh = reader.ReadUInt16();
        header.ExStyleLow = reader.ReadUInt16();
        header.ExStyleHigh = reader.ReadUInt16();
        header.StyleLow = reader.ReadUInt16();
        header.StyleHigh = reader.ReadUInt16();
        header.ItemCount = reader.ReadUInt16();
        header.X = reader.ReadUInt16();
        header.Y = reader.ReadUInt16();
        header.Width = reader.ReadUInt16();
        header.Height = reader.ReadUInt16();
        header.MenuSize = reader.ReadUInt16();
        short[] menuData = new short[4];
        for (int index = 0; index < menuData.Length; index++) {
            menuData[index] = reader.ReadInt16();
        }
        header.MenuData = menuData;
        header.PointSize = reader.ReadUInt16();
        header.Weight = reader.ReadUInt16();
        short[] fontData = new short[10];
        for (int index = 0; index < fontData.Length; index++) {
            fontData[index] = reader.ReadInt16();
        }
        header.FontData = fontData;
        header.Charset = reader.ReadUInt16();
        return header;
    }

    #endregion
}
