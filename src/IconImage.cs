/*
 * Wraps an icon as an image frame and can keep the icon file's raw bytes beside the parsed Icon.
 * When those bytes are kept, frame extraction, resizing, writing and cloning work from them.
 * Without them, each of these falls back to the parsed Icon or to the base class. A frame built
 * from a stream reads the whole stream into memory first, so the source stream need not outlive
 * the call.
 */
using System;
using System.IO;
using ZenviNex;
using System.Drawing;

#nullable disable
internal sealed partial class IconImage : ImageFrameBase
{
    /// <summary>
    /// The single-argument public constructor chains here, so it also passes true as the last base
    /// argument; only the two-argument constructor lets the caller choose that value.
    /// </summary>
    protected IconImage(System.Drawing.Icon icon, System.Drawing.Image image, byte[] data, bool flag)
        : base((short)1, icon, image, data, flag, true)
    {
    }

    public IconImage(System.Drawing.Icon icon) : this(icon, null, null, false)
    {
    }

    public IconImage(System.Drawing.Icon icon, bool option) : base((short)1, icon, null, null, false, option)
    {
    }

    public static IImageFrame FromStream(System.IO.Stream stream, string fileName, ProcessCallback progress)
    {
        byte[] data = FileUtilities.ReadStreamWithProgress(stream, fileName, progress);
        return FromBytes(data);
    }

    /// <summary>
    /// The frame keeps the bytes, so every image of the file stays available.
    /// </summary>
    public static IImageFrame FromBytes(byte[] data)
    {
        if (data == null)
        {
            return null;
        }
        using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
        {
            return new IconImage(new System.Drawing.Icon(stream), null, data, false);
        }
    }

    protected override int GetFrameCount()
    {
        // A count of zero or less defers to the base class.
        int count = StreamHelper.GetIconFrameCount(GetIconImage());
        if (count > 0)
        {
            return count;
        }
        return base.GetFrameCount();
    }

    protected override IImageFrame CreateFrame(int index)
    {
        byte[] data = GetRawData();
        if (data != null)
        {
            // Each extracted frame is re-read as a standalone icon file, so the new frame keeps
            // its own bytes.
            System.IO.Stream frameStream = StreamHelper.GetIconFrameStream(data, index);
            return FromStream(frameStream, null, null);
        }
        // Without stored bytes, every index gets a new frame around the same Icon object.
        return new IconImage(GetIconImage());
    }

    public override IImageFrame ResizeImage(int width, int height, int interpolation)
    {
        System.Drawing.Imaging.ImageFormat format = System.Drawing.Imaging.ImageFormat.Icon;
        if (format.Equals(GetThumbnail().RawFormat))
        {
            System.Drawing.Icon icon;
            byte[] data = GetRawData();
            if (data == null)
            {
                icon = GetIconImage();
            }
            else
            {
                using (System.IO.Stream frameStream = StreamHelper.GetIconFrameStream(data, GetHeight()))
                {
                    icon = new System.Drawing.Icon(frameStream);
                }
            }
            // Enum.ToObject does not validate, so an integer outside InterpolationMode still
            // converts without error.
            System.Drawing.Drawing2D.InterpolationMode mode = (System.Drawing.Drawing2D.InterpolationMode)System.Enum.ToObject(typeof(System.Drawing.Drawing2D.InterpolationMode), interpolation);
            System.Drawing.Image bitmap = ImageUtilities.IconToBitmap(icon, width, height, mode);
            // The result is a plain bitmap wrapper, not an IconImage, so it carries no icon bytes.
            return new ImageWrapper(bitmap);
        }
        return base.ResizeImage(width, height, interpolation);
    }

    protected override bool WriteRawBytes(System.IO.Stream output)
    {
        byte[] data = GetRawData();
        if (data != null)
        {
            // Writes the stored file bytes unchanged, so the output matches the loaded icon file.
            output.Write(data, 0, data.Length);
            return true;
        }
        return base.WriteRawBytes(output);
    }

    protected override bool WriteMemoryTo(System.IO.Stream output)
    {
        byte[] data = GetRawData();
        if (data != null)
        {
            using (System.IO.MemoryStream memory = StreamHelper.CreateMemoryStream(data))
            {
                memory.WriteTo(output);
            }
            return true;
        }
        return base.WriteMemoryTo(output);
    }

    public override object Clone()
    {
        byte[] data = GetRawData();
        if (data != null)
        {
            // Re-parsing gives the clone its own Icon instance, while both frames share the same
            // byte array.
            return FromBytes(data);
        }
        return new IconImage(GetIconImage());
    }
}
