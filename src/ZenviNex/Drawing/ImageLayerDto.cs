/*
 * Layer record holding an Image together with the text, location and opacity kept by LayerDto.
 */
namespace ZenviNex.Drawing
{
	using System;
	using System.ComponentModel;
	using System.Drawing;

	[Serializable()]
	internal sealed class ImageLayerDto
		: LayerDto
	{
		/// <summary>
		/// Set only in the constructors and exposed through a getter alone, so the image is fixed
		/// for the layer's lifetime; the reference is stored as passed.
		/// </summary>
		private readonly Image m_Image;

		public ImageLayerDto (string text, Image image, Rectangle location)
			: base (text, location)
		{
			m_Image = image;
		}

		public ImageLayerDto (string text, Image image, Rectangle location, double opacity)
			: base (text, location, opacity)
		{
			m_Image = image;
		}

		/// <summary>
		/// Gets the <see cref="System.Drawing.Image"/> object for the image in this layer.
		/// </summary>
		[GlobalizedProperty (DisplayNameId = "ImageLayer.Image.DisplayName", DescriptionId = "ImageLayer.Image.Description", CategoryId = "Appearance.Category")]
		[TypeConverter (typeof (LayerImageConverter))]
		[PropertyOrder (3)]
		public System.Drawing.Image Image
		{
			get
			{
				return this.m_Image;
			}
		}
    }
}
