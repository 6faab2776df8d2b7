/*
 * A settings dialog that shows one object from a context dictionary in a PropertyGrid, with OK,
 * Cancel and Help buttons whose layout, text and help data all come from the form's resources. On
 * Load the grid is bound, visual styles are applied, the laid-out size becomes the minimum, and
 * stored window bounds are restored from the settings store. On Closing the current bounds are
 * written back into that store. Event handlers catch exceptions and send them to a lazily created
 * log instead of letting them escape.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
internal sealed class SettingsForm3 : Form
{
    private ZenviNex.ILog log;
    private ZenviNex.ICustomContext customContext;
    private IAppSettingsStore settingsStore;
    private ErrorProvider errorProvider;
    private ToolTip toolTip;
    private HelpProvider helpProvider;
    private Button okButton;
    private Button cancelButton;
    private PropertyGrid propertyGrid;
    private Panel gridPanel;
    private Button helpButton;
    private System.ComponentModel.IContainer components;
    public SettingsForm3()
    {
        InitializeComponent();
    }
    /// <summary>
    /// InitializeComponent sets Text from resources first, so a null title leaves that resource
    /// text in place.
    /// </summary>
    public SettingsForm3(string title)
    {
        InitializeComponent();
        if (title != null)
        {
            this.Text = title;
        }
    }

    /// <summary>
    /// Only the components container is disposed here; of the controls built below, only the
    /// tooltip is created with that container.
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
    /// <summary>
    /// Builds every control inside SuspendLayout/ResumeLayout and wires Closing, Load and Closed
    /// last, so no handler runs against a half-built form.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        ResourceManager resources = new ResourceManager(typeof(SettingsForm3));
        errorProvider = new ErrorProvider();
        gridPanel = new Panel();
        propertyGrid = new PropertyGrid();
        cancelButton = new Button();
        okButton = new Button();
        helpButton = new Button();
        toolTip = new ToolTip(components);
        helpProvider = new HelpProvider();
        gridPanel.SuspendLayout();
        this.SuspendLayout();
        errorProvider.ContainerControl = (ContainerControl)this;
        errorProvider.Icon = (System.Drawing.Icon)resources.GetObject(StringTable.LookupString(-1936616371));
        gridPanel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936497992));
        gridPanel.AccessibleName = resources.GetString(StringTable.LookupString(-1936497814));
        gridPanel.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936497899));
        gridPanel.AutoScroll = (bool)resources.GetObject(StringTable.LookupString(-1936497868));
        gridPanel.AutoScrollMargin = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936497709));
        gridPanel.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936497672));
        gridPanel.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.LookupString(-1936497746));
        gridPanel.Controls.Add((Control)propertyGrid);
        gridPanel.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936498602));
        gridPanel.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936498581));
        errorProvider.SetError((Control)gridPanel, resources.GetString(StringTable.LookupString(-1936498677)));
        gridPanel.Font = (System.Drawing.Font)resources.GetObject(StringTable.LookupString(-1936498643));
        helpProvider.SetHelpKeyword((Control)gridPanel, resources.GetString(StringTable.LookupString(-1936498482)));
        helpProvider.SetHelpNavigator((Control)gridPanel, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936498454)));
        helpProvider.SetHelpString((Control)gridPanel, resources.GetString(StringTable.LookupString(-1936498540)));
        errorProvider.SetIconAlignment((Control)gridPanel, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936498509)));
        errorProvider.SetIconPadding((Control)gridPanel, (int)resources.GetObject(StringTable.LookupString(-1936498339)));
        gridPanel.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936498311));
        gridPanel.Location = (System.Drawing.Point)resources.GetObject(StringTable.LookupString(-1936498407));
        gridPanel.Name = StringTable.LookupString(-1936498234);
        gridPanel.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936498210));
        helpProvider.SetShowHelp((Control)gridPanel, (bool)resources.GetObject(StringTable.LookupString(-1936498182)));
        gridPanel.Size = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936498277));
        gridPanel.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936498244));
        gridPanel.Text = resources.GetString(StringTable.LookupString(-1936482723));
        toolTip.SetToolTip((Control)gridPanel, resources.GetString(StringTable.LookupString(-1936482690)));
        gridPanel.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936482786));
        propertyGrid.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936482754));
        propertyGrid.AccessibleName = resources.GetString(StringTable.LookupString(-1936482587));
        propertyGrid.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936482687));
        propertyGrid.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.LookupString(-1936482651));
        propertyGrid.CommandsVisibleIfAvailable = true;
        propertyGrid.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936482482));
        propertyGrid.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936482460));
        errorProvider.SetError((Control)propertyGrid, resources.GetString(StringTable.LookupString(-1936482439)));
        propertyGrid.Font = (System.Drawing.Font)resources.GetObject(StringTable.LookupString(-1936482532));
        helpProvider.SetHelpKeyword((Control)propertyGrid, resources.GetString(StringTable.LookupString(-1936482510)));
        helpProvider.SetHelpNavigator((Control)propertyGrid, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936482349)));
        helpProvider.SetHelpString((Control)propertyGrid, resources.GetString(StringTable.LookupString(-1936482306)));
        propertyGrid.HelpVisible = (bool)resources.GetObject(StringTable.LookupString(-1936482402));
        errorProvider.SetIconAlignment((Control)propertyGrid, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936482369)));
        errorProvider.SetIconPadding((Control)propertyGrid, (int)resources.GetObject(StringTable.LookupString(-1936483238)));
        propertyGrid.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936483205));
        propertyGrid.LargeButtons = false;
        propertyGrid.LineColor = SystemColors.ScrollBar;
        propertyGrid.Location = (System.Drawing.Point)resources.GetObject(StringTable.LookupString(-1936483300));
        propertyGrid.Name = StringTable.LookupString(-1936483266);
        propertyGrid.PropertySort = PropertySort.Categorized;
        propertyGrid.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936483125));
        helpProvider.SetShowHelp((Control)propertyGrid, (bool)resources.GetObject(StringTable.LookupString(-1936483096)));
        propertyGrid.Size = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936483190));
        propertyGrid.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936483168));
        propertyGrid.Text = resources.GetString(StringTable.LookupString(-1936483006));
        toolTip.SetToolTip((Control)propertyGrid, resources.GetString(StringTable.LookupString(-1936482984)));
        propertyGrid.ViewBackColor = SystemColors.Window;
        propertyGrid.ViewForeColor = SystemColors.WindowText;
        propertyGrid.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936482947));
        cancelButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936614412));
        cancelButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936614501));
        cancelButton.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936615353));
        cancelButton.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.LookupString(-1936615333));
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936615420));
        cancelButton.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936615398));
        errorProvider.SetError((Control)cancelButton, resources.GetString(StringTable.LookupString(-1936615361)));
        cancelButton.FlatStyle = (FlatStyle)resources.GetObject(StringTable.LookupString(-1936615214));
        cancelButton.Font = (System.Drawing.Font)resources.GetObject(StringTable.LookupString(-1936615179));
        helpProvider.SetHelpKeyword((Control)cancelButton, resources.GetString(StringTable.LookupString(-1936615285)));
        helpProvider.SetHelpNavigator((Control)cancelButton, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936615256)));
        helpProvider.SetHelpString((Control)cancelButton, resources.GetString(StringTable.LookupString(-1936615081)));
        errorProvider.SetIconAlignment((Control)cancelButton, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936615049)));
        errorProvider.SetIconPadding((Control)cancelButton, (int)resources.GetObject(StringTable.LookupString(-1936615150)));
        cancelButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.LookupString(-1936615117));
        cancelButton.ImageAlign = (System.Drawing.ContentAlignment)resources.GetObject(StringTable.LookupString(-1936614954));
        cancelButton.ImageIndex = (int)resources.GetObject(StringTable.LookupString(-1936614922));
        cancelButton.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936615018));
        cancelButton.Location = (System.Drawing.Point)resources.GetObject(StringTable.LookupString(-1936614997));
        cancelButton.Name = StringTable.LookupString(-1936615859);
        cancelButton.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936615834));
        helpProvider.SetShowHelp((Control)cancelButton, (bool)resources.GetObject(StringTable.LookupString(-1936615929)));
        cancelButton.Size = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936615911));
        cancelButton.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936615873));
        cancelButton.Text = resources.GetString(StringTable.LookupString(-1936615727));
        cancelButton.TextAlign = (System.Drawing.ContentAlignment)resources.GetObject(StringTable.LookupString(-1936615689));
        toolTip.SetToolTip((Control)cancelButton, resources.GetString(StringTable.LookupString(-1936615786)));
        cancelButton.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936615765));
        okButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936648212));
        okButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936648297));
        okButton.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936648265));
        okButton.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.LookupString(-1936649137));
        okButton.DialogResult = DialogResult.OK;
        okButton.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936649108));
        okButton.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936649210));
        errorProvider.SetError((Control)okButton, resources.GetString(StringTable.LookupString(-1936615604)));
        okButton.FlatStyle = (FlatStyle)resources.GetObject(StringTable.LookupString(-1936649185));
        okButton.Font = (System.Drawing.Font)resources.GetObject(StringTable.LookupString(-1936649166));
        helpProvider.SetHelpKeyword((Control)okButton, resources.GetString(StringTable.LookupString(-1936615577)));
        helpProvider.SetHelpNavigator((Control)okButton, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936615560)));
        helpProvider.SetHelpString((Control)okButton, resources.GetString(StringTable.LookupString(-1936615653)));
        errorProvider.SetIconAlignment((Control)okButton, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936615617)));
        errorProvider.SetIconPadding((Control)okButton, (int)resources.GetObject(StringTable.LookupString(-1936615458)));
        okButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.LookupString(-1936649012));
        okButton.ImageAlign = (System.Drawing.ContentAlignment)resources.GetObject(StringTable.LookupString(-1936648985));
        okButton.ImageIndex = (int)resources.GetObject(StringTable.LookupString(-1936648965));
        okButton.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936649057));
        okButton.Location = (System.Drawing.Point)resources.GetObject(StringTable.LookupString(-1936649036));
        okButton.Name = StringTable.LookupString(-1936648886);
        okButton.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936648869));
        helpProvider.SetShowHelp((Control)okButton, (bool)resources.GetObject(StringTable.LookupString(-1936615437)));
        okButton.Size = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936648836));
        okButton.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936648938));
        okButton.Text = resources.GetString(StringTable.LookupString(-1936648916));
        okButton.TextAlign = (System.Drawing.ContentAlignment)resources.GetObject(StringTable.LookupString(-1936648762));
        toolTip.SetToolTip((Control)okButton, resources.GetString(StringTable.LookupString(-1936615543)));
        okButton.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936648739));
        helpButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936614188));
        helpButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936614147));
        helpButton.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936614245));
        helpButton.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.LookupString(-1936614223));
        helpButton.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936614052));
        helpButton.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936614028));
        errorProvider.SetError((Control)helpButton, resources.GetString(StringTable.LookupString(-1936614133)));
        helpButton.FlatStyle = (FlatStyle)resources.GetObject(StringTable.LookupString(-1936614112));
        helpButton.Font = (System.Drawing.Font)resources.GetObject(StringTable.LookupString(-1936613947));
        helpProvider.SetHelpKeyword((Control)helpButton, resources.GetString(StringTable.LookupString(-1936613923)));
        helpProvider.SetHelpNavigator((Control)helpButton, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936613892)));
        helpProvider.SetHelpString((Control)helpButton, resources.GetString(StringTable.LookupString(-1936613987)));
        errorProvider.SetIconAlignment((Control)helpButton, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936613953)));
        errorProvider.SetIconPadding((Control)helpButton, (int)resources.GetObject(StringTable.LookupString(-1936614820)));
        helpButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.LookupString(-1936614785));
        helpButton.ImageAlign = (System.Drawing.ContentAlignment)resources.GetObject(StringTable.LookupString(-1936614892));
        helpButton.ImageIndex = (int)resources.GetObject(StringTable.LookupString(-1936614858));
        helpButton.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936614712));
        helpButton.Location = (System.Drawing.Point)resources.GetObject(StringTable.LookupString(-1936614673));
        helpButton.Name = StringTable.LookupString(-1936614781);
        helpButton.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936614754));
        helpProvider.SetShowHelp((Control)helpButton, (bool)resources.GetObject(StringTable.LookupString(-1936614735)));
        helpButton.Size = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936614571));
        helpButton.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936614547));
        helpButton.Text = resources.GetString(StringTable.LookupString(-1936614655));
        helpButton.TextAlign = (System.Drawing.ContentAlignment)resources.GetObject(StringTable.LookupString(-1936614631));
        toolTip.SetToolTip((Control)helpButton, resources.GetString(StringTable.LookupString(-1936614598)));
        helpButton.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936614447));
        helpButton.Click += new EventHandler((System.Object sender, System.EventArgs args) =>
        {
            try
            {
                string helpNamespace = this.helpProvider.HelpNamespace;
                System.Windows.Forms.HelpProvider provider = this.helpProvider;
                System.Windows.Forms.HelpNavigator navigator = provider.GetHelpNavigator((System.Windows.Forms.Control)this);
                string keyword = helpProvider.GetHelpKeyword((System.Windows.Forms.Control)this);
                System.Windows.Forms.Help.ShowHelp((System.Windows.Forms.Control)this, helpNamespace, navigator, (object)keyword);
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException((object)this, ex);
            }
        });
        helpProvider.HelpNamespace = resources.GetString(StringTable.LookupString(-1936615506));
        AcceptButton = (System.Windows.Forms.IButtonControl)okButton;
        this.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936630193));
        this.AccessibleName = resources.GetString(StringTable.LookupString(-1936630163));
        AutoScaleBaseSize = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936630272));
        this.AutoScroll = (bool)resources.GetObject(StringTable.LookupString(-1936630238));
        this.AutoScrollMargin = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936630211));
        this.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936630050));
        this.BackgroundImage = (System.Drawing.Image)resources.GetObject(StringTable.LookupString(-1936630032));
        this.ClientSize = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936630124));
        this.Controls.Add((Control)helpButton);
        this.Controls.Add((Control)cancelButton);
        this.Controls.Add((Control)okButton);
        this.Controls.Add((Control)gridPanel);
        this.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936630097));
        this.Font = (System.Drawing.Font)resources.GetObject(StringTable.LookupString(-1936630085));
        helpProvider.SetHelpKeyword((Control)this, resources.GetString(StringTable.LookupString(-1936616352)));
        helpProvider.SetHelpNavigator((Control)this, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936616328)));
        helpProvider.SetHelpString((Control)this, resources.GetString(StringTable.LookupString(-1936616418)));
        this.Icon = (System.Drawing.Icon)resources.GetObject(StringTable.LookupString(-1936629944));
        this.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936629927));
        this.Location = (System.Drawing.Point)resources.GetObject(StringTable.LookupString(-1936629899));
        this.MaximumSize = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936630002));
        this.MinimumSize = (System.Drawing.Size)resources.GetObject(StringTable.LookupString(-1936629978));
        this.Name = StringTable.LookupString(-1936483042);
        this.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936629823));
        helpProvider.SetShowHelp((Control)this, (bool)resources.GetObject(StringTable.LookupString(-1936616256)));
        StartPosition = (FormStartPosition)resources.GetObject(StringTable.LookupString(-1936629799));
        this.Text = resources.GetString(StringTable.LookupString(-1936629761));
        toolTip.SetToolTip((Control)this, resources.GetString(StringTable.LookupString(-1936616227)));
        Closing += new CancelEventHandler((System.Object sender, System.ComponentModel.CancelEventArgs args) =>
        {
            try
            {
                SaveWindowBounds();
            }
            catch (Exception ex)
            {
                ZenviNex.ILog logger = this.GetLogger();
                logger.WriteException(this, ex);
            }
        });
        Load += new System.EventHandler(this.SettingsForm3_Load);
        Closed += new EventHandler(this.SettingsForm3_Closed);
        gridPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    private void SettingsForm3_Load(object sender, EventArgs args)
    {
        try
        {
            LoadPropertyGrid();
        }
        catch (Exception ex)
        {
            ZenviNex.ILog logger = this.GetLogger();
            logger.WriteException((object)this, ex);
        }
    }
    private IAppSettingsStore GetSettingsStore()
    {
        if (this.settingsStore == null)
        {
            this.settingsStore = SettingsManager.GetInstance();
        }
        return this.settingsStore;
    }
    /// <summary>
    /// Setting MinimumSize before RestoreWindowBounds keeps restored bounds from shrinking the form
    /// below its designed size.
    /// </summary>
    protected void LoadPropertyGrid()
    {
        this.propertyGrid.SelectedObject = ((System.Collections.IDictionary)GetCustomContext())[(object)StringTable.LookupString(-1936597907)];
        ApplyVisualStyles();
        this.MinimumSize = Size;
        RestoreWindowBounds();
    }
    private void RestoreWindowBounds()
    {
        ZenviNex.SettingsDto settings = GetSettingsStore().GetSettings2();
        if (settings != null)
        {
            ZenviNex.FormSettingsDto formSettings = settings.PropertiesSettings;
            if (formSettings != null)
            {
                Rectangle bounds = new Rectangle(formSettings.Left, formSettings.Top, formSettings.Width, formSettings.Height);
                // Rectangle.IsEmpty is true only when all four values are zero, so (0,0,0,0) is
                // skipped while (0,0,400,300) is applied.
                if (!bounds.IsEmpty)
                {
                    this.Bounds = bounds;
                }
            }
        }
    }
    private void SaveWindowBounds()
    {
        // Any exception here, including from the settings lookup, reaches the Closing handler,
        // which logs it and lets the close continue.
        ZenviNex.SettingsDto settings = GetSettingsStore().GetSettings2();
        ZenviNex.FormSettingsDto formSettings = new ZenviNex.FormSettingsDto();
        // In the Normal state the live position and size are stored; otherwise the rectangle comes
        // from a property read by name, and a null result leaves the new DTO's own values.
        if (WindowState == FormWindowState.Normal)
        {
            formSettings.Left = this.Left;
            formSettings.Top = this.Top;
            formSettings.Width = this.Width;
            formSettings.Height = this.Height;
        }
        else
        {
            object boundsValue = ZenviNex.PropertyUtilities.GetProperty((object)this, StringTable.LookupString(-1936630578));
            if (boundsValue != null)
            {
                Rectangle bounds = (Rectangle)boundsValue;
                formSettings.Left = bounds.Left;
                formSettings.Top = bounds.Top;
                formSettings.Width = bounds.Width;
                formSettings.Height = bounds.Height;
            }
        }
        settings.PropertiesSettings = formSettings;
    }
    protected void ApplyVisualStyles()
    {
        // The handler is looked up under the interface's full name; the as cast gives null when it
        // is missing or of another type, and then nothing is styled.
        string handlerName = typeof(ZenviNex.IVisualStylesHandler).FullName;
        ZenviNex.ICustomContext context = AppBootstrap.GetInstance().Context;
        System.Collections.IDictionary contextDictionary = (System.Collections.IDictionary)context;
        string key = handlerName;
        ZenviNex.IVisualStylesHandler handler = contextDictionary[(object)key] as ZenviNex.IVisualStylesHandler;
        ZenviNex.IVisualStylesHandler foundHandler = handler;
        if (foundHandler != null)
        {
            handler.UpdateControls((System.Windows.Forms.Control)this);
        }
    }
    /// <summary>
    /// An empty hook, run from the Closed handler inside its try block.
    /// </summary>
    protected void OnFormClosing()
    {
    }
    private void SettingsForm3_Closed(object sender, EventArgs args)
    {
        try
        {
            OnFormClosing();
        }
        catch (Exception ex)
        {
            ZenviNex.ILog logger = this.GetLogger();
            logger.WriteException((object)this, ex);
        }
    }
    internal ZenviNex.ICustomContext GetCustomContext()
    {
        if (this.customContext == null)
        {
            this.customContext = new ZenviNex.CustomContext();
        }
        return this.customContext;
    }
    /// <summary>
    /// The log is created once per form from the bootstrap's logging handler, keyed by the runtime
    /// type.
    /// </summary>
    protected ZenviNex.ILog GetLogger()
    {
        if (this.log == null)
        {
            ZenviNex.ILoggingHandler loggingHandler = AppBootstrap.GetInstance().LoggingHandler;
            this.log = loggingHandler.GetLog(this.GetType());
        }
        return log;
    }
}
