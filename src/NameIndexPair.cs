/// <summary>
/// Pairs a name with an integer index; ToString returns only the name, for display.
/// </summary>
internal sealed class NameIndexPair
{
    public string Name;
    public int Index;

    public NameIndexPair()
    {
    }

    public NameIndexPair(string name, int index)
    {
        this.Name = name;
        this.Index = index;
    }

    public override string ToString()
    {
        return this.Name;
    }
}
