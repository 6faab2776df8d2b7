using System.Collections;
using ZenviNex.Com;
using ZenviNex.WIA;

/// <summary>
/// Lets the user select the items of an imaging device in the system dialog.
/// </summary>
internal sealed class DeviceItemPicker : WiaDeviceNode {

	public DeviceItemPicker() {
	}

	public DeviceItemPicker(string name) : base(name) {
	}

	public DeviceItemPicker(IFileSet files, string name) : base(files, name) {
	}

	protected override ICollection CollectItems(IDevice device, string[] extensions) {
		using(ICommonDialog dialog = (ICommonDialog)ComWrapper.CreateInstance(typeof(ICommonDialog))) {
			// The arguments ask for the highest quality with multiple selection; a cancelled
			// dialog gives null and the method returns null.
			IItems items = dialog.ShowSelectItems(device, WiaImageIntent.UnspecifiedIntent, WiaImageBias.MaximizeQuality, false, true, false);
			if(items != null)
				return CollectItemInfos(extensions, items);
		}
		return null;
	}
}
