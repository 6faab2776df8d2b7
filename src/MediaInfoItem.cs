using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ZenviNex;

#region Internal classes

#region GradientPickerEditor class

sealed class GradientPickerEditor : UITypeEditor {

	#region ctors
	/// <summary>
	/// Constructor of <see cref="GradientPickerEditor"/> object.
	/// </summary>
	public GradientPickerEditor() : base() { }
	#endregion

	#region GetPaintValueSupported method override

	/// <summary>
	/// Overridden <see cref="System.Drawing.Design.UITypeEditor.GetPaintValueSupported(ITypeDescriptorContext)"/> method.
	/// </summary>
	/// <param name="context"></param>
	/// <returns></returns>
	public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
		// Always true, so the property grid reserves a preview box for every value of this
		// property.
		return true;
	}
	#endregion

	#region PaintValue method override

	/// <summary>
	/// Overridden <see cref="System.Drawing.Design.UITypeEditor.PaintValue(PaintValueEventArgs)"/> method.
	/// </summary>
	/// <param name="e"></param>
	public override void PaintValue(PaintValueEventArgs e) {
		if (e == null) throw new ArgumentNullException(StringTable.LookupString(-1936510924));

		object value = e.Value;
		// A null value leaves the preview cell unpainted instead of failing.
		if (value != null) {
			// Enum.ToObject accepts the boxed value as an enum or any integral type, so the editor
			// can paint from a raw number as well as a LinearGradientMode.
			LinearGradientMode mode = (LinearGradientMode)Enum.ToObject(typeof(LinearGradientMode), value);
			using (Brush brush = new LinearGradientBrush(e.Bounds, Color.Black, Color.White, mode))
				e.Graphics.FillRectangle(brush, e.Bounds);
		}
	}
	#endregion
}
#endregion

#region MediaInfoItem class

sealed class MediaInfoItem : DataBlock {

	#region fields

	private ArrayCodec.HeaderInfo mData;
	#endregion

	#region ctor

	public MediaInfoItem(ChunkReader dataSource, long dataPos, int dataLen) :
		base(StringTable.LookupString(-1936350412), dataSource, dataPos, dataLen) {
	}
	#endregion

	#region GetMediaData method
	/// <summary>
	/// Gets the parsed header data.
	/// </summary>
	/// <returns></returns>
	public ArrayCodec.HeaderInfo GetMediaData() {
		return this.mData;
	}
	#endregion

	#region Reset method override

	public override void Reset() {
		BinaryReader streamSource = this.GetOwner().GetReader();
		// Reparses the header from the owner's reader, so mData stays null until Reset has run at
		// least once; Apply, DisplayXml and ToString rely on that.
		this.mData = ArrayCodec.Create(streamSource, this.GetFlags());
	}
	#endregion

	#region Apply method override

	/// <summary>
	/// Overridden.
	/// </summary>
	public override void Apply(IMediaInfoSink driver) {
		// Every row is added as text at level 0 with -1 as its final argument.
		driver.Report(StringTable.LookupString(-1936350405), this.mData.Frames, MediaInfoType.Text, 0, -1);
		driver.Report(StringTable.LookupString(-1936350256), this.mData.Steps, MediaInfoType.Text, 0, -1);
		// A display rate of zero is treated as absent and gets no row.
		if (this.mData.DisplayRate != 0) {
			driver.Report(StringTable.LookupString(-1936350232), this.mData.DisplayRate, MediaInfoType.Text, 0, -1);
		}
		// Optional rows appear only while bit 0 of the flags (frames stored as icons) is clear; any value with
		// that bit set, such as 1 or 3, hides all four, and other bits have no effect here.
		if ((this.mData.Flags & 1) != 1) {
			driver.Report(StringTable.LookupString(-1936350321), this.mData.Width, MediaInfoType.Text, 0, -1);
			driver.Report(StringTable.LookupString(-1936350312), this.mData.Height, MediaInfoType.Text, 0, -1);
			driver.Report(StringTable.LookupString(-1936350286), this.mData.BitCount, MediaInfoType.Text, 0, -1);
			driver.Report(StringTable.LookupString(-1936351158), this.mData.Planes, MediaInfoType.Text, 0, -1);
		}
	}
	#endregion

	#region DisplayXml method override
	/// <summary>
	/// Overridden.
	/// </summary>
	/// <param name="dest"></param>
	public override void WriteTo(StringWriter dest) {
		dest.Write(this.mData);
	}
	#endregion

	#region to string

	/// <summary>
	/// Overridden. <see cref="System.Object.ToString"/>
	/// </summary>
	/// <returns></returns>
	public override string ToString() {
		return this.mData.ToString();
	}
	#endregion
}
#endregion

#endregion
