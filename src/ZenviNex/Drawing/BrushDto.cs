/*
 * Abstract base for serializable brush settings: each subclass reports its kind through BrushType
 * and builds a new GDI+ Brush when asked, either for given bounds or with an opacity percentage
 * applied.
 */
namespace ZenviNex.Drawing
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Defines the base functionality of all brushes.
	/// </summary>
	[TypeConverter(typeof(BrushTypeConverter))]
	[Serializable()]
	internal abstract class BrushDto : ICloneable
	{
		public abstract Brush CreateBrush (Rectangle bounds);

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(PenType.SolidColor)]
        public abstract PenType BrushType { get; }

		/// <summary>
		/// Returns the name of whatever BrushType the subclass reports.
		/// </summary>
		public override string ToString ()
		{
			return BrushType.ToString ();
		}
        public abstract Brush CreateTransparentBrush(int opacity);
        public abstract object Clone();

        protected BrushDto()
		{
		}
	}
}
