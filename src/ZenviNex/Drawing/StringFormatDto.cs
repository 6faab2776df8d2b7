/*
 * Holds the five settings taken from a GDI+ StringFormat: format flags, alignment, line alignment,
 * hotkey prefix and trimming. It can be built empty, from another instance, from a StringFormat,
 * or from explicit values. All five fields are enum values, so every constructor and Clone produce
 * an object that shares no state with its source. Default is built once from
 * StringFormat.GenericDefault and the same instance is returned afterwards.
 */
namespace ZenviNex.Drawing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Text;

    /// <summary>
    /// One of the text layer data.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(StringFormatDtoConverter))]
    [GlobalizedType("ZenviNex.LayerResources")]
    sealed class StringFormatDto : ICloneable
    {
        // Default

        private static StringFormatDto s_Default;

        /// <summary>
        /// Leaves all five fields at their zero enum values.
        /// </summary>
        public StringFormatDto()
        {
        }

        /// <summary>
        /// Throws NullReferenceException if format is null.
        /// </summary>
        public StringFormatDto(StringFormatDto format)
        {
            m_FormatFlags = format.FormatFlags;
            m_Alignment = format.Alignment;
            m_LineAlignment = format.LineAlignment;
            m_HotkeyPrefix = format.HotkeyPrefix;
            m_Trimming = format.Trimming;
        }

        /// <summary>
        /// Only the five values are read, so the StringFormat passed in is not kept and can be
        /// disposed by the caller afterwards.
        /// </summary>
        public StringFormatDto(StringFormat format)
        {
            m_FormatFlags = format.FormatFlags;
            m_Alignment = format.Alignment;
            m_LineAlignment = format.LineAlignment;
            m_HotkeyPrefix = format.HotkeyPrefix;
            m_Trimming = format.Trimming;
        }

        public StringFormatDto(
            StringFormatFlags flags,
            StringAlignment alignment,
            StringAlignment lineAlignment,
            HotkeyPrefix hotkeyPrefix,
            StringTrimming trimming)
        {
            m_FormatFlags = flags;
            m_Alignment = alignment;
            m_LineAlignment = lineAlignment;
            m_HotkeyPrefix = hotkeyPrefix;
            m_Trimming = trimming;
        }

        /// <summary>
        /// Declared after the constructors; field order has no effect on initialization here.
        /// </summary>
        private StringFormatFlags m_FormatFlags;
        private StringAlignment m_Alignment;
        private StringAlignment m_LineAlignment;
        private HotkeyPrefix m_HotkeyPrefix;
        private StringTrimming m_Trimming;

        // FormatFlags

        [PropertyOrder(0)]
        [DefaultValue(0)]
        [TypeConverter(typeof(ResourceEnumConverter))]
        [Editor(typeof(EnumDropDownEditor), typeof(UITypeEditor))]
        [GlobalizedProperty(
            DisplayNameId = "FormatFlags.DisplayName",
            DescriptionId = "FormatFlags.Description",
            CategoryId = "Appearance.Category")]
        public StringFormatFlags FormatFlags
        {
            get { return m_FormatFlags; }

            set { m_FormatFlags = value; }
        }

        // Alignment

        [PropertyOrder(1)]
        [DefaultValue(typeof(StringAlignment), "Near")]
        [TypeConverter(typeof(ResourceEnumConverter))]
        [GlobalizedProperty(
            DisplayNameId = "Alignment.DisplayName",
            DescriptionId = "Alignment.Description",
            CategoryId = "Appearance.Category")]
        public StringAlignment Alignment
        {
            get { return m_Alignment; }

            set { m_Alignment = value; }
        }

        // LineAlignment

        [PropertyOrder(2)]
        [DefaultValue(typeof(StringAlignment), "Near")]
        [TypeConverter(typeof(ResourceEnumConverter))]
        [GlobalizedProperty(
            DisplayNameId = "LineAlignment.DisplayName",
            DescriptionId = "LineAlignment.Description",
            CategoryId = "Appearance.Category")]
        public StringAlignment LineAlignment
        {
            get { return m_LineAlignment; }

            set { m_LineAlignment = value; }
        }

        // HotkeyPrefix

        [PropertyOrder(3)]
        [DefaultValue(typeof(HotkeyPrefix), "None")]
        [TypeConverter(typeof(ResourceEnumConverter))]
        [GlobalizedProperty(
            DisplayNameId = "HotkeyPrefix.DisplayName",
            DescriptionId = "HotkeyPrefix.Description",
            CategoryId = "Appearance.Category")]
        public HotkeyPrefix HotkeyPrefix
        {
            get { return m_HotkeyPrefix; }

            set { m_HotkeyPrefix = value; }
        }

        // Trimming

        [PropertyOrder(4)]
        [DefaultValue(typeof(StringTrimming), "None")]
        [TypeConverter(typeof(ResourceEnumConverter))]
        [GlobalizedProperty(
            DisplayNameId = "Trimming.DisplayName",
            DescriptionId = "Trimming.Description",
            CategoryId = "Appearance.Category")]
        public StringTrimming Trimming
        {
            get { return m_Trimming; }

            set { m_Trimming = value; }
        }

        // Default

        public static StringFormatDto Default
        {
            // Built on first read from GenericDefault and kept, so every caller gets the same
            // instance.
            get
            {
                if (s_Default == null)
                {
                    s_Default = new StringFormatDto(StringFormat.GenericDefault);
                }

                return s_Default;
            }
        }

        // ICloneable members

        public object Clone()
        {
            // A field-by-field copy through the copy constructor.
            return new StringFormatDto(this);
        }
    }
}
