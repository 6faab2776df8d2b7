/*
 * Images addressed by sheet and page, plus media settings and a color profile.
 */
using System.Collections;

internal interface ISheetCollection
{
    int GetPageCount();
    int GetSheetCount();
    IList GetSheets();
    IImageFrame GetImageAt(int sheet, int page);
    MediaSettings GetMediaSettings();
    IImageStream GetColorProfile();
}
