using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// The panel beside the save dialog: a preview of the image being saved, scaled to fit the panel
/// while its check box is ticked, at its own size otherwise.
/// </summary>
internal sealed class ImagePreviewDialog : DialogBase
{
    private ICustomContext customContext;
    private PictureBox previewBox;
    private CheckBox autoScaleBox;

    public ImagePreviewDialog(SaveFileDialog dialog)
        : base(dialog)
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        autoScaleBox = new CheckBox();
        autoScaleBox.Text = "Scale to fit";
        autoScaleBox.Location = new Point(5, 9);
        autoScaleBox.Size = new Size(120, 17);
        autoScaleBox.Checked = true;
        autoScaleBox.CheckedChanged += OnAutoScaleChanged;

        previewBox = new PictureBox();
        previewBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        previewBox.BorderStyle = BorderStyle.Fixed3D;
        previewBox.Location = new Point(2, 32);
        previewBox.Size = new Size(227, 280);
        previewBox.SizeMode = PictureBoxSizeMode.Zoom;

        Controls.Add(autoScaleBox);
        Controls.Add(previewBox);
        Size = new Size(236, 320);
    }

    internal ICustomContext GetCustomContext()
    {
        if (customContext == null)
        {
            customContext = new CustomContext();
        }
        return customContext;
    }

    internal bool IsAutoScaleChecked()
    {
        return autoScaleBox.Checked;
    }

    internal void SetAutoScaleChecked(bool value)
    {
        autoScaleBox.Checked = value;
    }

    protected override void LoadServices()
    {
        IImageFrame frame = ((IDictionary)GetCustomContext())[StringTable.LookupString(-1936537764)] as IImageFrame;
        previewBox.Image = frame == null ? null : frame.GetThumbnail();
    }

    public override void ClearPreviewBackground()
    {
        previewBox.Image = null;
    }

    private void OnAutoScaleChanged(object sender, EventArgs e)
    {
        previewBox.SizeMode = autoScaleBox.Checked ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
    }
}
