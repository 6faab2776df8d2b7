// Stand-in for OlePictureHelper, the OLE picture conversions (OleCreatePictureIndirect,
// OleLoadPicture, IPicture::SaveAsFile) that ImageUtilities calls; not in this source. OLE is not
// available under Mono: no picture is made or loaded (null, which the callers answer with -1 or no
// frame) and none is saved.
using System.Drawing;
using System.IO;

internal static class OlePictureHelper
{
    public static stdole.IPicture IconToPicture(Icon icon)
    {
        return null;
    }

    public static stdole.IPicture ImageToPicture(Image image)
    {
        return null;
    }

    public static stdole.IPicture LoadPicture(Stream stream)
    {
        return null;
    }

    public static int SavePicture(Stream stream, stdole.IPicture picture)
    {
        return -1;
    }

    public static Icon PictureToIcon(stdole.IPicture picture)
    {
        return null;
    }

    public static Image PictureToImage(stdole.IPicture picture)
    {
        return null;
    }
}
