/// <summary>
/// One entry of the object list FileUtilities.ReadEntryCollection reads: its numbers, then the
/// strings the record's offsets point to.
/// </summary>
internal struct ObjectRecord
{
    public int Id;
    public int Kind;
    public int Size;
    public int Offset;
    public string Comment;
    public string Description;
    public string TempDirectory;
    public string Drive;
}
