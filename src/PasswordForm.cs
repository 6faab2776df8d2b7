/*
 * Runs a small dialog that takes one line of text, enables OK only while the box is non-empty and,
 * on OK, stores the text in the form's own context dictionary. On load it applies any
 * visual-styles handler found in the bootstrap context and restores bounds saved under
 * PasswordSettings. On closing it writes the current or restored bounds back there. Each handler
 * except the text-changed one catches exceptions and logs them through a logger resolved lazily
 * from the bootstrap logging handler. The _changed flag links typing to the OK handler, which
 * stores nothing until the text has been edited.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Password field custom form.
/// </summary>
sealed partial class PasswordForm : System.Windows.Forms.Form
{
    #region Private Fields

    /// <summary>
    /// Set by any edit to the text box; the OK handler ignores clicks while it is false.
    /// </summary>
    private bool _changed;
    private ILog _logger;

    /// <summary>
    /// Created on the first GetContext call; it holds the value ApplyChanges writes, separate from
    /// the bootstrap context.
    /// </summary>
    private ICustomContext _context;

    private IAppSettingsStore _settingsStore;

    #endregion

    #region Field Accessors

    internal ICustomContext GetContext()
    {
        if (_context == null)
        {
            _context = new CustomContext();
        }

        return _context;
    }

    protected ILog GetLog()
    {
        if (_logger == null)
        {
            ILoggingHandler loggingHandler = AppBootstrap.GetInstance().LoggingHandler;

            // Cached on first use and keyed by this form's runtime type.
            _logger = loggingHandler.GetLog(this.GetType());
        }
        return _logger;
    }

    private IAppSettingsStore SettingsStore
    {
        get
        {
            if (_settingsStore == null)
            {
                _settingsStore = SettingsManager.GetInstance();
            }

            return _settingsStore;
        }
    }

    #endregion

    #region Constructors / Destructor

    public PasswordForm()
    {
        InitializeComponent();
    }

    public PasswordForm(string title)
    {
        InitializeComponent();

        this.Text = title;
    }

    #endregion

    #region Overridden/Virtual Methods

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #endregion

    #region Event Handlers

    private void OnLoad(object sender, EventArgs args)
    {
        try
        {
            UpdateControlState();

            ApplyVisualStyles();

            // The designer size becomes the floor before saved bounds are applied, so a smaller
            // stored size cannot shrink the form below its laid-out size.
            this.MinimumSize = this.Size;

            InitializeSize();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void OnButtonOKClick(object sender, EventArgs args)
    {
        try
        {
            // If the text was never edited nothing is stored, though the button's DialogResult.OK
            // from the designer still closes the form.
            if (!IsChanged())
            {
                return;
            }

            if (!ApplyChanges())
            {
                return;
            }

            SetChanged(false);
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void OnTextBoxStartTextChanged(object sender, EventArgs args)
    {
        SetChanged(true);

        UpdateControlState();
    }

    private void OnFormClosing(object sender, CancelEventArgs args)
    {
        try
        {
            UpdateFormSettings();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    #endregion

    #region Private Methods

    private void InitializeSize()
    {
        SettingsDto dto = SettingsStore.GetSettings2();

        if (dto != null)
        {
            FormSettingsDto formSettings = dto.PasswordSettings;

            if (formSettings != null)
            {
                Rectangle bounds = new Rectangle(formSettings.Left, formSettings.Top, formSettings.Width,
                                                 formSettings.Height);

                // Rectangle.IsEmpty is true only when position and size are all zero, so an
                // all-zero record leaves the designer placement in place.
                if (!bounds.IsEmpty)
                {
                    this.Bounds = bounds;
                }
            }
        }
    }

    private void UpdateFormSettings()
    {
        SettingsDto settings = SettingsStore.GetSettings2();
        FormSettingsDto dto = new FormSettingsDto();

        if (this.WindowState == FormWindowState.Normal)
        {
            dto.Left = this.Left;
            dto.Top = this.Top;
            dto.Width = this.Width;
            dto.Height = this.Height;
        }
        else
        {
            // When the form is maximized or minimized, the normal-state bounds are read by
            // property name through PropertyUtilities. If that yields null, the new record is
            // stored without its position fields being set.
            object maximizedSize = ZenviNex.PropertyUtilities.GetProperty(this, "RestoreBounds");

            if (maximizedSize != null)
            {
                Rectangle bounds = (Rectangle)maximizedSize;

                dto.Left = bounds.Left;
                dto.Top = bounds.Top;
                dto.Width = bounds.Width;
                dto.Height = bounds.Height;
            }
        }

        // Only the in-memory settings object is updated here; this method does not persist it.
        settings.PasswordSettings = dto;
    }

    protected void ApplyVisualStyles()
    {
        string name = typeof(IVisualStylesHandler).FullName;

        ICustomContext context = AppBootstrap.GetInstance().Context;

        // The handler is looked up by the interface's full name; a missing entry or one of another
        // type means no styling is applied.
        IVisualStylesHandler handler = ((IDictionary)context)[name] as IVisualStylesHandler;

        if (handler != null)
        {
            handler.UpdateControls(this);
        }
    }

    private void UpdateControlState()
    {
        // Example: empty text gives TextLength 0, which disables OK so neither a click nor the
        // Enter key through AcceptButton can submit an empty value.
        buttonOK.Enabled = (textBoxStart.TextLength > 0);
    }

    private bool ApplyChanges()
    {
        ICustomContext context = GetContext();
        // The typed text is stored under the key the password prompt reads back, in this form's
        // own context, not the bootstrap context.
        string name = StringTable.LookupString(-1936697210);

        ((IDictionary)context)[name] = this.textBoxStart.Text;

        return false;
    }

    private bool IsChanged()
    {
        return _changed;
    }

    private void SetChanged(bool changed)
    {
        _changed = changed;
    }

    #endregion
}
