/*
 * A cloneable, disposable collection whose count comes back as an IntPtr. Its views and regions
 * are read either first or by index and stream.
 */
using System;
using System.Collections;

using ZenviNex;

internal interface IRecordCollection : ICloneable, IDisposable
{
    IntPtr GetCount();
    IList GetItems();
    VideoReader GetFirstView();
    AudioDecoder GetFirstRegion();
    VideoReader GetViewAt(int index, int stream);
    AudioDecoder GetRegionAt(int index, int stream);
    void AddInfo(ImageInfoDataSet info);
    void Clear();
    bool Contains(string name);
}
