/*
 * Serializable settings for a GDI+ hatch brush: a foreground colour, a background colour and a
 * HatchStyle, which CreateBrush and CreateTransparentBrush turn into a new HatchBrush on each
 * call. Default lazily builds one shared instance, and Clone copies the three values into a fresh
 * object.
 */
namespace ZenviNex.Drawing
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;

	/// <summary>
	/// Represents a HatchBrush object in serialized state.
	/// </summary>
	[Serializable()]
	[GlobalizedType ("ZenviNex.LayerResources")]
	internal sealed class HatchBrushDto
		: BrushDto
	{
		#region Private Fields (4) 

		private Color m_BackColor;
		private Color m_Color;
		private HatchStyle m_HatchStyle;
		/// <summary>
		/// Shared instance behind Default; it has public setters, so a change made through it is
		/// seen by every caller that got it from Default.
		/// </summary>
		private static BrushDto s_Default;

		#endregion Private Fields 

		#region Constructors (2) 

		/// <summary>
		/// Black on white; m_HatchStyle keeps the enum's default value, Horizontal, matching the
		/// DefaultValue attribute.
		/// </summary>
		public HatchBrushDto ()
		{
			m_Color = Color.Black;
			m_BackColor = Color.White;
		}

		public HatchBrushDto (Color color, Color backColor, HatchStyle hatch)
		{
			m_Color = color;
			m_BackColor = backColor;
			m_HatchStyle = hatch;
		}

		#endregion Constructors 

		#region Properties (5) 

		[GlobalizedProperty (DisplayNameId = "BackColor.DisplayName", DescriptionId = "BackColor.Description", CategoryId = "Appearance.Category")]
		[DefaultValue (typeof (Color), "White")]
		[PropertyOrder (1)]
        public Color BackColor
		{
			get
			{
				return this.m_BackColor;
			}
			set
			{
				this.m_BackColor = value;
			}
		}

		public override PenType BrushType
		{
			get
			{
                return PenType.HatchFill;
			}
		}

		[GlobalizedProperty (DisplayNameId = "Color.DisplayName", DescriptionId = "Color.Description", CategoryId = "Appearance.Category")]
		[DefaultValue (typeof (Color), "Black")]
		[PropertyOrder (0)]
		public Color Color
		{
			get
			{
				return this.m_Color;
			}
			set
			{
				this.m_Color = value;
			}
		}

		[TypeConverter (typeof (SortedStandardValuesConverter))]
		[Editor (typeof (HatchStyleEditor), typeof (System.Drawing.Design.UITypeEditor))]
		[GlobalizedProperty (DisplayNameId = "HatchStyle.DisplayName", DescriptionId = "HatchStyle.Description", CategoryId = "Appearance.Category")]
		[DefaultValue (typeof (HatchStyle), "Horizontal")]
		[PropertyOrder (2)]
		public HatchStyle HatchStyle
		{
			get
			{
				return this.m_HatchStyle;
			}
			set
			{
				this.m_HatchStyle = value;
			}
		}

		public static BrushDto Default
		{
			get
			{
				if (s_Default == null)
				{
					s_Default = new HatchBrushDto ();
				}
				return s_Default;
			}
		}

		#endregion Properties 

		#region Methods (3) 

		// Public Methods (3) 

		public override Brush CreateBrush (Rectangle bounds)
		{
			// The brush depends only on the stored style and colours.
			HatchStyle hatch = m_HatchStyle;
			Color color = m_Color;
			return new HatchBrush (hatch, color, m_BackColor);
		}

		public override Brush CreateTransparentBrush (int opacity)
		{
			// Opacity is a percentage that scales the colour's own alpha: opacity 50 on an opaque
			// colour (A = 255) gives 50 * 255 / 100 = 127 with integer division. Values outside
			// 0..100 yield an alpha outside 0..255, which Color.FromArgb rejects with an
			// exception.
			int alpha = opacity * m_Color.A / 100;
			Color color = Color.FromArgb (alpha, m_Color);
			// The background alpha is scaled the same way, so the background fades along with the
			// hatch lines instead of staying solid.
			Color backColor = Color.FromArgb (opacity * m_BackColor.A / 100, m_BackColor);
			return new HatchBrush (m_HatchStyle, color, backColor);
		}

		public override object Clone ()
		{
			Color color = m_Color;
			Color backColor = m_BackColor;
			return new HatchBrushDto (color, backColor, m_HatchStyle);
		}

		#endregion Methods 
	}
}
