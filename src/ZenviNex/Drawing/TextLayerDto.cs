/*
 * A filled shape layer that draws text. To the brush, text and rectangle handled by
 * FilledShapeLayerDto it adds a Font and a StringFormatDto. Both are stored by reference, without
 * copying, in the constructors and setters. The Text override only delegates to the base class and
 * carries a multiline editor attribute for editing.
 */
namespace ZenviNex.Drawing {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;

    [Serializable]
    [DefaultProperty("Text")]
    [GlobalizedType("ZenviNex.LayerResources")]
    sealed class TextLayerDto : FilledShapeLayerDto {
        private Font m_Font;
        private StringFormatDto m_Format;

        /// <summary>
        /// The second constructor differs only in passing a rotation angle to the base class.
        /// </summary>
        public TextLayerDto(string text, BrushDto brush, Font font, StringFormatDto format, Rectangle rectangle)
            : base(text, brush, rectangle) {
            m_Font = font;
            m_Format = format;
        }

        public TextLayerDto(
            string text,
            BrushDto brush,
            Font font,
            StringFormatDto format,
            Rectangle rectangle,
            double angle)
            : base(text, brush, rectangle, angle) {
            m_Font = font;
            m_Format = format;
        }

        /// <summary>
        /// Overridden only so the multiline string editor can be attached; storage stays in the
        /// base class.
        /// </summary>
        [Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        public override string Text {
            get { return base.Text; }

            set { base.Text = value; }
        }

        // Font

        [PropertyOrder(4)]
        [TypeConverter(typeof(FontPropertyConverter))]
        [GlobalizedProperty(
            DisplayNameId = "Font.DisplayName",
            DescriptionId = "Font.Description",
            CategoryId = "Appearance.Category")]
        public Font Font {
            get { return m_Font; }

            // The Font is kept by reference, so the caller keeps ownership of it.
            set { m_Font = value; }
        }

        // Format

        [PropertyOrder(5)]
        [TypeConverter(typeof(StringFormatDtoConverter))]
        [GlobalizedProperty(
            DisplayNameId = "Format.DisplayName",
            DescriptionId = "Format.Description",
            CategoryId = "Appearance.Category")]
        public StringFormatDto Format {
            get { return m_Format; }

            set { m_Format = value; }
        }
    }
}
