/*
 * A disposable, cloneable image item with bounds, title, rotation, selection state and a free-form
 * tag. It draws itself into a Graphics with the given ImageAttributes, and Refresh is a separate
 * call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

internal interface IImageItem : ICloneable, IDisposable
{
    Icon GetIcon();
    Rectangle GetBounds();
    void SetBounds(Rectangle bounds);
    string GetTitle();
    string GetPath();
    void SetTitle(string title);
    string GetComment();
    int GetRotation();
    void SetRotation(int rotation);
    bool IsSelected();
    void SetSelected(bool selected);
    bool IsVisible();
    object GetTag();
    void SetTag(object tag);
    void Render(Graphics graphics, ImageAttributes attributes);
    void Refresh();
}
