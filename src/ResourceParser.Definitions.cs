/*
 * Holds the data structures that the ResourceParser readers fill from raw resource bytes, and the
 * Windows constant enums used to turn numeric style and flag words into names. Each struct's
 * ToString writes a text rendering into an invariant-culture StringWriter, using StringTable
 * lookups for every keyword and format pattern. Nested collections (controls, menu items, strings,
 * version children) are written through string.Format with the provider from
 * CreateCollectionFormat, so child values are rendered by their own ToString inside the parent's
 * text. Style words are split into a high 16-bit part, named through WindowStyles, and a low
 * 16-bit part, named through a class-specific enum.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;
using ZenviNex;

internal sealed partial class ResourceParser {
    #region Definitions

    #region DlgItemInfo

    /// <summary>
    /// One dialog control, filled by ReadDialogItem, ReadDialogItemEx or ReadDialogItem16. Class
    /// and title each come as a name/ordinal pair: a null ClassName or Title means the reader found
    /// an ordinal instead, and ToString tests the string for null to decide which half to print.
    /// </summary>
    public struct DialogControl {
        /// <summary>
        /// Set only by ReadDialogItemEx; the other readers leave it zero, and ToString omits a zero
        /// help id.
        /// </summary>
        public int HelpId;
        /// <summary>
        /// Extended window style bits, rendered through ExWindowStyles; zero means none and is not
        /// written.
        /// </summary>
        public uint ExStyle;
        /// <summary>
        /// Combined style word: the high 16 bits hold generic WS_* window styles and the low 16
        /// bits hold styles whose meaning depends on the control class, which is why ToString
        /// splits it in two.
        /// </summary>
        public uint Style;
        /// <summary>
        /// Specifies the upper-left x coordinate, in dialog box units, of the control.
        /// </summary>
        public short X;
        /// <summary>
        /// Specifies the upper-left y coordinate, in dialog box units, of the control.
        /// </summary>
        public short Y;
        /// <summary>
        /// Specifies the width, in dialog box units, of the control.
        /// </summary>
        public short Width;
        /// <summary>
        /// Specifies the height, in dialog box units, of the control.
        /// </summary>
        public short Height;
        /// <summary>
        /// Control identifier, written as a plain integer after the title.
        /// </summary>
        public short Id;
        /// <summary>
        /// Null when the class was stored as an ordinal; an empty string is possible when the
        /// template held an empty name, and ToString then writes nothing between the separators.
        /// </summary>
        public string ClassName;
        /// <summary>
        /// Specifies the class ordinal of this control if it is one of 
        /// predefined system classes.
        /// </summary>
        public short ClassOrdinal;
        /// <summary>
        /// Null when the title was stored as an ordinal, in which case TitleOrdinal holds the
        /// number.
        /// </summary>
        public string Title;
        public short TitleOrdinal;
        /// <summary>
        /// Bytes that follow the cbRest count in the template; left null when the count is zero.
        /// </summary>
        public byte[] ExtraData;

        /// <summary>
        /// Builds one line in fixed order: a leading keyword, the title or title ordinal, the id,
        /// the class, X, Y, Width and Height, then the style parts, extended style and help id only
        /// when they are non-zero. Every field after the title is preceded by the same separator
        /// text.
        /// </summary>
        public override string ToString() {
            string text;
            string sep;
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.Write(StringTable.LookupString(-1936330332));
                if (Title != null) {
                    // A title string is passed through EscapeString first, so control characters,
                    // quotes and backslashes in it are replaced by looked-up escape texts.
                    writer.Write(StringTable.LookupString(-1936330313), EscapeString(Title));
                } else {
                    // A title ordinal is written as a bare number, without the title format.
                    writer.Write((int)TitleOrdinal);
                }
                // The separator is looked up once and reused between all following fields.
                sep = StringTable.LookupString(-1936596991);
                writer.Write(sep);
                writer.Write((int)Id);
                writer.Write(sep);
                // A null ClassName sends the code to the ordinal switch; a non-null but empty
                // ClassName writes nothing, leaving two separators next to each other.
                if (ClassName != null) {
                    if (ClassName.Length > 0) {
                        writer.Write(StringTable.LookupString(-1936330313), ClassName);
                    }
                } else {
                    // The six predefined class ordinals 0x80 to 0x85 each map to a fixed looked-up
                    // class name; any other ordinal is written as a number through a separate
                    // looked-up format.
                    switch (ClassOrdinal) {
                        case 0x0080: {
                                writer.Write(StringTable.LookupString(-1936330313), StringTable.LookupString(-1936330309));
                                break;
                            }
                        case 0x0081: {
                                writer.Write(StringTable.LookupString(-1936330313), StringTable.LookupString(-1936331188));
                                break;
                            }
                        case 0x0082: {
                                writer.Write(StringTable.LookupString(-1936330313), StringTable.LookupString(-1936331181));
                                break;
                            }
                        case 0x0083: {
                                writer.Write(StringTable.LookupString(-1936330313), StringTable.LookupString(-1936331164));
                                break;
                            }
                        case 0x0084: {
                                writer.Write(StringTable.LookupString(-1936330313), StringTable.LookupString(-1936331146));
                                break;
                            }
                        case 0x0085: {
                                writer.Write(StringTable.LookupString(-1936330313), StringTable.LookupString(-1936331258));
                                break;
                            }
                        default: {
                                writer.Write(StringTable.LookupString(-1936346679), ClassOrdinal);
                                break;
                            }
                    }
                }
                writer.Write(sep);
                writer.Write((int)X);
                writer.Write(sep);
                writer.Write((int)Y);
                writer.Write(sep);
                writer.Write((int)Width);
                writer.Write(sep);
                writer.Write((int)Height);
                // Style is only rendered when non-zero; its high and low halves are handled
                // separately below.
                if (0 != Style) {
                    uint style;
                    /*
                     * <WS_*> Styles.
                     */
                    style = Style & 0xFFFF0000U;
                    // High half: for Style 0x50010001 the mask gives 0x50010000, which a [Flags]
                    // enum ToString turns into the names WS_CHILD, WS_VISIBLE and WS_TABSTOP
                    // joined by ", ". If some set bit has no matching member, .NET's ToString
                    // returns the decimal number instead. The Replace call then rewrites the text
                    // using two StringTable texts.
                    if (style != 0) {
                        writer.Write(sep);
                        text = Enum.ToObject(typeof(WindowStyles), style).ToString();
                        writer.Write(text.Replace(StringTable.LookupString(-1936510516), StringTable.LookupString(-1936331255)));
                    }
                    // Low half: the joiner text is written whenever this half is non-zero, whether
                    // or not a high half was written before it.
                    style = Style & 0x0000FFFFU;
                    if (style != 0) {
                        writer.Write(StringTable.LookupString(-1936331234));
                        // The class ordinal picks the enum used to name the low bits. For the
                        // example above, ordinal 0x80 and low half 0x0001 give BS_DEFPUSHBUTTON
                        // through ButtonStyles.
                        switch (ClassOrdinal) {
                            case 0x0080: {
                                    text = Enum.ToObject(typeof(ButtonStyles), style).ToString();
                                    break;
                                }
                            case 0x0081: {
                                    text = Enum.ToObject(typeof(EditStyles), style).ToString();
                                    break;
                                }
                            case 0x0082: {
                                    text = Enum.ToObject(typeof(StaticStyles), style).ToString();
                                    break;
                                }
                            case 0x0083: {
                                    text = Enum.ToObject(typeof(ListboxStyles), style).ToString();
                                    break;
                                }
                            case 0x0084: {
                                    text = Enum.ToObject(typeof(ScrollBarStyles), style).ToString();
                                    break;
                                }
                            case 0x0085: {
                                    text = Enum.ToObject(typeof(ComboBoxStyles), style).ToString();
                                    break;
                                }
                            default: {
                                    // Named classes are matched by comparing ClassName with
                                    // looked-up names using string ==, which is exact and
                                    // case-sensitive. When ClassName is null, which happens for an
                                    // ordinal outside 0x80 to 0x85, no comparison matches and text
                                    // becomes null.
                                    if (ClassName == StringTable.LookupString(-1936331228)) {
                                        text = Enum.ToObject(typeof(ListViewStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936331216)) {
                                        text = Enum.ToObject(typeof(TreeViewStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936331060)) {
                                        text = Enum.ToObject(typeof(AnimationStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936331045)) {
                                        text = Enum.ToObject(typeof(TabControlStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936331019)) {
                                        text = Enum.ToObject(typeof(DateTimePickerStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936331123)) {
                                        text = Enum.ToObject(typeof(HeaderStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936331109)) {
                                        text = Enum.ToObject(typeof(SysLinkStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936331091)) {
                                        text = Enum.ToObject(typeof(ToolBarStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936330937)) {
                                        text = Enum.ToObject(typeof(UpDownStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936330927)) {
                                        text = Enum.ToObject(typeof(TrackBarStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936330903)) {
                                        text = Enum.ToObject(typeof(StatusBarStyles), style).ToString();
                                    } else if (ClassName == StringTable.LookupString(-1936330994)) {
                                        text = Enum.ToObject(typeof(ProgressBarStyles), style).ToString();
                                    } else {
                                        text = null;
                                    }
                                    break;
                                }
                        }
                        // With no enum chosen the low half is written as a plain unsigned number
                        // rather than as names.
                        if (text != null) {
                            writer.Write(text.Replace(StringTable.LookupString(-1936510516), StringTable.LookupString(-1936331255)));
                        } else {
                            writer.Write(style);
                        }
                    }
                }
                // The extended style is named as a whole 32-bit value through ExWindowStyles, with
                // the same Replace step as the main style.
                if (0 != ExStyle) {
                    writer.Write(sep);
                    text = Enum.ToObject(typeof(ExWindowStyles), ExStyle).ToString();
                    writer.Write(text.Replace(StringTable.LookupString(-1936510516), StringTable.LookupString(-1936331255)));
                }
                if (0 != HelpId) {
                    writer.Write(sep);
                    writer.Write(HelpId);
                }
                // The rendering always ends with a line break, so controls listed in a collection
                // each occupy their own line.
                writer.WriteLine();
                return writer.ToString();
            }
        }
    }

    #endregion

    #region DlgTemplateEx

    /// <summary>
    /// One dialog, filled by ReadDialogTemplate16, ReadDialogTemplate or ReadDialogTemplateEx; the
    /// caller then sets Name and LanguageId. Items holds DialogControl values in template order.
    /// </summary>
    public struct DialogTemplate {
        public string Name;
        /// <summary>
        /// Version and Signature are only read by ReadDialogTemplateEx; a Signature of -1 marks the
        /// extended layout, and ToString chooses its header keyword from it.
        /// </summary>
        public short Version;
        public short Signature;
        /// <summary>
        /// Only read from the extended layout; zero means no help id and is not written.
        /// </summary>
        public int HelpId;
        public uint ExStyle;
        public uint Style;
        /// <summary>
        /// Specifies the number of controls in the dialog box.
        /// </summary>
        public short ItemCount;
        /// <summary>
        /// Specifies the x-coordinate, in dialog box units, of the upper-left corner of the dialog box.
        /// </summary>
        public short X;
        /// <summary>
        /// Specifies the y-coordinate, in dialog box units, of the upper-left corner of the dialog box.
        /// </summary>
        public short Y;
        /// <summary>
        /// Specifies the width of the dialog box in dialog box units. 
        /// </summary>
        public short Width;
        /// <summary>
        /// Specifies the height of the dialog box in dialog box units.
        /// </summary>
        public short Height;
        /// <summary>
        /// Null when the menu was stored as an ordinal, in which case MenuOrdinal holds it.
        /// </summary>
        public string MenuName;
        public short MenuOrdinal;
        /// <summary>
        /// Null when the class was stored as an ordinal; ReadDialogTemplate16 always reads a string
        /// here.
        /// </summary>
        public string ClassName;
        public short ClassOrdinal;
        /// <summary>
        /// Indicates the initial text for the dialog box's title. 
        /// If the dialog box does not have a title bar, this member is ignored.
        /// </summary>
        public string Caption;
        /// <summary>
        /// PointSize and FontName are only read when the style has DS_SETFONT, or DS_SETFONT or
        /// DS_FIXEDSYS in the extended layout; otherwise FontName stays null and no font line is
        /// written.
        /// </summary>
        public short PointSize;
        /// <summary>
        /// Weight, Italic and Charset are only present in the extended layout and stay zero
        /// otherwise.
        /// </summary>
        public short Weight;
        /// <summary>
        /// Specifies a nonzero value if a font is italic, or zero if it is not italic. 
        /// </summary>
        public byte Italic;
        /// <summary>
        /// Specifies the character set of the font to be created.
        /// </summary>
        public byte Charset;
        /// <summary>
        /// Represents the name of the typeface or font family for the font to be created. 
        /// </summary>
        public string FontName;
        /// <summary>
        /// Language identifier supplied by the caller of ParseDialogResource, not read from the
        /// template.
        /// </summary>
        public short LanguageId;
        public ICollection Items;

        /// <summary>
        /// Writes a multi-line rendering: name and header keyword, position and size, optional help
        /// id, then caption, class, menu, style, extended style, language, version and font lines,
        /// each only when present, and finally the control list.
        /// </summary>
        public override string ToString() {
            string chunk;
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.Write(Name);
                // A Signature of -1 (the extended layout) selects one looked-up keyword, every
                // other value selects another.
                if (Signature == -1) {
                    writer.Write(StringTable.LookupString(-1936330970));
                } else {
                    writer.Write(StringTable.LookupString(-1936330954));
                }
                // The array is passed as the params argument, so the format's placeholders receive
                // X, Y, Width and Height in that order.
                writer.Write(StringTable.LookupString(-1936330952), new object[] { X, Y, Width, Height });
                if (HelpId != 0) {
                    writer.Write(StringTable.LookupString(-1936330786), HelpId);
                }
                writer.WriteLine();
                // The caption line is always written; string.Format turns a null caption into
                // empty text.
                writer.WriteLine(StringTable.LookupString(-1936330782), Caption);
                // A null ClassName means the ordinal was read and it is printed as a number; an
                // empty name prints nothing at all.
                if (ClassName != null) {
                    if (ClassName.Length > 0) {
                        writer.WriteLine(StringTable.LookupString(-1936330754), ClassName);
                    }
                } else {
                    writer.WriteLine(StringTable.LookupString(-1936330868), ClassOrdinal);
                }
                if (MenuName != null) {
                    if (MenuName.Length > 0) {
                        writer.WriteLine(StringTable.LookupString(-1936330852), MenuName);
                    }
                } else {
                    writer.WriteLine(StringTable.LookupString(-1936330835), MenuOrdinal);
                }
                // Example: Style 0x80C80880 splits into 0x80C80000, named WS_POPUP, WS_BORDER,
                // WS_DLGFRAME and WS_SYSMENU, and 0x0880, named DS_MODALFRAME and DS_CENTER
                // through DialogStyles. The joiner text goes between the two parts only when both
                // are non-zero.
                if (Style != 0) {
                    writer.Write(StringTable.LookupString(-1936330820));
                    uint extended = Style & 0xFFFF0000U;
                    if (extended != 0) {
                        chunk = Enum.ToObject(typeof(WindowStyles), extended).ToString();
                        writer.Write(chunk.Replace(StringTable.LookupString(-1936510516), StringTable.LookupString(-1936331255)));
                    }
                    uint style = Style & 0x0000FFFFU;
                    if (style != 0) {
                        if (extended != 0) {
                            writer.Write(StringTable.LookupString(-1936331234));
                        }
                        chunk = Enum.ToObject(typeof(DialogStyles), style).ToString();
                        writer.Write(chunk.Replace(StringTable.LookupString(-1936510516), StringTable.LookupString(-1936331255)));
                    }
                    writer.WriteLine();
                }
                if (ExStyle != 0) {
                    chunk = Enum.ToObject(typeof(ExWindowStyles), ExStyle).ToString();
                    writer.WriteLine(StringTable.LookupString(-1936331711), chunk.Replace(StringTable.LookupString(-1936510516), StringTable.LookupString(-1936331255)));
                }
                // A LANGID keeps the primary language in its low 10 bits and the sublanguage in
                // the upper 6, so 0x0409 is written as 9 and 1. Because LanguageId is a short, the
                // shift works on a sign-extended int.
                if (LanguageId != 0) {
                    writer.WriteLine(StringTable.LookupString(-1936331681), LanguageId & 0x3FF, LanguageId >> 10);
                }
                if (Version != 0) {
                    writer.WriteLine(StringTable.LookupString(-1936331651), Version);
                }
                // The font line is only built when a font name was read; a Weight of 700 prints as
                // FW_BOLD, while a weight that matches no FontWeight member prints as its number.
                if (FontName != null) {
                    writer.Write(StringTable.LookupString(-1936331765), PointSize, FontName);
                    if (Weight != 0) {
                        writer.Write(StringTable.LookupString(-1936330786), Enum.ToObject(typeof(FontWeight), Weight));
                    }
                    if (Italic != 0) {
                        writer.Write(StringTable.LookupString(-1936331739));
                    }
                    if (Charset != 0) {
                        writer.Write(StringTable.LookupString(-1936330786), Charset);
                    }
                    writer.WriteLine();
                }
                // The control list is handed to string.Format with the provider from
                // CreateCollectionFormat, which wraps it in a looked-up prefix and postfix; each
                // DialogControl contributes its own one-line ToString.
                if (Items != null) {
                    writer.WriteLine(string.Format(CreateCollectionFormat(), StringTable.LookupString(-1936596820), Items));
                }
                return writer.ToString();
            }
        }
    }

    #endregion

    #region StringResourceGroup

    /// <summary>
    /// The strings of one string-table block as produced by ParseStringResource: up to 16
    /// StringEntry values, with zero-length slots left out.
    /// </summary>
    public struct StringResourceGroup {
        public ICollection Strings;
        public short LanguageId;

        /// <summary>
        /// Writes a looked-up header line, the language line when LanguageId is non-zero, then the
        /// entries through the collection format.
        /// </summary>
        public override string ToString() {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.WriteLine(StringTable.LookupString(-1936331584));
                if (LanguageId != 0) {
                    writer.WriteLine(StringTable.LookupString(-1936331681), LanguageId & 0x3FF, LanguageId >> 10);
                }
                if (Strings != null) {
                    writer.WriteLine(string.Format(CreateCollectionFormat(), StringTable.LookupString(-1936596820), Strings));
                }
                return writer.ToString();
            }
        }
    }

    #endregion

    #region MessageEntry

    /// <summary>
    /// One message from a message table; Id is the full 32-bit message id and Text the decoded
    /// message, usually ending in NUL characters.
    /// </summary>
    public struct MessageEntry {
        public uint Id;
        public string Text;

        /// <summary>
        /// Splits Id into its fields: for 0xC0070005 the low 16 bits give code 5, bits 30–31 give 3
        /// (SeverityCode.Error) and bits 16–27 give 7 (FacilityCode.Win32). A facility with no enum
        /// member prints as a number.
        /// </summary>
        public override string ToString() {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.WriteLine(StringTable.LookupString(-1936332907), Id & 0xFFFFU);
                writer.WriteLine(StringTable.LookupString(-1936332881), Enum.ToObject(typeof(SeverityCode), Id >> 30 & 0x3U));
                writer.WriteLine(StringTable.LookupString(-1936332872), Enum.ToObject(typeof(FacilityCode), Id >> 16 & 0xFFFU));
                // Text must not be null. Trailing NULs are trimmed and StripLeadingDot rewrites
                // the text before the '.' line is written after it.
                writer.Write(StripLeadingDot(Text.TrimEnd('\0')));
                writer.WriteLine('.');
                return writer.ToString();
            }
        }
    }

    /// <summary>
    /// All messages of one message-table resource, produced by ParseMessageTable; ToString writes a
    /// fixed header block followed by every entry.
    /// </summary>
    public struct MessageTable {
        /// <summary>
        /// StringTable ids for the header lines, written in this order. The sixth id appears again
        /// as the last element, so that line is written twice.
        /// </summary>
        private static readonly int[] HeaderLineIds = new int[] {
            -1936332248, -1936332086, -1936332157, -1936332099, -1936331933, -1936332019,
            -1936332014, -1936331838, -1936331815, -1936331902, -1936331871, -1936332722,
            -1936332703, -1936332788, -1936332767, -1936332596, -1936332568, -1936332651,
            -1936332616, -1936332451, -1936332538, -1936332506, -1936332350, -1936332314,
            -1936332294, -1936332386, -1936332354, -1936333230, -1936333194, -1936333281,
            -1936333263, -1936333073, -1936333153, -1936332984, -1936332936, -1936333016,
            -1936332019
        };

        /// <summary>
        /// MessageEntry values in block order; ToString casts every element to MessageEntry, so any
        /// other element type throws InvalidCastException.
        /// </summary>
        public ICollection Entries;
        public short LanguageId;

        public override string ToString() {
            // Default language text, kept for every entry unless LanguageId resolves to a culture.
            string language = StringTable.LookupString(-1936332250);
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                foreach (int lineId in HeaderLineIds) {
                    writer.WriteLine(StringTable.LookupString(lineId));
                }
                if (LanguageId != 0) {
                    // Only the primary-language bits are passed, so 0x0409 becomes 9 and yields
                    // the neutral English culture. GetCultureByLcid returns the int itself on
                    // failure, the 'as' cast then gives null, and both the language line and the
                    // default text are kept.
                    CultureInfo culture = GetCultureByLcid(LanguageId & 0x3FF) as CultureInfo;
                    if (culture != null) {
                        language = culture.EnglishName;
                        writer.WriteLine(StringTable.LookupString(-1936332830), LanguageId, language);
                    }
                }
                if (Entries != null) {
                    // Each entry repeats the id, severity and facility lines of
                    // MessageEntry.ToString and adds a language line before the text.
                    foreach (MessageEntry entry in Entries) {
                        writer.WriteLine(StringTable.LookupString(-1936332907), entry.Id & 0xFFFFU);
                        writer.WriteLine(StringTable.LookupString(-1936332881), Enum.ToObject(typeof(SeverityCode), entry.Id >> 30 & 0x3U));
                        writer.WriteLine(StringTable.LookupString(-1936332872), Enum.ToObject(typeof(FacilityCode), entry.Id >> 16 & 0xFFFU));
                        writer.WriteLine(StringTable.LookupString(-1936333739), language);
                        writer.Write(StripLeadingDot(entry.Text.TrimEnd('\0')));
                        writer.WriteLine('.');
                    }
                }
                return writer.ToString();
            }
        }
    }

    #endregion

    #region MenuChildInfo

    /// <summary>
    /// One menu item from either menu layout. Flags is the raw 16-bit word: bit 0x80 ends a sibling
    /// list in both readers, while a popup is marked by bit 0x01 in the extended layout and by
    /// MenuOptions.POPUP (0x10) in the normal one.
    /// </summary>
    public struct MenuItem2 {
        /// <summary>
        /// Help id of a popup, read only by ReadMenuItemEx when bit 0x01 is set.
        /// </summary>
        public int PopupId;
        /// <summary>
        /// Type and state words in the extended layout; the normal reader only ever sets SEPARATOR
        /// here, for items with empty text.
        /// </summary>
        public MenuOptions Options;
        public MenuOptions ExtraOptions;
        /// <summary>
        /// Command id; zero is not written by ToString.
        /// </summary>
        public int CommandId;
        public short Flags;
        public string Text;
        /// <summary>
        /// Child items of a popup, in order; null for plain items.
        /// </summary>
        public ICollection Children;

        /// <summary>
        /// Writes one line for the item, then its children as a nested collection. Popup items of
        /// both layouts get one keyword, plain items another.
        /// </summary>
        public override string ToString() {
            // sep starts as null and TextWriter.Write of a null string writes nothing, so the
            // first field that is written gets no leading separator; each written field then sets
            // sep for the next one.
            string sep = null;
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                if ((Flags & 0x01) == 0x01) {
                    writer.Write(StringTable.LookupString(-1936331621));
                } else if ((Flags & (int)MenuOptions.POPUP) == (int)MenuOptions.POPUP) {
                    writer.Write(StringTable.LookupString(-1936331621));
                } else {
                    writer.Write(StringTable.LookupString(-1936331604));
                }
                // Text must not be null; both menu readers always assign it, possibly as an empty
                // string.
                if (Text.Length > 0) {
                    writer.Write(StringTable.LookupString(-1936330313), EscapeString(Text));
                    sep = StringTable.LookupString(-1936596991);
                }
                if (CommandId != 0) {
                    writer.Write(sep);
                    writer.Write(CommandId);
                    sep = StringTable.LookupString(-1936596991);
                }
                if ((int)Options != 0) {
                    writer.Write(sep);
                    writer.Write(Options);
                    sep = StringTable.LookupString(-1936596991);
                }
                if ((int)ExtraOptions != 0) {
                    writer.Write(sep);
                    writer.Write(ExtraOptions);
                    sep = StringTable.LookupString(-1936596991);
                }
                // PopupId is written through its own looked-up format.
                if (PopupId != 0) {
                    writer.Write(sep);
                    writer.Write(StringTable.LookupString(-1936331588), PopupId);
                }
                writer.WriteLine();
                if (Children != null) {
                    writer.WriteLine(string.Format(CreateCollectionFormat(), StringTable.LookupString(-1936596820), Children));
                }
                return writer.ToString();
            }
        }
    }

    #endregion

    #region ExtendedDialogHeader

    /// <summary>
    /// Raw fixed-layout view produced by ReadExtendedDialogHeader, with 32-bit fields kept as low
    /// and high 16-bit halves; for example HelpId would be HelpIdLow plus HelpIdHigh shifted left
    /// by 16.
    /// </summary>
    public struct ExtendedDialogHeader {
        public ushort Version;
        public ushort Signature;
        public ushort HelpIdLow;
        public ushort HelpIdHigh;
        public ushort ExStyleLow;
        public ushort ExStyleHigh;
        public ushort StyleLow;
        public ushort StyleHigh;
        public ushort ItemCount;
        public ushort X;
        public ushort Y;
        public ushort Width;
        public ushort Height;
        public ushort MenuSize;
        /// <summary>
        /// Exactly four 16-bit units, since the reader fills a fixed-size array.
        /// </summary>
        public short[] MenuData;
        public ushort PointSize;
        public ushort Weight;
        /// <summary>
        /// Exactly ten 16-bit units, read the same way as MenuData.
        /// </summary>
        public short[] FontData;
        /// <summary>
        /// Declared 32-bit but filled from a single 16-bit read, so the upper half is always zero.
        /// </summary>
        public uint Charset;
    }

    #endregion

    #region MenuInfo

    /// <summary>
    /// A menu as produced by ParseMenuResource: Version comes from the template, Name and
    /// LanguageId from the caller, and Items holds the top-level MenuItem2 values.
    /// </summary>
    public struct MenuTemplate {
        public string Name;
        public short Version;
        public int HelpId;
        public short LanguageId;
        public ICollection Items;
        /// <summary>
        /// Writes the name, a keyword chosen by Version (1, 0, or any other value through a
        /// format), the help id when non-zero, the language line and the items.
        /// </summary>
        public override string ToString() {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.Write(Name);
                if (Version == 1) {
                    writer.Write(StringTable.LookupString(-1936331554));
                } else if (Version == 0) {
                    writer.Write(StringTable.LookupString(-1936331552));
                } else {
                    writer.Write(StringTable.LookupString(-1936331532), Version);
                }
                if (HelpId != 0) {
                    writer.Write(StringTable.LookupString(-1936331636), HelpId);
                }
                writer.WriteLine();
                if (LanguageId != 0) {
                    writer.WriteLine(StringTable.LookupString(-1936331681), LanguageId & 0x3FF, LanguageId >> 10);
                }
                if (Items != null) {
                    writer.WriteLine(string.Format(CreateCollectionFormat(), StringTable.LookupString(-1936596820), Items));
                }
                return writer.ToString();
            }
        }
    }

    #endregion

    #region StringEntry

    /// <summary>
    /// One string of a string-table block; Id is computed by ParseStringResource from the block
    /// number and slot index.
    /// </summary>
    public struct StringEntry {
        public int Id;
        public string Text;

        /// <summary>
        /// Writes the id, a space, and the escaped text through a looked-up format.
        /// </summary>
        public override string ToString() {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.Write(Id);
                writer.Write(' ');
                writer.WriteLine(StringTable.LookupString(-1936330313), EscapeString(Text));
                return writer.ToString();
            }
        }
    }

    #endregion

    #region VsStruct

    /// <summary>
    /// Top of a version resource: Name comes from the caller and Block is the tree read by
    /// ReadVersionInfo or ReadVersionInfo16.
    /// </summary>
    public struct VersionResource {
        public string Name;
        public VersionBlock Block;

        public override string ToString() {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.Write(Name);
                writer.WriteLine(StringTable.LookupString(-1936331443));
                // WriteLine(object) writes the block's own ToString, which recurses into its
                // children.
                writer.WriteLine(Block);
                return writer.ToString();
            }
        }
    }

    /// <summary>
    /// One node of the version-information tree. Value holds a FixedFileInfo on the root block, a
    /// string on string values, an IList of Translation on var blocks, and stays null on pure
    /// container blocks.
    /// </summary>
    public struct VersionBlock {
        /// <summary>
        /// Total size in bytes of this block including its header and all children; the readers use
        /// it to decide when to stop reading children.
        /// </summary>
        public short Length;
        /// <summary>
        /// Length of the value as stored in the header; the string readers treat zero as an empty
        /// value and the var readers read one Translation per 4 units of it.
        /// </summary>
        public short ValueLength;
        /// <summary>
        /// Only read by the 32-bit readers; ReadStringValue uses 0 to pick Encoding.Default and any
        /// other value to pick Unicode.
        /// </summary>
        public short Type;
        /// <summary>
        /// Contains a language-independent description or name of the version information item.
        /// </summary>
        public string Key;
        public object Value;
        public ICollection Children;

        /// <summary>
        /// Chooses one of three renderings by comparing Key with two looked-up keys, or writes the
        /// key alone when there is no value; children follow as a nested collection.
        /// </summary>
        public override string ToString() {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                if (Value != null) {
                    if (Key == StringTable.LookupString(-1936332210)) {
                        writer.Write(StringTable.LookupString(-1936596820), Value);
                    } else if (Key == StringTable.LookupString(-1936332200)) {
                        writer.WriteLine(StringTable.LookupString(-1936332170), Key, string.Format(
                            CollectionFormatInfo.CurrentInfo, StringTable.LookupString(-1936596820), Value));
                    } else {
                        writer.WriteLine(StringTable.LookupString(-1936332287), Key, Value);
                    }
                } else {
                    writer.WriteLine(StringTable.LookupString(-1936331344), Key);
                }
                if (Children != null) {
                    writer.WriteLine(string.Format(CreateCollectionFormat(), StringTable.LookupString(-1936596820), Children));
                }
                return writer.ToString();
            }
        }
    }

    /// <summary>
    /// The fixed-size file information value, read as thirteen 32-bit fields by ReadFixedFileInfo.
    /// </summary>
    public struct FixedFileInfo {
        public int Signature;
        public int StrucVersion;
        public ushort FileVersionMajor;
        public ushort FileVersionMinor;
        public ushort FileVersionBuild;
        public ushort FileVersionRevision;
        public ushort ProductVersionMajor;
        public ushort ProductVersionMinor;
        public ushort ProductVersionBuild;
        public ushort ProductVersionRevision;
        public int FileFlagsMask;
        public int FileFlags2;
        public int FileOs;
        public int FileType;
        public int FileSubtype;
        public int FileDateMs;
        public int FileDateLs;

        /// <summary>
        /// Writes the two version lines, the flags mask, the named file flags and OS, the file type
        /// and a subtype line.
        /// </summary>
        public override string ToString() {
            string text;
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.WriteLine(StringTable.LookupString(-1936331432), FileVersionMinor, FileVersionMajor, FileVersionRevision, FileVersionBuild);
                writer.WriteLine(StringTable.LookupString(-1936331514), ProductVersionMinor, ProductVersionMajor, ProductVersionRevision, ProductVersionBuild);
                writer.WriteLine(StringTable.LookupString(-1936331485), FileFlagsMask);
                // FileFlags2 and FileOs go through [Flags] enum naming and the same Replace step
                // as the window styles.
                text = Enum.ToObject(typeof(FileFlags), FileFlags2).ToString();
                writer.WriteLine(StringTable.LookupString(-1936331321), text.Replace(StringTable.LookupString(-1936510516), StringTable.LookupString(-1936331255)));
                text = Enum.ToObject(typeof(FileOSFlags), FileOs).ToString();
                writer.WriteLine(StringTable.LookupString(-1936331309), text.Replace(StringTable.LookupString(-1936510516), StringTable.LookupString(-1936331255)));
                // For VFT_DRV (3) the subtype is named through FileDrvSubTypes, for VFT_FONT (4)
                // through FileFontSubTypes; any other type writes the subtype as a number with a
                // different looked-up format.
                FileTypes fileType = (FileTypes)Enum.ToObject(typeof(FileTypes), FileType);
                writer.WriteLine(StringTable.LookupString(-1936331296), fileType);
                if (fileType == FileTypes.VFT_DRV) {
                    writer.WriteLine(StringTable.LookupString(-1936331265), Enum.ToObject(typeof(FileDrvSubTypes), FileSubtype));
                } else if (fileType == FileTypes.VFT_FONT) {
                    writer.WriteLine(StringTable.LookupString(-1936331265), Enum.ToObject(typeof(FileFontSubTypes), FileSubtype));
                } else {
                    writer.WriteLine(StringTable.LookupString(-1936331383), FileSubtype);
                }
                return writer.ToString();
            }
        }
    }
    #endregion

    #region ResourceInfo

    /// <summary>
    /// One block of a message table: an inclusive id range and the offset, from the start of the
    /// resource data, of its first entry. StartId 1 with EndId 3 means three entries read one after
    /// another from Offset.
    /// </summary>
    public struct ResourceBlockEntry {
        public uint StartId;
        public uint EndId;
        public uint Offset;
    }

    /// <summary>
    /// One entry read by ParseStringTable; TypeName stays null when the type-name lookup threw.
    /// </summary>
    public struct ResourceTypeEntry {
        public ushort TypeId;
        public ushort NameId;
        public string TypeName;
        public string Text;
    }

    /// <summary>
    /// Accelerator entries of one resource; Name and LanguageId are set by ParseAcceleratorTable
    /// after reading.
    /// </summary>
    public struct AcceleratorTable {
        public string Name;
        public short LanguageId;
        public ICollection Entries;
        public override string ToString() {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.Write(Name);
                writer.WriteLine(StringTable.LookupString(-1936331724));
                if (LanguageId != 0) {
                    writer.WriteLine(StringTable.LookupString(-1936331681), LanguageId & 0x3FF, LanguageId >> 10);
                }
                if (Entries != null) {
                    writer.WriteLine(string.Format(CreateCollectionFormat(), StringTable.LookupString(-1936596820), Entries));
                }
                return writer.ToString();
            }
        }
    }
    #endregion

    #region UserTypeInfo

    /// <summary>
    /// One accelerator; the readers strip the END bit from Flags before storing it, and the 16-bit
    /// reader sets Reserved to zero.
    /// </summary>
    public struct AcceleratorEntry {
        public AccelTypes Flags;
        public short Key;
        public ushort Command;
        public short Reserved;
    }

    /// <summary>
    /// One font directory entry, with fields in the exact order ReadFontDirectoryEntry reads them
    /// from the stream.
    /// </summary>
    public struct FontDirectoryEntry {
        public short Version;
        public int Size;
        public string Copyright;
        public short Type;
        public short Points;
        public short VertRes;
        public short HorizRes;
        public short Ascent;
        public short InternalLeading;
        public short ExternalLeading;
        public byte Italic;
        public byte Underline;
        public byte StrikeOut;
        public short Weight;
        public byte CharSet;
        public short PixWidth;
        public short PixHeight;
        public byte PitchAndFamily;
        public short AvgWidth;
        public short MaxWidth;
        public byte FirstChar;
        public byte LastChar;
        public byte DefaultChar;
        public byte BreakChar;
        public short WidthBytes;
        public int DeviceOffset;
        public int FaceOffset;
        public int BitsOffset;
        public string DeviceName;
        public string FaceName;
        /// <summary>
        /// Passes this entry and an empty SortedList to PropertyUtilities.Describe and formats the
        /// result with a DictionaryFormatInfo.
        /// </summary>
        public override string ToString() {
            IDictionary schema = new SortedList();
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.WriteLine(string.Format(new DictionaryFormatInfo(),
                    StringTable.LookupString(-1936596820), PropertyUtilities.Describe(this, schema)));
                return writer.ToString();
            }
        }
    }
    #endregion

    #endregion

    /// <summary>
    /// A language and code page pair read by ReadTranslation inside var blocks.
    /// </summary>
    public struct Translation {
        public short Language;
        public short CodePage;
        public override string ToString() {
            using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture)) {
                writer.Write(StringTable.LookupString(-1936331359), Language, CodePage);
                return writer.ToString();
            }
        }
    }

    #region Enumerate Constants

    /// <summary>
    /// Accelerator flag bits; END (0x80) only marks the last entry of a table and is removed by
    /// both table readers.
    /// </summary>
    [Flags]
    public enum AccelTypes : short {
        ASCII = 0x0000,
        VIRTKEY = 0x0001,
        NOINVERT = 0x0002,
        SHIFT = 0x0004,
        CONTROL = 0x0008,
        ALT = 0x0010,
        END = unchecked((short)0x0080)
    }
    /// <summary>
    /// Generic window styles; every non-zero member lies in the high 16 bits, matching the
    /// 0xFFFF0000 mask applied before naming.
    /// </summary>
    [Flags]
    public enum WindowStyles : uint {
        WS_OVERLAPPED = 0x00000000U,
        WS_POPUP = 0x80000000U,
        WS_CHILD = 0x40000000U,
        WS_MINIMIZE = 0x20000000U,
        WS_VISIBLE = 0x10000000U,
        WS_DISABLED = 0x08000000U,
        WS_CLIPSIBLINGS = 0x04000000U,
        WS_CLIPCHILDREN = 0x02000000U,
        WS_MAXIMIZE = 0x01000000U,
        WS_BORDER = 0x00800000U,
        WS_DLGFRAME = 0x00400000U,
        WS_VSCROLL = 0x00200000U,
        WS_HSCROLL = 0x00100000U,
        WS_SYSMENU = 0x00080000U,
        WS_THICKFRAME = 0x00040000U,
        WS_GROUP = 0x00020000U,
        WS_TABSTOP = 0x00010000U,
    }
    /// <summary>
    /// Dialog-only styles in the low 16 bits; DS_SETFONT (0x40) decides whether the dialog readers
    /// read font data, and the extended reader also does so for DS_FIXEDSYS (0x08).
    /// </summary>
    [Flags]
    public enum DialogStyles : ushort {
        DS_NONE = 0x0000,
        DS_ABSALIGN = 0x0001,
        DS_SYSMODAL = 0x0002,
        DS_3DLOOK = 0x0004,
        DS_FIXEDSYS = 0x0008,
        DS_NOFAILCREATE = 0x0010,
        DS_LOCALEDIT = 0x0020,
        DS_SETFONT = 0x0040,
        DS_MODALFRAME = 0x0080,
        DS_NOIDLEMSG = 0x0100,
        DS_SETFOREGROUND = 0x0200,
        DS_CONTROL = 0x0400,
        DS_CENTER = 0x0800,
        DS_CENTERMOUSE = 0x1000,
        DS_CONTEXTHELP = 0x2000,
        DS_USEPIXELS = 0x8000,
    }
    /// <summary>
    /// Extended window style bits, named from the whole 32-bit ExStyle value.
    /// </summary>
    [Flags]
    public enum ExWindowStyles : uint {
        WS_EX_LEFT = 0x00000000U,
        WS_EX_DLGMODALFRAME = 0x00000001U,
        WS_EX_NOPARENTNOTIFY = 0x00000004U,
        WS_EX_TOPMOST = 0x00000008U,
        WS_EX_ACCEPTFILES = 0x00000010U,
        WS_EX_TRANSPARENT = 0x00000020U,
        WS_EX_MDICHILD = 0x00000040U,
        WS_EX_TOOLWINDOW = 0x00000080U,
        WS_EX_WINDOWEDGE = 0x00000100U,
        WS_EX_CLIENTEDGE = 0x00000200U,
        WS_EX_CONTEXTHELP = 0x00000400U,
        WS_EX_RIGHT = 0x00001000U,
        WS_EX_RTLREADING = 0x00002000U,
        WS_EX_LEFTSCROLLBAR = 0x00004000U,
        WS_EX_CONTROLPARENT = 0x00010000U,
        WS_EX_STATICEDGE = 0x00020000U,
        WS_EX_APPWINDOW = 0x00040000U,
        WS_EX_LAYERED = 0x00080000U,
        WS_EX_NOINHERITLAYOUT = 0x00100000U,
        WS_EX_LAYOUTRTL = 0x00400000U,
        WS_EX_COMPOSITED = 0x02000000U,
        WS_EX_NOACTIVATE = 0x08000000U,
    }
    /// <summary>
    /// Facility values for the 12-bit facility field of a message id; the values are hexadecimal,
    /// so BackgroundCopy is 0x20, which is 32.
    /// </summary>
    public enum FacilityCode : short {
        System = 0x0000,
        RPC = 0x0001,
        Dispatch = 0x0002,
        Storage = 0x0003,
        Interface = 0x0004,
        Win32 = 0x0007,
        Windows = 0x0008,
        SSPI = 0x0009,
        Control = 0x000A,
        Certificate = 0x000B,
        Internet = 0x000C,
        MediaServer = 0x000D,
        MSMQ = 0x000E,
        SetupAPI = 0x000f,
        SCard = 0x0010,
        COMPlus = 0x0011,
        AAF = 0x0012,
        URT = 0x0013,
        ACS = 0x0014,
        DPlay = 0x0015,
        UMI = 0x0016,
        SXS = 0x0017,
        WindowsCE = 0x0018,
        HTTP = 0x0019,
        BackgroundCopy = 0x0020,
        Configuration = 0x0021,
        StateManagement = 0x0022,
        MetaDirectory = 0x0023,
        WindowsUpdate = 0x0024,
        DirectoryService = 0x0025
    }
    /// <summary>
    /// The two severity bits of a message id, values 0 to 3.
    /// </summary>
    public enum SeverityCode : short {
        Success = 0,
        Informational = 1,
        Warning = 2,
        Error = 3
    }
    /// <summary>
    /// The low nibble under BS_TYPEMASK holds a numbered button type rather than separate bits, so
    /// flag-style naming of some values may list several names whose bits add up to the number.
    /// </summary>
    [Flags]
    public enum ButtonStyles : ushort {
        BS_PUSHBUTTON = 0x0000,
        BS_DEFPUSHBUTTON = 0x0001,
        BS_CHECKBOX = 0x0002,
        BS_AUTOCHECKBOX = 0x0003,
        BS_RADIOBUTTON = 0x0004,
        BS_3STATE = 0x0005,
        BS_AUTO3STATE = 0x0006,
        BS_GROUPBOX = 0x0007,
        BS_USERBUTTON = 0x0008,
        BS_AUTORADIOBUTTON = 0x0009,
        BS_PUSHBOX = 0x000A,
        BS_OWNERDRAW = 0x000B,
        BS_TYPEMASK = 0x000F,
        BS_ICON = 0x0040,
        BS_BITMAP = 0x0080,
        BS_LEFT = 0x0100,
        BS_RIGHT = 0x0200,
        BS_CENTER = 0x0300,
        BS_TOP = 0x0400,
        BS_BOTTOM = 0x0800,
        BS_VCENTER = 0x0C00,
        BS_PUSHLIKE = 0x1000,
        BS_MULTILINE = 0x2000,
        BS_NOTIFY = 0x4000,
        BS_FLAT = 0x8000,
    }
    [Flags]
    public enum ComboBoxStyles : ushort {
        CBS_NONE = 0x0000,
        CBS_SIMPLE = 0x0001,
        CBS_DROPDOWN = 0x0002,
        CBS_DROPDOWNLIST = 0x0003,
        CBS_OWNERDRAWFIXED = 0x0010,
        CBS_OWNERDRAWVARIABLE = 0x0020,
        CBS_AUTOHSCROLL = 0x0040,
        CBS_OEMCONVERT = 0x0080,
        CBS_SORT = 0x0100,
        CBS_HASSTRINGS = 0x0200,
        CBS_NOINTEGRALHEIGHT = 0x0400,
        CBS_DISABLENOSCROLL = 0x0800,
        CBS_UPPERCASE = 0x2000,
        CBS_LOWERCASE = 0x4000,
    }
    [Flags]
    public enum EditStyles : ushort {
        ES_LEFT = 0x0000,
        ES_CENTER = 0x0001,
        ES_RIGHT = 0x0002,
        ES_MULTILINE = 0x0004,
        ES_UPPERCASE = 0x0008,
        ES_LOWERCASE = 0x0010,
        ES_PASSWORD = 0x0020,
        ES_AUTOVSCROLL = 0x0040,
        ES_AUTOHSCROLL = 0x0080,
        ES_NOHIDESEL = 0x0100,
        ES_OEMCONVERT = 0x0400,
        ES_READONLY = 0x0800,
        ES_WANTRETURN = 0x1000,
        ES_NUMBER = 0x2000,
    }
    /// <summary>
    /// The low five bits under SS_TYPEMASK hold a numbered type; SS_WORDELLIPSIS (0xC000) is the
    /// two ellipsis bits together.
    /// </summary>
    [Flags]
    public enum StaticStyles : ushort {
        SS_LEFT = 0x0000,
        SS_CENTER = 0x0001,
        SS_RIGHT = 0x0002,
        SS_ICON = 0x0003,
        SS_BLACKRECT = 0x0004,
        SS_GRAYRECT = 0x0005,
        SS_WHITERECT = 0x0006,
        SS_BLACKFRAME = 0x0007,
        SS_GRAYFRAME = 0x0008,
        SS_WHITEFRAME = 0x0009,
        SS_USERITEM = 0x000A,
        SS_SIMPLE = 0x000B,
        SS_LEFTNOWORDWRAP = 0x000C,
        SS_OWNERDRAW = 0x000D,
        SS_BITMAP = 0x000E,
        SS_ENHMETAFILE = 0x000F,
        SS_ETCHEDHORZ = 0x0010,
        SS_ETCHEDVERT = 0x0011,
        SS_ETCHEDFRAME = 0x0012,
        SS_TYPEMASK = 0x001F,
        SS_REALSIZECONTROL = 0x0040,
        SS_NOPREFIX = 0x0080,
        SS_NOTIFY = 0x0100,
        SS_CENTERIMAGE = 0x0200,
        SS_RIGHTJUST = 0x0400,
        SS_REALSIZEIMAGE = 0x0800,
        SS_SUNKEN = 0x1000,
        SS_EDITCONTROL = 0x2000,
        SS_ENDELLIPSIS = 0x4000,
        SS_PATHELLIPSIS = 0x8000,
        SS_WORDELLIPSIS = 0xC000,
    }
    [Flags]
    public enum ListboxStyles : ushort {
        LBS_NONE = 0x0000,
        LBS_NOTIFY = 0x0001,
        LBS_SORT = 0x0002,
        LBS_NOREDRAW = 0x0004,
        LBS_MULTIPLESEL = 0x0008,
        LBS_OWNERDRAWFIXED = 0x0010,
        LBS_OWNERDRAWVARIABLE = 0x0020,
        LBS_HASSTRINGS = 0x0040,
        LBS_USETABSTOPS = 0x0080,
        LBS_NOINTEGRALHEIGHT = 0x0100,
        LBS_MULTICOLUMN = 0x0200,
        LBS_WANTKEYBOARDINPUT = 0x0400,
        LBS_EXTENDEDSEL = 0x0800,
        LBS_DISABLENOSCROLL = 0x1000,
        LBS_NODATA = 0x2000,
        LBS_NOSEL = 0x4000,
        LBS_COMBOBOX = 0x8000,
    }
    [Flags]
    public enum ScrollBarStyles : ushort {
        SBS_HORZ = 0x0000,
        SBS_VERT = 0x0001,
        SBS_SIZEBOXTOPLEFTALIGN = 0x0002,
        SBS_SIZEBOXBOTTOMRIGHTALIGN = 0x0004,
        SBS_SIZEBOX = 0x0008,
        SBS_SIZEGRIP = 0x0010,
    }
    /// <summary>
    /// File flag bits, named from FileFlags2.
    /// </summary>
    [Flags]
    public enum FileFlags : int {
        VS_FF_DEBUG = 0x00000001,
        VS_FF_PRERELEASE = 0x00000002,
        VS_FF_PATCHED = 0x00000004,
        VS_FF_PRIVATEBUILD = 0x00000008,
        VS_FF_INFOINFERRED = 0x00000010,
        VS_FF_SPECIALBUILD = 0x00000020
    }
    /// <summary>
    /// The high word holds the operating system and the low word the windowing system, so
    /// 0x00040004 is named as VOS_NT together with VOS__WINDOWS32.
    /// </summary>
    [Flags]
    public enum FileOSFlags : int {
        VOS_UNKNOWN = 0x00000000,
        VOS__WINDOWS16 = 0x00000001,
        VOS__PM16 = 0x00000002,
        VOS__PM32 = 0x00000003,
        VOS__WINDOWS32 = 0x00000004,
        VOS_DOS = 0x00010000,
        VOS_OS216 = 0x00020000,
        VOS_OS232 = 0x00030000,
        VOS_NT = 0x00040000,
        VOS_WINCE = 0x00050000,
    }
    /// <summary>
    /// File type values, compared directly rather than as flags; 3 and 4 select the subtype enums
    /// in FixedFileInfo.ToString.
    /// </summary>
    public enum FileTypes : int {
        VFT_UNKNOWN = 0x00000000,
        VFT_APP = 0x00000001,
        VFT_DLL = 0x00000002,
        VFT_DRV = 0x00000003,
        VFT_FONT = 0x00000004,
        VFT_VXD = 0x00000005,
        VFT_STATIC_LIB = 0x00000007,
    }
    public enum FileDrvSubTypes : int {
        VFT2_UNKNOWN = 0x00000000,
        VFT2_DRV_PRINTER = 0x00000001,
        VFT2_DRV_KEYBOARD = 0x00000002,
        VFT2_DRV_LANGUAGE = 0x00000003,
        VFT2_DRV_DISPLAY = 0x00000004,
        VFT2_DRV_MOUSE = 0x00000005,
        VFT2_DRV_NETWORK = 0x00000006,
        VFT2_DRV_SYSTEM = 0x00000007,
        VFT2_DRV_INSTALLABLE = 0x00000008,
        VFT2_DRV_SOUND = 0x00000009,
        VFT2_DRV_COMM = 0x0000000A,
        VFT2_DRV_INPUTMETHOD = 0x0000000B,
        VFT2_DRV_VERSIONED_PRINTER = 0x0000000C,
    }
    public enum FileFontSubTypes : int {
        VFT2_UNKNOWN = 0x00000000,
        VFT2_FONT_RASTER = 0x00000001,
        VFT2_FONT_VECTOR = 0x00000002,
        VFT2_FONT_TRUETYPE = 0x00000003,
    }
    /// <summary>
    /// Font weights in steps of 100, used to name the extended dialog's Weight.
    /// </summary>
    public enum FontWeight : short {
        FW_DONTCARE = 0,
        FW_THIN = 100,
        FW_EXTRALIGHT = 200,
        FW_LIGHT = 300,
        FW_NORMAL = 400,
        FW_MEDIUM = 500,
        FW_SEMIBOLD = 600,
        FW_BOLD = 700,
        FW_EXTRABOLD = 800,
        FW_HEAVY = 900
    }
    [Flags]
    public enum HeaderStyles : ushort {
        HDS_HORZ = 0x0000,
        HDS_BUTTONS = 0x0002,
        HDS_HOTTRACK = 0x0004,
        HDS_HIDDEN = 0x0008,
        HDS_DRAGDROP = 0x0040,
        HDS_FULLDRAG = 0x0080,
        HDS_FILTERBAR = 0x0100,
        HDS_FLAT = 0x0200,
    }
    [Flags]
    public enum ListViewStyles : ushort {
        LVS_ICON = 0x0000,
        LVS_REPORT = 0x0001,
        LVS_SMALLICON = 0x0002,
        LVS_TYPEMASK = 0x0003,
        LVS_SINGLESEL = 0x0004,
        LVS_SHOWSELALWAYS = 0x0008,
        LVS_SORTASCENDING = 0x0010,
        LVS_SORTDESCENDING = 0x0020,
        LVS_SHAREIMAGELISTS = 0x0040,
        LVS_NOLABELWRAP = 0x0080,
        LVS_AUTOARRANGE = 0x0100,
        LVS_EDITLABELS = 0x0200,
        LVS_OWNERDRAWFIXED = 0x0400,
        LVS_ALIGNLEFT = 0x0800,
        LVS_OWNERDATA = 0x1000,
        LVS_NOSCROLL = 0x2000,
        LVS_NOCOLUMNHEADER = 0x4000,
        LVS_NOSORTHEADER = 0x8000,
    }
    /// <summary>
    /// Menu item type and state bits; POPUP (0x10) is also tested directly against the raw Flags
    /// word of normal menu items.
    /// </summary>
    [Flags]
    public enum MenuOptions : int {
        STRING = 0x00000000,
        GRAYED = 0x00000001,
        DISABLED = 0x00000002,
        BITMAP = 0x00000004,
        CHECKED = 0x00000008,
        POPUP = 0x00000010,
        MENUBARBREAK = 0x00000020,
        MENUBREAK = 0x00000040,
        HILITE = 0x00000080,
        OWNERDRAW = 0x00000100,
        RADIOCHECK = 0x00000200,
        BYPOSITION = 0x00000400,
        SEPARATOR = 0x00000800,
        DEFAULT = 0x00001000,
        RIGHTORDER = 0x00002000,
        HELP = 0x00004000,
        MOUSESELECT = 0x00008000,
    }
    [Flags]
    public enum AnimationStyles : ushort {
        ACS_CENTER = 0x0001,
        ACS_TRANSPARENT = 0x0002,
        ACS_AUTOPLAY = 0x0004,
        ACS_TIMER = 0x0008,
    }
    [Flags]
    public enum ProgressBarStyles : ushort {
        PBS_SMOOTH = 0x01,
        PBS_VERTICAL = 0x04,
        PBS_MARQUEE = 0x08,
    }
    [Flags]
    public enum SysLinkStyles : ushort {
        LWS_TRANSPARENT = 0x0001,
        LWS_IGNORERETURN = 0x0002,
    }
    [Flags]
    public enum StatusBarStyles : ushort {
        SBARS_SIZEGRIP = 0x0100,
        SBARS_TOOLTIPS = 0x0800,
    }
    [Flags]
    public enum TabControlStyles : ushort {
        TCS_TABS = 0x0000,
        TCS_SCROLLOPPOSITE = 0x0001,   // assumes multiline tab
        TCS_RIGHT = 0x0002,
        TCS_MULTISELECT = 0x0004,      // allow multi-select in button mode
        TCS_FLATBUTTONS = 0x0008,
        TCS_FORCEICONLEFT = 0x0010,
        TCS_FORCELABELLEFT = 0x0020,
        TCS_HOTTRACK = 0x0040,
        TCS_VERTICAL = 0x0080,
        TCS_BUTTONS = 0x0100,
        TCS_MULTILINE = 0x0200,
        TCS_FIXEDWIDTH = 0x0400,
        TCS_RAGGEDRIGHT = 0x0800,
        TCS_FOCUSONBUTTONDOWN = 0x1000,
        TCS_OWNERDRAWFIXED = 0x2000,
        TCS_TOOLTIPS = 0x4000,
        TCS_FOCUSNEVER = 0x8000,
    }
    [Flags]
    public enum DateTimePickerStyles : ushort {
        DTS_SHORTDATEFORMAT = 0x0000,
        DTS_UPDOWN = 0x0001,
        DTS_SHOWNONE = 0x0002,
        DTS_LONGDATEFORMAT = 0x0004,
        DTS_SHORTDATECENTURYFORMAT = 0x000C,
        DTS_TIMEFORMAT = 0x0009,
        DTS_APPCANPARSE = 0x0010,
        DTS_RIGHTALIGN = 0x0020,
    }
    [Flags]
    public enum TreeViewStyles : ushort {
        TVS_NONE = 0x0000,
        TVS_HASBUTTONS = 0x0001,
        TVS_HASLINES = 0x0002,
        TVS_LINESATROOT = 0x0004,
        TVS_EDITLABELS = 0x0008,
        TVS_DISABLEDRAGDROP = 0x0010,
        TVS_SHOWSELALWAYS = 0x0020,
        TVS_RTLREADING = 0x0040,
        TVS_NOTOOLTIPS = 0x0080,
        TVS_CHECKBOXES = 0x0100,
        TVS_TRACKSELECT = 0x0200,
        TVS_SINGLEEXPAND = 0x0400,
        TVS_INFOTIP = 0x0800,
        TVS_FULLROWSELECT = 0x1000,
        TVS_NOSCROLL = 0x2000,
        TVS_NONEVENHEIGHT = 0x4000,
        TVS_NOHSCROLL = 0x8000,
    }
    [Flags]
    public enum ToolBarStyles : ushort {
        TBSTYLE_BUTTON = 0x0000,
        TBSTYLE_SEP = 0x0001,
        TBSTYLE_CHECK = 0x0002,
        TBSTYLE_GROUP = 0x0004,
        TBSTYLE_DROPDOWN = 0x0008,
        TBSTYLE_AUTOSIZE = 0x0010,
        TBSTYLE_NOPREFIX = 0x0020,
        BTNS_SHOWTEXT = 0x0040,
        BTNS_WHOLEDROPDOWN = 0x0080,
        TBSTYLE_TOOLTIPS = 0x0100,
        TBSTYLE_WRAPABLE = 0x0200,
        TBSTYLE_ALTDRAG = 0x0400,
        TBSTYLE_FLAT = 0x0800,
        TBSTYLE_LIST = 0x1000,
        TBSTYLE_CUSTOMERASE = 0x2000,
        TBSTYLE_REGISTERDROP = 0x4000,
        TBSTYLE_TRANSPARENT = 0x8000,
    }
    [Flags]
    public enum UpDownStyles : ushort {
        UDS_NONE = 0x0000,
        UDS_WRAP = 0x0001,
        UDS_SETBUDDYINT = 0x0002,
        UDS_ALIGNRIGHT = 0x0004,
        UDS_ALIGNLEFT = 0x0008,
        UDS_AUTOBUDDY = 0x0010,
        UDS_ARROWKEYS = 0x0020,
        UDS_HORZ = 0x0040,
        UDS_NOTHOUSANDS = 0x0080,
        UDS_HOTTRACK = 0x0100,
    }
    [Flags]
    public enum TrackBarStyles : ushort {
        TBS_BOTTOM = 0x0000,
        TBS_AUTOTICKS = 0x0001,
        TBS_VERT = 0x0002,
        TBS_TOP = 0x0004,
        TBS_BOTH = 0x0008,
        TBS_NOTICKS = 0x0010,
        TBS_ENABLESELRANGE = 0x0020,
        TBS_FIXEDLENGTH = 0x0040,
        TBS_NOTHUMB = 0x0080,
        TBS_TOOLTIPS = 0x0100,
        TBS_REVERSED = 0x0200,
        TBS_DOWNISLEFT = 0x0400,
    }
    #endregion
}
