/*
 * Chooses a format-specific loader from a signature read off the input, then hands it the same
 * arguments. Each Convert method gets an int from StreamHelper.GetSignature, creates the matching
 * IImageLoader through ContextFactory, and forwards its input to that loader. On the fallback
 * paths, a null result from the chosen loader is replaced by a frame that ImageWrapper builds from
 * the raw input. GetSupportedExtensions returns one static array that all instances share.
 */
using System.IO;

internal sealed class MediaLoader : IImageLoader
{
    /// <summary>
    /// Set only by the one-argument constructor, so the parameterless constructor leaves it false.
    /// Only ConvertFile reads it: when it is false, the two RIFF signature values skip the RIFF
    /// loader and fall through to ImageWrapper.
    /// </summary>
    private readonly bool isSilverlightEnabled;
    /// <summary>
    /// Filled once from StringTable when the type loads. GetSupportedExtensions returns this same
    /// array, so a caller that writes into the result changes it for every MediaLoader.
    /// </summary>
    internal static readonly string[] FormatExtensions = {
        StringTable.LookupString(-1936469443),
        StringTable.LookupString(-1936469312),
        StringTable.LookupString(-1936469289),
        StringTable.LookupString(-1936511483),
        StringTable.LookupString(-1936469487),
        StringTable.LookupString(-1936460085),
        StringTable.LookupString(-1936460066),
        StringTable.LookupString(-1936460059),
        StringTable.LookupString(-1936460055),
        StringTable.LookupString(-1936460036),
        StringTable.LookupString(-1936460160),
        StringTable.LookupString(-1936460137),
        StringTable.LookupString(-1936460134),
        StringTable.LookupString(-1936461283),
        StringTable.LookupString(-1936461280),
        StringTable.LookupString(-1936461257),
        StringTable.LookupString(-1936509693),
        StringTable.LookupString(-1936519629),
        StringTable.LookupString(-1936519482),
        StringTable.LookupString(-1936461254),
        StringTable.LookupString(-1936661398),
    };

    public MediaLoader()
    {
    }

    public MediaLoader(bool isSilverlightEnabled)
    {
        this.isSilverlightEnabled = isSilverlightEnabled;
    }

    #region Interface Method Implementations

    /// <summary>
    /// Every branch here, including the default, assigns frame and breaks. A null from any
    /// delegated loader therefore reaches ImageWrapper.FromBytes on the same buffer.
    /// </summary>
    public IImageFrame ConvertBytes(byte[] buffer, ItemCallback callback, params object[] args)
    {
        IImageLoader loader = null;
        IImageFrame frame = null;

        int signature = StreamHelper.GetSignature(buffer);
        switch (signature)
        {
            case 1:
                loader = ContextFactory.CreateTypeOneLoader();
                frame = loader.ConvertBytes(buffer, callback, args);
                break;
            case 2:
                loader = ContextFactory.CreateTypeTwoLoader();
                frame = loader.ConvertBytes(buffer, callback, args);
                break;
            // Two distinct signature values share the RIFF loader.
            case 1230128710:
            case 1230133318:
                loader = ContextFactory.CreateRiffLoader();
                frame = loader.ConvertBytes(buffer, callback, args);
                break;
            case 1344620100:
                loader = ContextFactory.CreatePdfLoader();
                frame = loader.ConvertBytes(buffer, callback, args);
                break;
            default:
                loader = ContextFactory.CreateDefaultLoader();
                frame = loader.ConvertBytes(buffer, callback, args);
                break;
        }

        if (frame == null)
        {
            frame = ImageWrapper.FromBytes(buffer);
        }
        return frame;
    }

    /// <summary>
    /// Unlike ConvertBytes, the signature-1, signature-2 and PDF branches return the delegated
    /// result directly, even when it is null. Only the RIFF and default branches reach the
    /// ImageWrapper fallback.
    /// </summary>
    public IImageFrame ConvertStream(Stream stream, string fileName, ItemCallback callback, ProcessCallback utility, params object[] args)
    {
        IImageLoader loader = null;
        IImageFrame frame = null;

        int signature = StreamHelper.GetSignature(stream);
        switch (signature)
        {
            case 1:
                loader = ContextFactory.CreateTypeOneLoader();
                return loader.ConvertStream(stream, fileName, callback, utility, args);
            case 2:
                loader = ContextFactory.CreateTypeTwoLoader();
                return loader.ConvertStream(stream, fileName, callback, utility, args);
            case 1230128710:
            case 1230133318:
                loader = ContextFactory.CreateRiffLoader();
                frame = loader.ConvertStream(stream, fileName, callback, utility, args);
                break;
            case 1344620100:
                loader = ContextFactory.CreatePdfLoader();
                return loader.ConvertStream(stream, fileName, callback, utility, args);
            default:
                loader = ContextFactory.CreateDefaultLoader();
                frame = loader.ConvertStream(stream, fileName, callback, utility, args);
                break;
        }

        if (frame == null)
        {
            // Rewinds so that ImageWrapper reads the input from its start, however far the
            // signature check and the delegated loader moved the position.
            stream.Position = 0L;
            frame = ImageWrapper.FromStream(stream, fileName, utility);
        }
        return frame;
    }

    /// <summary>
    /// The stream opened here is used only for the signature and for the fallback. Delegated
    /// loaders receive fileName rather than this stream, and they run while this handle is still
    /// open.
    /// </summary>
    public IImageFrame ConvertFile(string fileName, ItemCallback callback, ProcessCallback utility, params object[] args)
    {
        IImageLoader loader = null;
        IImageFrame frame = null;

        using (Stream stream = File.OpenRead(fileName))
        {
            int signature = StreamHelper.GetSignature(stream);
            switch (signature)
            {
                case 1:
                    loader = ContextFactory.CreateTypeOneLoader();
                    return loader.ConvertFile(fileName, callback, utility, args);
                case 2:
                    loader = ContextFactory.CreateTypeTwoLoader();
                    return loader.ConvertFile(fileName, callback, utility, args);
                case 1230128710:
                case 1230133318:
                    // With the flag false, frame stays null and the fallback below handles RIFF
                    // signatures.
                    if (this.isSilverlightEnabled)
                    {
                        loader = ContextFactory.CreateRiffLoader();
                        frame = loader.ConvertFile(fileName, callback, utility, args);
                    }
                    break;
                case 1344620100:
                    loader = ContextFactory.CreatePdfLoader();
                    return loader.ConvertFile(fileName, callback, utility, args);
                default:
                    loader = ContextFactory.CreateDefaultLoader();
                    frame = loader.ConvertFile(fileName, callback, utility, args);
                    break;
            }

            if (frame == null)
            {
                // Runs inside the using block, so the stream is still open when ImageWrapper reads
                // it.
                frame = ImageWrapper.FromStream(stream, fileName, utility);
            }
        }
        return frame;
    }

    public string[] GetSupportedExtensions()
    {
        return FormatExtensions;
    }

    #endregion
}
