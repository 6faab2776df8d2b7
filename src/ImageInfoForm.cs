/*
 * Shows an image's properties and metadata in a dialog made of tabs. Callers fill the
 * ImageInfoDataSet returned by GetImageInfoData. On Load, LoadImageData turns its MediaProperties
 * and ImageMetadata rows into tab pages. Rows are grouped by PropertyType, PropertyGroup or
 * MetadataModel into read-only grids, and rows of type 7 with a positive group get their own
 * viewer page. Every grid shares one set of mouse handlers that show the hovered cell's text as a
 * tooltip, tracked in _errorColumn and _errorRow, and resize handlers that stretch the last
 * column. Saved window bounds are applied at the end of loading, written back on Closing, and the
 * designer grid's width handlers are detached on Closed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Class to display the image information.
/// </summary>
internal sealed class ImageInfoForm : Form
{
    #region Private Fields
    /// <summary>
    /// The <see cref="ILog"/> instance for this class.
    /// </summary>
    private ILog _log;

    /// <summary>
    /// A brush to use for drawing the transparency pattern.
    /// </summary>
    private Brush _transparentBrush;

    /// <summary>
    /// true if the ByteViewer is available.
    /// </summary>
    private bool _byteViewExists;

    /// <summary>
    /// The settings store used for the form bounds.
    /// </summary>
    private IAppSettingsStore _settingsStore;

    /// <summary>
    /// Designer-created controls; InitializeComponent builds them and reads most of their property
    /// values from the form's resources.
    /// </summary>
    private ErrorProvider errorProvider;
    private ToolTip toolTip;
    private HelpProvider helpProvider;
    private Panel panel;
    private TabControl tabControl;
    private TabPage propertiesTabPage;
    private ImageInfoDataSet imageInfoDataSet;
    private DataGridTableStyle mediaProperties;
    private DataGridTextBoxColumn nameColumn;
    private DataGridTextBoxColumn valueColumn;
    private DataGrid propertiesGrid;
    private Button helpButton;
    private Button okButton;
    /// <summary>
    /// Owns the tool tip created in InitializeComponent and is disposed with the form.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Row and column of the cell whose text the tooltip shows now; -1 for both means no cell. All
    /// grids on the form share these two fields because they all use the same mouse handlers.
    /// </summary>
    private int _errorColumn = -1;
    private int _errorRow = -1;
    #endregion

    /// <summary>
    /// The resource names for the icon and picture format images.
    /// </summary>
    private static readonly string mediaInfoNames =
        ResourceHelper.GetResourceName("WinForms.Images.MediaInfo.");

    /// <summary>
    /// Resource base name for the captions of the metadata model tabs, read by
    /// GetMetaModelDictionary.
    /// </summary>
    private static readonly string metadataModelNames =
        ResourceHelper.GetResourceName("WinForms.Images.MetadataModel.");

    #region Constructors and Destructor
    /// <summary>
    ///  Default Constructor
    /// </summary>
    public ImageInfoForm()
    {
        // Only builds the static layout; no image data is read until the Load event runs
        // LoadImageData.
        InitializeComponent();
    }
    #endregion

    #region Protected Code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">Disposing unmanaged resources.</param>
    protected override void Dispose(
        bool disposing)
    {
        // The managed objects are released only on an explicit dispose, not from the finalizer
        // path.
        if (disposing)
        {
            // The container owns the tool tip, so disposing it also disposes the tool tip.
            if(components != null)
            {
                components.Dispose();
            }
            // The brush is created lazily by GetCheckerBrush, so it may still be null here.
            if (_transparentBrush != null)
            {
                _transparentBrush.Dispose();
                // Cleared so that a second Dispose call does not dispose the brush again.
                _transparentBrush = null;
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a panel holding the tab control with one properties tab, whose grid is bound to the
    /// ImageProperties table, plus the help and OK buttons. Layout is suspended while the values
    /// are set and resumed at the end. The handlers wired here are the grid's resize and mouse
    /// handlers, the help click, and the form's Load, Closing and Closed.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ResourceManager resources = new ResourceManager(typeof(ImageInfoForm));
        this.errorProvider = new ErrorProvider();
        this.panel = new Panel();
        this.tabControl = new TabControl();
        this.propertiesTabPage = new TabPage();
        this.propertiesGrid = new DataGrid();
        this.imageInfoDataSet = new ImageInfoDataSet();
        this.mediaProperties = new DataGridTableStyle();
        this.nameColumn = new DataGridTextBoxColumn();
        this.valueColumn = new DataGridTextBoxColumn();
        this.helpButton = new Button();
        this.okButton = new Button();
        this.toolTip = new ToolTip(this.components);
        this.helpProvider = new HelpProvider();
        this.panel.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.propertiesTabPage.SuspendLayout();
        ((ISupportInitialize)this.propertiesGrid).BeginInit();
        ((ISupportInitialize)this.imageInfoDataSet).BeginInit();
        this.SuspendLayout();
        //
        // errorProvider
        //
        this.errorProvider.ContainerControl = this;
        this.errorProvider.Icon = (Icon)resources.GetObject(StringTable.LookupString(-1936616371));
        //
        // panel
        //
        this.panel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936462606));
        this.panel.AccessibleName = resources.GetString(StringTable.LookupString(-1936462695));
        this.panel.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936462523));
        this.panel.AutoScroll = (bool)resources.GetObject(StringTable.LookupString(-1936462503));
        this.panel.AutoScrollMargin = (Size)resources.GetObject(StringTable.LookupString(-1936462471));
        this.panel.AutoScrollMinSize = (Size)resources.GetObject(StringTable.LookupString(-1936462557));
        this.panel.BackgroundImage = (Image)resources.GetObject(StringTable.LookupString(-1936462390));
        this.panel.Controls.Add(this.tabControl);
        this.panel.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936462345));
        this.panel.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936462451));
        this.errorProvider.SetError(this.panel, resources.GetString(StringTable.LookupString(-1936462418)));
        this.panel.Font = (Font)resources.GetObject(StringTable.LookupString(-1936463291));
        this.helpProvider.SetHelpKeyword(this.panel, resources.GetString(StringTable.LookupString(-1936463269)));
        this.helpProvider.SetHelpNavigator(this.panel, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936463240)));
        this.helpProvider.SetHelpString(this.panel, resources.GetString(StringTable.LookupString(-1936463321)));
        this.errorProvider.SetIconAlignment(this.panel, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936463161)));
        this.errorProvider.SetIconPadding(this.panel, (int)resources.GetObject(StringTable.LookupString(-1936463134)));
        this.panel.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936463229));
        this.panel.Location = (Point)resources.GetObject(StringTable.LookupString(-1936463196));
        this.panel.Name = StringTable.LookupString(-1936463034);
        this.panel.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936463021));
        this.helpProvider.SetShowHelp(this.panel, (bool)resources.GetObject(StringTable.LookupString(-1936462992)));
        this.panel.Size = (Size)resources.GetObject(StringTable.LookupString(-1936463086));
        this.panel.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936463064));
        this.panel.Text = resources.GetString(StringTable.LookupString(-1936462902));
        this.toolTip.SetToolTip(this.panel, resources.GetString(StringTable.LookupString(-1936462880)));
        this.panel.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936462971));
        //
        // tabControl
        //
        this.tabControl.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936462938));
        this.tabControl.AccessibleName = resources.GetString(StringTable.LookupString(-1936463786));
        this.tabControl.Alignment = (TabAlignment)resources.GetObject(StringTable.LookupString(-1936463745));
        this.tabControl.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936463845));
        this.tabControl.Appearance = (TabAppearance)resources.GetObject(StringTable.LookupString(-1936463816));
        this.tabControl.BackgroundImage = (Image)resources.GetObject(StringTable.LookupString(-1936463643));
        this.tabControl.Controls.Add(this.propertiesTabPage);
        this.tabControl.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936463733));
        this.tabControl.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936463702));
        this.errorProvider.SetError(this.tabControl, resources.GetString(StringTable.LookupString(-1936463544)));
        this.tabControl.Font = (Font)resources.GetObject(StringTable.LookupString(-1936463512));
        this.helpProvider.SetHelpKeyword(this.tabControl, resources.GetString(StringTable.LookupString(-1936463605)));
        this.helpProvider.SetHelpNavigator(this.tabControl, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936463563)));
        this.helpProvider.SetHelpString(this.tabControl, resources.GetString(StringTable.LookupString(-1936463395)));
        this.errorProvider.SetIconAlignment(this.tabControl, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936463482)));
        this.errorProvider.SetIconPadding(this.tabControl, (int)resources.GetObject(StringTable.LookupString(-1936463442)));
        this.tabControl.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936464312));
        this.tabControl.ItemSize = (Size)resources.GetObject(StringTable.LookupString(-1936464266));
        this.tabControl.Location = (Point)resources.GetObject(StringTable.LookupString(-1936464363));
        this.tabControl.Name = StringTable.LookupString(-1936464336);
        this.tabControl.Padding = (Point)resources.GetObject(StringTable.LookupString(-1936464170));
        this.tabControl.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936464140));
        this.tabControl.SelectedIndex = 0;
        this.helpProvider.SetShowHelp(this.tabControl, (bool)resources.GetObject(StringTable.LookupString(-1936464226)));
        this.tabControl.ShowToolTips = (bool)resources.GetObject(StringTable.LookupString(-1936464195));
        this.tabControl.Size = (Size)resources.GetObject(StringTable.LookupString(-1936464028));
        this.tabControl.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936464121));
        this.tabControl.Text = resources.GetString(StringTable.LookupString(-1936464094));
        this.toolTip.SetToolTip(this.tabControl, resources.GetString(StringTable.LookupString(-1936463931)));
        this.tabControl.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936463901));
        //
        // propertiesTabPage
        //
        this.propertiesTabPage.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936463999));
        this.propertiesTabPage.AccessibleName = resources.GetString(StringTable.LookupString(-1936463951));
        this.propertiesTabPage.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936464794));
        this.propertiesTabPage.AutoScroll = (bool)resources.GetObject(StringTable.LookupString(-1936464889));
        this.propertiesTabPage.AutoScrollMargin = (Size)resources.GetObject(StringTable.LookupString(-1936464864));
        this.propertiesTabPage.AutoScrollMinSize = (Size)resources.GetObject(StringTable.LookupString(-1936464681));
        this.propertiesTabPage.BackgroundImage = (Image)resources.GetObject(StringTable.LookupString(-1936464645));
        this.propertiesTabPage.Controls.Add(this.propertiesGrid);
        this.propertiesTabPage.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936464735));
        this.propertiesTabPage.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936464576));
        this.errorProvider.SetError(this.propertiesTabPage, resources.GetString(StringTable.LookupString(-1936464530)));
        this.propertiesTabPage.Font = (Font)resources.GetObject(StringTable.LookupString(-1936464626));
        this.helpProvider.SetHelpKeyword(this.propertiesTabPage, resources.GetString(StringTable.LookupString(-1936464607)));
        this.helpProvider.SetHelpNavigator(this.propertiesTabPage, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936464437)));
        this.helpProvider.SetHelpString(this.propertiesTabPage, resources.GetString(StringTable.LookupString(-1936464397)));
        this.errorProvider.SetIconAlignment(this.propertiesTabPage, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936464484)));
        this.errorProvider.SetIconPadding(this.propertiesTabPage, (int)resources.GetObject(StringTable.LookupString(-1936465340)));
        this.propertiesTabPage.ImageIndex = (int)resources.GetObject(StringTable.LookupString(-1936465298));
        this.propertiesTabPage.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936465397));
        this.propertiesTabPage.Location = (Point)resources.GetObject(StringTable.LookupString(-1936465367));
        this.propertiesTabPage.Name = StringTable.LookupString(-1936465196);
        this.propertiesTabPage.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936465174));
        this.helpProvider.SetShowHelp(this.propertiesTabPage, (bool)resources.GetObject(StringTable.LookupString(-1936465260)));
        this.propertiesTabPage.Size = (Size)resources.GetObject(StringTable.LookupString(-1936465229));
        this.propertiesTabPage.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936465070));
        this.propertiesTabPage.Text = resources.GetString(StringTable.LookupString(-1936465039));
        this.toolTip.SetToolTip(this.propertiesTabPage, resources.GetString(StringTable.LookupString(-1936465136)));
        this.propertiesTabPage.ToolTipText = resources.GetString(StringTable.LookupString(-1936465090));
        this.propertiesTabPage.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936464936));
        //
        // propertiesGrid
        //
        this.propertiesGrid.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936465018));
        this.propertiesGrid.AccessibleName = resources.GetString(StringTable.LookupString(-1936464969));
        this.propertiesGrid.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936465827));
        this.propertiesGrid.BackgroundImage = (Image)resources.GetObject(StringTable.LookupString(-1936465797));
        this.propertiesGrid.CaptionFont = (Font)resources.GetObject(StringTable.LookupString(-1936465874));
        this.propertiesGrid.CaptionText = resources.GetString(StringTable.LookupString(-1936465719));
        this.propertiesGrid.CaptionVisible = false;
        this.propertiesGrid.DataMember = string.Empty;
        this.propertiesGrid.DataSource = this.imageInfoDataSet.ImageProperties;
        this.propertiesGrid.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936465680));
        this.propertiesGrid.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936465776));
        this.errorProvider.SetError(this.propertiesGrid, resources.GetString(StringTable.LookupString(-1936465729)));
        this.propertiesGrid.Font = (Font)resources.GetObject(StringTable.LookupString(-1936465572));
        this.propertiesGrid.HeaderForeColor = SystemColors.ControlText;
        this.helpProvider.SetHelpKeyword(this.propertiesGrid, resources.GetString(StringTable.LookupString(-1936465540)));
        this.helpProvider.SetHelpNavigator(this.propertiesGrid, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936465625)));
        this.helpProvider.SetHelpString(this.propertiesGrid, resources.GetString(StringTable.LookupString(-1936465460)));
        this.errorProvider.SetIconAlignment(this.propertiesGrid, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936465418)));
        this.errorProvider.SetIconPadding(this.propertiesGrid, (int)resources.GetObject(StringTable.LookupString(-1936465505)));
        this.propertiesGrid.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936581050));
        this.propertiesGrid.Location = (Point)resources.GetObject(StringTable.LookupString(-1936581019));
        this.propertiesGrid.Name = StringTable.LookupString(-1936581119);
        this.propertiesGrid.ReadOnly = true;
        this.propertiesGrid.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936581084));
        this.propertiesGrid.RowHeadersVisible = false;
        this.helpProvider.SetShowHelp(this.propertiesGrid, (bool)resources.GetObject(StringTable.LookupString(-1936580913)));
        this.propertiesGrid.Size = (Size)resources.GetObject(StringTable.LookupString(-1936580885));
        this.propertiesGrid.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936580981));
        this.propertiesGrid.TableStyles.AddRange(new DataGridTableStyle[] {
            this.mediaProperties});
        this.toolTip.SetToolTip(this.propertiesGrid, resources.GetString(StringTable.LookupString(-1936580937)));
        this.propertiesGrid.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936580782));
        this.propertiesGrid.Resize += new EventHandler(this.propertiesGrid_Resize);
        this.propertiesGrid.MouseMove += new MouseEventHandler(this.mediaProperties_MouseMove);
        this.propertiesGrid.MouseLeave += new EventHandler(this.mediaProperties_MouseLeave);
        //
        // imageInfoDataSet
        //
        this.imageInfoDataSet.DataSetName = StringTable.LookupString(-1936580751);
        this.imageInfoDataSet.Locale = new CultureInfo(StringTable.LookupString(-1936461095));
        //
        // mediaProperties
        //
        this.mediaProperties.DataGrid = this.propertiesGrid;
        this.mediaProperties.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
            this.nameColumn,
            this.valueColumn});
        this.mediaProperties.HeaderFont = (Font)resources.GetObject(StringTable.LookupString(-1936580856));
        this.mediaProperties.HeaderForeColor = SystemColors.ControlText;
        this.mediaProperties.MappingName = StringTable.LookupString(-1936580808);
        this.mediaProperties.PreferredColumnWidth = (int)resources.GetObject(StringTable.LookupString(-1936580654));
        this.mediaProperties.PreferredRowHeight = (int)resources.GetObject(StringTable.LookupString(-1936580728));
        this.mediaProperties.ReadOnly = true;
        this.mediaProperties.RowHeadersVisible = false;
        this.mediaProperties.RowHeaderWidth = (int)resources.GetObject(StringTable.LookupString(-1936581568));
        //
        // nameColumn
        //
        this.nameColumn.Alignment = (HorizontalAlignment)resources.GetObject(StringTable.LookupString(-1936581508));
        this.nameColumn.Format = string.Empty;
        this.nameColumn.FormatInfo = null;
        this.nameColumn.HeaderText = resources.GetString(StringTable.LookupString(-1936581585));
        this.nameColumn.MappingName = resources.GetString(StringTable.LookupString(-1936581409));
        this.nameColumn.NullText = resources.GetString(StringTable.LookupString(-1936581492));
        this.nameColumn.ReadOnly = true;
        this.nameColumn.Width = (int)resources.GetObject(StringTable.LookupString(-1936581442));
        //
        // valueColumn
        //
        this.valueColumn.Alignment = (HorizontalAlignment)resources.GetObject(StringTable.LookupString(-1936581275));
        this.valueColumn.Format = string.Empty;
        this.valueColumn.FormatInfo = null;
        this.valueColumn.HeaderText = resources.GetString(StringTable.LookupString(-1936581355));
        this.valueColumn.MappingName = resources.GetString(StringTable.LookupString(-1936581182));
        this.valueColumn.NullText = resources.GetString(StringTable.LookupString(-1936581136));
        this.valueColumn.ReadOnly = true;
        this.valueColumn.Width = (int)resources.GetObject(StringTable.LookupString(-1936581213));
        //
        // helpButton
        //
        this.helpButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936614188));
        this.helpButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936614147));
        this.helpButton.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936614245));
        this.helpButton.BackgroundImage = (Image)resources.GetObject(StringTable.LookupString(-1936614223));
        this.helpButton.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936614052));
        this.helpButton.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936614028));
        this.errorProvider.SetError(this.helpButton, resources.GetString(StringTable.LookupString(-1936614133)));
        this.helpButton.FlatStyle = (FlatStyle)resources.GetObject(StringTable.LookupString(-1936614112));
        this.helpButton.Font = (Font)resources.GetObject(StringTable.LookupString(-1936613947));
        this.helpProvider.SetHelpKeyword(this.helpButton, resources.GetString(StringTable.LookupString(-1936613923)));
        this.helpProvider.SetHelpNavigator(this.helpButton, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936613892)));
        this.helpProvider.SetHelpString(this.helpButton, resources.GetString(StringTable.LookupString(-1936613987)));
        this.errorProvider.SetIconAlignment(this.helpButton, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936613953)));
        this.errorProvider.SetIconPadding(this.helpButton, (int)resources.GetObject(StringTable.LookupString(-1936614820)));
        this.helpButton.Image = (Image)resources.GetObject(StringTable.LookupString(-1936614785));
        this.helpButton.ImageAlign = (ContentAlignment)resources.GetObject(StringTable.LookupString(-1936614892));
        this.helpButton.ImageIndex = (int)resources.GetObject(StringTable.LookupString(-1936614858));
        this.helpButton.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936614712));
        this.helpButton.Location = (Point)resources.GetObject(StringTable.LookupString(-1936614673));
        this.helpButton.Name = StringTable.LookupString(-1936614781);
        this.helpButton.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936614754));
        this.helpProvider.SetShowHelp(this.helpButton, (bool)resources.GetObject(StringTable.LookupString(-1936614735)));
        this.helpButton.Size = (Size)resources.GetObject(StringTable.LookupString(-1936614571));
        this.helpButton.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936614547));
        this.helpButton.Text = resources.GetString(StringTable.LookupString(-1936614655));
        this.helpButton.TextAlign = (ContentAlignment)resources.GetObject(StringTable.LookupString(-1936614631));
        this.toolTip.SetToolTip(this.helpButton, resources.GetString(StringTable.LookupString(-1936614598)));
        this.helpButton.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936614447));
        this.helpButton.Click += new EventHandler(this.FormHelpEvent);
        //
        // okButton
        //
        this.okButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936648212));
        this.okButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936648297));
        this.okButton.Anchor = (AnchorStyles)resources.GetObject(StringTable.LookupString(-1936648265));
        this.okButton.BackgroundImage = (Image)resources.GetObject(StringTable.LookupString(-1936649137));
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.Dock = (DockStyle)resources.GetObject(StringTable.LookupString(-1936649108));
        this.okButton.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936649210));
        this.errorProvider.SetError(this.okButton, resources.GetString(StringTable.LookupString(-1936615604)));
        this.okButton.FlatStyle = (FlatStyle)resources.GetObject(StringTable.LookupString(-1936649185));
        this.okButton.Font = (Font)resources.GetObject(StringTable.LookupString(-1936649166));
        this.helpProvider.SetHelpKeyword(this.okButton, resources.GetString(StringTable.LookupString(-1936615577)));
        this.helpProvider.SetHelpNavigator(this.okButton, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936615560)));
        this.helpProvider.SetHelpString(this.okButton, resources.GetString(StringTable.LookupString(-1936615653)));
        this.errorProvider.SetIconAlignment(this.okButton, (ErrorIconAlignment)resources.GetObject(StringTable.LookupString(-1936615617)));
        this.errorProvider.SetIconPadding(this.okButton, (int)resources.GetObject(StringTable.LookupString(-1936615458)));
        this.okButton.Image = (Image)resources.GetObject(StringTable.LookupString(-1936649012));
        this.okButton.ImageAlign = (ContentAlignment)resources.GetObject(StringTable.LookupString(-1936648985));
        this.okButton.ImageIndex = (int)resources.GetObject(StringTable.LookupString(-1936648965));
        this.okButton.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936649057));
        this.okButton.Location = (Point)resources.GetObject(StringTable.LookupString(-1936649036));
        this.okButton.Name = StringTable.LookupString(-1936648886);
        this.okButton.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936648869));
        this.helpProvider.SetShowHelp(this.okButton, (bool)resources.GetObject(StringTable.LookupString(-1936615437)));
        this.okButton.Size = (Size)resources.GetObject(StringTable.LookupString(-1936648836));
        this.okButton.TabIndex = (int)resources.GetObject(StringTable.LookupString(-1936648938));
        this.okButton.Text = resources.GetString(StringTable.LookupString(-1936648916));
        this.okButton.TextAlign = (ContentAlignment)resources.GetObject(StringTable.LookupString(-1936648762));
        this.toolTip.SetToolTip(this.okButton, resources.GetString(StringTable.LookupString(-1936615543)));
        this.okButton.Visible = (bool)resources.GetObject(StringTable.LookupString(-1936648739));
        //
        // helpProvider
        //
        this.helpProvider.HelpNamespace = resources.GetString(StringTable.LookupString(-1936615506));
        //
        // ImageInfoForm
        //
        this.AcceptButton = this.okButton;
        this.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936630193));
        this.AccessibleName = resources.GetString(StringTable.LookupString(-1936630163));
        this.AutoScaleBaseSize = (Size)resources.GetObject(StringTable.LookupString(-1936630272));
        this.AutoScroll = (bool)resources.GetObject(StringTable.LookupString(-1936630238));
        this.AutoScrollMargin = (Size)resources.GetObject(StringTable.LookupString(-1936630211));
        this.AutoScrollMinSize = (Size)resources.GetObject(StringTable.LookupString(-1936630050));
        this.BackgroundImage = (Image)resources.GetObject(StringTable.LookupString(-1936630032));
        this.ClientSize = (Size)resources.GetObject(StringTable.LookupString(-1936630124));
        this.Controls.Add(this.helpButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.panel);
        this.Enabled = (bool)resources.GetObject(StringTable.LookupString(-1936630097));
        this.Font = (Font)resources.GetObject(StringTable.LookupString(-1936630085));
        this.helpProvider.SetHelpKeyword(this, resources.GetString(StringTable.LookupString(-1936616352)));
        this.helpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject(StringTable.LookupString(-1936616328)));
        this.helpProvider.SetHelpString(this, resources.GetString(StringTable.LookupString(-1936616418)));
        this.Icon = (Icon)resources.GetObject(StringTable.LookupString(-1936629944));
        this.ImeMode = (ImeMode)resources.GetObject(StringTable.LookupString(-1936629927));
        this.Location = (Point)resources.GetObject(StringTable.LookupString(-1936629899));
        this.MaximumSize = (Size)resources.GetObject(StringTable.LookupString(-1936630002));
        this.MinimumSize = (Size)resources.GetObject(StringTable.LookupString(-1936629978));
        this.Name = StringTable.LookupString(-1936582057);
        this.RightToLeft = (RightToLeft)resources.GetObject(StringTable.LookupString(-1936629823));
        this.helpProvider.SetShowHelp(this, (bool)resources.GetObject(StringTable.LookupString(-1936616256)));
        this.StartPosition = (FormStartPosition)resources.GetObject(StringTable.LookupString(-1936629799));
        this.Text = resources.GetString(StringTable.LookupString(-1936629761));
        this.toolTip.SetToolTip(this, resources.GetString(StringTable.LookupString(-1936616227)));
        this.Closing += new CancelEventHandler(this.ImageInfoForm_Closing);
        this.Load += new EventHandler(this.ImageInfoForm_Load);
        this.Closed += new EventHandler(this.ImageInfoForm_Closed);
        this.panel.ResumeLayout(false);
        this.tabControl.ResumeLayout(false);
        this.propertiesTabPage.ResumeLayout(false);
        ((ISupportInitialize)this.propertiesGrid).EndInit();
        ((ISupportInitialize)this.imageInfoDataSet).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Forms the event to display the form help.
    /// </summary>
    /// <param name="sender">
    /// Event sender.
    /// </param>
    /// <param name="e">
    /// event parameter.
    /// </param>
    private void FormHelpEvent(object sender, EventArgs e)
    {
        try
        {
            // The help file, navigator and keyword are taken from the settings made on the form
            // itself, not on the button that was clicked, so the same topic opens whichever
            // control raised the event.
            string helpNamespace =
                this.helpProvider.HelpNamespace;

            System.Windows.Forms.HelpNavigator hpNavigator =
                this.helpProvider.GetHelpNavigator(this);

            string hpKeyword =
                this.helpProvider.GetHelpKeyword(this);

            Help.ShowHelp(this, helpNamespace, hpNavigator, hpKeyword);
        }
        catch (Exception ex)
        {
            // Failures, such as a missing help file, are only logged, and the dialog stays open.
            this.GetLog().WriteException(this, ex);
        }
    }

    private void propertiesGrid_Resize(object sender, EventArgs e)
    {
        try
        {
            // Keeps the designer grid's last column stretched over the space left by the other
            // columns whenever the grid changes size.
            ControlHelpers.FitLastColumn(this.mediaProperties);
        }
        catch (Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void ImageInfoForm_Load(object sender, EventArgs e)
    {
        try
        {
            // Load runs after the caller has filled the data set, so the rows exist by now. An
            // exception anywhere in loading is logged, and pages built before it stay on the form.
            LoadImageData();
        }
        catch (Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Resize handler for the grids created at run time. Each of these grids gets exactly one table
    /// style, so only the first style is fitted, and a grid with no styles is left alone.
    /// </summary>
    private void mediaProperties_Resize(object sender, EventArgs e)
    {
        try
        {
            DataGrid dataGrid =
                sender as DataGrid;
            if (dataGrid != null)
            {
                GridTableStylesCollection tableStyles =
                    dataGrid.TableStyles;
                if (tableStyles.Count > 0)
                {
                    ControlHelpers.FitLastColumn(dataGrid.TableStyles[0]);
                }
            }
        }
        catch (Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void mediaProperties_MouseLeave(object sender, EventArgs e)
    {
        try
        {
            DataGrid dataGrid =
                sender as DataGrid;
            if (dataGrid != null)
            {
                if(toolTip.Active)
                {
                    // Hides the tooltip and clears the tracked cell. The next move into any grid,
                    // even back to the same cell, then sets the tooltip again.
                    toolTip.Active = false;
                }
                toolTip.SetToolTip(dataGrid, null);

                _errorColumn = _errorRow = -1;
            }
        }
        catch (Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Shows the text of the cell under the pointer as the grid's tooltip. Example: with the
    /// tracked cell at row 2, column 1, further moves inside that cell do nothing. A move to row 3,
    /// column 1 of a grid bound to 5 records turns the tooltip off, sets the text of cell (3,1) and
    /// turns it on again.
    /// </summary>
    private void mediaProperties_MouseMove(object sender, MouseEventArgs e)
    {
        try
        {
            DataGrid dataGrid =
                sender as DataGrid;
            if (dataGrid != null)
            {
                System.Windows.Forms.DataGrid.HitTestInfo hitTestInfo =
                    dataGrid.HitTest(new Point(e.X, e.Y));

                // Headers, borders and the empty area below the rows give other hit types and are
                // ignored.
                if (hitTestInfo.Type ==
                        System.Windows.Forms.DataGrid.HitTestType.Cell)
                {
                    // Skips the work while the pointer stays inside the cell already shown, so the
                    // tooltip is not reset on every mouse move.
                    if (hitTestInfo.Column != _errorColumn ||
                        hitTestInfo.Row != _errorRow)
                    {
                        BindingManagerBase bindingManagerBase =
                            this.BindingContext[
                                dataGrid.DataSource, dataGrid.DataMember];

                        // Rows at or beyond the number of bound records are skipped, so the grid
                        // indexer is never asked for a record that doesn't exist.
                        if (hitTestInfo.Row < bindingManagerBase.Count)
                        {
                            if (toolTip.Active)
                            {
                                toolTip.Active = false;
                            }
                            string cellValue =
                                Convert.ToString(
                                    dataGrid[hitTestInfo.Row, hitTestInfo.Column]);

                            // When the value gives null, the tracked cell is cleared and the
                            // tooltip stays inactive, so a later move onto the same cell tries
                            // again.
                            if (cellValue != null)
                            {
                                _errorColumn = hitTestInfo.Column;
                                _errorRow = hitTestInfo.Row;

                                toolTip.SetToolTip(dataGrid,
                                    cellValue);
                                toolTip.Active = true;
                            }
                            else
                            {
                                _errorColumn = _errorRow = -1;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Releases what EnsureTabPageForXml attached to a picture box: the checkerboard background
    /// bitmap and the image frame kept in Tag.
    /// </summary>
    private void pictureBox_Disposed(object sender, EventArgs e)
    {
        try
        {
            PictureBox pictureBox =
                sender as PictureBox;
            if (pictureBox != null)
            {
                Image image = pictureBox.BackgroundImage;
                if (image != null)
                {
                    // Each property is cleared before its object is disposed, so the box holds no
                    // reference to a disposed object.
                    pictureBox.BackgroundImage = null;
                    image.Dispose();
                }
                IImageFrame imageFrame = pictureBox.Tag as IImageFrame;
                if (imageFrame != null)
                {
                    pictureBox.Tag = null;
                    imageFrame.Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Subscribes to WidthChanged on each column so that widening or narrowing a column refits the
    /// last one. A null collection is ignored. Every call adds one more subscription, and each
    /// DetachColumnWidthHandlers call on the same collection removes one.
    /// </summary>
    protected void AttachColumnWidthHandlers(System.Windows.Forms.GridColumnStylesCollection e)
    {
        if (e != null)
        {
            foreach (DataGridColumnStyle item in e)
            {
                item.WidthChanged +=
                    new EventHandler(this.gridColumnStyles_WidthChanged);
            }
        }
    }

    protected void DetachColumnWidthHandlers(System.Windows.Forms.GridColumnStylesCollection e)
    {
        if (e != null)
        {
            foreach (DataGridColumnStyle item in e)
            {
                item.WidthChanged -=
                    new EventHandler(this.gridColumnStyles_WidthChanged);
            }
        }
    }

    /// <summary>
    /// Refits the last column only when some other column changed width. If FitLastColumn itself
    /// resizes the last column, the event it raises for that column stops at this check instead of
    /// starting another refit.
    /// </summary>
    private void gridColumnStyles_WidthChanged(object sender, EventArgs e)
    {
        try
        {
            DataGridColumnStyle item =
                sender as DataGridColumnStyle;
            if (item != null)
            {
                DataGridTableStyle tableStyle =
                    item.DataGridTableStyle;
                GridColumnStylesCollection gridColumns =
                    tableStyle.GridColumnStyles;
                // Indexes Count - 1, so the table style is expected to have at least one column.
                int gridColumnCount = gridColumns.Count;
                if (gridColumns[gridColumnCount - 1] != item)
                {
                    ControlHelpers.FitLastColumn(tableStyle);
                }
            }
        }
        catch (Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Fetches the settings store on first use and reuses it for both reading and writing the
    /// bounds.
    /// </summary>
    private IAppSettingsStore SettingsHelper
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

    /// <summary>
    /// Fills the form with the image information.
    /// </summary>
    protected void LoadImageData()
    {
        // Computed on each load. It is true when MethodUtilities.GetMemberAttribute returns
        // something for the ByteViewer type. EnsureTabPageForBytes reads it to choose between a
        // ByteViewer and a text fallback.
        _byteViewExists =
            (MethodUtilities.GetMemberAttribute(
            typeof(ByteViewer), typeof(Attribute), null,
            Type.EmptyTypes) != null);

        // The designer grid's columns are reset and fitted before the width handlers are attached,
        // so this first fit does not go through gridColumnStyles_WidthChanged.
        ControlHelpers.ResetColumnStyles(this.mediaProperties);
        ControlHelpers.FitLastColumn(this.mediaProperties);
        AttachColumnWidthHandlers(this.mediaProperties.GridColumnStyles);

        if (imageInfoDataSet.MediaProperties.Count > 0)
        {
            // Media properties with PropertyType 0, 1 and 2 each get one grid tab per non-empty
            // PropertyGroup. The caption is the resource value stored under that type in the media
            // info dictionary.
            int propertyGroup = -1;
            IDictionary mediaInfoDictionary =
                GetMediaInfoDictionary();
            int propertyCount = 0;

            DataRow[] mediaRows = null;
            for (int i = 0; i < 3; i++)
            {
                propertyGroup = -1;

                ImageInfoDataSet.MediaPropertiesDataTable table =
                    this.imageInfoDataSet.MediaProperties;

                // Counts the rows of this type. The group loop below subtracts each group's rows
                // and stops at zero.
                mediaRows = table.Select(String.Format("PropertyType = {0}", i));

                propertyCount = mediaRows.Length;

                // Groups are scanned upward from -1, so the loop ends only after these groups have
                // covered every row of the type. Every row's PropertyGroup therefore has to be -1
                // or more. Example: 5 rows of type 0 in groups -1 (2 rows) and 1 (3 rows) give a
                // tab of 2 with 3 left, no tab for group 0, then a tab of 3 with 0 left.
                while (propertyCount > 0)
                {
                    // The filter uses the current group, and the post-increment then moves on to
                    // the next group for the following pass.
                    DataView dataView =
                        new DataView(
                        this.imageInfoDataSet.MediaProperties,
                        String.Format("PropertyType = {0} AND PropertyGroup = {1}",
                        i, propertyGroup++), null,
                        DataViewRowState.CurrentRows);

                    if (dataView.Count > 0)
                    {
                        CreateMediaTab(
                            Convert.ToString(mediaInfoDictionary[i]),
                            dataView);
                        propertyCount -= dataView.Count;
                    }
                }
            }

            // Shell properties
            propertyGroup = -1;
            // For shell properties, the count comes from type 7 rows only, while each pass below
            // subtracts every row of the group, whatever its type.
            mediaRows = this.imageInfoDataSet.MediaProperties.Select(
                "PropertyType = 7");
            propertyCount = mediaRows.Length;
            for (; propertyCount > 0; propertyGroup++)
            {
                // Selects the rows of one group across all types. An empty group is skipped, and
                // the loop's increment moves on to the next group.
                mediaRows = this.imageInfoDataSet.MediaProperties.Select(
                            String.Format("PropertyGroup = {0}", propertyGroup));

                if (mediaRows.Length > 0)
                {
                    // Shell properties
                    for (int i = 3; i < mediaInfoDictionary.Count; i++)
                    {
                        DataView dataView = new DataView(
                            imageInfoDataSet.MediaProperties,
                            String.Format("PropertyType = {0} AND PropertyGroup = {1}",
                            i, propertyGroup), null,
                            DataViewRowState.CurrentRows);

                        if (dataView.Count > 0)
                        {
                            CreateMediaTab(
                                Convert.ToString(mediaInfoDictionary[i]),
                                dataView);
                        }
                    }
                    // Example: 4 rows of type 7, all in group -1, give tabs for each type from 3
                    // up that has rows in group -1. The 4 rows are then subtracted, and the loop
                    // ends.
                    propertyCount -= mediaRows.Length;
                }
            }
            // Rows of type 7 with a page kind (group 1 to 7) each become their own page, chosen by
            // the row's PropertyGroup.
            DataView primaryPropertyView = new DataView(
                this.imageInfoDataSet.MediaProperties,
                "PropertyType = 7 AND PropertyGroup > 0", null,
                DataViewRowState.CurrentRows);
            if (primaryPropertyView.Count > 0)
            {
                foreach (DataRowView dataRowView in primaryPropertyView)
                {
                    // AddMediaPropertyTab picks the viewer from PropertyGroup and shows the row's
                    // Value in it. A group above 7 matches no case, so no page appears for that
                    // row.
                    AddMediaPropertyTab(
                        Convert.ToInt32(dataRowView["PropertyGroup"]),
                        Convert.ToString(dataRowView["PropertyName"]),
                        Convert.ToString(dataRowView["Value"])
                        );
                }
            }
        }

        // Image metadata.
        if (imageInfoDataSet.ImageMetadata.Count > 0)
        {
            // One grid tab is added for each metadata model that has rows, in the sorted key order
            // of the dictionary. Rows are sorted by MetadataContent, and the caption is the
            // model's resource value turned into a string.
            IDictionary metadataModelDictionary =
                GetMetaModelDictionary();
            foreach (DictionaryEntry entry in
                metadataModelDictionary)
            {
                // The keys of this dictionary are enum values, not ints, so they are converted
                // before being used in the filter.
                int metadataModel =
                    Convert.ToInt32(entry.Key);

                DataView dataView = new DataView(
                    imageInfoDataSet.ImageMetadata,
                    String.Format("MetadataModel = {0}",
                    metadataModel), "MetadataContent",
                    DataViewRowState.CurrentRows);

                if (dataView.Count > 0)
                {
                    CreateMetadataTab(
                        Convert.ToString(entry.Value), dataView);
                }
            }

            // Metadata rows of type 7 with a positive group get their own viewer pages, as the
            // media rows do, added in descending order of Value.
            DataView primaryPropertyView = new DataView(
                this.imageInfoDataSet.ImageMetadata,
                "PropertyType = 7 AND PropertyGroup > 0", "Value DESC",
                DataViewRowState.CurrentRows);
            if (primaryPropertyView.Count > 0)
            {
                foreach (DataRowView dataRowView in primaryPropertyView)
                {
                    AddMetadataPropertyTab(
                        Convert.ToInt32(dataRowView["PropertyGroup"]),
                        Convert.ToString(dataRowView["PropertyName"]),
                        Convert.ToString(dataRowView["Value"])
                        );
                }
            }
        }

        // Visual styles are applied after all tabs exist so that they reach the controls created
        // at run time.
        UpdateVisualStyles();
        // The minimum size is taken before the saved bounds are restored, so smaller saved bounds
        // cannot shrink the dialog below its designed size.
        this.MinimumSize = this.Size;
        UpdateFormProperties();
    }

    /// <summary>
    /// Restores the window bounds kept in InfoSettings. An all-zero rectangle counts as empty and
    /// keeps the designed position and size, as does missing settings.
    /// </summary>
    private void UpdateFormProperties()
    {
        SettingsDto settingsDto =
            this.SettingsHelper.GetSettings2();

        if (settingsDto != null && settingsDto.InfoSettings != null)
        {
            FormSettingsDto formSettingsDto =
                settingsDto.InfoSettings;
            Rectangle rect = new Rectangle(
                formSettingsDto.Left,
                formSettingsDto.Top,
                formSettingsDto.Width,
                formSettingsDto.Height);
            if (!rect.IsEmpty)
            {
                this.Bounds = rect;
            }
        }
    }

    /// <summary>
    /// Builds new bounds and replaces InfoSettings on the object returned by GetSettings2.
    /// </summary>
    private void SaveFormSettings()
    {
        SettingsDto settingsDto =
            this.SettingsHelper.GetSettings2();
        FormSettingsDto formSettings =
            new FormSettingsDto();
        // While the window is maximized or minimized, Left, Top, Width and Height describe that
        // state. The normal-state bounds are then read from RestoreBounds by property name.
        if (this.WindowState == FormWindowState.Normal)
        {
            formSettings.Left = this.Left;
            formSettings.Top = this.Top;
            formSettings.Width = this.Width;
            formSettings.Height = this.Height;
        }
        else
        {
            object prop = PropertyUtilities.GetProperty(this, "RestoreBounds");
            // If RestoreBounds cannot be read, the new settings keep their default values.
            if (prop != null)
            {
                Rectangle rect = (Rectangle) prop;
                formSettings.Left = rect.Left;
                formSettings.Top = rect.Top;
                formSettings.Width = rect.Width;
                formSettings.Height = rect.Height;
            }
        }
        settingsDto.InfoSettings = formSettings;
    }

    /// <summary>
    /// Updates the visual style for the controls on the form.
    /// </summary>
    protected void UpdateVisualStyles()
    {
        // The handler is looked up in the application context under its interface's full name. If
        // none is registered, the controls keep their default look.
        string visualStylesHandlerName =
            typeof(IVisualStylesHandler).FullName;

        ICustomContext customContext = AppBootstrap.GetInstance().Context;

        IVisualStylesHandler visualStylesHandler =
            customContext[visualStylesHandlerName] as IVisualStylesHandler;
        if (visualStylesHandler != null)
        {
            visualStylesHandler.UpdateControls(this);
        }
    }

    /// <summary>
    /// Gets the dictionary of information types and their corresponding
    /// names or descriptions.
    /// </summary>
    /// <returns>
    /// The dictionary of media information types, values can be
    /// <see cref="string"/>, <see cref="Image"/>, or <see cref="Icon"/>.
    /// </returns>
    private static IDictionary GetMediaInfoDictionary()
    {
        // Contains the image for each value in the property type (enumeration)
        IDictionary typeImages = new SortedList();

        // Builds a SortedList that maps each MediaInfoType value, as an int, to the resource
        // object for it. LoadImageData indexes it by PropertyType.
        ResourceManager infoResource =
            ApplicationUtilities.GetResourceManager(mediaInfoNames);

        foreach (MediaInfoType infoType in Enum.GetValues(typeof(MediaInfoType)))
        {
            // Resource keys are the enum's number formatted with "Media_000"; a missing
            // resource gives a null value under that key.
            typeImages.Add(Convert.ToInt32(infoType),
                infoResource.GetObject(Convert.ToInt32(infoType).ToString("Media_000")));
        }

        // The resource manager is released once every value has been read.
        infoResource.ReleaseAllResources();

        return typeImages;
    }

    /// <summary>
    /// Gets the dictionary of information metadata types and their
    /// corresponding names or descriptions.
    /// </summary>
    /// <returns>
    /// The dictionary of media information types, values can be
    /// <see cref="string"/>, <see cref="Image"/>, or <see cref="Icon"/>.
    /// </returns>
    private static IDictionary GetMetaModelDictionary()
    {
        // Contains the image for each value in the property type (enumeration)
        IDictionary typeImages = new SortedList();

        // Same lookup as GetMediaInfoDictionary, but the keys are the MetadataModel values
        // themselves. Example: a model whose number is 5 is read from the key "Media_005".
        ResourceManager infoResource =
            ApplicationUtilities.GetResourceManager(metadataModelNames);

        foreach (MetadataModel metaModel in
            Enum.GetValues(typeof(MetadataModel)))
        {
            typeImages.Add(metaModel,
                infoResource.GetObject(Convert.ToInt32(metaModel).ToString("Media_000")));
        }
        infoResource.ReleaseAllResources();

        return typeImages;
    }

    /// <summary>
    /// Detaches the column width handlers of the properties grid.
    /// </summary>
    protected void DetachColumnHandlers()
    {
        // Removes only the WidthChanged subscriptions that LoadImageData added to the designer
        // grid's columns.
        DetachColumnWidthHandlers(
            this.mediaProperties.GridColumnStyles);
    }

    /// <summary>
    /// Sets up the specified tab page.
    /// </summary>
    /// <param name="pageName">
    /// The page name.
    /// </param>
    /// <param name="view">
    /// The data view holding the information for the tab.
    /// </param>
    /// <returns>
    /// The configured <see cref="TabPage"/> instance.
    /// </returns>
    protected TabPage CreateMediaTab(string pageName, DataView view)
    {
        // Builds a read-only grid with Name and Value columns over the given view, puts it on a
        // new page captioned pageName and appends the page to the tab control. The grid shares the
        // tooltip and resize handlers with every other grid on the form.
        string strHeaderText = pageName;

        TabPage tbPage = new TabPage(strHeaderText);

        DataGrid dataGrid = new DataGrid();
        DataGridTableStyle tableStyle = new DataGridTableStyle();
        DataGridTextBoxColumn infoColumn = new DataGridTextBoxColumn();
        DataGridTextBoxColumn valueColumn = new DataGridTextBoxColumn();

        System.Windows.Forms.GridColumnStylesCollection columns =
            tableStyle.GridColumnStyles;

        DataGridColumnStyle[] columnStyles = new DataGridColumnStyle[2];
        columnStyles[0] = infoColumn;
        columnStyles[1] = valueColumn;

        columns.AddRange(columnStyles);
        tableStyle.MappingName = "Resource";
        tableStyle.ReadOnly = true;
        tableStyle.RowHeadersVisible = false;

        infoColumn.HeaderText = "Name";
        infoColumn.MappingName = "PropertyName";

        valueColumn.HeaderText = "Value";
        valueColumn.MappingName = "Value";

        dataGrid.CaptionVisible = false;
        dataGrid.DataSource = view;
        dataGrid.Dock = DockStyle.Fill;
        dataGrid.ReadOnly = true;
        dataGrid.RowHeadersVisible = false;
        dataGrid.TabIndex = 0;
        dataGrid.TableStyles.Add(tableStyle);
        dataGrid.MouseLeave += new EventHandler(mediaProperties_MouseLeave);
        dataGrid.MouseMove += new MouseEventHandler(mediaProperties_MouseMove);
        dataGrid.Resize += new EventHandler(mediaProperties_Resize);

        tbPage.Controls.Add(dataGrid);
        this.tabControl.TabPages.Add(tbPage);

        // Columns are reset and fitted after the page is in the tab control, and the width
        // handlers are attached last, so the first fit does not raise the refit handler.
        ControlHelpers.ResetColumnStyles(tableStyle);

        ControlHelpers.FitLastColumn(tableStyle);

        AttachColumnWidthHandlers(tableStyle.GridColumnStyles);

        return tbPage;
    }

    /// <summary>
    /// Ensures that the specified tab page exists.
    /// </summary>
    /// <param name="pageName">
    /// The page name.
    /// </param>
    /// <param name="view">
    /// The data view holding the information for the tab.
    /// </param>
    /// <returns>
    /// The configured <see cref="TabPage"/> instance.
    /// </returns>
    protected TabPage CreateMetadataTab(string pageName, DataView view)
    {
        // Builds the same grid page as CreateMediaTab. Every call appends a new page, even when a
        // page with that caption already exists.
        string strHeaderText = pageName;

        TabPage tbPage = new TabPage(strHeaderText);

        DataGrid dataGrid = new DataGrid();
        DataGridTableStyle tableStyle = new DataGridTableStyle();
        DataGridTextBoxColumn infoColumn = new DataGridTextBoxColumn();
        DataGridTextBoxColumn valueColumn = new DataGridTextBoxColumn();

        System.Windows.Forms.GridColumnStylesCollection columns =
            tableStyle.GridColumnStyles;

        DataGridColumnStyle[] columnStyles = new DataGridColumnStyle[2];
        columnStyles[0] = infoColumn;
        columnStyles[1] = valueColumn;

        columns.AddRange(columnStyles);
        tableStyle.MappingName = "Resource";
        tableStyle.ReadOnly = true;
        tableStyle.RowHeadersVisible = false;

        infoColumn.HeaderText = "Name";
        infoColumn.MappingName = "PropertyName";

        valueColumn.HeaderText = "Value";
        valueColumn.MappingName = "Value";

        dataGrid.CaptionVisible = false;
        dataGrid.DataSource = view;
        dataGrid.Dock = DockStyle.Fill;
        dataGrid.ReadOnly = true;
        dataGrid.RowHeadersVisible = false;
        dataGrid.TabIndex = 0;
        dataGrid.TableStyles.Add(tableStyle);
        dataGrid.MouseLeave += new EventHandler(mediaProperties_MouseLeave);
        dataGrid.MouseMove += new MouseEventHandler(mediaProperties_MouseMove);
        dataGrid.Resize += new EventHandler(mediaProperties_Resize);

        tbPage.Controls.Add(dataGrid);
        this.tabControl.TabPages.Add(tbPage);

        ControlHelpers.ResetColumnStyles(tableStyle);

        ControlHelpers.FitLastColumn(tableStyle);

        AttachColumnWidthHandlers(tableStyle.GridColumnStyles);

        return tbPage;
    }

    /// <summary>
    /// Creates a page captioned pageName, sets a property named Default on it by name, and hands it
    /// to a viewer chosen by index from 1 to 7. The viewer methods add the page to the tab control
    /// themselves, so for any other index the returned page is never shown.
    /// </summary>
    protected TabPage AddMediaPropertyTab(int index, string pageName, string metaInfo)
    {
        TabPage tbPage = new TabPage(pageName);
        PropertyUtilities.SetProperty(tbPage, "Default", true);

        switch (index)
        {
            case 1:
                EnsureTabPageForBytes(metaInfo, tbPage);
                break;
            case 2:
                EnsureTabPageForString(metaInfo, tbPage);
                break;
            case 3:
                EnsureTabPageForRtf(metaInfo, tbPage);
                break;
            case 4:
                EnsureTabPageForRtf2(metaInfo, tbPage);
                break;
            case 5:
                EnsureTabPageForXml(metaInfo, tbPage);
                break;
            case 6:
                EnsureTabPageForMetadata(metaInfo, tbPage);
                break;
            case 7:
                EnsureTabPageForIcc(metaInfo, tbPage);
                break;
        }
        return tbPage;
    }

    /// <summary>
    /// Same dispatch as AddMediaPropertyTab, used for the metadata rows.
    /// </summary>
    protected TabPage AddMetadataPropertyTab(int index, string pageName, string metaInfo)
    {
        TabPage tbPage = new TabPage(pageName);
        PropertyUtilities.SetProperty(tbPage, "Default", true);

        switch (index)
        {
            case 1:
                EnsureTabPageForBytes(metaInfo, tbPage);
                break;
            case 2:
                EnsureTabPageForString(metaInfo, tbPage);
                break;
            case 3:
                EnsureTabPageForRtf(metaInfo, tbPage);
                break;
            case 4:
                EnsureTabPageForRtf2(metaInfo, tbPage);
                break;
            case 5:
                EnsureTabPageForXml(metaInfo, tbPage);
                break;
            case 6:
                EnsureTabPageForMetadata(metaInfo, tbPage);
                break;
            case 7:
                EnsureTabPageForIcc(metaInfo, tbPage);
                break;
        }
        return tbPage;
    }

    /// <summary>
    /// Parses metaInfo into the profile data set of a ProfileInfoPanel. The panel sits above a
    /// three-column grid bound to the ICCHeader table. If parsing throws for any reason, the panel
    /// is disposed and the raw text is shown through EnsureTabPageForRtf instead.
    /// </summary>
    private void EnsureTabPageForIcc(string metaInfo, TabPage tbPage)
    {
        ProfileInfoPanel profilePanel = new ProfileInfoPanel();
        ICCProfileDataSet profileDataSet = profilePanel.GetProfileData();
        try
        {
            ImageMetadataUtilities.FillDataSet(profileDataSet, metaInfo);
        }
        catch
        {
            profilePanel.Dispose();

            EnsureTabPageForRtf(metaInfo, tbPage);
            return;
        }

        DataGrid dataGrid = new DataGrid();
        DataGridTableStyle tableStyle = new DataGridTableStyle();
        DataGridTextBoxColumn propertyColumn = new DataGridTextBoxColumn();
        DataGridTextBoxColumn infoColumn =
            new DataGridTextBoxColumn();
        DataGridTextBoxColumn valueColumn = new DataGridTextBoxColumn();

        System.Windows.Forms.GridColumnStylesCollection columns =
            tableStyle.GridColumnStyles;

        DataGridColumnStyle[] columnStyles =
            new DataGridColumnStyle[3];
        columnStyles[0] = propertyColumn;
        columnStyles[1] = infoColumn;
        columnStyles[2] = valueColumn;

        columns.AddRange(columnStyles);

        tableStyle.MappingName = "ICCHeader";
        tableStyle.ReadOnly = true;
        tableStyle.RowHeadersVisible = false;

        propertyColumn.HeaderText = "Name";
        propertyColumn.MappingName = "PropertyName";

        infoColumn.HeaderText = "Label";
        infoColumn.MappingName = "PropertyLabel";

        valueColumn.HeaderText = "Value";
        valueColumn.MappingName = "Value";

        profilePanel.Dock = DockStyle.Top;

        dataGrid.CaptionVisible = false;
        // DataMember selects the ICCHeader table inside the data set, matching the table style's
        // MappingName.
        dataGrid.DataMember = "ICCHeader";
        dataGrid.DataSource = profileDataSet;
        dataGrid.Dock = DockStyle.Fill;
        dataGrid.ReadOnly = true;
        dataGrid.RowHeadersVisible = false;
        dataGrid.TabIndex = 1;
        dataGrid.TableStyles.Add(tableStyle);
        dataGrid.MouseLeave += new EventHandler(mediaProperties_MouseLeave);
        dataGrid.MouseMove += new MouseEventHandler(mediaProperties_MouseMove);
        dataGrid.Resize += new EventHandler(mediaProperties_Resize);

        tbPage.Controls.Add(dataGrid);

        // The panel is added after the grid. Windows Forms docks controls later in the collection
        // first, so the panel takes the top strip and the grid fills what remains.
        tbPage.Controls.Add(profilePanel);
        this.tabControl.TabPages.Add(tbPage);

        ControlHelpers.ResetColumnStyles(tableStyle);

        ControlHelpers.FitLastColumn(tableStyle);

        AttachColumnWidthHandlers(tableStyle.GridColumnStyles);
    }

    /// <summary>
    /// Parses metaInfo into a new ImageInfoDataSet and shows its MediaMetadata table in a
    /// two-column grid. A parse failure disposes the data set and falls back to a rich text page
    /// showing the raw text.
    /// </summary>
    private void EnsureTabPageForMetadata(string metaInfo, TabPage tbPage)
    {
        ImageInfoDataSet metadataDataSet = new ImageInfoDataSet();

        try
        {
            ImageMetadataUtilities.FillDataSet(
                metadataDataSet, metaInfo);
        }
        catch
        {
            metadataDataSet.Dispose();

            EnsureTabPageForRtf(metaInfo, tbPage);
            return;
        }

        DataGrid dataGrid = new DataGrid();
        DataGridTableStyle tableStyle = new DataGridTableStyle();
        DataGridTextBoxColumn infoColumn =
            new DataGridTextBoxColumn();
        DataGridTextBoxColumn valueColumn =
            new DataGridTextBoxColumn();

        System.Windows.Forms.GridColumnStylesCollection columns =
            tableStyle.GridColumnStyles;

        DataGridColumnStyle[] columnStyles =
            new DataGridColumnStyle[2];
        columnStyles[0] = infoColumn;
        columnStyles[1] = valueColumn;

        columns.AddRange(columnStyles);

        tableStyle.MappingName = "MediaMetadata";
        tableStyle.ReadOnly = true;
        tableStyle.RowHeadersVisible = false;

        infoColumn.HeaderText = "Name";
        infoColumn.MappingName = "PropertyName";

        valueColumn.HeaderText = "Value";
        valueColumn.MappingName = "Value";

        dataGrid.CaptionVisible = false;
        dataGrid.DataMember = "MediaMetadata";
        dataGrid.DataSource = metadataDataSet;
        dataGrid.Dock = DockStyle.Fill;
        dataGrid.ReadOnly = true;
        dataGrid.RowHeadersVisible = false;
        dataGrid.TabIndex = 0;
        dataGrid.TableStyles.Add(tableStyle);
        dataGrid.MouseLeave += new EventHandler(mediaProperties_MouseLeave);
        dataGrid.MouseMove += new MouseEventHandler(mediaProperties_MouseMove);
        dataGrid.Resize += new EventHandler(mediaProperties_Resize);

        tbPage.Controls.Add(dataGrid);

        this.tabControl.TabPages.Add(tbPage);

        ControlHelpers.ResetColumnStyles(tableStyle);

        ControlHelpers.FitLastColumn(tableStyle);

        AttachColumnWidthHandlers(tableStyle.GridColumnStyles);
    }

    /// <summary>
    /// Creates one large checkerboard brush, light gray on white, on first use. It is shared by
    /// every picture page and disposed only in Dispose, so callers must not dispose it.
    /// </summary>
    protected Brush GetCheckerBrush()
    {
        if (_transparentBrush == null)
        {
            _transparentBrush = new HatchBrush(
                HatchStyle.LargeCheckerBoard,
                Color.LightGray, Color.White);
        }
        return _transparentBrush;
    }

    private void EnsureTabPageForBytes(string metaInfo, TabPage tbPage)
    {
        string buffer = metaInfo;
        // metaInfo must be Base64 text. A FormatException here goes up to the Load handler, which
        // logs it, and no further pages are built.
        byte[] bytes = Convert.FromBase64String(buffer);
        if (!_byteViewExists)
        {
            // Without the byte viewer, the bytes are wrapped as text and their string form is
            // shown on a rich text page.
            IBlockSource itemString = new BinaryDocumentBase(bytes, DataFormat.Text);
            EnsureTabPageForRtf(itemString.ToString(),
                tbPage);
        }
        else
        {
            ByteViewer byteViewer = new ByteViewer();
            byteViewer.Dock = DockStyle.Fill;
            byteViewer.TabIndex = 0;

            byteViewer.SetBytes(bytes);

            tbPage.Controls.Add(byteViewer);

            this.tabControl.TabPages.Add(tbPage);
        }
    }

    private void EnsureTabPageForXml(string metaInfo, TabPage tbPage)
    {
        // Decodes the Base64 text, converts the bytes into an image frame and shows the frame's
        // thumbnail. Behind the thumbnail is a checkerboard of the same size, so transparent areas
        // show the pattern.
        IImageLoader xmlTransfer = ContextFactory.CreateLoader();

        IImageFrame item =
            xmlTransfer.ConvertBytes(
                Convert.FromBase64String(metaInfo), null, new object[0]);

        Image itemImage = item.GetThumbnail();

        PictureBox pictureBox = new PictureBox();
        pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
        pictureBox.TabIndex = 0;
        pictureBox.Image = itemImage;
        pictureBox.BackgroundImage = ImageUtilities.CreateFilledImage(
            this.GetCheckerBrush(), itemImage.Width, itemImage.Height);
        // The frame is kept in Tag so that pictureBox_Disposed can dispose it together with the
        // background bitmap.
        pictureBox.Tag = item;
        this.toolTip.SetToolTip(pictureBox, item.ToString());

        pictureBox.Disposed += new EventHandler(pictureBox_Disposed);

        tbPage.Controls.Add(pictureBox);

        this.tabControl.TabPages.Add(tbPage);
    }

    /// <summary>
    /// Shows the value unchanged in a read-only, wrapping, multiline text box with both scroll
    /// bars.
    /// </summary>
    private void EnsureTabPageForString(string metaInfo, TabPage tbPage)
    {
        TextBox multilineTextBox = new TextBox();

        multilineTextBox.Dock = DockStyle.Fill;
        multilineTextBox.ReadOnly = true;
        multilineTextBox.TabIndex = 0;
        multilineTextBox.Multiline = true;
        multilineTextBox.ScrollBars = ScrollBars.Both;
        multilineTextBox.WordWrap = true;
        multilineTextBox.Text = metaInfo;

        tbPage.Controls.Add(multilineTextBox);

        this.tabControl.TabPages.Add(tbPage);
    }

    /// <summary>
    /// Assigns Text, not Rtf, so the value is shown as plain characters. The ICC, metadata and byte
    /// pages also use this method as their fallback.
    /// </summary>
    private void EnsureTabPageForRtf(string metaInfo, TabPage tbPage)
    {
        RichTextBox richTextBox = new RichTextBox();

        richTextBox.Dock = DockStyle.Fill;
        richTextBox.ReadOnly = true;
        richTextBox.TabIndex = 0;
        richTextBox.WordWrap = true;
        richTextBox.Text = metaInfo;

        tbPage.Controls.Add(richTextBox);

        this.tabControl.TabPages.Add(tbPage);
    }
    /// <summary>
    /// Assigns Rtf, so the value is parsed as rich text format. Text that is not valid RTF makes
    /// the RichTextBox throw an ArgumentException, which reaches the Load handler's catch.
    /// </summary>
    private void EnsureTabPageForRtf2(string metaInfo, TabPage tbPage)
    {
        RichTextBox richTextBox = new RichTextBox();

        richTextBox.Dock = DockStyle.Fill;
        richTextBox.ReadOnly = true;
        richTextBox.TabIndex = 0;
        richTextBox.WordWrap = true;
        richTextBox.Rtf = metaInfo;

        tbPage.Controls.Add(richTextBox);

        this.tabControl.TabPages.Add(tbPage);
    }
    #endregion

    private void ImageInfoForm_Closing(object sender, CancelEventArgs e)
    {
        try
        {
            // Bounds are captured while the window still exists. A failure is logged and does not
            // cancel the close.
            this.SaveFormSettings();
        }
        catch (Exception err)
        {
            this.GetLog().WriteException(this, err);
        }
    }

    private void ImageInfoForm_Closed(object sender, EventArgs e)
    {
        try
        {
            // Removes the designer grid's width subscriptions once the form has closed. Failures
            // are only logged.
            this.DetachColumnHandlers();
        }
        catch (Exception err)
        {
            this.GetLog().WriteException(this, err);
        }
    }

    /// <summary>
    /// Gets the log.
    /// </summary>
    /// <returns>
    /// The <see cref="ILog"/> instance for this instance.
    /// </returns>
    protected ILog GetLog()
    {
        // The log is fetched from the application's logging handler on first use and cached for
        // every handler's catch block.
        if (_log == null)
        {
            ILoggingHandler handler =
                AppBootstrap.GetInstance().LoggingHandler;

            _log = handler.GetLog(this.GetType());
        }
        return _log;
    }

    /// <summary>
    /// Gets the image information.
    /// </summary>
    /// <returns>
    /// The <see cref="ImageInfoDataSet"/> instance.
    /// </returns>
    internal ImageInfoDataSet GetImageInfoData()
    {
        // Returns the form's own data set, not a copy of it. Rows must be added before the form
        // loads, because LoadImageData reads them only once.
        return this.imageInfoDataSet;
    }
}
