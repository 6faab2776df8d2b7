/*
 * Shows the header fields of one colour-profile row as a grid of read-only labels inside a group
 * box. Each value label's Text is data-bound to a column of the panel's own data set, and a
 * caption label sits beside it. The constructor builds the layout and bindings first, then
 * attaches Format handlers that turn raw column values into display strings. Callers fill the data
 * set returned by GetProfileData, and the bound labels update from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ZenviNex;

internal sealed class ProfileInfoPanel: GroupBox {
    private ICCProfileDataSet _iccProfileDataSet;
    private Label dataLabel;
    private Label typeLabel;
    private Label classLabel;
    private Label signatureLabel;
    private Label createdLabel;
    private Label profileSignatureLabel;
    private Label cmmLabel;
    private Label deviceManufacturerLabel;
    private Label deviceModelLabel;
    private Label profileVersionLabel;
    private Label iccVersionLabel;
    private Label RenderingIntentLabel;
    private Label XYZIlluminatorLabel;
    private Label deviceAttributesLabel;
    private Label sizeLabel;
    private Label xYZIlluminatorYLabel;
    private Label xYZIlluminatorZLabel;
    private Label rSignature;
    private Label gsignature;
    private Label bLabel;
    private Label transparancyFlagsLabel;
    private Label rSignatureLabel;
    private Label gSignatureLabel;
    private Label bSignatureLabel;
    private Label topRightLabel;
    private Label topRightValueLabel;
    private Label transparancyFlagsTransparancyFlagsLabel;
    private Label deviceValueLabel;
    private Label flagsLabel;
    private Label flagsValueLabel;
    private System.ComponentModel.IContainer components;

    public ProfileInfoPanel() {
        InitializeComponent();
        CustomInitializeComponent();
    }

    /// <summary>
    /// Caption labels sit at x 3 or 210 and their bound value labels at x 104 or 320, on rows 16
    /// pixels apart. BeginInit and EndInit bracket the data-set setup, and SuspendLayout with
    /// ResumeLayout(false) defers layout until every control is added.
    /// </summary>
    private void InitializeComponent() {
        this._iccProfileDataSet = new ZenviNex.ICCProfileDataSet();
        this.dataLabel = new System.Windows.Forms.Label();
        this.typeLabel = new System.Windows.Forms.Label();
        this.classLabel = new System.Windows.Forms.Label();
        this.signatureLabel = new System.Windows.Forms.Label();
        this.createdLabel = new System.Windows.Forms.Label();
        this.profileSignatureLabel = new System.Windows.Forms.Label();
        this.cmmLabel = new System.Windows.Forms.Label();
        this.deviceManufacturerLabel = new System.Windows.Forms.Label();
        this.deviceModelLabel = new System.Windows.Forms.Label();
        this.profileVersionLabel = new System.Windows.Forms.Label();
        this.iccVersionLabel = new System.Windows.Forms.Label();
        this.RenderingIntentLabel = new System.Windows.Forms.Label();
        this.XYZIlluminatorLabel = new System.Windows.Forms.Label();
        this.deviceAttributesLabel = new System.Windows.Forms.Label();
        this.sizeLabel = new System.Windows.Forms.Label();
        this.xYZIlluminatorYLabel = new System.Windows.Forms.Label();
        this.xYZIlluminatorZLabel = new System.Windows.Forms.Label();
        this.rSignature = new System.Windows.Forms.Label();
        this.gsignature = new System.Windows.Forms.Label();
        this.bLabel = new System.Windows.Forms.Label();
        this.transparancyFlagsLabel = new System.Windows.Forms.Label();
        this.rSignatureLabel = new System.Windows.Forms.Label();
        this.gSignatureLabel = new System.Windows.Forms.Label();
        this.bSignatureLabel = new System.Windows.Forms.Label();
        this.topRightLabel = new System.Windows.Forms.Label();
        this.topRightValueLabel = new System.Windows.Forms.Label();
        this.transparancyFlagsTransparancyFlagsLabel = new System.Windows.Forms.Label();
        this.deviceValueLabel = new System.Windows.Forms.Label();
        this.flagsLabel = new System.Windows.Forms.Label();
        this.flagsValueLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this._iccProfileDataSet)).BeginInit();
        this.SuspendLayout();
        // 
        // _iccProfileDataSet
        // 
        this._iccProfileDataSet.DataSetName = "ICCProfileDataSet";
        this._iccProfileDataSet.Locale = new System.Globalization.CultureInfo("en-US");
        // 
        // dataLabel
        // 
        this.dataLabel.AutoSize = true;
        this.dataLabel.Location = new System.Drawing.Point(3, 48);
        this.dataLabel.Name = "dataLabel";
        this.dataLabel.Size = new System.Drawing.Size(81, 16);
        this.dataLabel.TabIndex = 5;
        this.dataLabel.Text = "Created:";
        // 
        // typeLabel
        // 
        this.typeLabel.AutoSize = true;
        this.typeLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileCreationDate"));
        this.typeLabel.Location = new System.Drawing.Point(104, 48);
        this.typeLabel.Name = "typeLabel";
        this.typeLabel.Size = new System.Drawing.Size(0, 16);
        this.typeLabel.TabIndex = 6;
        // 
        // classLabel
        // 
        this.classLabel.AutoSize = true;
        this.classLabel.Location = new System.Drawing.Point(210, 80);
        this.classLabel.Name = "classLabel";
        this.classLabel.Size = new System.Drawing.Size(78, 16);
        this.classLabel.TabIndex = 23;
        this.classLabel.Text = "Device model:";
        // 
        // signatureLabel
        // 
        this.signatureLabel.AutoSize = true;
        this.signatureLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileConnectionSpaceSignature"));
        this.signatureLabel.Location = new System.Drawing.Point(320, 80);
        this.signatureLabel.Name = "signatureLabel";
        this.signatureLabel.Size = new System.Drawing.Size(0, 16);
        this.signatureLabel.TabIndex = 24;
        // 
        // createdLabel
        // 
        this.createdLabel.AutoSize = true;
        this.createdLabel.Location = new System.Drawing.Point(3, 16);
        this.createdLabel.Name = "createdLabel";
        this.createdLabel.Size = new System.Drawing.Size(66, 16);
        this.createdLabel.TabIndex = 0;
        this.createdLabel.Text = "Profile size:";
        // 
        // profileSignatureLabel
        // 
        this.profileSignatureLabel.AutoSize = true;
        this.profileSignatureLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileSignature"));
        this.profileSignatureLabel.Location = new System.Drawing.Point(104, 16);
        this.profileSignatureLabel.Name = "profileSignatureLabel";
        this.profileSignatureLabel.Size = new System.Drawing.Size(0, 16);
        this.profileSignatureLabel.TabIndex = 1;
        // 
        // cmmLabel
        // 
        this.cmmLabel.AutoSize = true;
        this.cmmLabel.Location = new System.Drawing.Point(3, 64);
        this.cmmLabel.Name = "cmmLabel";
        this.cmmLabel.Size = new System.Drawing.Size(88, 16);
        this.cmmLabel.TabIndex = 7;
        this.cmmLabel.Text = "CMM profile:";
        // 
        // deviceManufacturerLabel
        // 
        this.deviceManufacturerLabel.AutoSize = true;
        this.deviceManufacturerLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileCMMPackerName"));
        this.deviceManufacturerLabel.Location = new System.Drawing.Point(104, 64);
        this.deviceManufacturerLabel.Name = "deviceManufacturerLabel";
        this.deviceManufacturerLabel.Size = new System.Drawing.Size(0, 16);
        this.deviceManufacturerLabel.TabIndex = 8;
        // 
        // deviceModelLabel
        // 
        this.deviceModelLabel.AutoSize = true;
        this.deviceModelLabel.Location = new System.Drawing.Point(3, 80);
        this.deviceModelLabel.Name = "deviceModelLabel";
        this.deviceModelLabel.Size = new System.Drawing.Size(61, 16);
        this.deviceModelLabel.TabIndex = 9;
        this.deviceModelLabel.Text = "Device \r\nclass:";
        // 
        // profileVersionLabel
        // 
        this.profileVersionLabel.AutoSize = true;
        this.profileVersionLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileDeviceModel"));
        this.profileVersionLabel.Location = new System.Drawing.Point(104, 80);
        this.profileVersionLabel.Name = "profileVersionLabel";
        this.profileVersionLabel.Size = new System.Drawing.Size(0, 16);
        this.profileVersionLabel.TabIndex = 10;
        // 
        // iccVersionLabel
        // 
        this.iccVersionLabel.AutoSize = true;
        this.iccVersionLabel.Location = new System.Drawing.Point(3, 96);
        this.iccVersionLabel.Name = "iccVersionLabel";
        this.iccVersionLabel.Size = new System.Drawing.Size(35, 16);
        this.iccVersionLabel.TabIndex = 11;
        this.iccVersionLabel.Text = "Type:";
        // 
        // RenderingIntentLabel
        // 
        this.RenderingIntentLabel.AutoSize = true;
        this.RenderingIntentLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileType"));
        this.RenderingIntentLabel.Location = new System.Drawing.Point(104, 96);
        this.RenderingIntentLabel.Name = "RenderingIntentLabel";
        this.RenderingIntentLabel.Size = new System.Drawing.Size(0, 16);
        this.RenderingIntentLabel.TabIndex = 12;
        // 
        // XYZIlluminatorLabel
        // 
        this.XYZIlluminatorLabel.AutoSize = true;
        this.XYZIlluminatorLabel.Location = new System.Drawing.Point(3, 112);
        this.XYZIlluminatorLabel.Name = "XYZIlluminatorLabel";
        this.XYZIlluminatorLabel.Size = new System.Drawing.Size(52, 16);
        this.XYZIlluminatorLabel.TabIndex = 13;
        this.XYZIlluminatorLabel.Text = "Version:";
        // 
        // deviceAttributesLabel
        // 
        this.deviceAttributesLabel.AutoSize = true;
        this.deviceAttributesLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileVesion"));
        this.deviceAttributesLabel.Location = new System.Drawing.Point(104, 112);
        this.deviceAttributesLabel.Name = "deviceAttributesLabel";
        this.deviceAttributesLabel.Size = new System.Drawing.Size(0, 16);
        this.deviceAttributesLabel.TabIndex = 14;
        // 
        // sizeLabel
        // 
        this.sizeLabel.AutoSize = true;
        this.sizeLabel.Location = new System.Drawing.Point(3, 128);
        this.sizeLabel.Name = "sizeLabel";
        this.sizeLabel.Size = new System.Drawing.Size(62, 16);
        this.sizeLabel.TabIndex = 15;
        this.sizeLabel.Text = "Attributes:";
        // 
        // xYZIlluminatorYLabel
        // 
        this.xYZIlluminatorYLabel.AutoSize = true;
        this.xYZIlluminatorYLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileAttributes"));
        this.xYZIlluminatorYLabel.Location = new System.Drawing.Point(104, 128);
        this.xYZIlluminatorYLabel.Name = "xYZIlluminatorYLabel";
        this.xYZIlluminatorYLabel.Size = new System.Drawing.Size(0, 16);
        this.xYZIlluminatorYLabel.TabIndex = 16;
        // 
        // xYZIlluminatorZLabel
        // 
        this.xYZIlluminatorZLabel.AutoSize = true;
        this.xYZIlluminatorZLabel.Location = new System.Drawing.Point(210, 32);
        this.xYZIlluminatorZLabel.Name = "xYZIlluminatorZLabel";
        this.xYZIlluminatorZLabel.Size = new System.Drawing.Size(89, 16);
        this.xYZIlluminatorZLabel.TabIndex = 19;
        this.xYZIlluminatorZLabel.Text = "XYZ illuminator:";
        // 
        // rSignature
        // 
        this.rSignature.AutoSize = true;
        this.rSignature.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.IlluminatorX"));
        this.rSignature.Location = new System.Drawing.Point(320, 32);
        this.rSignature.Name = "rSignature";
        this.rSignature.Size = new System.Drawing.Size(0, 16);
        this.rSignature.TabIndex = 20;
        // 
        // gsignature
        // 
        this.gsignature.AutoSize = true;
        this.gsignature.Location = new System.Drawing.Point(210, 48);
        this.gsignature.Name = "gsignature";
        this.gsignature.Size = new System.Drawing.Size(107, 16);
        this.gsignature.TabIndex = 21;
        this.gsignature.Text = "Primary platform:";
        // 
        // bLabel
        // 
        this.bLabel.AutoSize = true;
        this.bLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.IlluminatorY"));
        this.bLabel.Location = new System.Drawing.Point(320, 48);
        this.bLabel.Name = "bLabel";
        this.bLabel.Size = new System.Drawing.Size(0, 16);
        this.bLabel.TabIndex = 22;
        // 
        // transparancyFlagsLabel
        // 
        this.transparancyFlagsLabel.AutoSize = true;
        this.transparancyFlagsLabel.Location = new System.Drawing.Point(210, 96);
        this.transparancyFlagsLabel.Name = "transparancyFlagsLabel";
        this.transparancyFlagsLabel.Size = new System.Drawing.Size(53, 16);
        this.transparancyFlagsLabel.TabIndex = 25;
        this.transparancyFlagsLabel.Text = "Creator:";
        // 
        // rSignatureLabel
        // 
        this.rSignatureLabel.AutoSize = true;
        this.rSignatureLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileSource"));
        this.rSignatureLabel.Location = new System.Drawing.Point(320, 96);
        this.rSignatureLabel.Name = "rSignatureLabel";
        this.rSignatureLabel.Size = new System.Drawing.Size(0, 16);
        this.rSignatureLabel.TabIndex = 26;
        // 
        // gSignatureLabel
        // 
        this.gSignatureLabel.AutoSize = true;
        this.gSignatureLabel.Location = new System.Drawing.Point(3, 32);
        this.gSignatureLabel.Name = "gSignatureLabel";
        this.gSignatureLabel.Size = new System.Drawing.Size(97, 16);
        this.gSignatureLabel.TabIndex = 3;
        this.gSignatureLabel.Text = "Rendering intent:";
        // 
        // bSignatureLabel
        // 
        this.bSignatureLabel.AutoSize = true;
        this.bSignatureLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileRenderingIntent"));
        this.bSignatureLabel.Location = new System.Drawing.Point(104, 32);
        this.bSignatureLabel.Name = "bSignatureLabel";
        this.bSignatureLabel.Size = new System.Drawing.Size(0, 16);
        this.bSignatureLabel.TabIndex = 4;
        // 
        // topRightLabel
        // 
        this.topRightLabel.AutoSize = true;
        this.topRightLabel.Location = new System.Drawing.Point(210, 16);
        this.topRightLabel.Name = StringTable.LookupString(-1936462046);
        this.topRightLabel.Size = new System.Drawing.Size(102, 16);
        this.topRightLabel.TabIndex = 17;
        this.topRightLabel.Text = StringTable.LookupString(-1936462020);
        // 
        // topRightValueLabel
        // 
        this.topRightValueLabel.AutoSize = true;
        this.topRightValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, StringTable.LookupString(-1936461867)));
        this.topRightValueLabel.Location = new System.Drawing.Point(320, 16);
        this.topRightValueLabel.Name = StringTable.LookupString(-1936461834);
        this.topRightValueLabel.Size = new System.Drawing.Size(0, 16);
        this.topRightValueLabel.TabIndex = 18;
        // 
        // transparancyFlagsTransparancyFlagsLabel
        // 
        this.transparancyFlagsTransparancyFlagsLabel.AutoSize = true;
        this.transparancyFlagsTransparancyFlagsLabel.Location = new System.Drawing.Point(210, 112);
        this.transparancyFlagsTransparancyFlagsLabel.Name = "transparancyFlagsTransparancyFlagsLabel";
        this.transparancyFlagsTransparancyFlagsLabel.Size = new System.Drawing.Size(53, 16);
        this.transparancyFlagsTransparancyFlagsLabel.TabIndex = 27;
        this.transparancyFlagsTransparancyFlagsLabel.Text = "Device:";
        // 
        // deviceValueLabel
        // 
        this.deviceValueLabel.AutoSize = true;
        this.deviceValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileCMMCreator"));
        this.deviceValueLabel.Location = new System.Drawing.Point(320, 112);
        this.deviceValueLabel.Name = "rSignatureLabe";
        this.deviceValueLabel.Size = new System.Drawing.Size(0, 16);
        this.deviceValueLabel.TabIndex = 28;
        // 
        // flagsLabel
        // 
        this.flagsLabel.AutoSize = true;
        this.flagsLabel.Location = new System.Drawing.Point(210, 128);
        this.flagsLabel.Name = "rSignatureLabel";
        this.flagsLabel.Size = new System.Drawing.Size(53, 16);
        this.flagsLabel.TabIndex = 27;
        this.flagsLabel.Text = "Flags:";
        // 
        // flagsValueLabel
        // 
        this.flagsValueLabel.AutoSize = true;
        this.flagsValueLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.ProfileAttributes"));
        this.flagsValueLabel.Location = new System.Drawing.Point(320, 128);
        this.flagsValueLabel.Name = "rSignatureLabelhej";
        this.flagsValueLabel.Size = new System.Drawing.Size(0, 16);
        this.flagsValueLabel.TabIndex = 28;
        // 
        // ProfileInfoPanel
        // 
        this.Controls.Add(this.flagsLabel);
        this.Controls.Add(this.flagsValueLabel);
        this.Controls.Add(this.transparancyFlagsTransparancyFlagsLabel);
        this.Controls.Add(this.deviceValueLabel);
        this.Controls.Add(this.topRightLabel);
        this.Controls.Add(this.topRightValueLabel);
        this.Controls.Add(this.gSignatureLabel);
        this.Controls.Add(this.bSignatureLabel);
        this.Controls.Add(this.transparancyFlagsLabel);
        this.Controls.Add(this.rSignatureLabel);
        this.Controls.Add(this.gsignature);
        this.Controls.Add(this.bLabel);
        this.Controls.Add(this.xYZIlluminatorZLabel);
        this.Controls.Add(this.rSignature);
        this.Controls.Add(this.sizeLabel);
        this.Controls.Add(this.xYZIlluminatorYLabel);
        this.Controls.Add(this.XYZIlluminatorLabel);
        this.Controls.Add(this.deviceAttributesLabel);
        this.Controls.Add(this.iccVersionLabel);
        this.Controls.Add(this.RenderingIntentLabel);
        this.Controls.Add(this.deviceModelLabel);
        this.Controls.Add(this.profileVersionLabel);
        this.Controls.Add(this.cmmLabel);
        this.Controls.Add(this.deviceManufacturerLabel);
        this.Controls.Add(this.createdLabel);
        this.Controls.Add(this.profileSignatureLabel);
        this.Controls.Add(this.classLabel);
        this.Controls.Add(this.signatureLabel);
        this.Controls.Add(this.dataLabel);
        this.Controls.Add(this.typeLabel);
        this.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._iccProfileDataSet, "ICCProfile.Visible"));
        this.Size = new System.Drawing.Size(327, 150);
        ((System.ComponentModel.ISupportInitialize)(this._iccProfileDataSet)).EndInit();
        this.ResumeLayout(false);
    }

    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Returns the instance the bindings use, so filling this object changes what the labels show.
    /// </summary>
    public ZenviNex.ICCProfileDataSet GetProfileData() {
        return _iccProfileDataSet;
    }

    /// <summary>
    /// Runs only when the binding asks for a string. Value types are passed to
    /// ImageMetadataUtilities for a name, and other values are left unchanged.
    /// </summary>
    private static void ProfileRenderingIntentConverstionHandler(object sender, ConvertEventArgs e) {
        if (e.DesiredType != typeof(string)) {
            return;
        }
        object value = e.Value;
        if (value is ValueType) {
            if (Convert.IsDBNull(value)) {
                e.Value = value.ToString();
                return;
            }
            e.Value = ImageMetadataUtilities.ConvertRenderingIntentToString(value);
        }
    }

    private static void ProfileDeviceSignatureConverstionHandler(object sender, ConvertEventArgs e) {
        if (e.DesiredType != typeof(string)) {
            return;
        }
        object rawValue = e.Value;
        if (rawValue is ValueType) {
            if (Convert.IsDBNull(rawValue)) {
                e.Value = rawValue.ToString();
                return;
            }
            // Enum.ToObject accepts any integral value; an undefined number prints as digits, and
            // combined flag bits print as comma-separated names.
            ZenviNex.DeviceAttributes value = (DeviceAttributes)Enum.ToObject(typeof(DeviceAttributes), rawValue);
            e.Value = value.ToString();
        }
    }

    private static void ProfileFlagsConverstionHandler(object sender, ConvertEventArgs e) {
        if(e.DesiredType != typeof(string)) {
            return;
        }
        object rawValue = e.Value;
        if (rawValue is ValueType) {
            if (Convert.IsDBNull(rawValue)) {
                e.Value = rawValue.ToString();
                return;
            }
            ZenviNex.ProfileFlags value = (ProfileFlags)Enum.ToObject(typeof(ProfileFlags), rawValue);
            e.Value = value.ToString();
        }
    }

    /// <summary>
    /// Only byte arrays are rewritten, through a CollectionFormatInfo used as the format provider;
    /// other values display as the binding formats them.
    /// </summary>
    private static void ICCProfileSize_Format(object sender, ConvertEventArgs e) {
        if (e.DesiredType != typeof(string)) {
            return;
        }
        if (e.Value is byte[]) {
            ZenviNex.CollectionFormatInfo collectionKBFormat = new CollectionFormatInfo();
            e.Value = String.Format(collectionKBFormat, "{0}", (byte[])e.Value);
        }
    }

    /// <summary>
    /// Must run after InitializeComponent, because the DataBindings indexer finds the Text bindings
    /// that method creates; before then there is nothing to attach to.
    /// </summary>
    private void CustomInitializeComponent() {
        this.deviceManufacturerLabel.DataBindings["Text"].Format += new ConvertEventHandler(ProfileRenderingIntentConverstionHandler);
        this.deviceAttributesLabel.DataBindings["Text"].Format += new ConvertEventHandler(ProfileDeviceSignatureConverstionHandler);
        this.xYZIlluminatorYLabel.DataBindings["Text"].Format += new ConvertEventHandler(ProfileDeviceSignatureConverstionHandler);
        this.flagsValueLabel.DataBindings["Text"].Format += new ConvertEventHandler(ICCProfileSize_Format);
    }
}
