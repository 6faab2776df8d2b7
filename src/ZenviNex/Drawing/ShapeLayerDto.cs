/*
 * A layer that adds a pen to the text and rectangle kept by LayerDto. The constructors and the Pen
 * setter store the PenDto reference as given, without cloning it. Anything else holding the same
 * pen sees the same edits.
 */
namespace ZenviNex.Drawing {
    using System;
    using System.ComponentModel;
    using System.Drawing;

    [Serializable]
    [DefaultProperty("Pen")]
    [GlobalizedType("ZenviNex.LayerResources")]
    class ShapeLayerDto : LayerDto {
        /// <summary>
        /// Nothing here checks for null, so a null pen passed in is kept as is.
        /// </summary>
        private PenDto m_Pen;

        public ShapeLayerDto(string text, PenDto pen, Rectangle rectangle) : base(text, rectangle) {
            m_Pen = pen;
        }

        public ShapeLayerDto(string text, PenDto pen, Rectangle rectangle, double angle) : base(text, rectangle, angle) {
            m_Pen = pen;
        }

        [PropertyOrder(3)]
        [GlobalizedProperty(
            DisplayNameId = "Pen.DisplayName",
            DescriptionId = "Pen.Description",
            CategoryId = "Appearance.Category")]
        public PenDto Pen {
            get { return m_Pen; }

            set { m_Pen = value; }
        }
    }
}
