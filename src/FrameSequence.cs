/*
 * Reads a multi-frame image from an archive folder. The constructor takes the frame count and
 * display rate from the folder's media-info item, and falls back to the first sample value when
 * that rate is zero. It then opens an enumerator over the info block's chunks and decodes the
 * first one as the current frame. SeekFrame moves that shared enumerator and position together,
 * while ReadFrame walks a fresh enumerator so the current frame is left alone.
 */
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 612, 618
internal sealed class FrameSequence : FrameSequenceBase
{
    private readonly int baseWidth;
    private int position;
    private readonly int frameRate;
    private IImageFrame currentFrame;
    private readonly InfoBlock infoBlock;
    private IEnumerator frameEnumerator;
    private readonly ArrayCodec.HeaderInfo header;
    private IImageFactory cache;

    public FrameSequence(ArchiveStream first, IImageFrame second): base(first, second)
    {
        // A null folder is allowed here; each Find helper returns null for it, which leaves count
        // and rate at zero.
        ChunkContainer exififd = first.OpenFolder() as ChunkContainer;
        MediaInfoItem cvst   = FindMediaInfoItem(exififd);
        if (cvst != null)
        {
            header = cvst.GetMediaData();
            // The reported stream length comes from this header value, not from counting chunks.
            baseWidth = header.Frames;
            frameRate = header.DisplayRate;
        }
        // A rate of zero means no usable header value, so the first sample is tried instead.
        if (frameRate == 0)
        {
            SampleStream _tiffFlashpix = FindSampleStream(exififd);
            if (_tiffFlashpix != null)
            {
                int[] values = _tiffFlashpix.Samples();
                if (values.Length > 0)
                {
                    frameRate = values[0];
                }
            }
        }

        infoBlock       = FindInfoBlock(exififd);
        frameEnumerator = CreateEnumerator();
        // One MoveNext here puts the enumerator on the first chunk, which matches position 0.
        if ((frameEnumerator != null) && frameEnumerator.MoveNext())
        {
            currentFrame  = ReadCurrentFrame();
        }
    }

    public IEnumerator CreateEnumerator()
    {
        if (infoBlock == null)
        {
            return null;
        }
        return infoBlock.GetChunks().GetEnumerator();
    }

    public override IEnumerator GetEnumerator()
    {
        return new SequenceEnumerator(this);
    }

    protected override IImageFrame ReadCurrentFrame()
    {
        return CreateFrame(frameEnumerator.Current as DataEntry);
    }

    /// <summary>
    /// Only entries whose label matches the lookup string are decoded; anything else, including
    /// null or a non-DataEntry, gives null. Signature 1 and 2 pick dedicated icon loaders, and any
    /// other value falls to the general wrapper.
    /// </summary>
    public static IImageFrame CreateFrame(DataEntry maker)
    {
        if (maker != null)
        {
            if (maker.GetLabel() == StringTable.LookupString(-1936345184))
            {
                byte[] buffer = maker.GetContentBytes();

                int type = StreamHelper.GetSignature(buffer);
                switch (type)
                {
                    case 1:
                        return IconImage.FromBytes(buffer);
                    case 2:
                        return IconImage2.Load(buffer);
                    default:
                        return ImageWrapper.FromBytes(buffer);
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Moves a fresh enumerator index + 1 times, so index 0 gives the first chunk; running out
    /// early gives null.
    /// </summary>
    protected override IImageFrame ReadFrame(int index)
    {
        IEnumerator enumerator = CreateEnumerator();
        if (enumerator == null)
        {
            return null;
        }
        int num = 0;
        while (num <= index)
        {
            if(!enumerator.MoveNext())
            {
                return null;
            }
            num = num + 1;
        }
        return CreateFrame(enumerator.Current as DataEntry);
    }

    private static InfoBlock FindInfoBlock(ChunkContainer e)
    {
        if (e != null)
        {
            // Only folders of one form type are searched; the first chunk that passes each test
            // wins.
            if (e.GetFormType() == StringTable.LookupString(-1936345161))
            {
                foreach (DataBlock maker in e.GetChunks())
                {
                    InfoBlock curr = maker as InfoBlock;
                    if ((curr != null) && (curr.GetListType() == StringTable.LookupString(-1936345158)))
                    {
                        return curr;
                    }
                }
            }
        }
        return null;
    }

    private static MediaInfoItem FindMediaInfoItem(ChunkContainer e)
    {
        if (e != null)
        {
            if (e.GetFormType() == StringTable.LookupString(-1936345161))
            {
                foreach (DataBlock maker in e.GetChunks())
                {
                    MediaInfoItem curr = maker as MediaInfoItem;
                    if (curr != null)
                    {
                        return curr;
                    }
                }
            }
        }
        return null;
    }

    private static SampleStream FindSampleStream(ChunkContainer e)
    {
        if (e != null)
        {
            if (e.GetFormType() == StringTable.LookupString(-1936345161))
            {
                foreach (DataBlock maker in e.GetChunks())
                {
                    SampleStream curr = maker as SampleStream;
                    if (curr != null)
                    {
                        return curr;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// An image already set on the base class takes precedence over the decoded current frame.
    /// </summary>
    protected override IImageFrame GetBaseImage()
    {
        if (CurrentImage != null)
        {
            return CurrentImage;
        }
        if (currentFrame != null)
        {
            return currentFrame;
        }
        return null;
    }

    protected override int GetStreamLength()
    {
        return baseWidth;
    }

    protected override int GetCurrentFrame()
    {
        return position;
    }

    /// <summary>
    /// The current frame is disposed first, so on a false return no frame remains.
    /// </summary>
    public override bool SeekFrame(int index)
    {
        DisposeCurrentFrame();
        // Without an info block there is no enumerator, and no frame to seek to.
        if (frameEnumerator == null)
        {
            return false;
        }
        // An enumerator only moves forward, so a backward seek rebuilds it and steps index + 1
        // times from the start. For example, going from 4 to 1 steps twice.
        if (index < position)
        {
            frameEnumerator = CreateEnumerator();
            for (int num = 0; num <= index; num++)
            {
                if (!frameEnumerator.MoveNext())
                {
                    return false;
                }
            }
            position = index;
        }
        else
        {
            // Forward seeks step index - position times from the current chunk; a seek to the same
            // index reads the same chunk again.
            for (int num = position; num < index; num++)
            {
                if (!frameEnumerator.MoveNext())
                {
                    return false;
                }
            }
            position = index;
        }
        currentFrame = ReadCurrentFrame();
        return true;
    }

    protected override string GetDescription()
    {
        if (currentFrame != null)
        {
            string resourceName = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936521076));
            int Id = currentFrame.GetYResolution();
            // Vertical resolution values 2 and 3 select localized resource strings; any other
            // value falls back to the frame's creator.
            switch (Id)
            {
                case 2:
                    return ZenviNex.ApplicationUtilities.GetResourceString(resourceName, StringTable.LookupString(-1936346047));
                case 3:
                    return ZenviNex.ApplicationUtilities.GetResourceString(resourceName, StringTable.LookupString(-1936346029));
            }
            return currentFrame.GetCreator();
        }
        return null;
    }

    protected override string GetFormatName()
    {
        return StringTable.LookupString(-1936346013);
    }

    protected override ZenviNex.SRational GetFrameRate()
    {
        if (frameRate != 0)
        {
            // The stored rate is the numerator over a fixed 60; for example, 30 gives 30/60.
            return new ZenviNex.SRational(frameRate, 60);
        }
        // With no rate, a default-constructed rational is returned.
        ZenviNex.SRational empty;
        empty = new ZenviNex.SRational();
        return empty;
    }

    public override void ReadMetadata(ZenviNex.ImageInfoDataSet first)
    {
        ImageInfoExtractor.AddImageInfo(first, this);
    }

    public override void Unload()
    {
        // The decoded frame is owned here, so it is released before the base class unloads.
        DisposeCurrentFrame();
        base.Unload();
    }

    private void DisposeCurrentFrame()
    {
        if (currentFrame != null)
        {
            currentFrame.Dispose();
            currentFrame = null;
        }
    }

    protected override IImageFactory GetOrCreateMetadata()
    {
        // Built lazily on first call and reused afterwards.
        if (cache == null)
        {
            cache = new ImageOperations(this);
        }
        return cache;
    }

    /// <summary>
    /// The copy re-parses the same decoder from scratch, so it starts back at position 0.
    /// </summary>
    public override object Clone()
    {
        return new FrameSequence(Decoder, CurrentImage);
    }
}
#pragma warning restore 612, 618
