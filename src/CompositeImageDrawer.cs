/*
 * Draws an image through the base drawer, then renders each selected item of a list over it with
 * the same graphics and attributes.
 */
using System.Collections;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

internal sealed class CompositeImageDrawer : ImageDrawBase {
	/// <summary>
	/// May be null, in which case Draw renders only the image.
	/// </summary>
	protected IList items;

	public CompositeImageDrawer (IList items, Rectangle bounds) : base (bounds) {
		this.items = items;
	}
	
	public CompositeImageDrawer (IList items, RectangleF destination, Rectangle source) : base (destination, source) {
		this.items = items;
	}
	
	public CompositeImageDrawer (IList items, RectangleF destination, Rectangle source, InterpolationMode interpolationMode) : base (destination, source, interpolationMode) {
		this.items = items;
	}
	
	public override void Draw (Graphics graphics, Image image, int x, int y, System.Drawing.Imaging.ImageAttributes attributes) {
		// The image is drawn first so that items render on top of it.
		base.Draw (graphics, image, x, y, attributes);
		
		if (items != null) {
			// Each element must be an IImageItem or the foreach cast throws; null entries are
			// skipped.
			foreach (IImageItem item in items) {
				if (item != null && item.IsSelected ()) {
					item.Render (graphics, attributes);
				}
			}
		}
	}
}
