using ZenviNex;
internal sealed class ShockwaveObject : ComponentBase, IRichEditCallback {
	public ShockwaveObject(string path) : base(path, 1) {
	}
	public void SetSite(object target) {
		ZenviNex.PropertyUtilities.SetPublicProperty(target, StringTable.LookupString(-1936490147), (object)GetPath());
		OleHelper.nbx(target);
	}
	public bool TryResize(OleHelper.IRichEditOle richEditOle, ref System.Drawing.Size size)
	{
		System.Guid clsid = new System.Guid(StringTable.LookupString(-1936490143));
		object instance = ApplicationUtilities.CreateInstanceFromClsid(clsid, new object[0]);
		OleHelper.IOleObject oleObject = instance as OleHelper.IOleObject;
		NativeMethods.FormatEtc format = OleHelper.GetObjectFormat(oleObject, size);
		bool inserted = OleHelper.InsertObject(richEditOle, oleObject, format);
		if (inserted) {
			SetSite(instance);
		}
		OleHelper.ReleaseComObject(instance, false);
		return inserted;
	}
	public override string ToString() {
		SwfDotNet.IO.SwfReader reader = new SwfDotNet.IO.SwfReader(GetPath());
		SwfDotNet.IO.SwfHeader header = reader.ReadSwfHeader();
		reader.Close();
		int frames = header.Frames;
		float fps = header.Fps;
		SwfDotNet.IO.Tags.Types.Rect bounds = header.Size;
		if ((object)bounds != null) {
			System.Drawing.Rectangle rectangle = bounds.Rectangle;
			if (frames > 1) {
				return string.Format(StringTable.LookupString(-1936490220), rectangle.Width, rectangle.Height, (object)fps, (object)frames);
			}
			return string.Format(StringTable.LookupString(-1936490187), rectangle.Width, rectangle.Height, (object)fps);
		}
		return base.ToString();
	}
}
