using System;

/// <summary>
/// Names one resource of a PE/COFF module by its type, its name and its language. A type or name
/// given by number is written "#" and the number, as the resource functions of Windows take it.
/// </summary>
internal sealed class ResourceEntry
{
    public readonly string TypeId;
    public readonly string NameId;
    public readonly short WordLanguage;

    public ResourceEntry(string typeId, string nameId, short wordLanguage)
    {
        this.TypeId = typeId;
        this.NameId = nameId;
        this.WordLanguage = wordLanguage;
    }
}
