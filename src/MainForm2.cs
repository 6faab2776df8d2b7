/*
 * Declares the options dialog's controls and builds them in InitializeComponent, which reads
 * almost every property from the form's resources. A general tab page holds the zoom, toolbar icon
 * size, recent file count and load-last-image controls, and a presentation tab page holds the
 * language combo. Accept and Cancel carry OK and Cancel results, and the Load, Closing, help and
 * accept events are wired to handlers in the partial class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

/// <summary>
/// Options dialog
/// </summary>
internal sealed partial class MainForm2 : Form
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;

    private ErrorProvider errorProvider;
    private Panel mainPanel;
    private TabControl tabControl;
    private TabPage generalTabPage;
    private HelpProvider helpProvider;
    private ToolTip toolTip;
    private ComboBox toolBarIconSizeComboBox;
    private Label maxFileNumberLabel;
    private NumericUpDown maxFileNumberUpDown;
    private Label zoomFactorLabel;
    private ComboBox zoomFactorComboBox;
    private Label toolBarIconSizeLabel;
    private CheckBox loadLastImageCheckBox;
    private Button helpButton;
    private Button cancelButton;
    private Button acceptButton;
    private TabPage presentationTabPage;
    private Label uiLanguageLabel;
    private ComboBox uiLanguageComboBox;

    /// <summary>
    /// Initializes a new instance of the options dialog.
    /// </summary>
    public MainForm2()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                // Releases the components registered with this container, such as the tool tip.
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
        this.components = new Container();
        ResourceManager resources = new ResourceManager(typeof(MainForm2));
        this.errorProvider = new ErrorProvider();
        this.mainPanel = new Panel();
        this.tabControl = new TabControl();
        this.generalTabPage = new TabPage();
        this.loadLastImageCheckBox = new CheckBox();
        this.toolBarIconSizeLabel = new Label();
        this.zoomFactorComboBox = new ComboBox();
        this.zoomFactorLabel = new Label();
        this.maxFileNumberUpDown = new NumericUpDown();
        this.maxFileNumberLabel = new Label();
        this.toolBarIconSizeComboBox = new ComboBox();
        this.presentationTabPage = new TabPage();
        this.uiLanguageComboBox = new ComboBox();
        this.uiLanguageLabel = new Label();
        this.helpButton = new Button();
        this.cancelButton = new Button();
        this.acceptButton = new Button();
        this.helpProvider = new HelpProvider();
        this.toolTip = new ToolTip(this.components);
        this.mainPanel.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.generalTabPage.SuspendLayout();
        ((ISupportInitialize)(this.maxFileNumberUpDown)).BeginInit();
        this.presentationTabPage.SuspendLayout();
        this.SuspendLayout();
        // 
        // errorProvider
        // 
        this.errorProvider.ContainerControl = this;
        this.errorProvider.Icon = ((Icon)(resources.GetObject(StringTable.LookupString(-1936616371))));
        // 
        // mainPanel
        // 
        this.mainPanel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936462606));
        this.mainPanel.AccessibleName = resources.GetString(StringTable.LookupString(-1936462695));
        this.mainPanel.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936462523))));
        this.mainPanel.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936462503))));
        this.mainPanel.AutoScrollMargin = ((Size)(resources.GetObject(StringTable.LookupString(-1936462471))));
        this.mainPanel.AutoScrollMinSize = ((Size)(resources.GetObject(StringTable.LookupString(-1936462557))));
        this.mainPanel.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936462390))));
        this.mainPanel.Controls.Add(this.tabControl);
        this.mainPanel.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936462345))));
        this.mainPanel.DockPadding.All = 8;
        this.mainPanel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936462451))));
        this.errorProvider.SetError(this.mainPanel, resources.GetString(StringTable.LookupString(-1936462418)));
        this.mainPanel.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936463291))));
        this.helpProvider.SetHelpKeyword(this.mainPanel, resources.GetString(StringTable.LookupString(-1936463269)));
        this.helpProvider.SetHelpNavigator(this.mainPanel, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936463240)))));
        this.helpProvider.SetHelpString(this.mainPanel, resources.GetString(StringTable.LookupString(-1936463321)));
        this.errorProvider.SetIconAlignment(this.mainPanel, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936463161)))));
        this.errorProvider.SetIconPadding(this.mainPanel, ((int)(resources.GetObject(StringTable.LookupString(-1936463134)))));
        this.mainPanel.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936463229))));
        this.mainPanel.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936463196))));
        this.mainPanel.Name = StringTable.LookupString(-1936463034);
        this.mainPanel.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936463021))));
        this.helpProvider.SetShowHelp(this.mainPanel, ((bool)(resources.GetObject(StringTable.LookupString(-1936462992)))));
        this.mainPanel.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936463086))));
        this.mainPanel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936463064))));
        this.mainPanel.Text = resources.GetString(StringTable.LookupString(-1936462902));
        this.toolTip.SetToolTip(this.mainPanel, resources.GetString(StringTable.LookupString(-1936462880)));
        this.mainPanel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936462971))));
        // 
        // tabControl
        // 
        this.tabControl.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936462938));
        this.tabControl.AccessibleName = resources.GetString(StringTable.LookupString(-1936463786));
        this.tabControl.Alignment = ((TabAlignment)(resources.GetObject(StringTable.LookupString(-1936463745))));
        this.tabControl.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936463845))));
        this.tabControl.Appearance = ((TabAppearance)(resources.GetObject(StringTable.LookupString(-1936463816))));
        this.tabControl.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936463643))));
        this.tabControl.Controls.Add(this.generalTabPage);
        this.tabControl.Controls.Add(this.presentationTabPage);
        this.tabControl.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936463733))));
        this.tabControl.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936463702))));
        this.errorProvider.SetError(this.tabControl, resources.GetString(StringTable.LookupString(-1936463544)));
        this.tabControl.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936463512))));
        this.helpProvider.SetHelpKeyword(this.tabControl, resources.GetString(StringTable.LookupString(-1936463605)));
        this.helpProvider.SetHelpNavigator(this.tabControl, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936463563)))));
        this.helpProvider.SetHelpString(this.tabControl, resources.GetString(StringTable.LookupString(-1936463395)));
        this.errorProvider.SetIconAlignment(this.tabControl, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936463482)))));
        this.errorProvider.SetIconPadding(this.tabControl, ((int)(resources.GetObject(StringTable.LookupString(-1936463442)))));
        this.tabControl.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936464312))));
        this.tabControl.ItemSize = ((Size)(resources.GetObject(StringTable.LookupString(-1936464266))));
        this.tabControl.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936464363))));
        this.tabControl.Name = StringTable.LookupString(-1936464336);
        this.tabControl.Padding = ((Point)(resources.GetObject(StringTable.LookupString(-1936464170))));
        this.tabControl.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936464140))));
        this.tabControl.SelectedIndex = 0;
        this.helpProvider.SetShowHelp(this.tabControl, ((bool)(resources.GetObject(StringTable.LookupString(-1936464226)))));
        this.tabControl.ShowToolTips = ((bool)(resources.GetObject(StringTable.LookupString(-1936464195))));
        this.tabControl.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936464028))));
        this.tabControl.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936464121))));
        this.tabControl.Text = resources.GetString(StringTable.LookupString(-1936464094));
        this.toolTip.SetToolTip(this.tabControl, resources.GetString(StringTable.LookupString(-1936463931)));
        this.tabControl.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936463901))));
        // 
        // generalTabPage
        // 
        this.generalTabPage.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936359858));
        this.generalTabPage.AccessibleName = resources.GetString(StringTable.LookupString(-1936359821));
        this.generalTabPage.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936359907))));
        this.generalTabPage.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936359873))));
        this.generalTabPage.AutoScrollMargin = ((Size)(resources.GetObject(StringTable.LookupString(-1936359715))));
        this.generalTabPage.AutoScrollMinSize = ((Size)(resources.GetObject(StringTable.LookupString(-1936359803))));
        this.generalTabPage.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936359766))));
        this.generalTabPage.Controls.Add(this.loadLastImageCheckBox);
        this.generalTabPage.Controls.Add(this.toolBarIconSizeLabel);
        this.generalTabPage.Controls.Add(this.zoomFactorComboBox);
        this.generalTabPage.Controls.Add(this.zoomFactorLabel);
        this.generalTabPage.Controls.Add(this.maxFileNumberUpDown);
        this.generalTabPage.Controls.Add(this.maxFileNumberLabel);
        this.generalTabPage.Controls.Add(this.toolBarIconSizeComboBox);
        this.generalTabPage.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936359595))));
        this.generalTabPage.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936359575))));
        this.errorProvider.SetError(this.generalTabPage, resources.GetString(StringTable.LookupString(-1936359672)));
        this.generalTabPage.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936359635))));
        this.helpProvider.SetHelpKeyword(this.generalTabPage, resources.GetString(StringTable.LookupString(-1936359487)));
        this.helpProvider.SetHelpNavigator(this.generalTabPage, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936359444)))));
        this.helpProvider.SetHelpString(this.generalTabPage, resources.GetString(StringTable.LookupString(-1936359543)));
        this.errorProvider.SetIconAlignment(this.generalTabPage, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936359497)))));
        this.errorProvider.SetIconPadding(this.generalTabPage, ((int)(resources.GetObject(StringTable.LookupString(-1936360368)))));
        this.generalTabPage.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936360321))));
        this.generalTabPage.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936360419))));
        this.generalTabPage.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936360388))));
        this.generalTabPage.Name = StringTable.LookupString(-1936360228);
        this.generalTabPage.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936360201))));
        this.helpProvider.SetShowHelp(this.generalTabPage, ((bool)(resources.GetObject(StringTable.LookupString(-1936360302)))));
        this.generalTabPage.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936360270))));
        this.generalTabPage.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936360106))));
        this.generalTabPage.Text = resources.GetString(StringTable.LookupString(-1936360074));
        this.toolTip.SetToolTip(this.generalTabPage, resources.GetString(StringTable.LookupString(-1936360182)));
        this.generalTabPage.ToolTipText = resources.GetString(StringTable.LookupString(-1936360147));
        this.generalTabPage.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936359992))));
        // 
        // loadLastImageCheckBox
        // 
        this.loadLastImageCheckBox.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936359957));
        this.loadLastImageCheckBox.AccessibleName = resources.GetString(StringTable.LookupString(-1936360037));
        this.loadLastImageCheckBox.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936360896))));
        this.loadLastImageCheckBox.Appearance = ((Appearance)(resources.GetObject(StringTable.LookupString(-1936360863))));
        this.loadLastImageCheckBox.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936360950))));
        this.loadLastImageCheckBox.CheckAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936360912))));
        this.loadLastImageCheckBox.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936360739))));
        this.loadLastImageCheckBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936360708))));
        this.errorProvider.SetError(this.loadLastImageCheckBox, resources.GetString(StringTable.LookupString(-1936360806)));
        this.loadLastImageCheckBox.FlatStyle = ((FlatStyle)(resources.GetObject(StringTable.LookupString(-1936360774))));
        this.loadLastImageCheckBox.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936360602))));
        this.helpProvider.SetHelpKeyword(this.loadLastImageCheckBox, resources.GetString(StringTable.LookupString(-1936360583)));
        this.helpProvider.SetHelpNavigator(this.loadLastImageCheckBox, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936360669)))));
        this.helpProvider.SetHelpString(this.loadLastImageCheckBox, resources.GetString(StringTable.LookupString(-1936360501)));
        this.errorProvider.SetIconAlignment(this.loadLastImageCheckBox, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936360460)))));
        this.errorProvider.SetIconPadding(this.loadLastImageCheckBox, ((int)(resources.GetObject(StringTable.LookupString(-1936360548)))));
        this.loadLastImageCheckBox.Image = ((Image)(resources.GetObject(StringTable.LookupString(-1936361402))));
        this.loadLastImageCheckBox.ImageAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936361370))));
        this.loadLastImageCheckBox.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936361469))));
        this.loadLastImageCheckBox.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936361428))));
        this.loadLastImageCheckBox.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936361270))));
        this.loadLastImageCheckBox.Name = StringTable.LookupString(-1936361239);
        this.loadLastImageCheckBox.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936361329))));
        this.helpProvider.SetShowHelp(this.loadLastImageCheckBox, ((bool)(resources.GetObject(StringTable.LookupString(-1936361303)))));
        this.loadLastImageCheckBox.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936361132))));
        this.loadLastImageCheckBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936361097))));
        this.loadLastImageCheckBox.Text = resources.GetString(StringTable.LookupString(-1936361198));
        this.loadLastImageCheckBox.TextAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936361163))));
        this.toolTip.SetToolTip(this.loadLastImageCheckBox, resources.GetString(StringTable.LookupString(-1936361007)));
        this.loadLastImageCheckBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936360961))));
        // 
        // toolBarIconSizeLabel
        // 
        this.toolBarIconSizeLabel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936387345));
        this.toolBarIconSizeLabel.AccessibleName = resources.GetString(StringTable.LookupString(-1936387439));
        this.toolBarIconSizeLabel.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936387400))));
        this.toolBarIconSizeLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936387237))));
        this.toolBarIconSizeLabel.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936387208))));
        this.toolBarIconSizeLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936387299))));
        this.errorProvider.SetError(this.toolBarIconSizeLabel, resources.GetString(StringTable.LookupString(-1936387267)));
        this.toolBarIconSizeLabel.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936387105))));
        this.helpProvider.SetHelpKeyword(this.toolBarIconSizeLabel, resources.GetString(StringTable.LookupString(-1936387088)));
        this.helpProvider.SetHelpNavigator(this.toolBarIconSizeLabel, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936387172)))));
        this.helpProvider.SetHelpString(this.toolBarIconSizeLabel, resources.GetString(StringTable.LookupString(-1936388026)));
        this.errorProvider.SetIconAlignment(this.toolBarIconSizeLabel, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936387995)))));
        this.errorProvider.SetIconPadding(this.toolBarIconSizeLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936388081)))));
        this.toolBarIconSizeLabel.Image = ((Image)(resources.GetObject(StringTable.LookupString(-1936388053))));
        this.toolBarIconSizeLabel.ImageAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936387891))));
        this.toolBarIconSizeLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936387864))));
        this.toolBarIconSizeLabel.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936387945))));
        this.toolBarIconSizeLabel.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936387913))));
        this.toolBarIconSizeLabel.Name = StringTable.LookupString(-1936387756);
        this.toolBarIconSizeLabel.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936387732))));
        this.helpProvider.SetShowHelp(this.toolBarIconSizeLabel, ((bool)(resources.GetObject(StringTable.LookupString(-1936387832)))));
        this.toolBarIconSizeLabel.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936387799))));
        this.toolBarIconSizeLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936387638))));
        this.toolBarIconSizeLabel.Text = resources.GetString(StringTable.LookupString(-1936387605));
        this.toolBarIconSizeLabel.TextAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936387700))));
        this.toolTip.SetToolTip(this.toolBarIconSizeLabel, resources.GetString(StringTable.LookupString(-1936387670)));
        this.toolBarIconSizeLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936388534))));
        // 
        // zoomFactorComboBox
        // 
        this.zoomFactorComboBox.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936361059));
        this.zoomFactorComboBox.AccessibleName = resources.GetString(StringTable.LookupString(-1936361910));
        this.zoomFactorComboBox.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936361872))));
        this.zoomFactorComboBox.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936361954))));
        this.zoomFactorComboBox.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936361787))));
        this.zoomFactorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.zoomFactorComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936361755))));
        this.errorProvider.SetError(this.zoomFactorComboBox, resources.GetString(StringTable.LookupString(-1936361856)));
        this.zoomFactorComboBox.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936361823))));
        this.helpProvider.SetHelpKeyword(this.zoomFactorComboBox, resources.GetString(StringTable.LookupString(-1936361663)));
        this.helpProvider.SetHelpNavigator(this.zoomFactorComboBox, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936361624)))));
        this.helpProvider.SetHelpString(this.zoomFactorComboBox, resources.GetString(StringTable.LookupString(-1936361711)));
        this.errorProvider.SetIconAlignment(this.zoomFactorComboBox, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936361669)))));
        this.errorProvider.SetIconPadding(this.zoomFactorComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936361504)))));
        this.zoomFactorComboBox.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936361589))));
        this.zoomFactorComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936361546))));
        this.zoomFactorComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936362404))));
        this.zoomFactorComboBox.Items.AddRange(new object[] {
            resources.GetString(StringTable.LookupString(-1936362490)),
            resources.GetString(StringTable.LookupString(-1936362457)),
            resources.GetString(StringTable.LookupString(-1936362299)),
            resources.GetString(StringTable.LookupString(-1936362269)),
            resources.GetString(StringTable.LookupString(-1936362367)),
            resources.GetString(StringTable.LookupString(-1936362321)),
            resources.GetString(StringTable.LookupString(-1936362163)),
            resources.GetString(StringTable.LookupString(-1936362133))});
        this.zoomFactorComboBox.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936362231))));
        this.zoomFactorComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936362187))));
        this.zoomFactorComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936362023))));
        this.zoomFactorComboBox.Name = StringTable.LookupString(-1936362110);
        this.zoomFactorComboBox.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936362087))));
        this.helpProvider.SetShowHelp(this.zoomFactorComboBox, ((bool)(resources.GetObject(StringTable.LookupString(-1936362944)))));
        this.zoomFactorComboBox.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936362900))));
        this.zoomFactorComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936362996))));
        this.zoomFactorComboBox.Text = resources.GetString(StringTable.LookupString(-1936362968));
        this.toolTip.SetToolTip(this.zoomFactorComboBox, resources.GetString(StringTable.LookupString(-1936362808)));
        this.zoomFactorComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936362761))));
        // 
        // zoomFactorLabel
        // 
        this.zoomFactorLabel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936362862));
        this.zoomFactorLabel.AccessibleName = resources.GetString(StringTable.LookupString(-1936362687));
        this.zoomFactorLabel.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936362635))));
        this.zoomFactorLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936362735))));
        this.zoomFactorLabel.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936362693))));
        this.zoomFactorLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936362535))));
        this.errorProvider.SetError(this.zoomFactorLabel, resources.GetString(StringTable.LookupString(-1936362622)));
        this.zoomFactorLabel.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936362591))));
        this.helpProvider.SetHelpKeyword(this.zoomFactorLabel, resources.GetString(StringTable.LookupString(-1936363441)));
        this.helpProvider.SetHelpNavigator(this.zoomFactorLabel, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936363404)))));
        this.helpProvider.SetHelpString(this.zoomFactorLabel, resources.GetString(StringTable.LookupString(-1936363493)));
        this.errorProvider.SetIconAlignment(this.zoomFactorLabel, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936363325)))));
        this.errorProvider.SetIconPadding(this.zoomFactorLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936363274)))));
        this.zoomFactorLabel.Image = ((Image)(resources.GetObject(StringTable.LookupString(-1936363361))));
        this.zoomFactorLabel.ImageAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936363334))));
        this.zoomFactorLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936363166))));
        this.zoomFactorLabel.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936363254))));
        this.zoomFactorLabel.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936363209))));
        this.zoomFactorLabel.Name = StringTable.LookupString(-1936363055);
        this.zoomFactorLabel.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936363022))));
        this.helpProvider.SetShowHelp(this.zoomFactorLabel, ((bool)(resources.GetObject(StringTable.LookupString(-1936363109)))));
        this.zoomFactorLabel.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936363963))));
        this.zoomFactorLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936363933))));
        this.zoomFactorLabel.Text = resources.GetString(StringTable.LookupString(-1936364019));
        this.zoomFactorLabel.TextAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936363989))));
        this.toolTip.SetToolTip(this.zoomFactorLabel, resources.GetString(StringTable.LookupString(-1936363822)));
        this.zoomFactorLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936363777))));
        // 
        // maxFileNumberUpDown
        // 
        this.maxFileNumberUpDown.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936363880));
        this.maxFileNumberUpDown.AccessibleName = resources.GetString(StringTable.LookupString(-1936363681));
        this.maxFileNumberUpDown.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936363765))));
        this.maxFileNumberUpDown.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936363713))));
        this.maxFileNumberUpDown.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936363547))));
        this.errorProvider.SetError(this.maxFileNumberUpDown, resources.GetString(StringTable.LookupString(-1936363626)));
        this.maxFileNumberUpDown.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936363587))));
        this.helpProvider.SetHelpKeyword(this.maxFileNumberUpDown, resources.GetString(StringTable.LookupString(-1936364445)));
        this.helpProvider.SetHelpNavigator(this.maxFileNumberUpDown, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936364528)))));
        this.helpProvider.SetHelpString(this.maxFileNumberUpDown, resources.GetString(StringTable.LookupString(-1936364337)));
        this.errorProvider.SetIconAlignment(this.maxFileNumberUpDown, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936364289)))));
        this.errorProvider.SetIconPadding(this.maxFileNumberUpDown, ((int)(resources.GetObject(StringTable.LookupString(-1936364374)))));
        this.maxFileNumberUpDown.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936364197))));
        this.maxFileNumberUpDown.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936364276))));
        this.maxFileNumberUpDown.Name = StringTable.LookupString(-1936364226);
        this.maxFileNumberUpDown.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936364069))));
        this.helpProvider.SetShowHelp(this.maxFileNumberUpDown, ((bool)(resources.GetObject(StringTable.LookupString(-1936364152)))));
        this.maxFileNumberUpDown.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936364102))));
        this.maxFileNumberUpDown.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936364960))));
        this.maxFileNumberUpDown.TextAlign = ((HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936365038))));
        this.maxFileNumberUpDown.ThousandsSeparator = ((bool)(resources.GetObject(StringTable.LookupString(-1936364859))));
        this.toolTip.SetToolTip(this.maxFileNumberUpDown, resources.GetString(StringTable.LookupString(-1936364803)));
        this.maxFileNumberUpDown.UpDownAlign = ((LeftRightAlignment)(resources.GetObject(StringTable.LookupString(-1936364882))));
        this.maxFileNumberUpDown.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936364705))));
        // 
        // maxFileNumberLabel
        // 
        this.maxFileNumberLabel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936364800));
        this.maxFileNumberLabel.AccessibleName = resources.GetString(StringTable.LookupString(-1936364748));
        this.maxFileNumberLabel.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936364591))));
        this.maxFileNumberLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936364558))));
        this.maxFileNumberLabel.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936364651))));
        this.maxFileNumberLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936364632))));
        this.errorProvider.SetError(this.maxFileNumberLabel, resources.GetString(StringTable.LookupString(-1936365494)));
        this.maxFileNumberLabel.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936365458))));
        this.helpProvider.SetHelpKeyword(this.maxFileNumberLabel, resources.GetString(StringTable.LookupString(-1936365563)));
        this.helpProvider.SetHelpNavigator(this.maxFileNumberLabel, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936365533)))));
        this.helpProvider.SetHelpString(this.maxFileNumberLabel, resources.GetString(StringTable.LookupString(-1936365361)));
        this.errorProvider.SetIconAlignment(this.maxFileNumberLabel, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936365332)))));
        this.errorProvider.SetIconPadding(this.maxFileNumberLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936365432)))));
        this.maxFileNumberLabel.Image = ((Image)(resources.GetObject(StringTable.LookupString(-1936365386))));
        this.maxFileNumberLabel.ImageAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936365238))));
        this.maxFileNumberLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936365205))));
        this.maxFileNumberLabel.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936365304))));
        this.maxFileNumberLabel.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936365270))));
        this.maxFileNumberLabel.Name = StringTable.LookupString(-1936365107);
        this.maxFileNumberLabel.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936365081))));
        this.helpProvider.SetShowHelp(this.maxFileNumberLabel, ((bool)(resources.GetObject(StringTable.LookupString(-1936365179)))));
        this.maxFileNumberLabel.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936365148))));
        this.maxFileNumberLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936365125))));
        this.maxFileNumberLabel.Text = resources.GetString(StringTable.LookupString(-1936365990));
        this.maxFileNumberLabel.TextAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936365967))));
        this.toolTip.SetToolTip(this.maxFileNumberLabel, resources.GetString(StringTable.LookupString(-1936366063)));
        this.maxFileNumberLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936366029))));
        // 
        // toolBarIconSizeComboBox
        // 
        this.toolBarIconSizeComboBox.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936365867));
        this.toolBarIconSizeComboBox.AccessibleName = resources.GetString(StringTable.LookupString(-1936365948));
        this.toolBarIconSizeComboBox.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936365908))));
        this.toolBarIconSizeComboBox.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936365748))));
        this.toolBarIconSizeComboBox.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936365707))));
        this.toolBarIconSizeComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936365801))));
        this.errorProvider.SetError(this.toolBarIconSizeComboBox, resources.GetString(StringTable.LookupString(-1936365772)));
        this.toolBarIconSizeComboBox.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936365609))));
        this.helpProvider.SetHelpKeyword(this.toolBarIconSizeComboBox, resources.GetString(StringTable.LookupString(-1936365591)));
        this.helpProvider.SetHelpNavigator(this.toolBarIconSizeComboBox, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936365678)))));
        this.helpProvider.SetHelpString(this.toolBarIconSizeComboBox, resources.GetString(StringTable.LookupString(-1936365635)));
        this.errorProvider.SetIconAlignment(this.toolBarIconSizeComboBox, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936366503)))));
        this.errorProvider.SetIconPadding(this.toolBarIconSizeComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936366592)))));
        this.toolBarIconSizeComboBox.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936366547))));
        this.toolBarIconSizeComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936366390))));
        this.toolBarIconSizeComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936366350))));
        this.toolBarIconSizeComboBox.Items.AddRange(new object[] {
            resources.GetString(StringTable.LookupString(-1936366434)),
            resources.GetString(StringTable.LookupString(-1936366415))});
        this.toolBarIconSizeComboBox.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936366255))));
        this.toolBarIconSizeComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936366209))));
        this.toolBarIconSizeComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936366299))));
        this.toolBarIconSizeComboBox.Name = StringTable.LookupString(-1936366144);
        this.toolBarIconSizeComboBox.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936366119))));
        this.helpProvider.SetShowHelp(this.toolBarIconSizeComboBox, ((bool)(resources.GetObject(StringTable.LookupString(-1936366206)))));
        this.toolBarIconSizeComboBox.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936366176))));
        this.toolBarIconSizeComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936367038))));
        this.toolBarIconSizeComboBox.Text = resources.GetString(StringTable.LookupString(-1936367008));
        this.toolTip.SetToolTip(this.toolBarIconSizeComboBox, resources.GetString(StringTable.LookupString(-1936367102)));
        this.toolBarIconSizeComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936367069))));
        // 
        // presentationTabPage
        // 
        this.presentationTabPage.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936366912));
        this.presentationTabPage.AccessibleName = resources.GetString(StringTable.LookupString(-1936366862));
        this.presentationTabPage.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936366947))));
        this.presentationTabPage.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936366916))));
        this.presentationTabPage.AutoScrollMargin = ((Size)(resources.GetObject(StringTable.LookupString(-1936366757))));
        this.presentationTabPage.AutoScrollMinSize = ((Size)(resources.GetObject(StringTable.LookupString(-1936366848))));
        this.presentationTabPage.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936366794))));
        this.presentationTabPage.Controls.Add(this.uiLanguageComboBox);
        this.presentationTabPage.Controls.Add(this.uiLanguageLabel);
        this.presentationTabPage.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936366626))));
        this.presentationTabPage.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936366605))));
        this.errorProvider.SetError(this.presentationTabPage, resources.GetString(StringTable.LookupString(-1936366701)));
        this.presentationTabPage.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936366667))));
        this.helpProvider.SetHelpKeyword(this.presentationTabPage, resources.GetString(StringTable.LookupString(-1936367530)));
        this.helpProvider.SetHelpNavigator(this.presentationTabPage, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936367502)))));
        this.helpProvider.SetHelpString(this.presentationTabPage, resources.GetString(StringTable.LookupString(-1936367588)));
        this.errorProvider.SetIconAlignment(this.presentationTabPage, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936367557)))));
        this.errorProvider.SetIconPadding(this.presentationTabPage, ((int)(resources.GetObject(StringTable.LookupString(-1936367387)))));
        this.presentationTabPage.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936367487))));
        this.presentationTabPage.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936367444))));
        this.presentationTabPage.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936367284))));
        this.presentationTabPage.Name = StringTable.LookupString(-1936367251);
        this.presentationTabPage.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936367355))));
        this.helpProvider.SetShowHelp(this.presentationTabPage, ((bool)(resources.GetObject(StringTable.LookupString(-1936367327)))));
        this.presentationTabPage.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936367154))));
        this.presentationTabPage.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936367133))));
        this.presentationTabPage.Text = resources.GetString(StringTable.LookupString(-1936367232));
        this.toolTip.SetToolTip(this.presentationTabPage, resources.GetString(StringTable.LookupString(-1936367195)));
        this.presentationTabPage.ToolTipText = resources.GetString(StringTable.LookupString(-1936351675));
        this.presentationTabPage.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936351647))));
        // 
        // uiLanguageComboBox
        // 
        this.uiLanguageComboBox.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936351743));
        this.uiLanguageComboBox.AccessibleName = resources.GetString(StringTable.LookupString(-1936351696));
        this.uiLanguageComboBox.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936351528))));
        this.uiLanguageComboBox.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936351496))));
        this.uiLanguageComboBox.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936351583))));
        this.uiLanguageComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936351421))));
        this.errorProvider.SetError(this.uiLanguageComboBox, resources.GetString(StringTable.LookupString(-1936351392)));
        this.uiLanguageComboBox.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936351485))));
        this.helpProvider.SetHelpKeyword(this.uiLanguageComboBox, resources.GetString(StringTable.LookupString(-1936351451)));
        this.helpProvider.SetHelpNavigator(this.uiLanguageComboBox, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936351282)))));
        this.helpProvider.SetHelpString(this.uiLanguageComboBox, resources.GetString(StringTable.LookupString(-1936351255)));
        this.errorProvider.SetIconAlignment(this.uiLanguageComboBox, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936351339)))));
        this.errorProvider.SetIconPadding(this.uiLanguageComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936351300)))));
        this.uiLanguageComboBox.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936352167))));
        this.uiLanguageComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936352250))));
        this.uiLanguageComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936352210))));
        this.uiLanguageComboBox.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936352054))));
        this.uiLanguageComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936352024))));
        this.uiLanguageComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936352098))));
        this.uiLanguageComboBox.Name = StringTable.LookupString(-1936352067);
        this.uiLanguageComboBox.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936351918))));
        this.helpProvider.SetShowHelp(this.uiLanguageComboBox, ((bool)(resources.GetObject(StringTable.LookupString(-1936351873)))));
        this.uiLanguageComboBox.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936351971))));
        this.uiLanguageComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936351937))));
        this.uiLanguageComboBox.Text = resources.GetString(StringTable.LookupString(-1936351779));
        this.toolTip.SetToolTip(this.uiLanguageComboBox, resources.GetString(StringTable.LookupString(-1936351745)));
        this.uiLanguageComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936351844))));
        // 
        // uiLanguageLabel
        // 
        this.uiLanguageLabel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936351811));
        this.uiLanguageLabel.AccessibleName = resources.GetString(StringTable.LookupString(-1936352671));
        this.uiLanguageLabel.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936352758))));
        this.uiLanguageLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936352721))));
        this.uiLanguageLabel.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936352562))));
        this.uiLanguageLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936352539))));
        this.errorProvider.SetError(this.uiLanguageLabel, resources.GetString(StringTable.LookupString(-1936352633)));
        this.uiLanguageLabel.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936352613))));
        this.helpProvider.SetHelpKeyword(this.uiLanguageLabel, resources.GetString(StringTable.LookupString(-1936352578)));
        this.helpProvider.SetHelpNavigator(this.uiLanguageLabel, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936352420)))));
        this.helpProvider.SetHelpString(this.uiLanguageLabel, resources.GetString(StringTable.LookupString(-1936352392)));
        this.errorProvider.SetIconAlignment(this.uiLanguageLabel, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936352487)))));
        this.errorProvider.SetIconPadding(this.uiLanguageLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936352315)))));
        this.uiLanguageLabel.Image = ((Image)(resources.GetObject(StringTable.LookupString(-1936352285))));
        this.uiLanguageLabel.ImageAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936352377))));
        this.uiLanguageLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936352348))));
        this.uiLanguageLabel.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936353211))));
        this.uiLanguageLabel.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936353177))));
        this.uiLanguageLabel.Name = StringTable.LookupString(-1936353274);
        this.uiLanguageLabel.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936353264))));
        this.helpProvider.SetShowHelp(this.uiLanguageLabel, ((bool)(resources.GetObject(StringTable.LookupString(-1936353218)))));
        this.uiLanguageLabel.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936353071))));
        this.uiLanguageLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936353036))));
        this.uiLanguageLabel.Text = resources.GetString(StringTable.LookupString(-1936353129));
        this.uiLanguageLabel.TextAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936353110))));
        this.toolTip.SetToolTip(this.uiLanguageLabel, resources.GetString(StringTable.LookupString(-1936352950)));
        this.uiLanguageLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936352916))));
        // 
        // helpButton
        // 
        this.helpButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936614188));
        this.helpButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936614147));
        this.helpButton.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936614245))));
        this.helpButton.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936614223))));
        this.helpButton.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936614052))));
        this.helpButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936614028))));
        this.errorProvider.SetError(this.helpButton, resources.GetString(StringTable.LookupString(-1936614133)));
        this.helpButton.FlatStyle = ((FlatStyle)(resources.GetObject(StringTable.LookupString(-1936614112))));
        this.helpButton.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936613947))));
        this.helpProvider.SetHelpKeyword(this.helpButton, resources.GetString(StringTable.LookupString(-1936613923)));
        this.helpProvider.SetHelpNavigator(this.helpButton, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936613892)))));
        this.helpProvider.SetHelpString(this.helpButton, resources.GetString(StringTable.LookupString(-1936613987)));
        this.errorProvider.SetIconAlignment(this.helpButton, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936613953)))));
        this.errorProvider.SetIconPadding(this.helpButton, ((int)(resources.GetObject(StringTable.LookupString(-1936614820)))));
        this.helpButton.Image = ((Image)(resources.GetObject(StringTable.LookupString(-1936614785))));
        this.helpButton.ImageAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936614892))));
        this.helpButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936614858))));
        this.helpButton.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936614712))));
        this.helpButton.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936614673))));
        this.helpButton.Name = StringTable.LookupString(-1936614781);
        this.helpButton.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936614754))));
        this.helpProvider.SetShowHelp(this.helpButton, ((bool)(resources.GetObject(StringTable.LookupString(-1936614735)))));
        this.helpButton.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936614571))));
        this.helpButton.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936614547))));
        this.helpButton.Text = resources.GetString(StringTable.LookupString(-1936614655));
        this.helpButton.TextAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936614631))));
        this.toolTip.SetToolTip(this.helpButton, resources.GetString(StringTable.LookupString(-1936614598)));
        this.helpButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936614447))));
        this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
        // 
        // cancelButton
        // 
        this.cancelButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936614412));
        this.cancelButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936614501));
        this.cancelButton.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936615353))));
        this.cancelButton.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936615333))));
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936615420))));
        this.cancelButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936615398))));
        this.errorProvider.SetError(this.cancelButton, resources.GetString(StringTable.LookupString(-1936615361)));
        this.cancelButton.FlatStyle = ((FlatStyle)(resources.GetObject(StringTable.LookupString(-1936615214))));
        this.cancelButton.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936615179))));
        this.helpProvider.SetHelpKeyword(this.cancelButton, resources.GetString(StringTable.LookupString(-1936615285)));
        this.helpProvider.SetHelpNavigator(this.cancelButton, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936615256)))));
        this.helpProvider.SetHelpString(this.cancelButton, resources.GetString(StringTable.LookupString(-1936615081)));
        this.errorProvider.SetIconAlignment(this.cancelButton, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936615049)))));
        this.errorProvider.SetIconPadding(this.cancelButton, ((int)(resources.GetObject(StringTable.LookupString(-1936615150)))));
        this.cancelButton.Image = ((Image)(resources.GetObject(StringTable.LookupString(-1936615117))));
        this.cancelButton.ImageAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936614954))));
        this.cancelButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936614922))));
        this.cancelButton.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936615018))));
        this.cancelButton.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936614997))));
        this.cancelButton.Name = StringTable.LookupString(-1936615859);
        this.cancelButton.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936615834))));
        this.helpProvider.SetShowHelp(this.cancelButton, ((bool)(resources.GetObject(StringTable.LookupString(-1936615929)))));
        this.cancelButton.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936615911))));
        this.cancelButton.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936615873))));
        this.cancelButton.Text = resources.GetString(StringTable.LookupString(-1936615727));
        this.cancelButton.TextAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936615689))));
        this.toolTip.SetToolTip(this.cancelButton, resources.GetString(StringTable.LookupString(-1936615786)));
        this.cancelButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936615765))));
        // 
        // acceptButton
        // 
        this.acceptButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936648212));
        this.acceptButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936648297));
        this.acceptButton.Anchor = ((AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936648265))));
        this.acceptButton.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936649137))));
        this.acceptButton.DialogResult = DialogResult.OK;
        this.acceptButton.Dock = ((DockStyle)(resources.GetObject(StringTable.LookupString(-1936649108))));
        this.acceptButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936649210))));
        this.errorProvider.SetError(this.acceptButton, resources.GetString(StringTable.LookupString(-1936615604)));
        this.acceptButton.FlatStyle = ((FlatStyle)(resources.GetObject(StringTable.LookupString(-1936649185))));
        this.acceptButton.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936649166))));
        this.helpProvider.SetHelpKeyword(this.acceptButton, resources.GetString(StringTable.LookupString(-1936615577)));
        this.helpProvider.SetHelpNavigator(this.acceptButton, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936615560)))));
        this.helpProvider.SetHelpString(this.acceptButton, resources.GetString(StringTable.LookupString(-1936615653)));
        this.errorProvider.SetIconAlignment(this.acceptButton, ((ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936615617)))));
        this.errorProvider.SetIconPadding(this.acceptButton, ((int)(resources.GetObject(StringTable.LookupString(-1936615458)))));
        this.acceptButton.Image = ((Image)(resources.GetObject(StringTable.LookupString(-1936649012))));
        this.acceptButton.ImageAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936648985))));
        this.acceptButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936648965))));
        this.acceptButton.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936649057))));
        this.acceptButton.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936649036))));
        this.acceptButton.Name = StringTable.LookupString(-1936648886);
        this.acceptButton.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936648869))));
        this.helpProvider.SetShowHelp(this.acceptButton, ((bool)(resources.GetObject(StringTable.LookupString(-1936615437)))));
        this.acceptButton.Size = ((Size)(resources.GetObject(StringTable.LookupString(-1936648836))));
        this.acceptButton.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936648938))));
        this.acceptButton.Text = resources.GetString(StringTable.LookupString(-1936648916));
        this.acceptButton.TextAlign = ((ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936648762))));
        this.toolTip.SetToolTip(this.acceptButton, resources.GetString(StringTable.LookupString(-1936615543)));
        this.acceptButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936648739))));
        this.acceptButton.Click += new System.EventHandler(this.acceptButton_Click);
        // 
        // helpProvider
        // 
        this.helpProvider.HelpNamespace = resources.GetString(StringTable.LookupString(-1936615506));
        // 
        // MainForm2
        // 
        this.AcceptButton = this.acceptButton;
        this.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936630193));
        this.AccessibleName = resources.GetString(StringTable.LookupString(-1936630163));
        this.AutoScaleBaseSize = ((Size)(resources.GetObject(StringTable.LookupString(-1936630272))));
        this.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936630238))));
        this.AutoScrollMargin = ((Size)(resources.GetObject(StringTable.LookupString(-1936630211))));
        this.AutoScrollMinSize = ((Size)(resources.GetObject(StringTable.LookupString(-1936630050))));
        this.BackgroundImage = ((Image)(resources.GetObject(StringTable.LookupString(-1936630032))));
        this.CancelButton = this.cancelButton;
        this.ClientSize = ((Size)(resources.GetObject(StringTable.LookupString(-1936630124))));
        this.Controls.Add(this.helpButton);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.acceptButton);
        this.Controls.Add(this.mainPanel);
        this.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936630097))));
        this.Font = ((Font)(resources.GetObject(StringTable.LookupString(-1936630085))));
        this.helpProvider.SetHelpKeyword(this, resources.GetString(StringTable.LookupString(-1936616352)));
        this.helpProvider.SetHelpNavigator(this, ((HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936616328)))));
        this.helpProvider.SetHelpString(this, resources.GetString(StringTable.LookupString(-1936616418)));
        this.Icon = ((Icon)(resources.GetObject(StringTable.LookupString(-1936629944))));
        this.ImeMode = ((ImeMode)(resources.GetObject(StringTable.LookupString(-1936629927))));
        this.Location = ((Point)(resources.GetObject(StringTable.LookupString(-1936629899))));
        this.MaximumSize = ((Size)(resources.GetObject(StringTable.LookupString(-1936630002))));
        this.MinimumSize = ((Size)(resources.GetObject(StringTable.LookupString(-1936629978))));
        this.Name = StringTable.LookupString(-1936353010);
        this.RightToLeft = ((RightToLeft)(resources.GetObject(StringTable.LookupString(-1936629823))));
        this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject(StringTable.LookupString(-1936616256)))));
        this.StartPosition = ((FormStartPosition)(resources.GetObject(StringTable.LookupString(-1936629799))));
        this.Text = resources.GetString(StringTable.LookupString(-1936629761));
        this.toolTip.SetToolTip(this, resources.GetString(StringTable.LookupString(-1936616227)));
        this.Closing += new CancelEventHandler(this.MainForm2_Closing);
        this.Load += new System.EventHandler(this.MainForm2_Load);
        this.mainPanel.ResumeLayout(false);
        this.tabControl.ResumeLayout(false);
        this.generalTabPage.ResumeLayout(false);
        ((ISupportInitialize)(this.maxFileNumberUpDown)).EndInit();
        this.presentationTabPage.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion
}
