using System;
using System.Collections;
using System.ComponentModel;

/// <summary>
/// Thrown when no licence could be granted; the errors give the reason per licensed class.
/// </summary>
internal sealed class LicenseValidationException : LicenseException
{
    private readonly string key;
    private readonly IDictionary groups;
    private readonly IDictionary errors;

    public LicenseValidationException(Type type, object instance, string key, IDictionary groups, IDictionary errors)
        : base(type, instance)
    {
        this.key = key;
        this.groups = groups;
        this.errors = errors;
    }

    /// <summary>
    /// The error text of each refused class, keyed by its <see cref="StringPair"/>.
    /// </summary>
    public IDictionary GetErrors()
    {
        return this.errors;
    }
}
