/*
 * Base record for a drawing layer: a text, a bounding rectangle and an opacity on a 0..1 scale.
 * The setters guard their values, ignoring a location with zero width or height and clamping
 * opacity into 0..1.
 */
namespace ZenviNex.Drawing
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	[Serializable()]
	[TypeConverter (typeof (PropertiesDeluxeTypeConverter))]
	[GlobalizedType ("ZenviNex.LayerResources")]
	internal class LayerDto
	{
		#region Private Fields (3) 

		/// <summary>
		/// Fully opaque unless a constructor or the setter changes it.
		/// </summary>
		private double m_Opacity = 1.0;

		private string m_Text;

		private Rectangle m_Location;

		#endregion Private Fields 

		#region Constructors (2) 

		public LayerDto (string text, Rectangle location)
		{			
			this.m_Text = text;
			this.m_Location = location;
		}

		public LayerDto (string text, Rectangle location, double opacity)
		{
			this.m_Text = text;
			this.m_Location = location;
			// Written directly, so unlike the Opacity setter no clamping happens here: passing 1.5
			// stores 1.5.
			this.m_Opacity = opacity;
		}

		#endregion Constructors 

		#region Properties (3) 

		[GlobalizedProperty (DisplayNameId = "Layer.Text.DisplayName", DescriptionId = "Layer.Text.Description", CategoryId = "Data.Category")]
		[PropertyOrder (0)]
		public virtual string Text
		{
			get
			{
				return this.m_Text;
			}
			set
			{
				this.m_Text = value;
			}
		}

		[GlobalizedProperty (DisplayNameId = "Layer.Location.DisplayName", DescriptionId = "Layer.Location.Description", CategoryId = "Layout.Category")]
		[TypeConverter (typeof (RectangleDescriptorConverter))]
		[PropertyOrder (1)]
		public Rectangle Location
		{
			get
			{
				return this.m_Location;
			}
			set
			{
				// A zero width or height is dropped and the old location stays; negative sizes
				// pass this check and are stored.
				if (value.Width == 0 || value.Height == 0)
				{
					return;
				}
				this.m_Location = value;
			}
		}

		/// <summary>
		/// Gets or sets the opacity of this layer.
		/// </summary>
		[DefaultValue (1.0)]
		[GlobalizedProperty (DisplayNameId = "Layer.Opacity.DisplayName", DescriptionId = "Layer.Opacity.Description", CategoryId = "Appearance.Category")]
		[PropertyOrder (2)]
		[TypeConverter (typeof (OpacityConverter))]
		public double Opacity
		{
			get
			{
				return this.m_Opacity;
			}
			set
			{
				// For example 1.2 becomes 1.0, -0.3 becomes 0.0 and 0.4 is kept; NaN fails both
				// comparisons and is stored as is.
				if (value > 1.0)
				{
					this.m_Opacity = 1.0;
				}
				else if (value < 0.0)
				{
					this.m_Opacity = 0.0;
				}
				else
				{
					this.m_Opacity = value;
				}
			}
		}

		#endregion Properties 
	}
}
