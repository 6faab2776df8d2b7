/// <summary>Represents an item of an acquisition device.</summary>
internal sealed class ItemInfo
{
  public string title;
  public string path;
  public string alias;

  public ZenviNex.WIA.WiaItemFlag flags;
  public string tag;

  public object data;
  /// <summary>
  /// Stays -1 unless the six-argument constructor supplies a length.
  /// </summary>
  public long length = -1;

  public ItemInfo(string name, string parentPath, ZenviNex.WIA.WiaItemFlag attributes)
  {
    title = name;
    path  = parentPath;

    flags = attributes;
  }

  /// <summary>
  /// Each longer constructor chains to the shorter one, so title, path and flags are always set
  /// before tag, data and length.
  /// </summary>
  public ItemInfo(string name, string parentPath, ZenviNex.WIA.WiaItemFlag attributes, string fullPath) : this(name, parentPath, attributes)
  {
    tag = fullPath;
  }

  public ItemInfo(string name, string parentPath, ZenviNex.WIA.WiaItemFlag attributes, string fullPath, object value, long length) : this(name, parentPath, attributes, fullPath)
  {
    data        = value;
    this.length = length;
  }

  /// <summary>
  /// An alias, once assigned, replaces the title as the shown text.
  /// </summary>
  public override string ToString()
  {
    if (alias == null)
      return (title);
    return (alias);
  }
}
