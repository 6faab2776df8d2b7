internal sealed class CellKey
{
  public ushort Row;
  public ushort Column;
  public string Name;
  public string Alias;
  public CellKey()
  {
  }

  public CellKey(ushort row, ushort column)
  {
    this.Row = row;
    this.Column = column;
  }

  public override int GetHashCode()
  {
    // Name and Alias are left out of the hash, so keys that differ only in them share a bucket;
    // equal keys still hash alike.
    return this.Row.GetHashCode() ^ this.Column.GetHashCode();
  }

  public override bool Equals(object obj)
  {
    CellKey other = obj as CellKey;
    if (other == null)
      return false;
    // Equality needs all four fields to match, so a key built from row and column alone never
    // equals one that also carries a name or alias.
    if (this.Name != other.Name)
      return false;
    if (this.Row != other.Row)
      return false;
    if (this.Alias != other.Alias)
      return false;
    return this.Column == other.Column;
  }

  public override string ToString()
  {
    // Prints the alias when set, otherwise only the column number; the row never appears.
    if (this.Alias != null)
      return this.Alias;
    return this.Column.ToString();
  }
}
