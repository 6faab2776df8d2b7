/*
 * Layer record for a shape painted with a brush: LayerDto keeps text, location and opacity, and
 * this class adds one BrushDto slot that the ellipse and rectangle subclasses inherit.
 */
namespace ZenviNex.Drawing
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	[Serializable()]
	[GlobalizedType ("ZenviNex.LayerResources")]
    [DefaultProperty("Brush")]
    internal class FilledShapeLayerDto : LayerDto
	{
		#region Private Fields (1) 

		/// <summary>
		/// Holds the reference as passed, without cloning or a null check, so layers given the same
		/// BrushDto share its later changes.
		/// </summary>
		private BrushDto m_Brush;

		#endregion Private Fields 

		#region Constructors (2) 

		public FilledShapeLayerDto (string text, BrushDto brush, Rectangle location)
			: base (text, location)
		{
			m_Brush = brush;
		}

		public FilledShapeLayerDto (string text, BrushDto brush, Rectangle location, double opacity)
			: base (text, location, opacity)
		{
			m_Brush = brush;
		}

		#endregion Constructors 

		#region Properties (1) 

		[GlobalizedProperty (DisplayNameId = "Brush.DisplayName", DescriptionId = "Brush.Description", CategoryId = "Appearance.Category")]
		[PropertyOrder (3)]
        public BrushDto Brush
		{
			get
			{
				return this.m_Brush;
			}
			set
			{
				this.m_Brush = value;
			}
		}

		#endregion Properties 
	}
}
