using System;
using System.Collections;
using System.ComponentModel;

/// <summary>
/// A licence granted by a licence provider (<see cref="ValidatingLicenseProvider"/>) for a type,
/// holding the licence attributes it was granted with.
/// </summary>
internal class ExecutionContext : License
{
    private readonly LicenseProvider provider;
    private readonly Type type;
    private readonly IDictionary attributes;

    public ExecutionContext(LicenseProvider provider, Type type)
        : this(provider, type, null)
    {
    }

    public ExecutionContext(LicenseProvider provider, Type type, IDictionary attributes)
    {
        this.provider = provider;
        this.type = type;
        this.attributes = attributes;
    }

    /// <summary>
    /// The licence attributes, keyed by column name; null for a licence made without them.
    /// </summary>
    public IDictionary GetAttributes()
    {
        return this.attributes;
    }

    public IDictionary GetProperties()
    {
        return this.attributes;
    }

    /// <summary>
    /// The licensed type's full name; the attributes carry the licence data.
    /// </summary>
    public override string LicenseKey
    {
        get { return this.type.FullName; }
    }

    public override void Dispose()
    {
    }
}
