/*
 * Implements the export options panel that sits beside a save-file dialog and edits the audio and
 * video encoding settings for the chosen output format. LoadFromContext copies values from a
 * per-dialog dictionary store into the controls and snapshots the designer item lists as
 * fallbacks. It then calls FillCodecs, whose selection events run UpdateAudioSettings or
 * UpdateVideoSettings to rebuild each dependent list from codec or format limits. Validating
 * handlers range-check typed values and mark errors with the error provider. When the save dialog
 * confirms, SaveToContext converts display units back to stored units, writes them into the same
 * store and notifies contextChanged subscribers, while a filter change rebuilds the codec lists
 * for the new format.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.Security;
using System.Security.Permissions;
using System.Linq;

using Encoding = System.Text.Encoding;
using File = System.IO.File;
using Path = System.IO.Path;
using Directory = System.IO.Directory;
using ImageQuantization;
using Microsoft.Win32;
using ZenviNex;

/// <summary>
/// Between events the panel keeps one settings store, the current filter index, and the last codec
/// name and tag. Everything else is held in the designer-created controls declared below.
/// </summary>
internal sealed class ExportOptionsDialog : DialogBase
{
    /// <summary>
    /// The Get*Error methods make the same GetResourceName call with the same key to find the
    /// resource set their error messages come from.
    /// </summary>
    private static readonly string ResourceBaseName = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
    /// <summary>
    /// Signature for SaveToContext listeners. The event args carry the store after every value has
    /// been written.
    /// </summary>
    internal delegate void ContextChangedHandler(object sender, ZenviNex.ContextEventArgs args);
    /// <summary>
    /// Created lazily by GetContext. LoadFromContext and SaveToContext both go through it, and the
    /// crop validators read its stored width and height as their upper limits.
    /// </summary>
    private ZenviNex.ICustomContext context;
    /// <summary>
    /// Save-dialog filter index that every Fill* method and both Apply*Limits calls pass to the
    /// helper. It is set at the end of LoadFromContext and changed by OnFilterIndexChanged.
    /// </summary>
    private int filterIndex;
    /// <summary>
    /// Revert texts for the crop boxes. LoadFromContext sets each one from the store, or from the
    /// designer text when no value is stored, and ValidateTextBox writes it back into a box the
    /// user emptied.
    /// </summary>
    private string defaultCropLeft;
    private string defaultCropTop;
    private string defaultCropRight;
    private string defaultCropBottom;
    /// <summary>
    /// Revert texts for width and height, handled the same way as the crop defaults.
    /// </summary>
    private string defaultWidth;
    private string defaultHeight;
    private string defaultVideoBitrate;
    /// <summary>
    /// The designer's first item text in each codec box, captured before FillCodecs clears the
    /// boxes, then reused as the long name of the placeholder entry at index 0.
    /// </summary>
    private string defaultVideoCodecText;
    private string defaultAudioCodecText;
    /// <summary>
    /// The last codec chosen or loaded. It is kept across FillCodecs calls so a filter change can
    /// reselect the same codec in the new format's list.
    /// </summary>
    private string videoCodecName;
    private string audioCodecName;
    private int videoCodecTag;
    private int audioCodecTag;
    /// <summary>
    /// Snapshots of the designer item lists. The matching Fill* method puts them back whenever
    /// neither the codec nor the format supplies a list of its own.
    /// </summary>
    private object[] defaultSampleRates;
    private object[] defaultAudioBitrates;
    private FfmpegHelper.ChannelLayoutInfo[] defaultChannelLayouts;
    /// <summary>
    /// One NamedIndex per designer channel item, each holding its original position.
    /// FillChannelCounts picks entries from it by count.
    /// </summary>
    private FfmpegHelper.NamedIndex[] channelItems;
    private object[] defaultFrameRates;
    private object[] defaultVideoBitrates;
    private object[] defaultPixelFormats;
    /// <summary>
    /// A multicast list that is changed only through the synchronized Add and Remove methods below.
    /// </summary>
    private ContextChangedHandler contextChanged;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ErrorProvider errorProvider;
    private System.Windows.Forms.Label heightLabel;
    private System.Windows.Forms.TextBox heightTextBox;
    private System.Windows.Forms.Label widthLabel;
    private System.Windows.Forms.TextBox widthTextBox;
    private System.Windows.Forms.GroupBox audioGroupBox;
    private System.Windows.Forms.GroupBox videoGroupBox;
    private System.Windows.Forms.Label audioBitrateLabel;
    private System.Windows.Forms.ComboBox audioBitrateComboBox;
    private System.Windows.Forms.ComboBox sampleRateComboBox;
    private System.Windows.Forms.Label sampleRateLabel;
    private System.Windows.Forms.ComboBox channelLayoutComboBox;
    private System.Windows.Forms.Label channelLayoutLabel;
    private System.Windows.Forms.ComboBox frameRateComboBox;
    private System.Windows.Forms.Label frameRateLabel;
    private System.Windows.Forms.ComboBox pixelFormatComboBox;
    private System.Windows.Forms.Label videoBitrateLabel;
    private System.Windows.Forms.ComboBox aspectRatioComboBox;
    private System.Windows.Forms.Label aspectRatioLabel;
    private System.Windows.Forms.ComboBox videoBitrateComboBox;
    private System.Windows.Forms.Label pixelFormatLabel;
    private System.Windows.Forms.Label cropLeftLabel;
    private System.Windows.Forms.TextBox cropLeftTextBox;
    private System.Windows.Forms.Label cropTopLabel;
    private System.Windows.Forms.TextBox cropTopTextBox;
    private System.Windows.Forms.Label audioCodecLabel;
    private System.Windows.Forms.ComboBox audioCodecComboBox;
    private System.Windows.Forms.ComboBox videoCodecComboBox;
    private System.Windows.Forms.Label videoCodecLabel;
    private System.Windows.Forms.Label cropRightLabel;
    private System.Windows.Forms.TextBox cropRightTextBox;
    private System.Windows.Forms.Label cropBottomLabel;
    private System.Windows.Forms.TextBox cropBottomTextBox;
    private System.Windows.Forms.Label channelMaskLabel;
    private System.Windows.Forms.ComboBox channelMaskComboBox;
    private System.Windows.Forms.GroupBox cropGroupBox;
    private System.Windows.Forms.Label channelsLabel;
    private System.Windows.Forms.ComboBox channelsComboBox;
    /// <summary>
    /// Owns the tool tip, so Dispose releases it through this container.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// In either constructor InitializeComponent subscribes OnFileOk to the inherited fileDialog's
    /// FileOk event, so SaveToContext runs when that dialog confirms.
    /// </summary>
    public ExportOptionsDialog() {
        InitializeComponent();
    }
    /// <summary>
    /// The save dialog goes to DialogBase before InitializeComponent runs, because
    /// InitializeComponent hooks OnFileOk onto the inherited fileDialog field.
    /// </summary>
    public ExportOptionsDialog(System.Windows.Forms.SaveFileDialog dialog) : base(dialog) {
        InitializeComponent();
    }
    /// <summary>
    /// Add and remove lock on the instance, so concurrent subscribers don't lose each other's
    /// Delegate.Combine result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    internal void AddContextChanged(ContextChangedHandler handler) {
        // Combine returns a new delegate and leaves the old list untouched. Combining with a null
        // handler returns the existing list unchanged.
        this.contextChanged = ((ContextChangedHandler)(System.Delegate.Combine(this.contextChanged, handler)));
    }
    /// <summary>
    /// Removing a handler that is not subscribed returns the list unchanged. Removing the last one
    /// leaves contextChanged null, and SaveToContext then skips notification.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    internal void RemoveContextChanged(ContextChangedHandler handler) {
        this.contextChanged = ((ContextChangedHandler)(System.Delegate.Remove(this.contextChanged, handler)));
    }
    /// <summary>
    /// Only the component container is disposed here. Child controls added to Controls are released
    /// by the base Control disposal.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if ((this.components != null)) {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Creates every control and reads its layout, text and accessibility properties from the
    /// resource set for this type. Audio controls go in one group, video controls in another, and
    /// the crop group, which also holds the channel-mask box, is nested in the video group. Layout
    /// stays suspended until all properties are set. Handlers are wired here as well: a codec
    /// selection stores the codec's name and tag and runs Update*Settings, a sample-rate change
    /// refills the audio bitrates, and decimal boxes accept values up to 65535. Crop left is capped
    /// by the stored width and crop bottom by the stored height. Every handler logs exceptions
    /// rather than throwing.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources;
        resources = new global::System.Resources.ResourceManager(typeof(ExportOptionsDialog));
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.audioGroupBox = new System.Windows.Forms.GroupBox();
        this.audioCodecLabel = new System.Windows.Forms.Label();
        this.audioCodecComboBox = new System.Windows.Forms.ComboBox();
        this.sampleRateLabel = new System.Windows.Forms.Label();
        this.sampleRateComboBox = new System.Windows.Forms.ComboBox();
        this.audioBitrateLabel = new System.Windows.Forms.Label();
        this.audioBitrateComboBox = new System.Windows.Forms.ComboBox();
        this.channelLayoutLabel = new System.Windows.Forms.Label();
        this.channelLayoutComboBox = new System.Windows.Forms.ComboBox();
        this.channelsLabel = new System.Windows.Forms.Label();
        this.channelsComboBox = new System.Windows.Forms.ComboBox();
        this.videoGroupBox = new System.Windows.Forms.GroupBox();
        this.videoCodecLabel = new System.Windows.Forms.Label();
        this.videoCodecComboBox = new System.Windows.Forms.ComboBox();
        this.widthLabel = new System.Windows.Forms.Label();
        this.widthTextBox = new System.Windows.Forms.TextBox();
        this.heightLabel = new System.Windows.Forms.Label();
        this.heightTextBox = new System.Windows.Forms.TextBox();
        this.frameRateLabel = new System.Windows.Forms.Label();
        this.frameRateComboBox = new System.Windows.Forms.ComboBox();
        this.videoBitrateLabel = new System.Windows.Forms.Label();
        this.videoBitrateComboBox = new System.Windows.Forms.ComboBox();
        this.aspectRatioLabel = new System.Windows.Forms.Label();
        this.aspectRatioComboBox = new System.Windows.Forms.ComboBox();
        this.pixelFormatLabel = new System.Windows.Forms.Label();
        this.pixelFormatComboBox = new System.Windows.Forms.ComboBox();
        this.cropGroupBox = new System.Windows.Forms.GroupBox();
        this.cropLeftLabel = new System.Windows.Forms.Label();
        this.cropLeftTextBox = new System.Windows.Forms.TextBox();
        this.cropTopLabel = new System.Windows.Forms.Label();
        this.cropTopTextBox = new System.Windows.Forms.TextBox();
        this.cropRightLabel = new System.Windows.Forms.Label();
        this.cropRightTextBox = new System.Windows.Forms.TextBox();
        this.cropBottomLabel = new System.Windows.Forms.Label();
        this.cropBottomTextBox = new System.Windows.Forms.TextBox();
        this.channelMaskLabel = new System.Windows.Forms.Label();
        this.channelMaskComboBox = new System.Windows.Forms.ComboBox();
        this.errorProvider = new System.Windows.Forms.ErrorProvider();
        this.audioGroupBox.SuspendLayout();
        this.videoGroupBox.SuspendLayout();
        this.cropGroupBox.SuspendLayout();
        this.SuspendLayout();
        this.fileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnFileOk);
        // 
        // audioGroupBox
        // 
        this.audioGroupBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936680348))));
        this.audioGroupBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936680440))));
        this.audioGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936680395))));
        this.audioGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936680234))));
        this.audioGroupBox.Controls.Add(this.audioCodecLabel);
        this.audioGroupBox.Controls.Add(this.audioCodecComboBox);
        this.audioGroupBox.Controls.Add(this.sampleRateLabel);
        this.audioGroupBox.Controls.Add(this.sampleRateComboBox);
        this.audioGroupBox.Controls.Add(this.audioBitrateLabel);
        this.audioGroupBox.Controls.Add(this.audioBitrateComboBox);
        this.audioGroupBox.Controls.Add(this.channelLayoutLabel);
        this.audioGroupBox.Controls.Add(this.channelLayoutComboBox);
        this.audioGroupBox.Controls.Add(this.channelsLabel);
        this.audioGroupBox.Controls.Add(this.channelsComboBox);
        this.audioGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936680208))));
        this.audioGroupBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936680297))));
        this.errorProvider.SetError(this.audioGroupBox, resources.GetString(StringTable.LookupString(-1936680279)));
        this.audioGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.audioGroupBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936680115))));
        this.errorProvider.SetIconAlignment(this.audioGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936680096)))));
        this.errorProvider.SetIconPadding(this.audioGroupBox, ((int)(resources.GetObject(StringTable.LookupString(-1936680180)))));
        this.audioGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936680150))));
        this.audioGroupBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936679988))));
        this.audioGroupBox.Name = StringTable.LookupString(-1936679953);
        this.audioGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936679943))));
        this.audioGroupBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936680025))));
        this.audioGroupBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936680006))));
        this.audioGroupBox.TabStop = false;
        this.audioGroupBox.Text = resources.GetString(StringTable.LookupString(-1936680867));
        this.toolTip.SetToolTip(this.audioGroupBox, resources.GetString(StringTable.LookupString(-1936680848)));
        this.audioGroupBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936680942))));
        // 
        // audioCodecLabel
        // 
        this.audioCodecLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936680908))));
        this.audioCodecLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936680730))));
        this.audioCodecLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936680831))));
        this.audioCodecLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936680800))));
        this.audioCodecLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936680639))));
        this.audioCodecLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936680606))));
        this.errorProvider.SetError(this.audioCodecLabel, resources.GetString(StringTable.LookupString(-1936680702)));
        this.audioCodecLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.audioCodecLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936680668))));
        this.errorProvider.SetIconAlignment(this.audioCodecLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936680647)))));
        this.errorProvider.SetIconPadding(this.audioCodecLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936680477)))));
        this.audioCodecLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936680561))));
        this.audioCodecLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936680543))));
        this.audioCodecLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936681396))));
        this.audioCodecLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936681365))));
        this.audioCodecLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936681461))));
        this.audioCodecLabel.Name = StringTable.LookupString(-1936681432);
        this.audioCodecLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936681280))));
        this.audioCodecLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936681236))));
        this.audioCodecLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936681343))));
        this.audioCodecLabel.Text = resources.GetString(StringTable.LookupString(-1936681298));
        this.audioCodecLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936681149))));
        this.toolTip.SetToolTip(this.audioCodecLabel, resources.GetString(StringTable.LookupString(-1936681119)));
        this.audioCodecLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936681215))));
        // 
        // audioCodecComboBox
        // 
        this.audioCodecComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936681183))));
        this.audioCodecComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936680994))));
        this.audioCodecComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936681084))));
        this.audioCodecComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936681054))));
        this.audioCodecComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936681911))));
        this.audioCodecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.audioCodecComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936681879))));
        this.errorProvider.SetError(this.audioCodecComboBox, resources.GetString(StringTable.LookupString(-1936681964)));
        this.audioCodecComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936681931))));
        this.errorProvider.SetIconAlignment(this.audioCodecComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936681771)))));
        this.errorProvider.SetIconPadding(this.audioCodecComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936681734)))));
        this.audioCodecComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936681819))));
        this.audioCodecComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936681664))));
        this.audioCodecComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936681610))));
        this.audioCodecComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936681712))});
        this.audioCodecComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936681679))));
        this.audioCodecComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936681507))));
        this.audioCodecComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936681599))));
        this.audioCodecComboBox.Name = StringTable.LookupString(-1936681558);
        this.audioCodecComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936682431))));
        this.audioCodecComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936682392))));
        this.audioCodecComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936682488))));
        this.audioCodecComboBox.Text = resources.GetString(StringTable.LookupString(-1936682444));
        this.toolTip.SetToolTip(this.audioCodecComboBox, resources.GetString(StringTable.LookupString(-1936682284)));
        this.audioCodecComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936682253))));
        this.audioCodecComboBox.SelectedIndexChanged += new System.EventHandler((object sender, System.EventArgs args) =>
        {
            try
            {
                FfmpegHelper.CodecInfo codec = this.audioCodecComboBox.SelectedItem as FfmpegHelper.CodecInfo;
                if (codec != null)
                {
                    this.audioCodecName = codec.ShortName;
                    this.audioCodecTag = codec.Tag;
                }
                this.UpdateAudioSettings(codec);
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // sampleRateLabel
        // 
        this.sampleRateLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936682338))));
        this.sampleRateLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936682163))));
        this.sampleRateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936682127))));
        this.sampleRateLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936682211))));
        this.sampleRateLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936682041))));
        this.sampleRateLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936682011))));
        this.errorProvider.SetError(this.sampleRateLabel, resources.GetString(StringTable.LookupString(-1936682098)));
        this.sampleRateLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.sampleRateLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936682067))));
        this.errorProvider.SetIconAlignment(this.sampleRateLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936682933)))));
        this.errorProvider.SetIconPadding(this.sampleRateLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936682882)))));
        this.sampleRateLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936682969))));
        this.sampleRateLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936682814))));
        this.sampleRateLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936682774))));
        this.sampleRateLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936682862))));
        this.sampleRateLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936682817))));
        this.sampleRateLabel.Name = StringTable.LookupString(-1936682663);
        this.sampleRateLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936682630))));
        this.sampleRateLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936682717))));
        this.sampleRateLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936682559))));
        this.sampleRateLabel.Text = resources.GetString(StringTable.LookupString(-1936682517));
        this.sampleRateLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936682615))));
        this.toolTip.SetToolTip(this.sampleRateLabel, resources.GetString(StringTable.LookupString(-1936682576)));
        this.sampleRateLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936683427))));
        // 
        // sampleRateComboBox
        // 
        this.sampleRateComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936683514))));
        this.sampleRateComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936683472))));
        this.sampleRateComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936683293))));
        this.sampleRateComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936683382))));
        this.sampleRateComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936683334))));
        this.sampleRateComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936683161))));
        this.errorProvider.SetError(this.sampleRateComboBox, resources.GetString(StringTable.LookupString(-1936683249)));
        this.sampleRateComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936683223))));
        this.errorProvider.SetIconAlignment(this.sampleRateComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936683054)))));
        this.errorProvider.SetIconPadding(this.sampleRateComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936683132)))));
        this.sampleRateComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936683096))));
        this.sampleRateComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936683952))));
        this.sampleRateComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936684029))));
        this.sampleRateComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936683978)),
                    resources.GetString(StringTable.LookupString(-1936683824)),
                    resources.GetString(StringTable.LookupString(-1936683781)),
                    resources.GetString(StringTable.LookupString(-1936683870)),
                    resources.GetString(StringTable.LookupString(-1936683699)),
                    resources.GetString(StringTable.LookupString(-1936683660)),
                    resources.GetString(StringTable.LookupString(-1936683745)),
                    resources.GetString(StringTable.LookupString(-1936683578)),
                    resources.GetString(StringTable.LookupString(-1936683551)),
                    resources.GetString(StringTable.LookupString(-1936683640))});
        this.sampleRateComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936683597))));
        this.sampleRateComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936684456))));
        this.sampleRateComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936684535))));
        this.sampleRateComboBox.Name = StringTable.LookupString(-1936684481);
        this.sampleRateComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936684321))));
        this.sampleRateComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936684413))));
        this.sampleRateComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936684372))));
        this.sampleRateComboBox.Text = resources.GetString(StringTable.LookupString(-1936684203));
        this.toolTip.SetToolTip(this.sampleRateComboBox, resources.GetString(StringTable.LookupString(-1936684162)));
        this.sampleRateComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936684250))));
        this.sampleRateComboBox.SelectedIndexChanged += new System.EventHandler((object sender, System.EventArgs args) =>
        {
            try
            {
                FfmpegHelper.CodecInfo codec = this.audioCodecComboBox.SelectedItem as FfmpegHelper.CodecInfo;
                if (codec != null)
                {
                    string bitrate = this.audioBitrateComboBox.Text;
                    this.FillAudioBitrates(codec, bitrate);
                }
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        this.sampleRateComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnSampleRateValidating);
        // 
        // audioBitrateLabel
        // 
        this.audioBitrateLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936684082))));
        this.audioBitrateLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936684034))));
        this.audioBitrateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936684121))));
        this.audioBitrateLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936684988))));
        this.audioBitrateLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936684957))));
        this.audioBitrateLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936685054))));
        this.errorProvider.SetError(this.audioBitrateLabel, resources.GetString(StringTable.LookupString(-1936685024)));
        this.audioBitrateLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.audioBitrateLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936684864))));
        this.errorProvider.SetIconAlignment(this.audioBitrateLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936684829)))));
        this.errorProvider.SetIconPadding(this.audioBitrateLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936684917)))));
        this.audioBitrateLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936684875))));
        this.audioBitrateLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936684715))));
        this.audioBitrateLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936684674))));
        this.audioBitrateLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936684773))));
        this.audioBitrateLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936684743))));
        this.audioBitrateLabel.Name = StringTable.LookupString(-1936684572);
        this.audioBitrateLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936684550))));
        this.audioBitrateLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936684636))));
        this.audioBitrateLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936685497))));
        this.audioBitrateLabel.Text = resources.GetString(StringTable.LookupString(-1936685470));
        this.audioBitrateLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936685563))));
        this.toolTip.SetToolTip(this.audioBitrateLabel, resources.GetString(StringTable.LookupString(-1936685535)));
        this.audioBitrateLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936685361))));
        // 
        // audioBitrateComboBox
        // 
        this.audioBitrateComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936685331))));
        this.audioBitrateComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936685416))));
        this.audioBitrateComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936685236))));
        this.audioBitrateComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936685208))));
        this.audioBitrateComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936685283))));
        this.audioBitrateComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936685253))));
        this.errorProvider.SetError(this.audioBitrateComboBox, resources.GetString(StringTable.LookupString(-1936685084)));
        this.audioBitrateComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936685181))));
        this.errorProvider.SetIconAlignment(this.audioBitrateComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936685151)))));
        this.errorProvider.SetIconPadding(this.audioBitrateComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936685996)))));
        this.audioBitrateComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936685955))));
        this.audioBitrateComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936686042))));
        this.audioBitrateComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936685878))));
        this.audioBitrateComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936685838)),
                    resources.GetString(StringTable.LookupString(-1936685935)),
                    resources.GetString(StringTable.LookupString(-1936685891)),
                    resources.GetString(StringTable.LookupString(-1936685735)),
                    resources.GetString(StringTable.LookupString(-1936685819)),
                    resources.GetString(StringTable.LookupString(-1936685791)),
                    resources.GetString(StringTable.LookupString(-1936685619)),
                    resources.GetString(StringTable.LookupString(-1936685591)),
                    resources.GetString(StringTable.LookupString(-1936685675)),
                    resources.GetString(StringTable.LookupString(-1936685647)),
                    resources.GetString(StringTable.LookupString(-1936686499)),
                    resources.GetString(StringTable.LookupString(-1936686586)),
                    resources.GetString(StringTable.LookupString(-1936686557)),
                    resources.GetString(StringTable.LookupString(-1936686388)),
                    resources.GetString(StringTable.LookupString(-1936686359)),
                    resources.GetString(StringTable.LookupString(-1936686446))});
        this.audioBitrateComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936686401))));
        this.audioBitrateComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936686247))));
        this.audioBitrateComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936686325))));
        this.audioBitrateComboBox.Name = StringTable.LookupString(-1936686286);
        this.audioBitrateComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936686121))));
        this.audioBitrateComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936686084))));
        this.audioBitrateComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936686182))));
        this.audioBitrateComboBox.Text = resources.GetString(StringTable.LookupString(-1936687036));
        this.toolTip.SetToolTip(this.audioBitrateComboBox, resources.GetString(StringTable.LookupString(-1936687006)));
        this.audioBitrateComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936687089))));
        this.audioBitrateComboBox.Validating += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs args) =>
        {
            try
            {
                if (!this.ValidateNonNegativeDecimal(this.audioBitrateComboBox, 65535))
                {
                    args.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // channelLayoutLabel
        // 
        this.channelLayoutLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936687064))));
        this.channelLayoutLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936686887))));
        this.channelLayoutLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936686961))));
        this.channelLayoutLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936686931))));
        this.channelLayoutLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936686775))));
        this.channelLayoutLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936686743))));
        this.errorProvider.SetError(this.channelLayoutLabel, resources.GetString(StringTable.LookupString(-1936686828)));
        this.channelLayoutLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.channelLayoutLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936686795))));
        this.errorProvider.SetIconAlignment(this.channelLayoutLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936686635)))));
        this.errorProvider.SetIconPadding(this.channelLayoutLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936686598)))));
        this.channelLayoutLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936686683))));
        this.channelLayoutLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936671166))));
        this.channelLayoutLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936671124))));
        this.channelLayoutLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936671210))));
        this.channelLayoutLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936671179))));
        this.channelLayoutLabel.Name = StringTable.LookupString(-1936671023);
        this.channelLayoutLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936670988))));
        this.channelLayoutLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936671073))));
        this.channelLayoutLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936671041))));
        this.channelLayoutLabel.Text = resources.GetString(StringTable.LookupString(-1936670885));
        this.channelLayoutLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936670853))));
        this.toolTip.SetToolTip(this.channelLayoutLabel, resources.GetString(StringTable.LookupString(-1936670940)));
        this.channelLayoutLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936670781))));
        // 
        // channelLayoutComboBox
        // 
        this.channelLayoutComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936670738))));
        this.channelLayoutComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936670822))));
        this.channelLayoutComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936671665))));
        this.channelLayoutComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936671640))));
        this.channelLayoutComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936671718))));
        this.channelLayoutComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936671687))));
        this.errorProvider.SetError(this.channelLayoutComboBox, resources.GetString(StringTable.LookupString(-1936671517)));
        this.channelLayoutComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936671601))));
        this.errorProvider.SetIconAlignment(this.channelLayoutComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936671574)))));
        this.errorProvider.SetIconPadding(this.channelLayoutComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936671394)))));
        this.channelLayoutComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936671484))));
        this.channelLayoutComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936671442))));
        this.channelLayoutComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936671277))));
        this.channelLayoutComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936671240)),
                    resources.GetString(StringTable.LookupString(-1936671324)),
                    resources.GetString(StringTable.LookupString(-1936672191))});
        this.channelLayoutComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936672150))));
        this.channelLayoutComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936672235))));
        this.channelLayoutComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936672060))));
        this.channelLayoutComboBox.Name = StringTable.LookupString(-1936672020);
        this.channelLayoutComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936672114))));
        this.channelLayoutComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936672076))));
        this.channelLayoutComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936671917))));
        this.channelLayoutComboBox.Text = resources.GetString(StringTable.LookupString(-1936671878));
        this.toolTip.SetToolTip(this.channelLayoutComboBox, resources.GetString(StringTable.LookupString(-1936671975)));
        this.channelLayoutComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936671805))));
        this.channelLayoutComboBox.Validating += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs args) =>
        {
            try
            {
                if ((this.channelLayoutComboBox.FindStringExact(this.channelLayoutComboBox.Text) < 0))
                {
                    if ((FfmpegHelper.GetChannelLayoutMask(this.channelLayoutComboBox.Text) == 0))
                    {
                        args.Cancel = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // channelsLabel
        // 
        this.channelsLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936671763))));
        this.channelsLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936671845))));
        this.channelsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936672690))));
        this.channelsLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936672659))));
        this.channelsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936672746))));
        this.channelsLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936672713))));
        this.errorProvider.SetError(this.channelsLabel, resources.GetString(StringTable.LookupString(-1936672557)));
        this.channelsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.channelsLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936672527))));
        this.errorProvider.SetIconAlignment(this.channelsLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936672610)))));
        this.errorProvider.SetIconPadding(this.channelsLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936672444)))));
        this.channelsLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936672404))));
        this.channelsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936672502))));
        this.channelsLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936672459))));
        this.channelsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936672292))));
        this.channelsLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936672264))));
        this.channelsLabel.Name = StringTable.LookupString(-1936672347);
        this.channelsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936672327))));
        this.channelsLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936673183))));
        this.channelsLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936673266))));
        this.channelsLabel.Text = resources.GetString(StringTable.LookupString(-1936673237));
        this.channelsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936673080))));
        this.toolTip.SetToolTip(this.channelsLabel, resources.GetString(StringTable.LookupString(-1936673038)));
        this.channelsLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936673122))));
        // 
        // channelsComboBox
        // 
        this.channelsComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936673094))));
        this.channelsComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936672905))));
        this.channelsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936672999))));
        this.channelsComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936672829))));
        this.channelsComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936672782))));
        this.channelsComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936672866))));
        this.errorProvider.SetError(this.channelsComboBox, resources.GetString(StringTable.LookupString(-1936672839)));
        this.channelsComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936673694))));
        this.errorProvider.SetIconAlignment(this.channelsComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936673778)))));
        this.errorProvider.SetIconPadding(this.channelsComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936673741)))));
        this.channelsComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936673562))));
        this.channelsComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936673663))));
        this.channelsComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936673613))));
        this.channelsComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936673447)),
                    resources.GetString(StringTable.LookupString(-1936673534)),
                    resources.GetString(StringTable.LookupString(-1936673492)),
                    resources.GetString(StringTable.LookupString(-1936673322)),
                    resources.GetString(StringTable.LookupString(-1936673296))});
        this.channelsComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936673382))));
        this.channelsComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936674238))));
        this.channelsComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936674190))));
        this.channelsComboBox.Name = StringTable.LookupString(-1936674277);
        this.channelsComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936674246))));
        this.channelsComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936674079))));
        this.channelsComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936674163))));
        this.channelsComboBox.Text = resources.GetString(StringTable.LookupString(-1936674123));
        this.toolTip.SetToolTip(this.channelsComboBox, resources.GetString(StringTable.LookupString(-1936673967)));
        this.channelsComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936673928))));
        this.channelsComboBox.Validating += new CancelEventHandler(OnChannelsValidating);
        // 
        // videoGroupBox
        // 
        this.videoGroupBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936674013))));
        this.videoGroupBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936673833))));
        this.videoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936673808))));
        this.videoGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936673899))));
        this.videoGroupBox.Controls.Add(this.videoCodecLabel);
        this.videoGroupBox.Controls.Add(this.videoCodecComboBox);
        this.videoGroupBox.Controls.Add(this.widthLabel);
        this.videoGroupBox.Controls.Add(this.widthTextBox);
        this.videoGroupBox.Controls.Add(this.heightLabel);
        this.videoGroupBox.Controls.Add(this.heightTextBox);
        this.videoGroupBox.Controls.Add(this.frameRateLabel);
        this.videoGroupBox.Controls.Add(this.frameRateComboBox);
        this.videoGroupBox.Controls.Add(this.videoBitrateLabel);
        this.videoGroupBox.Controls.Add(this.videoBitrateComboBox);
        this.videoGroupBox.Controls.Add(this.aspectRatioLabel);
        this.videoGroupBox.Controls.Add(this.aspectRatioComboBox);
        this.videoGroupBox.Controls.Add(this.pixelFormatLabel);
        this.videoGroupBox.Controls.Add(this.pixelFormatComboBox);
        this.videoGroupBox.Controls.Add(this.cropGroupBox);
        this.videoGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936673857))));
        this.videoGroupBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936674734))));
        this.errorProvider.SetError(this.videoGroupBox, resources.GetString(StringTable.LookupString(-1936674700)));
        this.videoGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.videoGroupBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936674808))));
        this.errorProvider.SetIconAlignment(this.videoGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936674769)))));
        this.errorProvider.SetIconPadding(this.videoGroupBox, ((int)(resources.GetObject(StringTable.LookupString(-1936674613)))));
        this.videoGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936674583))));
        this.videoGroupBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936674677))));
        this.videoGroupBox.Name = StringTable.LookupString(-1936674646);
        this.videoGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936674492))));
        this.videoGroupBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936674462))));
        this.videoGroupBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936674439))));
        this.videoGroupBox.TabStop = false;
        this.videoGroupBox.Text = resources.GetString(StringTable.LookupString(-1936674536));
        this.toolTip.SetToolTip(this.videoGroupBox, resources.GetString(StringTable.LookupString(-1936674497)));
        this.videoGroupBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936674351))));
        // 
        // videoCodecLabel
        // 
        this.videoCodecLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936674317))));
        this.videoCodecLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936674395))));
        this.videoCodecLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936675252))));
        this.videoCodecLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936675217))));
        this.videoCodecLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936675316))));
        this.videoCodecLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936675295))));
        this.errorProvider.SetError(this.videoCodecLabel, resources.GetString(StringTable.LookupString(-1936675135)));
        this.videoCodecLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.videoCodecLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936675101))));
        this.errorProvider.SetIconAlignment(this.videoCodecLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936675196)))));
        this.errorProvider.SetIconPadding(this.videoCodecLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936675154)))));
        this.videoCodecLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936674998))));
        this.videoCodecLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936674964))));
        this.videoCodecLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936675061))));
        this.videoCodecLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936675018))));
        this.videoCodecLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936674858))));
        this.videoCodecLabel.Name = StringTable.LookupString(-1936674825);
        this.videoCodecLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936674929))));
        this.videoCodecLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936674901))));
        this.videoCodecLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936675764))));
        this.videoCodecLabel.Text = resources.GetString(StringTable.LookupString(-1936675731));
        this.videoCodecLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936675826))));
        this.toolTip.SetToolTip(this.videoCodecLabel, resources.GetString(StringTable.LookupString(-1936675796)));
        this.videoCodecLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936675636))));
        // 
        // videoCodecComboBox
        // 
        this.videoCodecComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936675604))));
        this.videoCodecComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936675683))));
        this.videoCodecComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936675517))));
        this.videoCodecComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936675487))));
        this.videoCodecComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936675564))));
        this.videoCodecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.videoCodecComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936675532))));
        this.errorProvider.SetError(this.videoCodecComboBox, resources.GetString(StringTable.LookupString(-1936675373)));
        this.videoCodecComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936675344))));
        this.errorProvider.SetIconAlignment(this.videoCodecComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936675440)))));
        this.errorProvider.SetIconPadding(this.videoCodecComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936675399)))));
        this.videoCodecComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936676256))));
        this.videoCodecComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936676337))));
        this.videoCodecComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936676299))));
        this.videoCodecComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936676129))});
        this.videoCodecComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936676100))));
        this.videoCodecComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936676200))));
        this.videoCodecComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936676020))));
        this.videoCodecComboBox.Name = StringTable.LookupString(-1936675991);
        this.videoCodecComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936676084))));
        this.videoCodecComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936676041))));
        this.videoCodecComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936675881))));
        this.videoCodecComboBox.Text = resources.GetString(StringTable.LookupString(-1936675853));
        this.toolTip.SetToolTip(this.videoCodecComboBox, resources.GetString(StringTable.LookupString(-1936675949)));
        this.videoCodecComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936675906))));
        this.videoCodecComboBox.SelectedIndexChanged += new System.EventHandler((object sender, System.EventArgs args) =>
        {
            try
            {
                FfmpegHelper.CodecInfo codec = this.videoCodecComboBox.SelectedItem as FfmpegHelper.CodecInfo;
                if (codec != null)
                {
                    this.videoCodecName = codec.ShortName;
                    this.videoCodecTag = codec.Tag;
                }
                this.UpdateVideoSettings(codec);
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // widthLabel
        // 
        this.widthLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936710159))));
        this.widthLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936710234))));
        this.widthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936711100))));
        this.widthLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936711078))));
        this.widthLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936711042))));
        this.widthLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936711146))));
        this.errorProvider.SetError(this.widthLabel, resources.GetString(StringTable.LookupString(-1936711123)));
        this.widthLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.widthLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936710974))));
        this.errorProvider.SetIconAlignment(this.widthLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936710980)))));
        this.errorProvider.SetIconPadding(this.widthLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936710819)))));
        this.widthLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936710788))));
        this.widthLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936710891))));
        this.widthLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936710857))));
        this.widthLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936710711))));
        this.widthLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936710676))));
        this.widthLabel.Name = StringTable.LookupString(-1936710784);
        this.widthLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936710753))));
        this.widthLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936711598))));
        this.widthLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936711574))));
        this.widthLabel.Text = resources.GetString(StringTable.LookupString(-1936711666));
        this.widthLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936711642))));
        this.toolTip.SetToolTip(this.widthLabel, resources.GetString(StringTable.LookupString(-1936711621)));
        this.widthLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936711458))));
        // 
        // widthTextBox
        // 
        this.widthTextBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936711435))));
        this.widthTextBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936711528))));
        this.widthTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936711356))));
        this.widthTextBox.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936711336))));
        this.widthTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936711302))));
        this.widthTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936711385))));
        this.widthTextBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936711363))));
        this.errorProvider.SetError(this.widthTextBox, resources.GetString(StringTable.LookupString(-1936711202)));
        this.widthTextBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936711179))));
        this.errorProvider.SetIconAlignment(this.widthTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936695689)))));
        this.errorProvider.SetIconPadding(this.widthTextBox, ((int)(resources.GetObject(StringTable.LookupString(-1936695790)))));
        this.widthTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936695757))));
        this.widthTextBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936695596))));
        this.widthTextBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936695562))));
        this.widthTextBox.Multiline = ((bool)(resources.GetObject(StringTable.LookupString(-1936695671))));
        this.widthTextBox.Name = StringTable.LookupString(-1936695640);
        this.widthTextBox.PasswordChar = ((char)(resources.GetObject(StringTable.LookupString(-1936695483))));
        this.widthTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936695453))));
        this.widthTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject(StringTable.LookupString(-1936695552))));
        this.widthTextBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936695358))));
        this.widthTextBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936695336))));
        this.widthTextBox.Text = resources.GetString(StringTable.LookupString(-1936695302));
        this.widthTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936695408))));
        this.toolTip.SetToolTip(this.widthTextBox, resources.GetString(StringTable.LookupString(-1936695373)));
        this.widthTextBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936696236))));
        this.widthTextBox.WordWrap = ((bool)(resources.GetObject(StringTable.LookupString(-1936696215))));
        this.widthTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnWidthValidating);
        // 
        // heightLabel
        // 
        this.heightLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936708946))));
        this.heightLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936708780))));
        this.heightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936708749))));
        this.heightLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936708842))));
        this.heightLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936708821))));
        this.heightLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936708672))));
        this.errorProvider.SetError(this.heightLabel, resources.GetString(StringTable.LookupString(-1936708636)));
        this.heightLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.heightLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936708614))));
        this.errorProvider.SetIconAlignment(this.heightLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936709520)))));
        this.errorProvider.SetIconPadding(this.heightLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936709602)))));
        this.heightLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936709570))));
        this.heightLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936709420))));
        this.heightLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936709385))));
        this.heightLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936709482))));
        this.heightLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936709462))));
        this.heightLabel.Name = StringTable.LookupString(-1936709297);
        this.heightLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936709285))));
        this.heightLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936709348))));
        this.heightLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936709323))));
        this.heightLabel.Text = resources.GetString(StringTable.LookupString(-1936709162));
        this.heightLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936709137))));
        this.toolTip.SetToolTip(this.heightLabel, resources.GetString(StringTable.LookupString(-1936709247)));
        this.heightLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936709211))));
        // 
        // heightTextBox
        // 
        this.heightTextBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936709191))));
        this.heightTextBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936710035))));
        this.heightTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936710122))));
        this.heightTextBox.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936710101))));
        this.heightTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936709942))));
        this.heightTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936709900))));
        this.heightTextBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936710005))));
        this.errorProvider.SetError(this.heightTextBox, resources.GetString(StringTable.LookupString(-1936709971)));
        this.heightTextBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936709823))));
        this.errorProvider.SetIconAlignment(this.heightTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936709681)))));
        this.errorProvider.SetIconPadding(this.heightTextBox, ((int)(resources.GetObject(StringTable.LookupString(-1936709653)))));
        this.heightTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936709751))));
        this.heightTextBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936709717))));
        this.heightTextBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936710582))));
        this.heightTextBox.Multiline = ((bool)(resources.GetObject(StringTable.LookupString(-1936710550))));
        this.heightTextBox.Name = StringTable.LookupString(-1936710646);
        this.heightTextBox.PasswordChar = ((char)(resources.GetObject(StringTable.LookupString(-1936710620))));
        this.heightTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936710461))));
        this.heightTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject(StringTable.LookupString(-1936710431))));
        this.heightTextBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936710495))));
        this.heightTextBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936710332))));
        this.heightTextBox.Text = resources.GetString(StringTable.LookupString(-1936710297));
        this.heightTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936710278))));
        this.toolTip.SetToolTip(this.heightTextBox, resources.GetString(StringTable.LookupString(-1936710374)));
        this.heightTextBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936710340))));
        this.heightTextBox.WordWrap = ((bool)(resources.GetObject(StringTable.LookupString(-1936710178))));
        this.heightTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnHeightValidating);
        // 
        // frameRateLabel
        // 
        this.frameRateLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936676771))));
        this.frameRateLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936676853))));
        this.frameRateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936676802))));
        this.frameRateLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936676643))));
        this.frameRateLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936676730))));
        this.frameRateLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936676697))));
        this.errorProvider.SetError(this.frameRateLabel, resources.GetString(StringTable.LookupString(-1936676541)));
        this.frameRateLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.frameRateLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936676511))));
        this.errorProvider.SetIconAlignment(this.frameRateLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936676594)))));
        this.errorProvider.SetIconPadding(this.frameRateLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936676556)))));
        this.frameRateLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936676388))));
        this.frameRateLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936676358))));
        this.frameRateLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936676443))));
        this.frameRateLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936677300))));
        this.frameRateLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936677272))));
        this.frameRateLabel.Name = StringTable.LookupString(-1936677355);
        this.frameRateLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936677335))));
        this.frameRateLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936677167))));
        this.frameRateLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936677122))));
        this.frameRateLabel.Text = resources.GetString(StringTable.LookupString(-1936677221));
        this.frameRateLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936677192))));
        this.toolTip.SetToolTip(this.frameRateLabel, resources.GetString(StringTable.LookupString(-1936677022)));
        this.frameRateLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936677106))));
        // 
        // frameRateComboBox
        // 
        this.frameRateComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936677078))));
        this.frameRateComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936676889))));
        this.frameRateComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936676983))));
        this.frameRateComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936676941))));
        this.frameRateComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936677790))));
        this.frameRateComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936677874))));
        this.errorProvider.SetError(this.frameRateComboBox, resources.GetString(StringTable.LookupString(-1936677847)));
        this.frameRateComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936677678))));
        this.errorProvider.SetIconAlignment(this.frameRateComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936677634)))));
        this.errorProvider.SetIconPadding(this.frameRateComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936677725)))));
        this.frameRateComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936677546))));
        this.frameRateComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936677519))));
        this.frameRateComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936677597))));
        this.frameRateComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936677431)),
                    resources.GetString(StringTable.LookupString(-1936677390)),
                    resources.GetString(StringTable.LookupString(-1936677476)),
                    resources.GetString(StringTable.LookupString(-1936678330)),
                    resources.GetString(StringTable.LookupString(-1936678304)),
                    resources.GetString(StringTable.LookupString(-1936678390)),
                    resources.GetString(StringTable.LookupString(-1936678348)),
                    resources.GetString(StringTable.LookupString(-1936678178)),
                    resources.GetString(StringTable.LookupString(-1936678152)),
                    resources.GetString(StringTable.LookupString(-1936678238)),
                    resources.GetString(StringTable.LookupString(-1936678068))});
        this.frameRateComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936678025))));
        this.frameRateComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936678113))));
        this.frameRateComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936677937))));
        this.frameRateComboBox.Name = StringTable.LookupString(-1936677900);
        this.frameRateComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936677993))));
        this.frameRateComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936677958))));
        this.frameRateComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936678810))));
        this.frameRateComboBox.Text = resources.GetString(StringTable.LookupString(-1936678898));
        this.toolTip.SetToolTip(this.frameRateComboBox, resources.GetString(StringTable.LookupString(-1936678870)));
        this.frameRateComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936678699))));
        this.frameRateComboBox.Validating += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs args) =>
        {
            try
            {
                if (!this.ValidateNonNegativeDecimal(this.frameRateComboBox, 65535))
                {
                    args.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // videoBitrateLabel
        // 
        this.videoBitrateLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936678660))));
        this.videoBitrateLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936678740))));
        this.videoBitrateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936678571))));
        this.videoBitrateLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936678542))));
        this.videoBitrateLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936678639))));
        this.videoBitrateLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936678608))));
        this.errorProvider.SetError(this.videoBitrateLabel, resources.GetString(StringTable.LookupString(-1936678434)));
        this.videoBitrateLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.videoBitrateLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936678402))));
        this.errorProvider.SetIconAlignment(this.videoBitrateLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936678511)))));
        this.errorProvider.SetIconPadding(this.videoBitrateLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936678471)))));
        this.videoBitrateLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936662941))));
        this.videoBitrateLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936663037))));
        this.videoBitrateLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936662996))));
        this.videoBitrateLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936662839))));
        this.videoBitrateLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936662793))));
        this.videoBitrateLabel.Name = StringTable.LookupString(-1936662894);
        this.videoBitrateLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936662872))));
        this.videoBitrateLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936662702))));
        this.videoBitrateLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936662667))));
        this.videoBitrateLabel.Text = resources.GetString(StringTable.LookupString(-1936662768));
        this.videoBitrateLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936662733))));
        this.toolTip.SetToolTip(this.videoBitrateLabel, resources.GetString(StringTable.LookupString(-1936662561)));
        this.videoBitrateLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936662531))));
        // 
        // videoBitrateComboBox
        // 
        this.videoBitrateComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936662629))));
        this.videoBitrateComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936663466))));
        this.videoBitrateComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936663430))));
        this.videoBitrateComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936663514))));
        this.videoBitrateComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936663349))));
        this.videoBitrateComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936663319))));
        this.errorProvider.SetError(this.videoBitrateComboBox, resources.GetString(StringTable.LookupString(-1936663406)));
        this.videoBitrateComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936663375))));
        this.errorProvider.SetIconAlignment(this.videoBitrateComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936663201)))));
        this.errorProvider.SetIconPadding(this.videoBitrateComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936663294)))));
        this.videoBitrateComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936663253))));
        this.videoBitrateComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936663084))));
        this.videoBitrateComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936663048))));
        this.videoBitrateComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936663136)),
                    resources.GetString(StringTable.LookupString(-1936663985)),
                    resources.GetString(StringTable.LookupString(-1936663957)),
                    resources.GetString(StringTable.LookupString(-1936664041)),
                    resources.GetString(StringTable.LookupString(-1936664013)),
                    resources.GetString(StringTable.LookupString(-1936663841)),
                    resources.GetString(StringTable.LookupString(-1936663813)),
                    resources.GetString(StringTable.LookupString(-1936663897)),
                    resources.GetString(StringTable.LookupString(-1936663741)),
                    resources.GetString(StringTable.LookupString(-1936663697)),
                    resources.GetString(StringTable.LookupString(-1936663797)),
                    resources.GetString(StringTable.LookupString(-1936663756)),
                    resources.GetString(StringTable.LookupString(-1936663599)),
                    resources.GetString(StringTable.LookupString(-1936663558)),
                    resources.GetString(StringTable.LookupString(-1936663641))});
        this.videoBitrateComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936664512))));
        this.videoBitrateComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936664470))));
        this.videoBitrateComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936664548))));
        this.videoBitrateComboBox.Name = StringTable.LookupString(-1936664377);
        this.videoBitrateComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936664360))));
        this.videoBitrateComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936664447))));
        this.videoBitrateComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936664401))));
        this.videoBitrateComboBox.Text = resources.GetString(StringTable.LookupString(-1936664247));
        this.toolTip.SetToolTip(this.videoBitrateComboBox, resources.GetString(StringTable.LookupString(-1936664201)));
        this.videoBitrateComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936664304))));
        this.videoBitrateComboBox.Validating += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs args) =>
        {
            try
            {
                if (!this.ValidateNonNegativeDecimal(this.videoBitrateComboBox, 65535))
                {
                    args.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // aspectRatioLabel
        // 
        this.aspectRatioLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936664259))));
        this.aspectRatioLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936664087))));
        this.aspectRatioLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936664166))));
        this.aspectRatioLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936665017))));
        this.aspectRatioLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936664978))));
        this.aspectRatioLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936665075))));
        this.errorProvider.SetError(this.aspectRatioLabel, resources.GetString(StringTable.LookupString(-1936665033)));
        this.aspectRatioLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.aspectRatioLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936664877))));
        this.errorProvider.SetIconAlignment(this.aspectRatioLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936664834)))));
        this.errorProvider.SetIconPadding(this.aspectRatioLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936664926)))));
        this.aspectRatioLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936664760))));
        this.aspectRatioLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936664716))));
        this.aspectRatioLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936664803))));
        this.aspectRatioLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936664638))));
        this.aspectRatioLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936664596))));
        this.aspectRatioLabel.Name = StringTable.LookupString(-1936664681);
        this.aspectRatioLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936664663))));
        this.aspectRatioLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936665505))));
        this.aspectRatioLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936665478))));
        this.aspectRatioLabel.Text = resources.GetString(StringTable.LookupString(-1936665563));
        this.aspectRatioLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936665408))));
        this.toolTip.SetToolTip(this.aspectRatioLabel, resources.GetString(StringTable.LookupString(-1936665368)));
        this.aspectRatioLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936665454))));
        // 
        // aspectRatioComboBox
        // 
        this.aspectRatioComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936665412))));
        this.aspectRatioComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936665225))));
        this.aspectRatioComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936665305))));
        this.aspectRatioComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936665137))));
        this.aspectRatioComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936665092))));
        this.aspectRatioComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936665178))));
        this.errorProvider.SetError(this.aspectRatioComboBox, resources.GetString(StringTable.LookupString(-1936666033)));
        this.aspectRatioComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936665994))));
        this.errorProvider.SetIconAlignment(this.aspectRatioComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936666096)))));
        this.errorProvider.SetIconPadding(this.aspectRatioComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936665917)))));
        this.aspectRatioComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936665868))));
        this.aspectRatioComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936665955))));
        this.aspectRatioComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936665779))));
        this.aspectRatioComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936665743)),
                    resources.GetString(StringTable.LookupString(-1936665832)),
                    resources.GetString(StringTable.LookupString(-1936665664)),
                    resources.GetString(StringTable.LookupString(-1936665624)),
                    resources.GetString(StringTable.LookupString(-1936665712)),
                    resources.GetString(StringTable.LookupString(-1936665672)),
                    resources.GetString(StringTable.LookupString(-1936666528)),
                    resources.GetString(StringTable.LookupString(-1936666616)),
                    resources.GetString(StringTable.LookupString(-1936666576))});
        this.aspectRatioComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936666408))));
        this.aspectRatioComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936666482))));
        this.aspectRatioComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936666436))));
        this.aspectRatioComboBox.Name = StringTable.LookupString(-1936666269);
        this.aspectRatioComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936666368))));
        this.aspectRatioComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936666315))));
        this.aspectRatioComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936666145))));
        this.aspectRatioComboBox.Text = resources.GetString(StringTable.LookupString(-1936666235));
        this.toolTip.SetToolTip(this.aspectRatioComboBox, resources.GetString(StringTable.LookupString(-1936666193)));
        this.aspectRatioComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936667052))));
        this.aspectRatioComboBox.Validating += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs args) =>
        {
            try
            {
                if ((this.aspectRatioComboBox.FindStringExact(this.aspectRatioComboBox.Text) < 0))
                {
                    if (!this.ValidateNonNegativeDecimal(this.aspectRatioComboBox, 65535))
                    {
                        args.Cancel = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // pixelFormatLabel
        // 
        this.pixelFormatLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936667011))));
        this.pixelFormatLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936667081))));
        this.pixelFormatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936666906))));
        this.pixelFormatLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936667007))));
        this.pixelFormatLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936666954))));
        this.pixelFormatLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936666797))));
        this.errorProvider.SetError(this.pixelFormatLabel, resources.GetString(StringTable.LookupString(-1936666757)));
        this.pixelFormatLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.pixelFormatLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936666843))));
        this.errorProvider.SetIconAlignment(this.pixelFormatLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936666674)))));
        this.errorProvider.SetIconPadding(this.pixelFormatLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936666640)))));
        this.pixelFormatLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936666716))));
        this.pixelFormatLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936667570))));
        this.pixelFormatLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936667531))));
        this.pixelFormatLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936667624))));
        this.pixelFormatLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936667456))));
        this.pixelFormatLabel.Name = StringTable.LookupString(-1936667415);
        this.pixelFormatLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936667511))));
        this.pixelFormatLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936667459))));
        this.pixelFormatLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936667290))));
        this.pixelFormatLabel.Text = resources.GetString(StringTable.LookupString(-1936667377));
        this.pixelFormatLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936667352))));
        this.toolTip.SetToolTip(this.pixelFormatLabel, resources.GetString(StringTable.LookupString(-1936667170)));
        this.pixelFormatLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936667258))));
        // 
        // pixelFormatComboBox
        // 
        this.pixelFormatComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936667218))));
        this.pixelFormatComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936668057))));
        this.pixelFormatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936668139))));
        this.pixelFormatComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936668101))));
        this.pixelFormatComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936667914))));
        this.pixelFormatComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936668002))));
        this.errorProvider.SetError(this.pixelFormatComboBox, resources.GetString(StringTable.LookupString(-1936667835)));
        this.pixelFormatComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936667798))));
        this.errorProvider.SetIconAlignment(this.pixelFormatComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936667886)))));
        this.errorProvider.SetIconPadding(this.pixelFormatComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936667709)))));
        this.pixelFormatComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936667662))));
        this.pixelFormatComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936667751))));
        this.pixelFormatComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936668585))));
        this.pixelFormatComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936668551))});
        this.pixelFormatComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936668626))));
        this.pixelFormatComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936668462))));
        this.pixelFormatComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936668530))));
        this.pixelFormatComboBox.Name = StringTable.LookupString(-1936668493);
        this.pixelFormatComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936668322))));
        this.pixelFormatComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936668415))));
        this.pixelFormatComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936668375))));
        this.pixelFormatComboBox.Text = resources.GetString(StringTable.LookupString(-1936668195));
        this.toolTip.SetToolTip(this.pixelFormatComboBox, resources.GetString(StringTable.LookupString(-1936668283)));
        this.pixelFormatComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936668248))));
        this.pixelFormatComboBox.Validating += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs args) =>
        {
            try
            {
                if ((this.pixelFormatComboBox.FindStringExact(this.pixelFormatComboBox.Text) < 0))
                {
                    if ((FfmpegHelper.GetPixelFormatByName(this.pixelFormatComboBox.Text) < 0))
                    {
                        args.Cancel = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // cropGroupBox
        // 
        this.cropGroupBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936669089))));
        this.cropGroupBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936669173))));
        this.cropGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936669124))));
        this.cropGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936668967))));
        this.cropGroupBox.Controls.Add(this.cropLeftLabel);
        this.cropGroupBox.Controls.Add(this.cropLeftTextBox);
        this.cropGroupBox.Controls.Add(this.cropTopLabel);
        this.cropGroupBox.Controls.Add(this.cropTopTextBox);
        this.cropGroupBox.Controls.Add(this.cropRightLabel);
        this.cropGroupBox.Controls.Add(this.cropRightTextBox);
        this.cropGroupBox.Controls.Add(this.cropBottomLabel);
        this.cropGroupBox.Controls.Add(this.cropBottomTextBox);
        this.cropGroupBox.Controls.Add(this.channelMaskLabel);
        this.cropGroupBox.Controls.Add(this.channelMaskComboBox);
        this.cropGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936669045))));
        this.cropGroupBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936669002))));
        this.errorProvider.SetError(this.cropGroupBox, resources.GetString(StringTable.LookupString(-1936668848)));
        this.cropGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.cropGroupBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936668804))));
        this.errorProvider.SetIconAlignment(this.cropGroupBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936668901)))));
        this.errorProvider.SetIconPadding(this.cropGroupBox, ((int)(resources.GetObject(StringTable.LookupString(-1936668721)))));
        this.cropGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936668683))));
        this.cropGroupBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936668769))));
        this.cropGroupBox.Name = StringTable.LookupString(-1936669626);
        this.cropGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936669608))));
        this.cropGroupBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936669682))));
        this.cropGroupBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936669651))));
        this.cropGroupBox.TabStop = false;
        this.cropGroupBox.Text = resources.GetString(StringTable.LookupString(-1936669484));
        this.toolTip.SetToolTip(this.cropGroupBox, resources.GetString(StringTable.LookupString(-1936669453)));
        this.cropGroupBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936669539))));
        // 
        // cropLeftLabel
        // 
        this.cropLeftLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936693510))));
        this.cropLeftLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936693598))));
        this.cropLeftLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936693437))));
        this.cropLeftLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936693416))));
        this.cropLeftLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936693377))));
        this.cropLeftLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936693482))));
        this.errorProvider.SetError(this.cropLeftLabel, resources.GetString(StringTable.LookupString(-1936693460)));
        this.cropLeftLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.cropLeftLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936693308))));
        this.errorProvider.SetIconAlignment(this.cropLeftLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936693281)))));
        this.errorProvider.SetIconPadding(this.cropLeftLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936693249)))));
        this.cropLeftLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936693359))));
        this.cropLeftLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936693335))));
        this.cropLeftLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936694198))));
        this.cropLeftLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936694161))));
        this.cropLeftLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936694267))));
        this.cropLeftLabel.Name = StringTable.LookupString(-1936694248);
        this.cropLeftLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936694218))));
        this.cropLeftLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936694072))));
        this.cropLeftLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936694045))));
        this.cropLeftLabel.Text = resources.GetString(StringTable.LookupString(-1936694138));
        this.cropLeftLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936694127))));
        this.toolTip.SetToolTip(this.cropLeftLabel, resources.GetString(StringTable.LookupString(-1936694091)));
        this.cropLeftLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936693941))));
        // 
        // cropLeftTextBox
        // 
        this.cropLeftTextBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936693919))));
        this.cropLeftTextBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936693993))));
        this.cropLeftTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936693966))));
        this.cropLeftTextBox.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936693815))));
        this.cropLeftTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936693782))));
        this.cropLeftTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936693866))));
        this.cropLeftTextBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936693841))));
        this.errorProvider.SetError(this.cropLeftTextBox, resources.GetString(StringTable.LookupString(-1936694717)));
        this.cropLeftTextBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936694695))));
        this.errorProvider.SetIconAlignment(this.cropLeftTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936694658)))));
        this.errorProvider.SetIconPadding(this.cropLeftTextBox, ((int)(resources.GetObject(StringTable.LookupString(-1936694756)))));
        this.cropLeftTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936694724))));
        this.cropLeftTextBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936694576))));
        this.cropLeftTextBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936694539))));
        this.cropLeftTextBox.Multiline = ((bool)(resources.GetObject(StringTable.LookupString(-1936694633))));
        this.cropLeftTextBox.Name = StringTable.LookupString(-1936694615);
        this.cropLeftTextBox.PasswordChar = ((char)(resources.GetObject(StringTable.LookupString(-1936694459))));
        this.cropLeftTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936694430))));
        this.cropLeftTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject(StringTable.LookupString(-1936694526))));
        this.cropLeftTextBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936694491))));
        this.cropLeftTextBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936694470))));
        this.cropLeftTextBox.Text = resources.GetString(StringTable.LookupString(-1936694305));
        this.cropLeftTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936694284))));
        this.toolTip.SetToolTip(this.cropLeftTextBox, resources.GetString(StringTable.LookupString(-1936694378)));
        this.cropLeftTextBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936694358))));
        this.cropLeftTextBox.WordWrap = ((bool)(resources.GetObject(StringTable.LookupString(-1936695218))));
        this.cropLeftTextBox.Validating += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs args) =>
        {
            try
            {
                int maximum = 65535;
                if ((((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657413)] != null))
                {
                    maximum = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657413)]);
                }
                if (!this.ValidateTextBox(this.cropLeftTextBox, maximum, this.defaultCropLeft))
                {
                    args.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // cropTopLabel
        // 
        this.cropTopLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936695197))));
        this.cropTopLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936695286))));
        this.cropTopLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936695254))));
        this.cropTopLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936695102))));
        this.cropTopLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936695080))));
        this.cropTopLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936695054))));
        this.errorProvider.SetError(this.cropTopLabel, resources.GetString(StringTable.LookupString(-1936695157)));
        this.cropTopLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.cropTopLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936695134))));
        this.errorProvider.SetIconAlignment(this.cropTopLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936695108)))));
        this.errorProvider.SetIconPadding(this.cropTopLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936694945)))));
        this.cropTopLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936694928))));
        this.cropTopLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936695029))));
        this.cropTopLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936694993))));
        this.cropTopLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936694845))));
        this.cropTopLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936694824))));
        this.cropTopLabel.Name = StringTable.LookupString(-1936694786);
        this.cropTopLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936694897))));
        this.cropTopLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936694880))));
        this.cropTopLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936694854))));
        this.cropTopLabel.Text = resources.GetString(StringTable.LookupString(-1936679344));
        this.cropTopLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936679318))));
        this.toolTip.SetToolTip(this.cropTopLabel, resources.GetString(StringTable.LookupString(-1936679423)));
        this.cropTopLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936679386))));
        // 
        // cropTopTextBox
        // 
        this.cropTopTextBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936679361))));
        this.cropTopTextBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936679196))));
        this.cropTopTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936679294))));
        this.cropTopTextBox.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936679272))));
        this.cropTopTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936679236))));
        this.cropTopTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936679077))));
        this.cropTopTextBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936679053))));
        this.errorProvider.SetError(this.cropTopTextBox, resources.GetString(StringTable.LookupString(-1936679146)));
        this.cropTopTextBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936679121))));
        this.errorProvider.SetIconAlignment(this.cropTopTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936678969)))));
        this.errorProvider.SetIconPadding(this.cropTopTextBox, ((int)(resources.GetObject(StringTable.LookupString(-1936678940)))));
        this.cropTopTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936679033))));
        this.cropTopTextBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936679014))));
        this.cropTopTextBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936678978))));
        this.cropTopTextBox.Multiline = ((bool)(resources.GetObject(StringTable.LookupString(-1936679853))));
        this.cropTopTextBox.Name = StringTable.LookupString(-1936679820);
        this.cropTopTextBox.PasswordChar = ((char)(resources.GetObject(StringTable.LookupString(-1936679933))));
        this.cropTopTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936679901))));
        this.cropTopTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject(StringTable.LookupString(-1936679742))));
        this.cropTopTextBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936679708))));
        this.cropTopTextBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936679684))));
        this.cropTopTextBox.Text = resources.GetString(StringTable.LookupString(-1936679792));
        this.cropTopTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936679768))));
        this.toolTip.SetToolTip(this.cropTopTextBox, resources.GetString(StringTable.LookupString(-1936679603)));
        this.cropTopTextBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936679584))));
        this.cropTopTextBox.WordWrap = ((bool)(resources.GetObject(StringTable.LookupString(-1936679673))));
        this.cropTopTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnCropTopValidating);
        // 
        // cropRightLabel
        // 
        this.cropRightLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936669369))));
        this.cropRightLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936669332))));
        this.cropRightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936669430))));
        this.cropRightLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936669408))));
        this.cropRightLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936669244))));
        this.cropRightLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936669220))));
        this.errorProvider.SetError(this.cropRightLabel, resources.GetString(StringTable.LookupString(-1936669197)));
        this.cropRightLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.cropRightLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936669304))));
        this.errorProvider.SetIconAlignment(this.cropRightLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936669280)))));
        this.errorProvider.SetIconPadding(this.cropRightLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936670143)))));
        this.cropRightLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936670112))));
        this.cropRightLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936670087))));
        this.cropRightLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936670181))));
        this.cropRightLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936670147))));
        this.cropRightLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936670000))));
        this.cropRightLabel.Name = StringTable.LookupString(-1936669964);
        this.cropRightLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936670077))));
        this.cropRightLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936670046))));
        this.cropRightLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936670022))));
        this.cropRightLabel.Text = resources.GetString(StringTable.LookupString(-1936669858));
        this.cropRightLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936669834))));
        this.toolTip.SetToolTip(this.cropRightLabel, resources.GetString(StringTable.LookupString(-1936669941)));
        this.cropRightLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936669906))));
        // 
        // cropRightTextBox
        // 
        this.cropRightTextBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936669755))));
        this.cropRightTextBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936669720))));
        this.cropRightTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936669804))));
        this.cropRightTextBox.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936669784))));
        this.cropRightTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936670646))));
        this.cropRightTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936670601))));
        this.cropRightTextBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936670707))));
        this.errorProvider.SetError(this.cropRightTextBox, resources.GetString(StringTable.LookupString(-1936670674)));
        this.cropRightTextBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936670523))));
        this.errorProvider.SetIconAlignment(this.cropRightTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936670501)))));
        this.errorProvider.SetIconPadding(this.cropRightTextBox, ((int)(resources.GetObject(StringTable.LookupString(-1936670586)))));
        this.cropRightTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936670553))));
        this.cropRightTextBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936670536))));
        this.cropRightTextBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936670374))));
        this.cropRightTextBox.Multiline = ((bool)(resources.GetObject(StringTable.LookupString(-1936670339))));
        this.cropRightTextBox.Name = StringTable.LookupString(-1936670436);
        this.cropRightTextBox.PasswordChar = ((char)(resources.GetObject(StringTable.LookupString(-1936670423))));
        this.cropRightTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936670249))));
        this.cropRightTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject(StringTable.LookupString(-1936670220))));
        this.cropRightTextBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936670316))));
        this.cropRightTextBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936670294))));
        this.cropRightTextBox.Text = resources.GetString(StringTable.LookupString(-1936654772));
        this.cropRightTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936654750))));
        this.toolTip.SetToolTip(this.cropRightTextBox, resources.GetString(StringTable.LookupString(-1936654843)));
        this.cropRightTextBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936654810))));
        this.cropRightTextBox.WordWrap = ((bool)(resources.GetObject(StringTable.LookupString(-1936654789))));
        this.cropRightTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.OnCropRightValidating);
        // 
        // cropBottomLabel
        // 
        this.cropBottomLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936654627))));
        this.cropBottomLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936654717))));
        this.cropBottomLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936654674))));
        this.cropBottomLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936654523))));
        this.cropBottomLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936654490))));
        this.cropBottomLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936654465))));
        this.errorProvider.SetError(this.cropBottomLabel, resources.GetString(StringTable.LookupString(-1936654573)));
        this.cropBottomLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.cropBottomLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936654551))));
        this.errorProvider.SetIconAlignment(this.cropBottomLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936654386)))));
        this.errorProvider.SetIconPadding(this.cropBottomLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936654356)))));
        this.cropBottomLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936654452))));
        this.cropBottomLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936654430))));
        this.cropBottomLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936655291))));
        this.cropBottomLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936655260))));
        this.cropBottomLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936655240))));
        this.cropBottomLabel.Name = StringTable.LookupString(-1936655331);
        this.cropBottomLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936655319))));
        this.cropBottomLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936655159))));
        this.cropBottomLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936655122))));
        this.cropBottomLabel.Text = resources.GetString(StringTable.LookupString(-1936655229));
        this.cropBottomLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936655208))));
        this.toolTip.SetToolTip(this.cropBottomLabel, resources.GetString(StringTable.LookupString(-1936655174)));
        this.cropBottomLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936655010))));
        // 
        // cropBottomTextBox
        // 
        this.cropBottomTextBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936654990))));
        this.cropBottomTextBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936655066))));
        this.cropBottomTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936654909))));
        this.cropBottomTextBox.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936654876))));
        this.cropBottomTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936654969))));
        this.cropBottomTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936654943))));
        this.cropBottomTextBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936655804))));
        this.errorProvider.SetError(this.cropBottomTextBox, resources.GetString(StringTable.LookupString(-1936655770)));
        this.cropBottomTextBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936655750))));
        this.errorProvider.SetIconAlignment(this.cropBottomTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936655855)))));
        this.errorProvider.SetIconPadding(this.cropBottomTextBox, ((int)(resources.GetObject(StringTable.LookupString(-1936655811)))));
        this.cropBottomTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936655653))));
        this.cropBottomTextBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936655619))));
        this.cropBottomTextBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936655716))));
        this.cropBottomTextBox.Multiline = ((bool)(resources.GetObject(StringTable.LookupString(-1936655684))));
        this.cropBottomTextBox.Name = StringTable.LookupString(-1936655524);
        this.cropBottomTextBox.PasswordChar = ((char)(resources.GetObject(StringTable.LookupString(-1936655498))));
        this.cropBottomTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936655595))));
        this.cropBottomTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject(StringTable.LookupString(-1936655565))));
        this.cropBottomTextBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936655408))));
        this.cropBottomTextBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936655369))));
        this.cropBottomTextBox.Text = resources.GetString(StringTable.LookupString(-1936655466));
        this.cropBottomTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936655443))));
        this.toolTip.SetToolTip(this.cropBottomTextBox, resources.GetString(StringTable.LookupString(-1936656307)));
        this.cropBottomTextBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936656273))));
        this.cropBottomTextBox.WordWrap = ((bool)(resources.GetObject(StringTable.LookupString(-1936656383))));
        this.cropBottomTextBox.Validating += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs args) =>
        {
            try
            {
                int maximum = 65535;
                if ((((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657515)] != null))
                {
                    maximum = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657515)]);
                }
                if (!this.ValidateTextBox(this.cropBottomTextBox, maximum, this.defaultCropBottom))
                {
                    args.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        });
        // 
        // channelMaskLabel
        // 
        this.channelMaskLabel.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936656352))));
        this.channelMaskLabel.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936656169))));
        this.channelMaskLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936656141))));
        this.channelMaskLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936656233))));
        this.channelMaskLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936656215))));
        this.channelMaskLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936656049))));
        this.errorProvider.SetError(this.channelMaskLabel, resources.GetString(StringTable.LookupString(-1936656032)));
        this.channelMaskLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.channelMaskLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936656121))));
        this.errorProvider.SetIconAlignment(this.channelMaskLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936656099)))));
        this.errorProvider.SetIconPadding(this.channelMaskLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936656072)))));
        this.channelMaskLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936655911))));
        this.channelMaskLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936655876))));
        this.channelMaskLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936655972))));
        this.channelMaskLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936655940))));
        this.channelMaskLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936656815))));
        this.channelMaskLabel.Name = StringTable.LookupString(-1936656781);
        this.channelMaskLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936656884))));
        this.channelMaskLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936656851))));
        this.channelMaskLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936656701))));
        this.channelMaskLabel.Text = resources.GetString(StringTable.LookupString(-1936656667));
        this.channelMaskLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936656645))));
        this.toolTip.SetToolTip(this.channelMaskLabel, resources.GetString(StringTable.LookupString(-1936656742)));
        this.channelMaskLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936656705))));
        // 
        // channelMaskComboBox
        // 
        this.channelMaskComboBox.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936656560))));
        this.channelMaskComboBox.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936656638))));
        this.channelMaskComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936656595))));
        this.channelMaskComboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936656436))));
        this.channelMaskComboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936656396))));
        this.channelMaskComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.channelMaskComboBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936656503))));
        this.errorProvider.SetError(this.channelMaskComboBox, resources.GetString(StringTable.LookupString(-1936656471)));
        this.channelMaskComboBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936657333))));
        this.errorProvider.SetIconAlignment(this.channelMaskComboBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936657300)))));
        this.errorProvider.SetIconPadding(this.channelMaskComboBox, ((int)(resources.GetObject(StringTable.LookupString(-1936657386)))));
        this.channelMaskComboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936657358))));
        this.channelMaskComboBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936657198))));
        this.channelMaskComboBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936657155))));
        this.channelMaskComboBox.Items.AddRange(new object[] {
                    resources.GetString(StringTable.LookupString(-1936657256)),
                    resources.GetString(StringTable.LookupString(-1936657222)),
                    resources.GetString(StringTable.LookupString(-1936657059)),
                    resources.GetString(StringTable.LookupString(-1936657028)),
                    resources.GetString(StringTable.LookupString(-1936657121)),
                    resources.GetString(StringTable.LookupString(-1936657090)),
                    resources.GetString(StringTable.LookupString(-1936656943)),
                    resources.GetString(StringTable.LookupString(-1936656912)),
                    resources.GetString(StringTable.LookupString(-1936657005)),
                    resources.GetString(StringTable.LookupString(-1936656974)),
                    resources.GetString(StringTable.LookupString(-1936657835))});
        this.channelMaskComboBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936657803))));
        this.channelMaskComboBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936657902))));
        this.channelMaskComboBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936657861))));
        this.channelMaskComboBox.Name = StringTable.LookupString(-1936657703);
        this.channelMaskComboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936657679))));
        this.channelMaskComboBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936657763))));
        this.channelMaskComboBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936657730))));
        this.channelMaskComboBox.Text = resources.GetString(StringTable.LookupString(-1936657569));
        this.toolTip.SetToolTip(this.channelMaskComboBox, resources.GetString(StringTable.LookupString(-1936657552)));
        this.channelMaskComboBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936657648))));
        // 
        // errorProvider
        // 
        this.errorProvider.ContainerControl = this;
        this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936616371))));
        // 
        // ExportOptionsDialog
        // 
        this.AccessibleDescription = ((string)(resources.GetString(StringTable.LookupString(-1936630193))));
        this.AccessibleName = ((string)(resources.GetString(StringTable.LookupString(-1936630163))));
        this.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936630238))));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630211))));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630050))));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936630032))));
        this.Controls.Add(this.videoGroupBox);
        this.Controls.Add(this.audioGroupBox);
        this.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936630097))));
        this.errorProvider.SetError(this, resources.GetString(StringTable.LookupString(-1936679653)));
        this.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936630085))));
        this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936679639)))));
        this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject(StringTable.LookupString(-1936679473)))));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936629927))));
        this.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936629899))));
        this.Name = StringTable.LookupString(-1936657616);
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936629823))));
        this.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936679429))));
        this.toolTip.SetToolTip(this, resources.GetString(StringTable.LookupString(-1936616227)));
        this.audioGroupBox.ResumeLayout(false);
        this.videoGroupBox.ResumeLayout(false);
        this.cropGroupBox.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    /// <summary>
    /// The store is created on first use, so reads before any load see an empty dictionary and take
    /// the null branches.
    /// </summary>
    internal ZenviNex.ICustomContext GetContext() {
        if ((this.context == null)) {
            this.context = new ZenviNex.CustomContext();
        }
        return this.context;
    }

    /// <summary>
    /// The base class runs this to fill the controls from the store. Each key is read and, if
    /// present, converted to display units and written to its control. For size and crop values a
    /// revert text is also recorded. The final steps run in a fixed order: snapshot the designer
    /// lists, restore codec names and tags, restore the save filter, then rebuild everything
    /// through FillCodecs.
    /// </summary>
    protected override void LoadFromContext()
    {
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657454)] != null)
        {
            // The store keeps bits per second and the box shows thousands, so 128000 becomes
            // "128". SaveToContext multiplies by 1000 on the way back.
            decimal audioBitrate = System.Convert.ToDecimal(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657454)]) / 1000;
            this.audioBitrateComboBox.Text = System.Convert.ToString(audioBitrate);
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657439)] != null)
        {
            // Passing through int normalises the stored number, so 44100 shows as "44100" whatever
            // numeric type the store used.
            int sampleRate = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657439)]);
            this.sampleRateComboBox.Text = System.Convert.ToString(sampleRate);
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657413)] != null)
        {
            // The stored width also caps crop left and crop right. The validators read it from the
            // store, not from this box, so a new width only applies after a save.
            int width = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657413)]);
            this.defaultWidth = System.Convert.ToString(width);
            this.widthTextBox.Text = this.defaultWidth;
        }
        else
        {
            // With no stored width, the designer text becomes the revert target, so an emptied box
            // is refilled with that text.
            this.defaultWidth = this.widthTextBox.Text;
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657515)] != null)
        {
            // In the same way, the stored height, not the box text, caps crop top and crop bottom.
            int height = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657515)]);
            this.defaultHeight = System.Convert.ToString(height);
            this.heightTextBox.Text = this.defaultHeight;
        }
        else
        {
            this.defaultHeight = this.heightTextBox.Text;
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657492)] != null)
        {
            // Crop values are converted through int before being shown, as width and height are,
            // so the revert text and the box text are identical.
            int cropLeft = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657492)]);
            this.defaultCropLeft = System.Convert.ToString(cropLeft);
            this.cropLeftTextBox.Text = this.defaultCropLeft;
        }
        else
        {
            this.defaultCropLeft = this.cropLeftTextBox.Text;
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657480)] != null)
        {
            int cropTop = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657480)]);
            this.defaultCropTop = System.Convert.ToString(cropTop);
            this.cropTopTextBox.Text = this.defaultCropTop;
        }
        else
        {
            this.defaultCropTop = this.cropTopTextBox.Text;
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658345)] != null)
        {
            int cropRight = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658345)]);
            this.defaultCropRight = System.Convert.ToString(cropRight);
            this.cropRightTextBox.Text = this.defaultCropRight;
        }
        else
        {
            this.defaultCropRight = this.cropRightTextBox.Text;
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658336)] != null)
        {
            int cropBottom = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658336)]);
            this.defaultCropBottom = System.Convert.ToString(cropBottom);
            this.cropBottomTextBox.Text = this.defaultCropBottom;
        }
        else
        {
            this.defaultCropBottom = this.cropBottomTextBox.Text;
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658310)] != null)
        {
            // The helper maps the stored mask to a position in channelMaskComboBox. SaveToContext
            // uses ChannelIndexToMask for the reverse, so both must agree on the item order.
            int channelMask = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658310)]);
            this.channelMaskComboBox.SelectedIndex = FfmpegHelper.ChannelMaskToIndex(channelMask);
        }
        else
        {
            // With nothing stored, the third item is selected.
            this.channelMaskComboBox.SelectedIndex = 2;
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)] != null)
        {
            // The cast needs an SRational. SaveToContext writes one for this key in every switch
            // case, so a value it wrote always casts.
            SRational frameRate = (SRational)(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)]);
            // Rounding to three places turns 30000/1001 (29.97003...) into 29.970. That matches
            // the thousandths SaveToContext multiplies back out.
            this.frameRateComboBox.Text = System.Math.Round(frameRate.Value, 3).ToString(StringTable.LookupString(-1936658399));
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658378)] != null)
        {
            // Stored in bits per second and shown in thousands, so 2500000 becomes "2500". The
            // same text becomes the bitrate revert value.
            decimal videoBitrate = System.Convert.ToDecimal(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658378)]) / 1000;
            this.defaultVideoBitrate = System.Convert.ToString(videoBitrate);
            this.videoBitrateComboBox.Text = this.defaultVideoBitrate;
        }
        else
        {
            this.defaultVideoBitrate = this.videoBitrateComboBox.Text;
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] != null)
        {
            // Same cast rule as the frame rate. SaveToContext writes an SRational here in every
            // branch, including an empty one for index 0.
            SRational aspectRatio = (SRational)(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)]);
            // A zero part marks "no ratio set" and maps back to the first item, mirroring what
            // SaveToContext writes for index 0.
            if (aspectRatio.Numerator == 0 || aspectRatio.Denominator == 0)
            {
                this.aspectRatioComboBox.SelectedIndex = 0;
            }
            else if (aspectRatio == new SRational(1, 1))
            {
                this.aspectRatioComboBox.SelectedIndex = 1;
            }
            else if (aspectRatio == new SRational(2, 1))
            {
                this.aspectRatioComboBox.SelectedIndex = 2;
            }
            else if (aspectRatio == new SRational(3, 2))
            {
                this.aspectRatioComboBox.SelectedIndex = 3;
            }
            else if (aspectRatio == new SRational(4, 3))
            {
                this.aspectRatioComboBox.SelectedIndex = 4;
            }
            else if (aspectRatio == new SRational(5, 4))
            {
                this.aspectRatioComboBox.SelectedIndex = 5;
            }
            else if (aspectRatio == new SRational(11, 9))
            {
                this.aspectRatioComboBox.SelectedIndex = 6;
            }
            else if (aspectRatio == new SRational(12, 5))
            {
                this.aspectRatioComboBox.SelectedIndex = 7;
            }
            else if (aspectRatio == new SRational(16, 9))
            {
                this.aspectRatioComboBox.SelectedIndex = 8;
            }
            else
            {
                // A ratio outside the list is shown as its decimal value in the edit text.
                // SaveToContext then takes its default branch and parses that text.
                this.aspectRatioComboBox.SelectedIndex = -1;
                // For example, a stored 37/20 shows as 1.85, using the current culture's decimal
                // separator.
                this.aspectRatioComboBox.Text = System.Convert.ToString(aspectRatio.Value);
            }
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658212)] != null)
        {
            // The pixel format is kept as its name text. FillPixelFormats later reselects it by
            // prefix if the box becomes a fixed list.
            this.pixelFormatComboBox.Text = System.Convert.ToString(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658212)]);
        }
        // Item 0 of each codec box holds the designer's placeholder text. It must be read before
        // FillCodecs clears the boxes, because CreateDefault*Codec reuses it as the first entry.
        this.defaultVideoCodecText = this.videoCodecComboBox.Items[0].ToString();
        this.defaultAudioCodecText = this.audioCodecComboBox.Items[0].ToString();
        // The designer item lists are copied here before any Fill* method clears the boxes. They
        // are the fallback lists used when a codec or format reports no limits.
        this.defaultSampleRates = new object[this.sampleRateComboBox.Items.Count];
        this.sampleRateComboBox.Items.CopyTo(this.defaultSampleRates, 0);
        this.defaultAudioBitrates = new object[this.audioBitrateComboBox.Items.Count];
        this.audioBitrateComboBox.Items.CopyTo(this.defaultAudioBitrates, 0);
        int index = 0;
        this.defaultChannelLayouts = new FfmpegHelper.ChannelLayoutInfo[this.channelLayoutComboBox.Items.Count];
        // The cast to string in this loop needs every designer layout item to be a string. Each
        // name becomes a ChannelLayoutInfo, so the fallback list holds the same item type as the
        // lists the helper builds.
        foreach (string name in this.channelLayoutComboBox.Items)
        {
            this.defaultChannelLayouts[index++] = FfmpegHelper.CreateChannelLayoutByName(name);
        }
        index = 0;
        // Each channel entry keeps its list position. FillChannelCounts looks entries up by that
        // position, so a supported count must be a valid index into this array.
        this.channelItems = new FfmpegHelper.NamedIndex[this.channelsComboBox.Items.Count];
        foreach (string name in this.channelsComboBox.Items)
        {
            this.channelItems[index] = new FfmpegHelper.NamedIndex(index, name);
            index++;
        }
        // Both start at zero, so a missing key counts as unknown and leads to the guess below.
        long channelLayout = 0;
        int channelCount = 0;
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658185)] != null)
        {
            channelCount = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658185)]);
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658301)] != null)
        {
            channelLayout = System.Convert.ToInt64(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658301)]);
        }
        // With no stored layout, a layout is guessed from the stored channel count. If the guess
        // is also 0, the designer text is left as it is.
        if ((channelLayout == 0))
        {
            channelLayout = FfmpegHelper.GuessChannelLayout(channelCount);
        }
        if ((channelLayout != 0))
        {
            // The text is built from both the mask and the count, and FillChannelLayouts later
            // reuses it to reselect an entry by prefix.
            this.channelLayoutComboBox.Text = FfmpegHelper.GetChannelLayoutString(channelLayout, channelCount);
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658280)] != null)
        {
            int channelsIndex = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658280)]);
            // Sets the stored position directly on the designer list. An index at or beyond the
            // item count makes the ComboBox throw ArgumentOutOfRangeException.
            this.channelsComboBox.SelectedIndex = channelsIndex;
        }
        // These snapshots come after the Text assignments above, which do not touch Items, so they
        // hold exactly the designer items.
        this.defaultFrameRates = new object[this.frameRateComboBox.Items.Count];
        this.frameRateComboBox.Items.CopyTo(this.defaultFrameRates, 0);
        this.defaultVideoBitrates = new object[this.videoBitrateComboBox.Items.Count];
        this.videoBitrateComboBox.Items.CopyTo(this.defaultVideoBitrates, 0);
        this.defaultPixelFormats = new object[this.pixelFormatComboBox.Items.Count];
        this.pixelFormatComboBox.Items.CopyTo(this.defaultPixelFormats, 0);
        // Reading with as turns a missing or non-string value into null. FillCodecs treats a null
        // name as "match by tag alone".
        this.videoCodecName = ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658256)] as string;
        this.audioCodecName = ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658111)] as string;
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658082)] != null)
        {
            // Without a stored tag the field keeps its default of 0, and FillCodecs then compares
            // codec tags against 0.
            this.videoCodecTag = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658082)]);
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658070)] != null)
        {
            this.audioCodecTag = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658070)]);
        }
        // The drop-down is widened to fit its longest item, since the box itself may be narrower.
        this.channelMaskComboBox.DropDownWidth = ControlHelpers.GetDropDownWidth(this.channelMaskComboBox);
        // Runs after the values are in place, so the styles handler sees the controls in their
        // loaded state.
        this.ApplyVisualStyles();
        // A stored format name moves the save dialog to the matching filter and changes the file
        // extension to match. Index 0 is not treated as a match.
        string formatName = ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658170)] as string;
        if ((formatName != null))
        {
            int formatIndex = FfmpegHelper.GetChannelLayoutIndex(formatName);
            if ((formatIndex > 0))
            {
                // The filter changes before filterIndex is read below, so the codec lists are
                // built for the restored format rather than the dialog's initial one.
                this.GetFileDialog().FilterIndex = formatIndex;
                this.GetFileDialog().FileName = Path.ChangeExtension(this.GetFileDialog().FileName, FfmpegHelper.GetChannelName(formatIndex));
            }
        }
        // This must run last. FillCodecs selects a codec, which triggers the Update*Settings
        // handlers, and those rely on the default arrays and on filterIndex set above.
        this.filterIndex = this.GetFileDialog().FilterIndex;
        this.FillCodecs(this.filterIndex, this.audioCodecName, this.audioCodecTag, this.videoCodecName, this.videoCodecTag);
    }
    /// <summary>
    /// Visual styles are applied only when the application store holds a handler under the
    /// interface's full type name.
    /// </summary>
    protected void ApplyVisualStyles() {
        // This is the application-wide store, separate from the per-dialog store that GetContext
        // returns.
        ZenviNex.ICustomContext appContext = AppBootstrap.GetInstance().Context;
        ZenviNex.IVisualStylesHandler stylesHandler = ((System.Collections.IDictionary)(appContext))[(object)typeof(ZenviNex.IVisualStylesHandler).FullName] as ZenviNex.IVisualStylesHandler;
        if (stylesHandler != null)
        {
            stylesHandler.UpdateControls(this);
        }
    }
    /// <summary>
    /// Writes every control value back under the same keys LoadFromContext reads. Bitrates are
    /// multiplied by 1000, and frame and aspect rates become rationals. Codec, channel and layout
    /// values are written only when their box's selected item has the expected type. Size and crop
    /// values are written only when their box has text. Writes happen one after another, so an
    /// exception from a conversion stops the rest, and OnFileOk logs it.
    /// </summary>
    private bool SaveToContext() {
        // The placeholder built by CreateDefaultAudioCodec is also a CodecInfo, so choosing it
        // still writes a name, an id and a tag.
        FfmpegHelper.CodecInfo codec = this.audioCodecComboBox.SelectedItem as FfmpegHelper.CodecInfo;
        if (codec != null)
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658111)] = (object)codec.ShortName;
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658156)] = (object)codec.CodecId;
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658070)] = (object)codec.Tag;
        }
        ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657454)] = (object)(System.Convert.ToInt32(ParseDecimal(this.audioBitrateComboBox.Text) * 1000));
        ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657439)] = (object)ParseInt(this.sampleRateComboBox.Text);
        // Only a selected NamedIndex is stored, as its original position in channelItems. Free
        // text typed in the editable mode leaves SelectedItem null and writes nothing.
        FfmpegHelper.NamedIndex channels = this.channelsComboBox.SelectedItem as FfmpegHelper.NamedIndex;
        if (channels != null)
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658280)] = (object)channels.Index;
        }
        // Layout and channel count come from the same item, so the two stored values always
        // describe the same layout.
        FfmpegHelper.ChannelLayoutInfo layout = this.channelLayoutComboBox.SelectedItem as FfmpegHelper.ChannelLayoutInfo;
        if (layout != null)
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658301)] = (object)layout.Layout;
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658185)] = (object)layout.ChannelCount;
        }
        // The video codec is stored under its own keys in the same way as the audio codec, so
        // LoadFromContext can restore each one separately.
        codec = this.videoCodecComboBox.SelectedItem as FfmpegHelper.CodecInfo;
        if (codec != null)
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658256)] = (object)codec.ShortName;
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658141)] = (object)codec.CodecId;
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658082)] = (object)codec.Tag;
        }
        // Empty size and crop boxes leave the stored value as it was, instead of writing 0.
        if ((this.widthTextBox.TextLength > 0))
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657413)] = (object)(ParseInt(this.widthTextBox.Text));
        }
        if ((this.heightTextBox.TextLength > 0))
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657515)] = (object)(ParseInt(this.heightTextBox.Text));
        }
        if ((this.cropLeftTextBox.TextLength > 0))
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657492)] = (object)(ParseInt(this.cropLeftTextBox.Text));
        }
        if ((this.cropTopTextBox.TextLength > 0))
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657480)] = (object)(ParseInt(this.cropTopTextBox.Text));
        }
        if ((this.cropRightTextBox.TextLength > 0))
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658345)] = (object)(ParseInt(this.cropRightTextBox.Text));
        }
        if ((this.cropBottomTextBox.TextLength > 0))
        {
            ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658336)] = (object)(ParseInt(this.cropBottomTextBox.Text));
        }
        ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658378)] = (object)(System.Convert.ToInt32(ParseDecimal(this.videoBitrateComboBox.Text) * 1000));
        // Rates are matched as thousandths so the well-known NTSC rates become exact fractions.
        // For example, "23.976" gives 23976, which is stored as 24000/1001. Convert.ToInt32 rounds
        // to the nearest integer, so "29.97" gives 29970.
        int frameRate = System.Convert.ToInt32(ParseDecimal(this.frameRateComboBox.Text) * 1000);
        switch (frameRate)
        {
            // Whole rates of 15, 24, 25 and 30 are stored with a denominator of 1 rather than as
            // n000/1000.
            case 15000:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)] = (object)new SRational(15, 1);
                break;
            case 23976:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)] = (object)new SRational(24000, 1001);
                break;
            case 24000:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)] = (object)new SRational(24, 1);
                break;
            case 25000:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)] = (object)new SRational(25, 1);
                break;
            case 29970:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)] = (object)new SRational(30000, 1001);
                break;
            case 30000:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)] = (object)new SRational(30, 1);
                break;
            case 59940:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)] = (object)new SRational(60000, 1001);
                break;
            // Any other rate is kept at millisecond precision; "12.5" becomes 12500/1000.
            default:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658412)] = (object)new SRational(frameRate, 1000);
                break;
        }
        // These cases must follow the item order of aspectRatioComboBox and the matching chain in
        // LoadFromContext. Index 0 stores an empty rational, which LoadFromContext reads back as
        // item 0 because its numerator or denominator is zero.
        switch (this.aspectRatioComboBox.SelectedIndex)
        {
            case 0:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(new SRational());
                break;
            case 1:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(new SRational(1, 1));
                break;
            case 2:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(new SRational(2, 1));
                break;
            case 3:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(new SRational(3, 2));
                break;
            case 4:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(new SRational(4, 3));
                break;
            case 5:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(new SRational(5, 4));
                break;
            case 6:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(new SRational(11, 9));
                break;
            case 7:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(new SRational(12, 5));
                break;
            case 8:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(new SRational(16, 9));
                break;
            // SelectedIndex is -1 when the user typed a value, so the typed text is parsed as a
            // double and converted to a rational.
            default:
                ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658235)] = (object)(FfmpegHelper.ToRational(System.Convert.ToDouble(this.aspectRatioComboBox.Text)));
                break;
        }
        ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658212)] = (object)(this.pixelFormatComboBox.Text);
        ((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658310)] = (object)(FfmpegHelper.ChannelIndexToMask(this.channelMaskComboBox.SelectedIndex));
        // Listeners receive the store itself, so they see every value written above.
        if (this.contextChanged != null)
        {
            contextChanged(this, new ContextEventArgs(this.GetContext()));
        }
        // Reached only when every write succeeded. Any failure leaves through an exception
        // instead.
        return true;
    }
    /// <summary>
    /// Returns the index of the item numerically closest to value. The search starts just after
    /// start and wraps round the list. On a tie the first match found is kept, and an exact match
    /// returns at once. Pass -1 to search from item 0.
    /// </summary>
    private static int FindNearestDecimal(decimal value, System.Collections.IList items, int start) {
        if ((items == null)) {
            return -1;
        }
        // start may be -1, meaning "before the first item"; any other value outside the list gives
        // -1.
        if ((start < -1) || (start >= items.Count)) {
            return -1;
        }
        // The bits (-1, -1, -1) make every 96-bit word all ones, so this is decimal.MaxValue. Any
        // real distance beats it on the first item.
        decimal bestDistance = new decimal(-1, -1, -1, false, ((byte)(0)));
        int bestIndex = start;
        int index = start;
        // Example: value 130, items {96, 128, 160} and start -1. The loop visits 96 (distance 34),
        // 128 (distance 2, the new best) and 160 (distance 30), then index wraps to -1, the loop
        // stops, and 1 is returned. With start at 0 or above, the item at start is checked last.
        do {
            ++index;
            // The items in these boxes are strings. Convert.ToDecimal parses each one with the
            // current culture, and a non-numeric item throws FormatException.
            decimal distance = System.Math.Abs((value - System.Convert.ToDecimal(items[index])));
            if ((distance == 0)) {
                return index;
            }
            if ((distance < bestDistance)) {
                bestIndex = index;
                bestDistance = distance;
            }
            // Wrapping to -1 makes the next ++index visit item 0. With start = -1 the loop ends
            // right after the last item, so each item is seen once.
            if ((index == (items.Count - 1))) {
                index = -1;
            }
        }
        while ((index != start));
        // Any finite distance beats the starting maximum, so a non-empty list searched from -1
        // returns a real index.
        return bestIndex;
    }
    /// <summary>
    /// Integer twin of FindNearestDecimal with the same wrap-around search. For example, 44000
    /// against {22050, 44100, 48000} gives index 1, a distance of 100.
    /// </summary>
    private static int FindNearestInt(int value, System.Collections.IList items, int start) {
        if ((items == null)) {
            return -1;
        }
        if ((start < -1) || (start >= items.Count)) {
            return -1;
        }
        // int.MaxValue plays the same starting role that decimal.MaxValue plays in the decimal
        // version.
        int bestDistance = int.MaxValue;
        int bestIndex = start;
        int index = start;
        do {
            ++index;
            int distance = System.Math.Abs((value - System.Convert.ToInt32(items[index])));
            if ((distance == 0)) {
                return index;
            }
            if ((distance < bestDistance)) {
                bestIndex = index;
                bestDistance = distance;
            }
            if ((index == (items.Count - 1))) {
                index = -1;
            }
        }
        while ((index != start));
        return bestIndex;
    }
    /// <summary>
    /// An emptied box reverts to the value loaded from the context, or the designer text if none
    /// was loaded, and is then range-checked.
    /// </summary>
    private bool ValidateTextBox(System.Windows.Forms.TextBox textBox, int maximum, string defaultText) {
        if ((textBox.TextLength == 0)) {
            // Assigning Text here changes what ValidateNonNegativeInt reads next, so the default
            // itself is range-checked too.
            textBox.Text = defaultText;
        }
        return this.ValidateNonNegativeInt(textBox, maximum);
    }
    /// <summary>
    /// The error icon is cleared on success, so a corrected entry loses its earlier mark.
    /// </summary>
    private bool ValidateNonNegativeInt(System.Windows.Forms.Control control, int maximum) {
        string text = control.Text;
        string error = GetNonNegativeIntError(text, maximum);
        if ((error == null)) {
            this.errorProvider.SetError(control, null);
            return true;
        }
        else {
            this.errorProvider.SetError(control, error);
            return false;
        }
    }
    /// <summary>
    /// Same shape as ValidateNonNegativeInt but rejects zero. Only the sample-rate box uses it,
    /// with int.MaxValue as the limit.
    /// </summary>
    private bool ValidatePositiveInt(System.Windows.Forms.Control control, int maximum) {
        string text = control.Text;
        string error = GetPositiveIntError(text, maximum);
        if ((error == null)) {
            this.errorProvider.SetError(control, null);
            return true;
        }
        else {
            this.errorProvider.SetError(control, error);
            return false;
        }
    }
    /// <summary>
    /// Used by the bitrate, frame-rate and aspect boxes with a limit of 65535. Bitrates are in
    /// thousands, so the largest accepted audio bitrate is stored as 65535000.
    /// </summary>
    private bool ValidateNonNegativeDecimal(System.Windows.Forms.Control control, decimal maximum) {
        string text = control.Text;
        string error = GetNonNegativeDecimalError(text, maximum);
        if ((error == null)) {
            this.errorProvider.SetError(control, null);
            return true;
        }
        else {
            this.errorProvider.SetError(control, error);
            return false;
        }
    }
    /// <summary>
    /// Empty or null text counts as valid. ValidateTextBox refills empty boxes with their defaults
    /// before calling this, while combo boxes may stay empty.
    /// </summary>
    private static string GetNonNegativeIntError(string text, int maximum) {
        if ((text == null)) {
            return null;
        }
        if ((text.Length == 0)) {
            return null;
        }
        int value = default(int);
        string error = null;
        try {
            // A format or overflow failure from Convert becomes the error text shown next to the
            // control.
            value = System.Convert.ToInt32(text);
            if ((value < 0)) {
                // The message comes from a named resource and key, with the bound 0 passed as its
                // argument. The out-of-range branch passes maximum instead.
                error = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
                string key = StringTable.LookupString(-1936615948);
                object[] args = new object[] {
                    0};
                error = ZenviNex.ApplicationUtilities.FormatResourceString(error, key, args);
            }
            else if ((value > maximum)) {
                error = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
                string key = StringTable.LookupString(-1936616052);
                object[] args = new object[] {
                    maximum};
                error = ZenviNex.ApplicationUtilities.FormatResourceString(error, key, args);
            }
        }
        catch (System.Exception ex) {
            // For example, "abc" yields the FormatException message and "99999999999" the
            // OverflowException message. Either one becomes the error icon text.
            error = ex.Message;
        }
        return error;
    }
    private static string GetNonNegativeDecimalError(string text, decimal maximum) {
        if ((text == null)) {
            return null;
        }
        if ((text.Length == 0)) {
            return null;
        }
        decimal value = default(decimal);
        string error = null;
        try {
            // Parsing follows the current culture's separators, so whether "29.97" is accepted
            // depends on the system's decimal separator.
            value = System.Convert.ToDecimal(text);
            if ((value < 0)) {
                error = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
                string key = StringTable.LookupString(-1936615948);
                object[] args = new object[] {
                    0};
                error = ZenviNex.ApplicationUtilities.FormatResourceString(error, key, args);
            }
            else if ((value > maximum)) {
                error = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
                string key = StringTable.LookupString(-1936616052);
                object[] args = new object[] {
                    maximum};
                error = ZenviNex.ApplicationUtilities.FormatResourceString(error, key, args);
            }
        }
        catch (System.Exception ex) {
            error = ex.Message;
        }
        return error;
    }
    private static string GetPositiveIntError(string text, int maximum) {
        if ((text == null)) {
            return null;
        }
        if ((text.Length == 0)) {
            return null;
        }
        int value = default(int);
        string error = null;
        try {
            value = System.Convert.ToInt32(text);
            // Zero is rejected here, unlike GetNonNegativeIntError; it is used for the sample
            // rate.
            if ((value <= 0)) {
                error = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
                // This message key differs from the non-negative checks because zero is rejected
                // here as well.
                string key = StringTable.LookupString(-1936697343);
                object[] args = new object[] {
                    0};
                error = ZenviNex.ApplicationUtilities.FormatResourceString(error, key, args);
            }
            else if ((value > maximum)) {
                error = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
                string key = StringTable.LookupString(-1936616052);
                object[] args = new object[] {
                    maximum};
                error = ZenviNex.ApplicationUtilities.FormatResourceString(error, key, args);
            }
        }
        catch (System.Exception ex) {
            error = ex.Message;
        }
        return error;
    }
    /// <summary>
    /// Rebuilds both codec lists for the chosen output format. A stored codec is matched by short
    /// name and tag, by tag alone when no name was stored, or by name alone when the stored tag is
    /// -1. Otherwise the first entry marked IsDefault is used.
    /// </summary>
    private void FillCodecs(int formatIndex, string audioCodec, int audioTag, string videoCodec, int videoTag) {
        // Both indexes start at the placeholder, so with no match and no IsDefault codec the
        // placeholder stays selected.
        int audioIndex = 0;
        int videoIndex = 0;
        this.videoCodecComboBox.Items.Clear();
        this.audioCodecComboBox.Items.Clear();
        // The format's list mixes both kinds. MediaType 0 goes to the video box and 1 to the audio
        // box, and any other value is skipped.
        System.Collections.IList codecs = FfmpegHelper.GetFormatCodecs(formatIndex);
        // When the format reports no codec list, both boxes stay empty and no selection event
        // fires.
        if ((codecs == null)) {
            return;
        }
        // The placeholder goes in first, so index 0 always means the default entry and the real
        // codecs start at 1.
        this.videoCodecComboBox.Items.Add(this.CreateDefaultVideoCodec());
        this.audioCodecComboBox.Items.Add(this.CreateDefaultAudioCodec());
        foreach (FfmpegHelper.CodecInfo codec in codecs) {
            int index;
            switch (codec.MediaType) {
                case 0:
                    index = this.videoCodecComboBox.Items.Add(codec);
                    // The videoIndex == 0 test lets an IsDefault codec win only while nothing has
                    // matched yet. A later exact match still overrides it.
                    if ((((codec.ShortName == videoCodec) && (codec.Tag == videoTag)) || ((((videoCodec == null) && (codec.Tag == videoTag)) || (((codec.ShortName == videoCodec) && (videoTag == -1)) || ((videoIndex == 0) && codec.IsDefault)))))) {
                        // Every clause that holds overwrites the index, so when several codecs
                        // match, the last one in the list wins. Only the IsDefault clause is
                        // limited to the first.
                        videoIndex = index;
                    }
                    break;
                case 1:
                    index = this.audioCodecComboBox.Items.Add(codec);
                    if ((((codec.ShortName == audioCodec) && (codec.Tag == audioTag)) || ((((audioCodec == null) && (codec.Tag == audioTag)) || (((codec.ShortName == audioCodec) && (audioTag == -1)) || ((audioIndex == 0) && codec.IsDefault)))))) {
                        audioIndex = index;
                    }
                    break;
            }
        }
        // Widths are recomputed after every rebuild because the codec names change with the
        // format.
        this.audioCodecComboBox.DropDownWidth = ControlHelpers.GetDropDownWidth(this.audioCodecComboBox);
        this.videoCodecComboBox.DropDownWidth = ControlHelpers.GetDropDownWidth(this.videoCodecComboBox);
        // Setting SelectedIndex raises SelectedIndexChanged, which stores the codec name and tag
        // and refills the dependent boxes.
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658185)] == null) {
            // Audio uses the matched index only when the store holds a value under the
            // channel-count key that LoadFromContext reads, and video only when it holds the
            // pixel-format key. With an empty store both boxes show the placeholder. Items.Clear
            // reset the selection to -1, so each assignment raises SelectedIndexChanged.
            this.audioCodecComboBox.SelectedIndex = 0;
        }
        else {
            this.audioCodecComboBox.SelectedIndex = audioIndex;
        }
        if (((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936658212)] == null) {
            this.videoCodecComboBox.SelectedIndex = 0;
        }
        else {
            this.videoCodecComboBox.SelectedIndex = videoIndex;
        }
    }
    private FfmpegHelper.CodecInfo CreateDefaultAudioCodec() {
        // MediaType 1 is the audio value that FillCodecs sorts on, so the placeholder has the same
        // media type as the real audio entries.
        FfmpegHelper.CodecInfo codec = new FfmpegHelper.CodecInfo(0);
        codec.MediaType = 1;
        codec.LongName = this.defaultAudioCodecText;
        return codec;
    }
    private FfmpegHelper.CodecInfo CreateDefaultVideoCodec() {
        FfmpegHelper.CodecInfo codec = new FfmpegHelper.CodecInfo(0);
        codec.MediaType = 0;
        codec.LongName = this.defaultVideoCodecText;
        return codec;
    }
    /// <summary>
    /// The current texts are captured before anything is cleared, because each Fill* call clears
    /// its box and would lose the user's value.
    /// </summary>
    private void UpdateAudioSettings(FfmpegHelper.CodecInfo codec) {
        string channelLayout = this.channelLayoutComboBox.Text;
        string sampleRate = this.sampleRateComboBox.Text;
        string bitrate = this.audioBitrateComboBox.Text;
        string channels = this.channelsComboBox.Text;
        // codec is null when the box has no selection or its item is not a CodecInfo. The four
        // lists are then emptied and their enabled state is left as it was.
        if ((codec == null)) {
            this.channelsComboBox.Items.Clear();
            this.sampleRateComboBox.Items.Clear();
            this.audioBitrateComboBox.Items.Clear();
            this.channelLayoutComboBox.Items.Clear();
        }
        else {
            // Codec entries with CodecId 0 leave the dependent controls disabled.
            bool enabled = !((codec.CodecId == 0));
            this.channelsComboBox.Enabled = enabled;
            this.sampleRateComboBox.Enabled = enabled;
            this.audioBitrateComboBox.Enabled = enabled;
            this.channelLayoutComboBox.Enabled = enabled;
            // The user's display-unit texts become stored units. For example, "44100" and "128"
            // become 44100 and 128000, next to the mask parsed from the layout text.
            FfmpegHelper.AudioSettings settings = new FfmpegHelper.AudioSettings(ParseInt(sampleRate), System.Convert.ToInt32(ParseDecimal(bitrate) * 1000), FfmpegHelper.GetChannelLayoutMask(channelLayout));
            // When ApplyAudioLimits reports that it adjusted the settings, the corrected sample
            // rate and bitrate replace the user's values before the lists are rebuilt.
            if (FfmpegHelper.ApplyAudioLimits(this.filterIndex, codec.CodecId, settings)) {
                sampleRate = System.Convert.ToString(settings.SampleRate);
                // The limits are in bits per second, so 192000 is shown as "192".
                bitrate = System.Convert.ToString(((decimal)(settings.Bitrate)) / 1000);
            }
            // FillAudioBitrates reads sampleRateComboBox.Text, so the sample rates must be filled
            // first.
            this.FillSampleRates(codec, sampleRate);
            this.FillAudioBitrates(codec, bitrate);
            this.FillChannelLayouts(codec, channelLayout);
            this.FillChannelCounts(codec, channels);
        }
    }
    /// <summary>
    /// When neither the codec nor the format lists rates, the designer defaults come back in an
    /// editable box with the old text kept. Otherwise only the listed rates can be picked, and the
    /// nearest one is selected.
    /// </summary>
    private void FillSampleRates(FfmpegHelper.CodecInfo codec, string sampleRate) {
        this.sampleRateComboBox.Items.Clear();
        // The codec's own list comes first. The format query is asked only when the codec has
        // none.
        int[] rates = codec.SampleRates;
        if ((rates == null)) {
            rates = FfmpegHelper.GetSupportedSampleRates(this.filterIndex, codec.CodecId);
        }
        if ((rates == null)) {
            this.sampleRateComboBox.Items.AddRange(this.defaultSampleRates);
            this.sampleRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.sampleRateComboBox.Text = sampleRate;
            return;
        }
        foreach (int rate in rates) {
            // Rates go in as strings, and FindNearestInt converts them back with Convert.ToInt32.
            this.sampleRateComboBox.Items.Add(System.Convert.ToString(rate));
        }
        this.sampleRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        if ((this.sampleRateComboBox.SelectedIndex < 0)) {
            // Selecting a rate here raises the sample-rate SelectedIndexChanged handler, which
            // refills the bitrate box once. UpdateAudioSettings then fills it again with the
            // bitrate it saved. For example, a kept 44000 against 22050, 44100 and 48000 selects
            // 44100.
            int index = FindNearestInt(ParseInt(sampleRate), this.sampleRateComboBox.Items, -1);
            if ((index < 0)) {
                // FindNearestInt returns -1 for an empty list, and then the first item is
                // selected.
                this.sampleRateComboBox.SelectedIndex = 0;
            }
            else {
                this.sampleRateComboBox.SelectedIndex = index;
            }
        }
    }
    /// <summary>
    /// The counts are used as indexes into channelItems. With no list, all entries are offered in
    /// an editable box.
    /// </summary>
    private void FillChannelCounts(FfmpegHelper.CodecInfo codec, string channels) {
        this.channelsComboBox.Items.Clear();
        int[] counts = codec.PixelFormats;
        if ((counts == null)) {
            counts = FfmpegHelper.GetSupportedChannelCounts(this.filterIndex, codec.CodecId);
        }
        if ((counts == null)) {
            // The same NamedIndex objects are added on each refill, so SaveToContext stores their
            // original positions whichever subset is shown.
            this.channelsComboBox.Items.AddRange(this.channelItems);
            this.channelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.channelsComboBox.Text = channels;
        }
        else {
            // If counts is {1, 2}, the box shows channelItems[1] and channelItems[2] at positions
            // 0 and 1. Saving the second one still stores Index 2.
            foreach (int count in counts) {
                this.channelsComboBox.Items.Add(this.channelItems[count]);
            }
            this.channelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            if ((this.channelsComboBox.SelectedIndex < 0)) {
                // FindString matches by prefix, so the old text only needs to start the same way
                // as an entry.
                int index = this.channelsComboBox.FindString(channels);
                if ((index < 0)) {
                    this.channelsComboBox.SelectedIndex = 0;
                }
                else {
                    this.channelsComboBox.SelectedIndex = index;
                }
            }
        }
    }
    /// <summary>
    /// The layout box holds ChannelLayoutInfo objects. SaveToContext reads SelectedItem, so typed
    /// text that matches no item saves no layout.
    /// </summary>
    private void FillChannelLayouts(FfmpegHelper.CodecInfo codec, string channelLayout) {
        this.channelLayoutComboBox.Items.Clear();
        long[] layouts = codec.ChannelLayouts;
        if ((layouts == null)) {
            layouts = FfmpegHelper.GetSupportedChannelLayouts(this.filterIndex, codec.CodecId);
        }
        if ((layouts == null)) {
            // In the editable fallback the old text is only restored as Text. SelectedItem stays
            // null until the user picks an entry.
            this.channelLayoutComboBox.Items.AddRange(this.defaultChannelLayouts);
            this.channelLayoutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.channelLayoutComboBox.Text = channelLayout;
        }
        else {
            foreach (long layout in layouts) {
                this.channelLayoutComboBox.Items.Add(FfmpegHelper.CreateChannelLayout(layout));
            }
            this.channelLayoutComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            if ((this.channelLayoutComboBox.SelectedIndex < 0)) {
                int index = this.channelLayoutComboBox.FindString(channelLayout);
                if ((index < 0)) {
                    this.channelLayoutComboBox.SelectedIndex = 0;
                }
                else {
                    this.channelLayoutComboBox.SelectedIndex = index;
                }
            }
        }
        // Recomputed after every refill because the item texts change with the codec.
        this.channelLayoutComboBox.DropDownWidth = ControlHelpers.GetDropDownWidth(this.channelLayoutComboBox);
    }
    /// <summary>
    /// Supported bitrates depend on the sample rate currently shown. They are listed in thousands,
    /// so 320000 appears as "320".
    /// </summary>
    private void FillAudioBitrates(FfmpegHelper.CodecInfo codec, string bitrate) {
        this.audioBitrateComboBox.Items.Clear();
        // The sample rate is read from the box because the list varies with it. An unparsable rate
        // reaches the helper as 0 through ParseInt.
        int[] bitrates = FfmpegHelper.GetSupportedBitrates(this.filterIndex, codec.CodecId, ParseInt(this.sampleRateComboBox.Text));
        if ((bitrates == null)) {
            this.audioBitrateComboBox.Items.AddRange(this.defaultAudioBitrates);
            this.audioBitrateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.audioBitrateComboBox.Text = bitrate;
            return;
        }
        foreach (int rate in bitrates) {
            this.audioBitrateComboBox.Items.Add(System.Convert.ToString(((decimal)(rate)) / 1000));
        }
        this.audioBitrateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        if ((this.audioBitrateComboBox.SelectedIndex < 0)) {
            // For example, a kept "100" against 96, 112 and 128 selects 96, because a distance of
            // 4 beats 12.
            int index = FindNearestDecimal(ParseDecimal(bitrate), this.audioBitrateComboBox.Items, -1);
            if ((index < 0)) {
                this.audioBitrateComboBox.SelectedIndex = 0;
            }
            else {
                this.audioBitrateComboBox.SelectedIndex = index;
            }
        }
    }
    /// <summary>
    /// Width and height are written straight back to their text boxes. The other values feed the
    /// Fill* calls below, which rebuild their boxes.
    /// </summary>
    private void UpdateVideoSettings(FfmpegHelper.CodecInfo codec) {
        string frameRate = this.frameRateComboBox.Text;
        string bitrate = this.videoBitrateComboBox.Text;
        string pixelFormat = this.pixelFormatComboBox.Text;
        // Only the three list-driven boxes are emptied. The aspect, size and crop controls keep
        // their contents.
        if ((codec == null)) {
            this.frameRateComboBox.Items.Clear();
            this.videoBitrateComboBox.Items.Clear();
            this.pixelFormatComboBox.Items.Clear();
        }
        else {
            // Unlike the audio side, the enabled flag also covers width, height, aspect ratio and
            // the whole crop group, which includes the nested channel-mask box.
            bool enabled = !((codec.CodecId == 0));
            this.frameRateComboBox.Enabled = enabled;
            this.videoBitrateComboBox.Enabled = enabled;
            this.aspectRatioComboBox.Enabled = enabled;
            this.pixelFormatComboBox.Enabled = enabled;
            this.widthTextBox.Enabled = enabled;
            this.heightTextBox.Enabled = enabled;
            this.cropGroupBox.Enabled = enabled;
            // For example, "1920", "1080", "29.97" and "5000" become 1920, 1080, 29.97 and 5000000
            // before the limits are applied.
            FfmpegHelper.VideoSettings settings = new FfmpegHelper.VideoSettings(ParseInt(this.widthTextBox.Text), ParseInt(this.heightTextBox.Text), pixelFormat, ParseDecimal(frameRate), System.Convert.ToInt32(ParseDecimal(bitrate) * 1000));
            if (FfmpegHelper.ApplyVideoLimits(this.filterIndex, codec.CodecId, settings)) {
                // These assignments do not raise Validating, so the helper's values are not
                // range-checked here.
                this.widthTextBox.Text = System.Convert.ToString(settings.Width);
                this.heightTextBox.Text = System.Convert.ToString(settings.Height);
                bitrate = System.Convert.ToString(((decimal)(settings.Bitrate)) / 1000);
                pixelFormat = settings.PixelFormatName;
                // The format string is the same one LoadFromContext and FillFrameRates use, so the
                // same rate formats identically everywhere and FindNearestDecimal can match it.
                frameRate = System.Math.Round(settings.FrameRate, 3).ToString(StringTable.LookupString(-1936658399));
            }
            this.FillFrameRates(codec, frameRate);
            this.FillVideoBitrates(codec, bitrate);
            this.FillPixelFormats(codec, pixelFormat);
        }
    }
    /// <summary>
    /// Only the codec's own rate list is used here; there is no per-format fallback query as in the
    /// audio methods.
    /// </summary>
    private void FillFrameRates(FfmpegHelper.CodecInfo codec, string frameRate) {
        this.frameRateComboBox.Items.Clear();
        SRational[] rates = codec.FrameRates;
        if ((rates == null)) {
            this.frameRateComboBox.Items.AddRange(this.defaultFrameRates);
            this.frameRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.frameRateComboBox.Text = frameRate;
            return;
        }
        foreach (SRational rate in rates) {
            // Each rational is rounded to three places, as in LoadFromContext. 24000/1001 rounds
            // to 23.976, which SaveToContext maps back to 24000/1001.
            this.frameRateComboBox.Items.Add(System.Math.Round(rate.Value, 3).ToString(StringTable.LookupString(-1936658399)));
        }
        this.frameRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        if ((this.frameRateComboBox.SelectedIndex < 0)) {
            int index = FindNearestDecimal(ParseDecimal(frameRate), this.frameRateComboBox.Items, -1);
            if ((index < 0)) {
                this.frameRateComboBox.SelectedIndex = 0;
            }
            else {
                this.frameRateComboBox.SelectedIndex = index;
            }
        }
    }
    private void FillVideoBitrates(FfmpegHelper.CodecInfo codec, string bitrate) {
        this.videoBitrateComboBox.Items.Clear();
        // No per-codec list is read here, unlike the sample rates. The format query alone decides.
        int[] bitrates = FfmpegHelper.GetSupportedVideoBitrates(this.filterIndex, codec.CodecId);
        if ((bitrates == null)) {
            this.videoBitrateComboBox.Items.AddRange(this.defaultVideoBitrates);
            this.videoBitrateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.videoBitrateComboBox.Text = bitrate;
            return;
        }
        foreach (int rate in bitrates) {
            this.videoBitrateComboBox.Items.Add(System.Convert.ToString(((decimal)(rate)) / 1000));
        }
        this.videoBitrateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        if ((this.videoBitrateComboBox.SelectedIndex < 0)) {
            // Same nearest match as the audio bitrates. A kept "4500" against 4000 and 5000
            // selects 4000, because the first of two equal distances is kept.
            int index = FindNearestDecimal(ParseDecimal(bitrate), this.videoBitrateComboBox.Items, -1);
            if ((index < 0)) {
                this.videoBitrateComboBox.SelectedIndex = 0;
            }
            else {
                this.videoBitrateComboBox.SelectedIndex = index;
            }
        }
    }
    /// <summary>
    /// The pixel formats are looked up by codec id and tag. The old name is matched by prefix, and
    /// the first entry is taken when nothing matches.
    /// </summary>
    private void FillPixelFormats(FfmpegHelper.CodecInfo codec, string pixelFormat) {
        this.pixelFormatComboBox.Items.Clear();
        string[] formats = codec.PixelFormatNames;
        if ((formats == null)) {
            formats = FfmpegHelper.GetSupportedPixelFormatNames(this.filterIndex, codec.CodecId, codec.Tag);
        }
        if ((formats == null)) {
            // The designer list comes back in an editable box, so a name outside it can still be
            // typed and is then checked by the pixel-format validator.
            this.pixelFormatComboBox.Items.AddRange(this.defaultPixelFormats);
            this.pixelFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.pixelFormatComboBox.Text = pixelFormat;
            return;
        }
        foreach (string format in formats) {
            this.pixelFormatComboBox.Items.Add(format);
        }
        this.pixelFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        if ((this.pixelFormatComboBox.SelectedIndex < 0)) {
            // FindString ignores case and matches a prefix, so a kept name selects the first entry
            // that begins with it.
            int index = this.pixelFormatComboBox.FindString(pixelFormat);
            if ((index < 0)) {
                this.pixelFormatComboBox.SelectedIndex = 0;
            }
            else {
                this.pixelFormatComboBox.SelectedIndex = index;
            }
        }
    }
    /// <summary>
    /// Unparsable or null text gives 0, so callers can pass raw box text without checking it first.
    /// </summary>
    private static int ParseInt(string text) {
        int value;
        try {
            // Convert.ToInt32 on a null string returns 0 without throwing. Empty, fractional or
            // overflowing text throws and is caught, so "12.5" also gives 0.
            value = System.Convert.ToInt32(text);
        }
        catch {
            value = 0;
        }
        return value;
    }
    /// <summary>
    /// This has the same fallback as ParseInt. An empty bitrate box therefore stores 0.
    /// </summary>
    private static decimal ParseDecimal(string text) {
        decimal value;
        try {
            // Follows the current culture's separators. "1e3" is rejected by the default number
            // style and gives 0.
            value = System.Convert.ToDecimal(text);
        }
        catch {
            value = 0;
        }
        return value;
    }
    /// <summary>
    /// The codec lists are rebuilt only on a real filter change, which keeps the user's current
    /// picks otherwise.
    /// </summary>
    public override void OnFilterIndexChanged(int index) {
        int current = this.filterIndex;
        if (index != current) {
            this.filterIndex = index;
            // The codec name and tag from the last selection are matched in the new format's list,
            // so a codec that both formats offer stays selected.
            this.FillCodecs(this.filterIndex, this.audioCodecName, this.audioCodecTag, this.videoCodecName, this.videoCodecTag);
        }
    }
    /// <summary>
    /// Runs as the save dialog confirms. A failure is logged, and the dialog still closes because
    /// Cancel is never set.
    /// </summary>
    private void OnFileOk(object sender, System.ComponentModel.CancelEventArgs args) {
        try {
            // Runs from the save dialog's FileOk event, which InitializeComponent wires up.
            bool saved = this.SaveToContext();
        }
        catch (System.Exception ex) {
            GetLogger().WriteException(this, ex);
        }
    }
    private void OnWidthValidating(object sender, System.ComponentModel.CancelEventArgs args) {
        try {
            // 65535 is the fixed upper bound. An emptied box first takes defaultWidth.
            if (!this.ValidateTextBox(this.widthTextBox, 65535, this.defaultWidth)) {
                args.Cancel = true;
            }
        }
        catch (System.Exception ex) {
            GetLogger().WriteException(this, ex);
        }
    }
    private void OnHeightValidating(object sender, System.ComponentModel.CancelEventArgs args) {
        try {
            // Same rule as width, reverting to defaultHeight.
            if (!this.ValidateTextBox(this.heightTextBox, 65535, this.defaultHeight)) {
                args.Cancel = true;
            }
        }
        catch (System.Exception ex) {
            GetLogger().WriteException(this, ex);
        }
    }
    private void OnCropTopValidating(object sender, System.ComponentModel.CancelEventArgs args) {
        try {
            int maximum = 65535;
            // Crop top is capped at the stored height, and crop left and right at the stored
            // width. The limit is 65535 when no size is stored.
            if ((((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657515)] != null)) {
                maximum = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657515)]);
            }
            // For example, with a stored height of 1080, typing 2000 fails and the error names
            // 1080 as the maximum.
            if (!this.ValidateTextBox(this.cropTopTextBox, maximum, this.defaultCropTop)) {
                args.Cancel = true;
            }
        }
        catch (System.Exception ex) {
            GetLogger().WriteException(this, ex);
        }
    }
    private void OnCropRightValidating(object sender, System.ComponentModel.CancelEventArgs args) {
        try {
            int maximum = 65535;
            if ((((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657413)] != null)) {
                // Uses the stored width, as the inline crop-left handler does.
                maximum = System.Convert.ToInt32(((System.Collections.IDictionary)(this.GetContext()))[(object)StringTable.LookupString(-1936657413)]);
            }
            if (!this.ValidateTextBox(this.cropRightTextBox, maximum, this.defaultCropRight)) {
                args.Cancel = true;
            }
        }
        catch (System.Exception ex) {
            GetLogger().WriteException(this, ex);
        }
    }
    private void OnSampleRateValidating(object sender, System.ComponentModel.CancelEventArgs args) {
        try {
            // Zero or negative rates fail. Empty text passes, because GetPositiveIntError returns
            // null for it.
            if (!this.ValidatePositiveInt(this.sampleRateComboBox, int.MaxValue)) {
                args.Cancel = true;
            }
        }
        catch (System.Exception ex) {
            GetLogger().WriteException(this, ex);
        }
    }
    private void OnChannelsValidating(object sender, System.ComponentModel.CancelEventArgs args) {
        try {
            // Only text that exactly matches a listed entry is accepted, so free text in the
            // editable mode is rejected.
            if ((this.channelsComboBox.FindStringExact(this.channelsComboBox.Text) < 0)) {
                args.Cancel = true;
            }
        }
        catch (System.Exception ex) {
            GetLogger().WriteException(this, ex);
        }
    }
}
