/*
 * A disposable device session that connects with or without user interface and reports whether it
 * is connected. Once connected, it gives its settings, property map, notifier, device info and
 * license.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

internal interface IDeviceSession : IDisposable
{
    void AddViewListener(ViewEventHandler handler);
    void RemoveViewListener(ViewEventHandler handler);
    bool IsConnected();
    bool TryConnect(bool showUserInterface);
    ISettingsCollection GetSettings();
    IPropertyMap GetPropertyMap();
    ISelectionNotifier GetNotifier();
    AnchorSide GetDeviceInfo();
    License GetLicense();
    void ShowDialogFor(IWin32Window owner);
}
