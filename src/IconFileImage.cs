using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZenviNex;

internal sealed class IconFileImage : FileSystemEntry
{
    public IconFileImage()
    {
    }

    public IconFileImage(string fileName)
        : base(fileName)
    {
    }

    protected override object Execute(string fileName, int width,
        IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        // Converts the name first, so a null result returns null instead of throwing.
        return LoadIconFromFile(GetNameOf(fileName), width);
    }

    protected IImageFrame LoadIconFromFile(string fileName, int size)
    {
        if (fileName == null)
        {
            return null;
        }

        Uri resource = ApplicationUtilities.CalculateUri(fileName);

        // Generate an Icon handle that is associated with resource file.
        if (resource.IsFile)
        {
            string file = resource.LocalPath;
            // Only a local file URI can have an associated icon; a missing file throws, while
            // non-file URIs fall through to return null.
            if (!File.Exists(file))
            {
                throw new FileNotFoundException(file);
            }

            // Prefers the managed Icon.ExtractAssociatedIcon when reflection finds that static
            // overload taking one string, and only then falls back to the native call.
            if (MethodUtilities.IsStaticMethod(typeof(System.Drawing.Icon), "ExtractAssociatedIcon", new Type[] { typeof(string) }))
            {
                return new IconImage(MethodUtilities.InvokeStaticMethod(typeof(System.Drawing.Icon), "ExtractAssociatedIcon", new object[] { file }) as
                    System.Drawing.Icon);
            }

            // The native call takes size by reference and may write back into it; hIcon is zero
            // when no icon is found.
            IntPtr hIcon = NativeMethods.ExtractAssociatedIcon(IntPtr.Zero, file, ref size);
            IntPtr empty = IntPtr.Zero;

            if (!empty.Equals(hIcon))
            {
                return new IconImage(System.Drawing.Icon.FromHandle(hIcon));
            }
        }
        return null;
    }
}
