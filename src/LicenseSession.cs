using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// The licence of the running product, as the windows see it: the licence is asked of the
/// licence provider, and the state, None when no licence was granted, is reported to the
/// listeners after every check.
/// </summary>
internal sealed class LicenseSession : IDeviceSession
{
    private readonly Type type;
    private LicenseProvider provider;
    private License license;
    private AnchorSide side;
    private bool checkedOnce;
    private ViewEventHandler statusChanged;

    public LicenseSession(Type type)
    {
        this.type = type;
        this.side = AnchorSide.None;
    }

    /// <summary>
    /// The provider is made on first use, inside the check, so that a provider that cannot be
    /// made leaves the program unlicensed.
    /// </summary>
    private LicenseProvider GetProvider()
    {
        if (this.provider == null)
        {
            this.provider = new ProductLicenseProvider();
        }
        return this.provider;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddViewListener(ViewEventHandler handler)
    {
        this.statusChanged = (ViewEventHandler)Delegate.Combine(this.statusChanged, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveViewListener(ViewEventHandler handler)
    {
        this.statusChanged = (ViewEventHandler)Delegate.Remove(this.statusChanged, handler);
    }

    /// <summary>
    /// True while a licence is granted.
    /// </summary>
    public bool IsConnected()
    {
        return this.license != null;
    }

    /// <summary>
    /// Checks the licence again and reports the state to the listeners. With showUserInterface
    /// the reasons of a refusal are collected and reported as the detail text; any failure of the
    /// check leaves the program unlicensed.
    /// </summary>
    public bool TryConnect(bool showUserInterface)
    {
        License granted = null;
        string detail = null;
        try
        {
            granted = this.GetProvider().GetLicense(System.ComponentModel.LicenseManager.CurrentContext, this.type, this, showUserInterface);
        }
        catch (LicenseValidationException ex)
        {
            string[] errors = new string[ex.GetErrors().Count];
            ex.GetErrors().Values.CopyTo(errors, 0);
            detail = string.Join(Environment.NewLine, errors);
        }
        catch (Exception ex)
        {
            detail = ex.Message;
            AppBootstrap.GetInstance().LoggingHandler.GetLog(typeof(LicenseSession)).WriteException(this, ex);
        }
        if (this.license != null && this.license != granted)
        {
            this.license.Dispose();
        }
        this.license = granted;
        this.side = (granted == null) ? AnchorSide.None : AnchorSide.Licensed;
        this.checkedOnce = true;

        ViewEventHandler handler = this.statusChanged;
        if (handler != null)
        {
            handler(this, new LicenseCancelArgs(granted, this.side, detail));
        }
        return granted != null;
    }

    /// <summary>
    /// The usage and registration records.
    /// </summary>
    public ISettingsCollection GetSettings()
    {
        return RegistrationStore.Create(this.type);
    }

    /// <summary>
    /// The installed licences; a <see cref="LicenseManager"/>, which also installs a licence file.
    /// </summary>
    public IPropertyMap GetPropertyMap()
    {
        return LicenseManager.CreateForType(this.type);
    }

    public ISelectionNotifier GetNotifier()
    {
        return RegistrationInfo.Create(this.type);
    }

    /// <summary>
    /// The licence state; the licence is checked on the first call.
    /// </summary>
    public AnchorSide GetDeviceInfo()
    {
        if (!this.checkedOnce)
        {
            this.TryConnect(false);
        }
        return this.side;
    }

    /// <summary>
    /// Asks for the licence; a refusal throws <see cref="LicenseValidationException"/> with its
    /// reasons.
    /// </summary>
    public License GetLicense()
    {
        return this.GetProvider().GetLicense(System.ComponentModel.LicenseManager.CurrentContext, this.type, this, true);
    }

    /// <summary>
    /// Shows the about box, with the licence state and the reasons of a refusal.
    /// </summary>
    public void ShowDialogFor(IWin32Window owner)
    {
        using (AboutForm form = new AboutForm())
        {
            form.ShowDialog(owner);
        }
    }

    public void Dispose()
    {
        if (this.license != null)
        {
            this.license.Dispose();
            this.license = null;
        }
    }
}
