// Stand-in for the WIA automation library (Windows Image Acquisition, wiaaut.dll, a COM server):
// the interfaces and enums the scanner and camera code uses through ZenviNex.Com.ComWrapper. COM
// is not there under Mono, so no object implements them here; the viewer takes the TWAIN path
// outside Windows.
using System;
using System.Collections;

namespace ZenviNex.WIA
{
    [Flags]
    internal enum WiaItemFlag
    {
        FreeItemFlag = 0,
        ImageItemFlag = 1,
        FileItemFlag = 2,
        FolderItemFlag = 4,
        RootItemFlag = 8,
        AnalyzeItemFlag = 16,
        AudioItemFlag = 32,
        DeviceItemFlag = 64,
        DeletedItemFlag = 128,
        DisconnectedItemFlag = 256,
        HPanoramaItemFlag = 512,
        VPanoramaItemFlag = 1024,
        BurstItemFlag = 2048,
        StorageItemFlag = 4096,
        TransferItemFlag = 8192,
        GeneratedItemFlag = 16384,
        HasAttachmentsItemFlag = 32768,
        VideoItemFlag = 65536,
    }

    internal enum WiaDeviceType
    {
        UnspecifiedDeviceType = 0,
        ScannerDeviceType = 1,
        CameraDeviceType = 2,
        VideoDeviceType = 3,
    }

    internal enum WiaImageIntent
    {
        UnspecifiedIntent = 0,
        ColorIntent = 1,
        GrayscaleIntent = 2,
        TextIntent = 4,
    }

    internal enum WiaImageBias
    {
        MinimizeSize = 65536,
        MaximizeQuality = 131072,
    }

    [ZenviNex.Com.ComProgId("WIA.CommonDialog")]
    internal interface ICommonDialog : IDisposable
    {
        IDevice ShowSelectDevice(WiaDeviceType deviceType, bool alwaysSelectDevice, bool cancelError);

        IImageFile ShowTransfer(IItem item, string formatId, bool cancelError);

        IItems ShowSelectItems(IDevice device, WiaImageIntent intent, WiaImageBias bias, bool singleSelect, bool useCommonUI, bool cancelError);
    }

    [ZenviNex.Com.ComProgId("WIA.DeviceManager")]
    internal interface IDeviceManager : IDisposable
    {
        IDeviceInfos DeviceInfos { get; }
    }

    internal interface IDeviceInfos : IDisposable, IEnumerable
    {
        IDeviceInfo this[object index] { get; }
    }

    internal interface IDeviceInfo : IDisposable
    {
        IDevice Connect();
    }

    internal interface IDevice : IDisposable
    {
        string DeviceID { get; }

        WiaDeviceType Type { get; }

        IProperties Properties { get; }

        IItems Items { get; }

        IItem GetItem(string itemId);
    }

    internal interface IItem : IDisposable
    {
        string ItemID { get; }

        IProperties Properties { get; }

        IItems Items { get; }
    }

    internal interface IItems : IDisposable, IEnumerable
    {
    }

    internal interface IProperties : IDisposable, IEnumerable
    {
        IProperty this[object index] { get; }

        bool Exists(object index);
    }

    internal interface IProperty : IDisposable
    {
        object Value { get; }

        bool IsVector { get; }
    }

    internal interface IVector : IDisposable, IEnumerable
    {
        int Count { get; }

        DateTime Date { get; }

        object BinaryData { get; }
    }

    internal interface IImageFile : IDisposable
    {
        IVector FileData { get; }

        void SaveFile(string fileName);
    }
}

namespace ZenviNex.WIAAutomation
{
    /// <summary>
    /// The namespace the main window imports; the automation types live in ZenviNex.WIA.
    /// </summary>
    internal static class WiaNamespace
    {
    }
}
