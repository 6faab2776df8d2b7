/*
 * A plain holder of public flags plus a title and description, with no behaviour or validation.
 */
#region class DisplayOptions

internal sealed class DisplayOptions
{
	public bool IsVisible;
	public bool IsLocked;
	public bool IsHidden;
	public bool IsReadOnly;
	public bool IsDefault;
	public bool IsSelected;
	public bool IsEditable;
	public bool IsSystem;
	public string Title;
	public string Description;

	public DisplayOptions()
	{
	}
}

#endregion
