/*
 * Serializable settings for a GDI+ linear gradient: two colours, a rectangle, either a
 * LinearGradientMode or an angle, a wrap mode and gamma correction. CreateBrush sizes the gradient
 * to the bounds it is given, while CreateTransparentBrush uses the stored rectangle and scales
 * both colours' alpha. Mode and angle are kept mutually exclusive: setting one resets the other,
 * and an angle of zero means the mode is used.
 */
namespace ZenviNex.Drawing
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

    /// <summary>
	/// Represents a LinearGradientBrush object in serialized state.
	/// </summary>
	[Serializable()]
	[GlobalizedType ("ZenviNex.LayerResources")]
	internal sealed class LinearGradientBrushDto
		: BrushDto
	{
		#region Private Fields (8) 

		/// <summary>
		/// Shared, lazily built instance behind Default; its setters are public, so changes to it
		/// reach every caller that took it from Default.
		/// </summary>
		private static BrushDto s_Default;

		private Color m_Color1;

		private Color m_Color2;

		private float m_Angle;

		private bool m_GammaCorrection;

		/// <summary>
		/// Only CreateTransparentBrush and Clone read this rectangle; CreateBrush takes its
		/// rectangle from the caller.
		/// </summary>
		private Rectangle m_Rectangle;

		private LinearGradientMode m_LinearGradientMode;

		private WrapMode m_WrapMode = WrapMode.Tile;

		#endregion Private Fields 

		#region Constructors (2) 

		public LinearGradientBrushDto ()
		{
			// Only the size is set, from the system icon size, so the rectangle sits at 0,0; the
			// mode stays at its zero value, Horizontal.
			m_Rectangle.Size = SystemInformation.IconSize;
			m_Color1 = Color.Black;
			m_Color2 = Color.White;
		}

		/// <summary>
		/// The angle stays 0 here, so the mode governs until Angle is set.
		/// </summary>
		public LinearGradientBrushDto (Rectangle rectangle, Color color1, Color color2, LinearGradientMode mode)
		{
			m_Rectangle = rectangle;
			m_Color1 = color1;
			m_Color2 = color2;
			m_LinearGradientMode = mode;
		}

		#endregion Constructors 

		#region Properties (8) 

		[GlobalizedProperty (DisplayNameId = "StartColor.DisplayName", DescriptionId = "StartColor.Description", CategoryId = "Appearance.Category")]
		[DefaultValue (typeof (Color), "Black")]
		[PropertyOrder (0)]
		public Color StartColor
		{
			get
			{
				return m_Color1;
			}
			set
			{
				m_Color1 = value;
			}
		}

		[GlobalizedProperty (DisplayNameId = "EndColor.DisplayName", DescriptionId = "EndColor.Description", CategoryId = "Appearance.Category")]
		[DefaultValue (typeof (Color), "White")]
		[PropertyOrder (1)]
		public Color EndColor
		{
			get
			{
				return m_Color2;
			}
			set
			{
				m_Color2 = value;
			}
		}

		[TypeConverter (typeof (RectangleDescriptorConverter))]
		[GlobalizedProperty (DisplayNameId = "Rectangle.DisplayName", DescriptionId = "Rectangle.Description", CategoryId = "Appearance.Category")]
		[PropertyOrder (2)]
		public Rectangle Rectangle
		{
			get
			{
				return m_Rectangle;
			}
			set
			{
				m_Rectangle = value;
			}
		}

		public override PenType BrushType
		{
			get
			{
				return PenType.LinearGradient;
			}
		}

		[TypeConverter(typeof(ResourceEnumConverter))]
		[Editor(typeof(GradientPickerEditor), typeof(UITypeEditor))]
		[GlobalizedProperty(DisplayNameId = "LinearGradientMode.DisplayName", DescriptionId="LinearGradientMode.Description", CategoryId = "Appearance.Category")]
		[DefaultValue(typeof(LinearGradientMode), "Horizontal")]
		[PropertyOrder(3)]
		public LinearGradientMode LinearGradientMode
		{
			get
			{
				return this.m_LinearGradientMode;
			}
			set
			{
				this.m_LinearGradientMode = value;
				// Clearing the angle sends CreateBrush back to the mode-based constructor.
				this.m_Angle = 0f;
			}
		}


        [Editor(typeof(AngleEditor), typeof(UITypeEditor))]
        [DefaultValue(0f)]
        [GlobalizedProperty(DisplayNameId = "Angle.DisplayName", DescriptionId = "Angle.Description", CategoryId = "Appearance.Category")]
        [PropertyOrder(4)]
        public float Angle
        {
            get
            {
                return this.m_Angle;
            }
            set
            {
                this.m_Angle = value;
                // Setting any angle also forces the mode to Horizontal; setting 0 therefore
                // reactivates the mode path with a horizontal gradient.
                this.m_LinearGradientMode = LinearGradientMode.Horizontal;
            }
        }

		[DefaultValue(typeof(WrapMode), "Tile")]
		[GlobalizedProperty(DisplayNameId = "WrapMode.DisplayName", DescriptionId = "WrapMode.Description", CategoryId = "Appearance.Category")]
		[PropertyOrder(5)]
		public WrapMode WrapMode
		{
			get
			{
				return this.m_WrapMode;
			}
			set
			{
				// Clamp is ignored and the previous value kept, since the GDI+
				// LinearGradientBrush.WrapMode setter rejects Clamp with an exception.
				if (value == WrapMode.Clamp)
				{
					return;
				}
				this.m_WrapMode = value;
			}
		}


		[DefaultValue(false)]
		[PropertyOrder(6)]
		[GlobalizedProperty(DisplayNameId = "GammaCorrection.DisplayName", DescriptionId = "GammaCorrection.Description", CategoryId = "Appearance.Category")]
		public bool GammaCorrection
		{
			get
			{
				return this.m_GammaCorrection;
			}
			set
			{
				this.m_GammaCorrection = value;
			}
		}

		public static BrushDto Default
		{
			get
			{
				if (LinearGradientBrushDto.s_Default == null)
				{
					LinearGradientBrushDto.s_Default = new LinearGradientBrushDto ();
				}
				return LinearGradientBrushDto.s_Default;
			}
		}
		#endregion Properties 
		#region Methods (3) 

		// Public Methods (3) 
		public override Brush CreateBrush (Rectangle bounds)
		{
			LinearGradientBrush brush;
			// A zero angle selects the mode constructor; any other angle uses the angle
			// constructor, in degrees clockwise from the x-axis, with isAngleScaleable false.
			if (m_Angle == 0)
			{
				brush = new LinearGradientBrush (bounds, m_Color1, m_Color2, m_LinearGradientMode);
			}
			else
			{
				brush = new LinearGradientBrush (bounds, m_Color1, m_Color2, m_Angle, false);
			}
			// Gamma correction and wrap mode are applied on both paths; a new brush is returned on
			// each call.
			brush.GammaCorrection = m_GammaCorrection;
			brush.WrapMode = m_WrapMode;
			return brush;
		}

		public override Brush CreateTransparentBrush (int alpha)
		{
			// alpha is a percentage scaling each colour's own alpha: alpha 80 with A = 200 gives
			// 80 * 200 / 100 = 160. Values outside 0..100 give an alpha outside 0..255, which
			// Color.FromArgb rejects.
			int alpha1 = alpha * m_Color1.A / 100;
			Color color1 = Color.FromArgb (alpha1, m_Color1);
			Color color2 = Color.FromArgb (alpha * m_Color2.A / 100, m_Color2);
			LinearGradientBrush brush;
			if (m_Angle == 0)
			{
				// Uses the stored m_Rectangle rather than caller bounds, so for the default
				// instance the gradient spans one icon size from 0,0 and repeats beyond it
				// according to WrapMode.
				brush = new LinearGradientBrush (m_Rectangle, color1, color2, m_LinearGradientMode);
			}
			else
			{
				brush = new LinearGradientBrush (m_Rectangle, color1, color2, m_Angle, false);
			}
			brush.GammaCorrection = m_GammaCorrection;
			brush.WrapMode = m_WrapMode;
			return brush;
		}

		public override object Clone ()
		{
			// The constructor copies rectangle, colours and mode; the angle is set through its
			// property only when non-zero, because that setter also forces the mode to Horizontal.
			LinearGradientBrushDto dto = new LinearGradientBrushDto (m_Rectangle, m_Color1, m_Color2, m_LinearGradientMode);
			if (m_Angle != 0)
			{
				dto.Angle = m_Angle;
			}
			dto.GammaCorrection = m_GammaCorrection;
			dto.WrapMode = m_WrapMode;
			return dto;
		}

		#endregion Methods 
	}
}
