using System;

/// <summary>
/// Two strings taken as one key, such as a product name and version. Two pairs with the same
/// strings are equal, so a pair built anew finds the entry stored under an earlier one.
/// </summary>
internal sealed class StringPair
{
    private readonly string first;
    private readonly string second;

    public StringPair(string first, string second)
    {
        this.first = first;
        this.second = second;
    }

    public string GetFirst()
    {
        return this.first;
    }

    public string GetSecond()
    {
        return this.second;
    }

    public override bool Equals(object obj)
    {
        StringPair other = obj as StringPair;
        return other != null && string.Equals(this.first, other.first) && string.Equals(this.second, other.second);
    }

    public override int GetHashCode()
    {
        int hash = (this.first == null) ? 0 : this.first.GetHashCode();
        return (hash * 31) ^ ((this.second == null) ? 0 : this.second.GetHashCode());
    }
}
