using System;

/// <summary>
/// The usage and registration record of a product: when it was installed and last run, how many
/// times it ran, and the three registration strings with the date they were entered.
/// </summary>
/// <remarks>
/// The registration strings are stored as RegistrationName, Organization and ProductKey, and the
/// licence check reads them as the major version, minor version and revision; the registration
/// dialog fills them as comment, title and subject. Their keys are hidden strings, so the three
/// names are joined here in the order in which the callers list them.
/// </remarks>
internal sealed class DocumentMetadata
{
    private readonly DateTime created;
    private readonly DateTime changed;
    private DateTime registered;
    private string registrationName;
    private string organization;
    private string productKey;
    private int usageCount;

    /// <summary>A new record, installed and last run now.</summary>
    public DocumentMetadata()
        : this(DateTime.Now, DateTime.Now)
    {
    }

    public DocumentMetadata(DateTime created, DateTime changed)
        : this(created, changed, DateTime.MinValue)
    {
    }

    public DocumentMetadata(DateTime created, DateTime changed, DateTime registered)
    {
        this.created = created;
        this.changed = changed;
        this.registered = registered;
    }

    public string RegistrationName
    {
        get { return this.registrationName; }
        set { this.registrationName = value; }
    }

    public string Organization
    {
        get { return this.organization; }
        set { this.organization = value; }
    }

    public string ProductKey
    {
        get { return this.productKey; }
        set { this.productKey = value; }
    }

    public DateTime Created
    {
        get { return this.created; }
    }

    /// <summary>When the registration strings were entered; DateTime.MinValue if never.</summary>
    public DateTime Registered
    {
        get { return this.registered; }
    }

    public int UsageCount
    {
        get { return this.usageCount; }
        set { this.usageCount = value; }
    }

    public int GetRunCount()
    {
        return this.usageCount;
    }

    public void SetRunCount(int value)
    {
        this.usageCount = value;
    }

    public DateTime GetInstallDate()
    {
        return this.created;
    }

    public DateTime GetLastRunDate()
    {
        return this.changed;
    }

    public string GetMajorVersion()
    {
        return this.registrationName;
    }

    public string GetMinorVersion()
    {
        return this.organization;
    }

    public string GetRevision()
    {
        return this.productKey;
    }

    public void SetComment(string value)
    {
        this.registrationName = value;
    }

    public void SetTitle(string value)
    {
        this.organization = value;
    }

    public void SetSubject(string value)
    {
        this.productKey = value;
    }

    public void SetTimestamp(DateTime value)
    {
        this.registered = value;
    }
}
