/*
 * Holds the settings of a pen: a brush, a width, an alignment, a dash style and a dash cap, as a
 * serializable, cloneable object. Its properties carry display and default attributes. The copy
 * constructor and Clone clone the brush, so copies edit independently. The five-argument
 * constructor and the Brush setter keep the brush reference they receive, so that brush stays
 * shared with the caller.
 */
namespace ZenviNex.Drawing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// One of the pen layer data.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PenDtoConverter))]
    [GlobalizedType("ZenviNex.LayerResources")]
    sealed class PenDto : ICloneable
    {
        private BrushDto m_Brush;
        private PenAlignment m_Alignment;
        private DashStyle m_DashStyle;
        private DashCap m_DashCap;
        private float m_Width;

        /// <summary>
        /// The default pen holds its own copy of SolidBrushDto.Default and leaves alignment,
        /// dash style and cap at their zero values.
        /// </summary>
        public PenDto()
        {
            m_Brush = SolidBrushDto.Default.Clone() as BrushDto;
            // Width 1 matches the DefaultValue of 1.0 declared on the Width property.
            m_Width = 1;
        }

        /// <summary>
        /// Throws NullReferenceException if pen or its brush is null; the `as` cast yields a null
        /// brush if Clone returns something that is not a BrushDto.
        /// </summary>
        public PenDto(PenDto pen)
        {
            m_Brush = pen.Brush.Clone() as BrushDto;
            m_Width = pen.Width;
            m_Alignment = pen.Alignment;
            m_DashStyle = pen.DashStyle;
            m_DashCap = pen.DashCap;
        }

        /// <summary>
        /// The brush is stored by reference, not cloned, so later changes to it through other
        /// holders show up in this pen.
        /// </summary>
        public PenDto(
            BrushDto brush,
            float width,
            PenAlignment alignment,
            DashStyle dashStyle,
            DashCap dashCap)
        {
            m_Brush = brush;
            m_Width = width;
            m_Alignment = alignment;
            m_DashStyle = dashStyle;
            m_DashCap = dashCap;
        }

        // Brush

        [PropertyOrder(0)]
        [GlobalizedProperty(
            DisplayNameId = "Pen.Brush.DisplayName",
            DescriptionId = "Pen.Brush.Description",
            CategoryId = "Appearance.Category")]
        public BrushDto Brush
        {
            get { return m_Brush; }

            set { m_Brush = value; }
        }

        // Width

        [PropertyOrder(1)]
        [DefaultValue(1.0f)]
        [GlobalizedProperty(
            DisplayNameId = "Pen.Width.DisplayName",
            DescriptionId = "Pen.Width.Description",
            CategoryId = "Appearance.Category")]
        public float Width
        {
            get { return m_Width; }

            set { m_Width = value; }
        }

        // DashStyle

        [PropertyOrder(2)]
        [DefaultValue(typeof(DashStyle), "Solid")]
        [TypeConverter(typeof(ResourceEnumConverter))]
        [GlobalizedProperty(
            DisplayNameId = "Pen.DashStyle.DisplayName",
            DescriptionId = "Pen.DashStyle.Description",
            CategoryId = "Appearance.Category")]
        public DashStyle DashStyle
        {
            get { return m_DashStyle; }

            set { m_DashStyle = value; }
        }

        // DashCap

        [PropertyOrder(3)]
        [DefaultValue(typeof(DashCap), "Flat")]
        [TypeConverter(typeof(ResourceEnumConverter))]
        [GlobalizedProperty(
            DisplayNameId = "Pen.DashCap.DisplayName",
            DescriptionId = "Pen.DashCap.Description",
            CategoryId = "Appearance.Category")]
        public DashCap DashCap
        {
            get { return m_DashCap; }

            set { m_DashCap = value; }
        }

        // Alignment

        [PropertyOrder(4)]
        [DefaultValue(typeof(PenAlignment), "Center")]
        [TypeConverter(typeof(ResourceEnumConverter))]
        [GlobalizedProperty(
            DisplayNameId = "Pen.Alignment.DisplayName",
            DescriptionId = "Pen.Alignment.Description",
            CategoryId = "Appearance.Category")]
        public PenAlignment Alignment
        {
            get { return m_Alignment; }

            set { m_Alignment = value; }
        }

        // ICloneable members

        public object Clone()
        {
            // Deep enough that the clone's brush is separate, via the copy constructor.
            return new PenDto(this);
        }
    }
}
