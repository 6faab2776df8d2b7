/*
 * Wraps a System.Drawing Icon as an image frame and keeps the raw icon file bytes when it has
 * them, so frame extraction, saving and cloning can work from those bytes. A stream is read fully
 * into a byte array, and Load then builds the Icon and the frame from that array. Most overrides
 * first check GetRawData and fall back to the decoded icon or the base class when no bytes are
 * held.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using ZenviNex;

internal sealed partial class IconImage2 : ImageFrameBase
{
    protected IconImage2(Icon icon, Image image, byte[] bytes, bool isStreamNew)
        : base((short) 2, icon, image, bytes, isStreamNew, true) { }

    /// <summary>
    /// A frame built from an icon alone holds no bytes, so the overrides below take their fallback
    /// paths.
    /// </summary>
    public IconImage2(Icon icon)
        : base((short) 2, icon, null, null, false, true) { }

    public static IImageFrame CreateFromStream(Stream stream, String fileName, ProcessCallback callback)
    {
        byte[] bytes = FileUtilities.ReadStreamWithProgress(stream, fileName, callback);
        return Load(bytes);
    }

    /// <summary>
    /// The frame keeps the bytes, so every image of the file stays available.
    /// </summary>
    public static IImageFrame Load(byte[] bytes)
    {
        // Null input gives a null frame rather than an exception.
        if (bytes == null)
        {
            return null;
        }
        using (MemoryStream stream = new MemoryStream(bytes))
        {
            return new IconImage2(new Icon(stream), null, bytes, false);
        }
    }

    protected override IImageFrame CreateFrame(int frame)
    {
        byte[] bytes = GetRawData();
        if (bytes != null)
        {
            // The chosen frame is cut out of the stored file and loaded as a new frame that
            // carries its own bytes.
            Stream pixels = StreamHelper.GetIconFrameStream(bytes, frame);
            return CreateFromStream(pixels, null, null); 
        }
        return new IconImage2(GetIconImage());
    }

    public override IImageFrame ResizeImage(int width, int height, int resampleMode)
    {
        ImageFormat newFormat = ImageFormat.Icon;
        // Only an icon-format thumbnail is resized here; any other format goes to the base
        // resizing.
        if (!(newFormat.Equals(GetThumbnail().RawFormat)))
        {
            return base.ResizeImage(width, height, resampleMode);
        }
        Icon icon;
        byte[] bytes = GetRawData();

        if (bytes == null)
        {
            icon = GetIconImage();
        }
        else
        {
            using (MemoryStream inputStream = StreamHelper.GetIconFrameStream(bytes, GetHeight()))
            using (MemoryStream icoStream = StreamHelper.CreateMemoryStream(inputStream.ToArray()))
            {
                icon = new Icon(icoStream);
            }
        }
        
        // resampleMode is read as the numeric value of an InterpolationMode member, so 7 gives
        // HighQualityBicubic.
        InterpolationMode resMode = (InterpolationMode) Enum.ToObject(typeof (InterpolationMode),
                                                                        resampleMode);
        Image image = ImageUtilities.IconToBitmap(icon, width, height, resMode);
        // The result is a plain bitmap wrapper, not an icon frame.
        return new ImageWrapper(image);
    }
    
    protected override bool WriteMemoryTo(Stream stream)
    {
        byte[] bytes = GetRawData();
        if (bytes != null)
        {
            // The stored bytes are copied out unchanged, and true reports that the write was done.
            using (MemoryStream tempStream = StreamHelper.CreateMemoryStream(bytes)) {
                tempStream.WriteTo(stream);
            }
            return true;
        }
        return base.WriteMemoryTo(stream);
    }

    protected override bool WriteRawBytes(Stream stream)
    {
        byte[] bytes = GetRawData();
        if (bytes != null)
        {
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }
        return base.WriteRawBytes(stream);
    }

    protected override string GetDisplayName()
    {
        return StringTable.LookupString(-1936345766);
    }

    protected override string GetResourceText()
    {
        String resourceName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936521076));
        return ApplicationUtilities.GetResourceString(resourceName, StringTable.LookupString(-1936607128));
    }

    protected override int GetVersion()
    {
        // This frame type reports version 3.
        return 3;
    }

    public override void CopyTo(ImageInfoDataSet dataSet)
    {
        ImageInfoWriter2.FillDataSet(dataSet, this);
    }

    public override bool SaveToFile(String fileName)
    {
        bool isSaved = false;
        // File.Create replaces any file that already exists, and the stream is closed before the
        // result is returned.
        using (Stream stream = File.Create(fileName))
        {
            isSaved = WriteRawBytes(stream);
        }
        return isSaved;
    }

    public override Point GetOrigin()
    {
        byte[] bytes = GetRawData();
        if (bytes != null)
        {
            return StreamHelper.GetSize(bytes, GetHeight());
        }
        return base.GetOrigin();
    }

    public override object Clone()
    {
        byte[] bytes = GetRawData();
        if (bytes != null)
        {
            // The clone is parsed again from the stored bytes, so it gets its own Icon object.
            return Load(bytes);
        }
        return new IconImage2(GetIconImage());
    }
}
