// Stand-in for the SwfDotNet library (SwfDotNet.IO.Tags, .ByteCode, .Tags.Types): the tag classes
// the viewer tests for, with the members it calls. No tag is ever made here (SwfReader.ReadSwf
// parses none), so their members report that they are not available.
using System;
using System.Collections;
using SwfDotNet.IO.ByteCode;
using SwfDotNet.IO.Tags.Types;

namespace SwfDotNet.IO.Tags
{
    /// <summary>
    /// Tag codes of the Flash file format.
    /// </summary>
    public enum TagType
    {
        End = 0,
        ShowFrame = 1,
        DefineShape = 2,
        FreeCharacter = 3,
        PlaceObject = 4,
        RemoveObject = 5,
        DefineBits = 6,
        DefineButton = 7,
        JPEGTables = 8,
        SetBackgroundColor = 9,
        DefineFont = 10,
        DefineText = 11,
        DoAction = 12,
        DefineFontInfo = 13,
        DefineSound = 14,
        StartSound = 15,
        DefineButtonSound = 17,
        SoundStreamHead = 18,
        SoundStreamBlock = 19,
        DefineBitsLossless = 20,
        DefineBitsJpeg2 = 21,
        DefineShape2 = 22,
        DefineButtonCxForm = 23,
        Protect = 24,
        PlaceObject2 = 26,
        RemoveObject2 = 28,
        SyncFrame = 29,
        FreeAll = 31,
        DefineShape3 = 32,
        DefineText2 = 33,
        DefineButton2 = 34,
        DefineBitsJpeg3 = 35,
        DefineBitsLossless2 = 36,
        DefineEditText = 37,
        DefineSprite = 39,
        NameCharacter = 40,
        ProductInfo = 41,
        DefineTextFormat = 42,
        FrameLabel = 43,
        SoundStreamHead2 = 45,
        DefineMorphShape = 46,
        DefineFont2 = 48,
        ExportAssets = 56,
        ImportAssets = 57,
        EnableDebugger = 58,
        DoInitAction = 59,
        DefineVideoStream = 60,
        VideoFrame = 61,
        DefineFontInfo2 = 62,
        DebugId = 63,
        EnableDebugger2 = 64,
        ScriptLimits = 65,
        SetTabIndex = 66,
        FileAttributes = 69,
        PlaceObject3 = 70,
        ImportAssets2 = 71,
        DefineFontAlignZones = 73,
        CSMTextSettings = 74,
        DefineFont3 = 75,
        SymbolClass = 76,
        Metadata = 77,
        DefineScalingGrid = 78,
        DoAbc = 82,
        DefineShape4 = 83,
        DefineMorphShape2 = 84,
        DefineSceneAndFrameLabels = 86,
        DefineBinaryData = 87,
        DefineFontName = 88,
        StartSound2 = 89,
        DefineBitsJpeg4 = 90,
        DefineFont4 = 91,
        CharacterSet = 1000,
        ExternalFont = 1001
    }

    /// <summary>
    /// Sound formats of the Flash file format.
    /// </summary>
    public enum SoundCodec
    {
        UncompressedNativeEndian = 0,
        ADPCM = 1,
        Mp3 = 2,
        UncompressedLittleEndian = 3,
        Speex = 11,
    }

    /// <summary>
    /// A tag that defines a character.
    /// </summary>
    public interface IDefineTag
    {
        ushort CharacterId { get; }
    }

    /// <summary>
    /// A tag that holds action byte code.
    /// </summary>
    public interface IActionContainer
    {
        ActionRecords Actions { get; }
    }

    /// <summary>
    /// One tag of a Flash file.
    /// </summary>
    public abstract class BaseTag
    {
        public int TagCode
        {
            get { throw new NotSupportedException(); }
        }

        public int TagLength
        {
            get { throw new NotSupportedException(); }
        }

        public byte[] GetData()
        {
            throw new NotSupportedException();
        }

        public void Serialize(System.Xml.XmlWriter writer)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The tags of a file, in file order.
    /// </summary>
    public class BaseTagCollection : CollectionBase
    {
        public BaseTag this[int index]
        {
            get { return (BaseTag)List[index]; }
        }
    }

    public class DefineBitsTag : BaseTag
    {
        protected DefineBitsTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }

        public byte[] GetJpegData()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineBitsJpeg2Tag : DefineBitsTag
    {
        protected DefineBitsJpeg2Tag()
        {
        }
    }

    public class DefineBitsJpeg3Tag : DefineBitsJpeg2Tag
    {
        protected DefineBitsJpeg3Tag()
        {
        }
    }

    public class DefineBitsJpeg4Tag : DefineBitsJpeg3Tag
    {
        protected DefineBitsJpeg4Tag()
        {
        }
    }

    public class JpegTableTag : BaseTag
    {
        protected JpegTableTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }

        public byte[] GetJpegData()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineBitsLosslessTag : BaseTag
    {
        protected DefineBitsLosslessTag()
        {
        }

        public int GetSizeOf(int version)
        {
        throw new NotSupportedException();
        }

        public System.Drawing.Image DecompileToImage()
        {
        throw new NotSupportedException();
        }

        public void DecompileToFile(string fileName)
        {
        throw new NotSupportedException();
        }
    }

    public class DefineBitsLossless2Tag : DefineBitsLosslessTag
    {
        protected DefineBitsLossless2Tag()
        {
        }
    }

    public class DefineBinaryDataTag : BaseTag
    {
        protected DefineBinaryDataTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }

        public byte[] GetBinaryData()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineSoundTag : BaseTag
    {
        protected DefineSoundTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }

        public byte[] GetSoundData()
        {
        throw new NotSupportedException();
        }

        public void DecompileToFile(string fileName)
        {
        throw new NotSupportedException();
        }

        public SoundCodec SoundFormat { get { throw new NotSupportedException(); } }

        public uint SoundRate { get { throw new NotSupportedException(); } }

        public uint SoundSize { get { throw new NotSupportedException(); } }

        public uint SoundType { get { throw new NotSupportedException(); } }

        public uint SoundSampleCount { get { throw new NotSupportedException(); } }
    }

    public class SoundStreamHead : BaseTag
    {
        protected SoundStreamHead()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }

        public uint StreamSoundCompression { get { throw new NotSupportedException(); } }

        public uint StreamSoundRate { get { throw new NotSupportedException(); } }

        public uint StreamSoundSize { get { throw new NotSupportedException(); } }

        public uint StreamSoundType { get { throw new NotSupportedException(); } }

        public uint StreamSoundSampleCount { get { throw new NotSupportedException(); } }

        public BaseTagCollection Tags { get { throw new NotSupportedException(); } }
    }

    public class SoundStreamBlockTag : BaseTag
    {
        protected SoundStreamBlockTag()
        {
        }

        public byte[] GetSoundData()
        {
        throw new NotSupportedException();
        }
    }

    public class StartSoundTag : BaseTag
    {
        protected StartSoundTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class MetadataTag : BaseTag
    {
        protected MetadataTag()
        {
        }

        public int GetSizeOf(int version)
        {
        throw new NotSupportedException();
        }

        public string Metadata { get { throw new NotSupportedException(); } }
    }

    public class DoActionTag : BaseTag, IActionContainer
    {
        protected DoActionTag()
        {
        }

        public byte[] Actions { get { throw new NotSupportedException(); } }

        ActionRecords IActionContainer.Actions { get { throw new NotSupportedException(); } }
    }

    public class InitActionTag : BaseTag, IActionContainer
    {
        protected InitActionTag()
        {
        }

        public byte[] Actions { get { throw new NotSupportedException(); } }

        ActionRecords IActionContainer.Actions { get { throw new NotSupportedException(); } }
    }

    public class DoAbcTag : BaseTag
    {
        protected DoAbcTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class EnableDebuggerTag : BaseTag
    {
        protected EnableDebuggerTag()
        {
        }

        public string Password { get { throw new NotSupportedException(); } }
    }

    public class EnableDebugger2Tag : BaseTag
    {
        protected EnableDebugger2Tag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class ImportAssetsTag : BaseTag
    {
        protected ImportAssetsTag()
        {
        }

        public string Url { get { throw new NotSupportedException(); } }

        public System.Collections.ICollection ExportedCharacters { get { throw new NotSupportedException(); } }
    }

    public class ExportAssetsTag : BaseTag
    {
        protected ExportAssetsTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class SetBackgroundColorTag : BaseTag
    {
        protected SetBackgroundColorTag()
        {
        }

        public RGBColor RGB { get { throw new NotSupportedException(); } }
    }

    public class DefineEditTextTag : BaseTag
    {
        protected DefineEditTextTag()
        {
        }

        public int GetSizeOf(int version)
        {
        throw new NotSupportedException();
        }
    }

    public class DefineFontTag : BaseTag
    {
        protected DefineFontTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineFont2Tag : BaseTag
    {
        protected DefineFont2Tag()
        {
        }

        public int GetSizeOf(int version)
        {
        throw new NotSupportedException();
        }
    }

    public class DefineFont3Tag : DefineFont2Tag
    {
        protected DefineFont3Tag()
        {
        }
    }

    public class DefineFontNameTag : BaseTag
    {
        protected DefineFontNameTag()
        {
        }

        public int GetSizeOf(int version)
        {
        throw new NotSupportedException();
        }
    }

    public class DefineFontInfoTag : BaseTag
    {
        protected DefineFontInfoTag()
        {
        }

        public int GetSizeOf(int version)
        {
        throw new NotSupportedException();
        }
    }

    public class DefineFontInfo2Tag : DefineFontInfoTag
    {
        protected DefineFontInfo2Tag()
        {
        }
    }

    public class DefineShape : BaseTag
    {
        protected DefineShape()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineMorphShapeTag : BaseTag
    {
        protected DefineMorphShapeTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineText : BaseTag
    {
        protected DefineText()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineVideoStreamTag : BaseTag
    {
        protected DefineVideoStreamTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class VideoFrameTag : BaseTag
    {
        protected VideoFrameTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineButtonTag : BaseTag
    {
        protected DefineButtonTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineButton2Tag : BaseTag
    {
        protected DefineButton2Tag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineButtonCxFormTag : BaseTag
    {
        protected DefineButtonCxFormTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class DefineButtonSoundTag : BaseTag
    {
        protected DefineButtonSoundTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class FrameLabelTag : BaseTag
    {
        protected FrameLabelTag()
        {
        }

        public int GetSizeOf(int version)
        {
        throw new NotSupportedException();
        }
    }

    public class PlaceObjectTag : BaseTag
    {
        protected PlaceObjectTag()
        {
        }

        public int GetSizeOf()
        {
        throw new NotSupportedException();
        }
    }

    public class PlaceObject2Tag : BaseTag
    {
        protected PlaceObject2Tag()
        {
        }

        public int GetSizeOf(int version)
        {
        throw new NotSupportedException();
        }
    }

    public class PlaceObject3Tag : PlaceObject2Tag
    {
        protected PlaceObject3Tag()
        {
        }
    }

    public class RemoveObjectTag : BaseTag
    {
        protected RemoveObjectTag()
        {
        }
    }

    public class RemoveObject2Tag : BaseTag
    {
        protected RemoveObject2Tag()
        {
        }
    }

    public class ScriptLimitTag : BaseTag
    {
        protected ScriptLimitTag()
        {
        }
    }

    public class SetTabIndexTag : BaseTag
    {
        protected SetTabIndexTag()
        {
        }
    }
}

namespace SwfDotNet.IO.Tags.Types
{
    public class RGBColor
    {
        protected RGBColor()
        {
        }

        public int GetSizeOf()
        {
            throw new NotSupportedException();
        }
    }

    public static class Assert
    {
        public static int GetSizeOf(ICollection items)
        {
            throw new NotSupportedException();
        }
    }
}

namespace SwfDotNet.IO.ByteCode
{
    public class ActionRecords
    {
        protected ActionRecords()
        {
        }

        public byte[] GetByteCode()
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Turns action byte code into actions.
    /// </summary>
    public class ActionDecompiler
    {
        public ActionDecompiler(int version)
        {
        }

        public ArrayList Decompile(byte[] code)
        {
            throw new NotSupportedException();
        }
    }
}

namespace SwfDotNet.IO.ByteCode.Actions
{
    public abstract class BaseAction
    {
    }
}
