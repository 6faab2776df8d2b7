/// <summary>
/// Produces IImageFrame results from one image. The calls cover the original, color effects such as
/// grayscale, sepia, negative and solarize, filters such as blur and sharpen, and fixed-angle
/// rotations, mirroring and flips. Crop, color adjustment and resize take parameters. Each
/// operation is its own method returning an IImageFrame.
/// </summary>
internal interface IImageFactory
{
    IImageFrame GetOriginal();
    IImageFrame GetGrayscale();
    IImageFrame GetSepia();
    IImageFrame GetNegative();
    IImageFrame GetBlur();
    IImageFrame GetSharpen();
    IImageFrame GetEmboss();
    IImageFrame GetInvert();
    IImageFrame GetSolarize();
    IImageFrame GetCropped(int x, int y, int width, int height);
    IImageFrame GetRotated90();
    IImageFrame GetRotated180();
    IImageFrame GetRotated270();
    IImageFrame GetColorAdjusted(float red, float green, float blue);
    IImageFrame GetMirrored();
    IImageFrame GetFlippedVertical();
    IImageFrame GetFlippedHorizontal();
    IImageFrame GetSmoothed();
    IImageFrame GetContrasted();
    IImageFrame GetBrightened();
    /// <summary>
    /// Takes the new width and height and an interpolation mode number.
    /// </summary>
    IImageFrame GetResized(int width, int height, int interpolation);
}
