/*
 * Int enumeration of dither methods, numbered zero through six in declaration order.
 */
namespace ZenviNex.FreeImageAPI
{
  internal enum FREE_IMAGE_DITHER
  {
    FID_FS,
    FID_BAYER4x4,
    FID_BAYER8x8,
    FID_CLUSTER6x6,
    FID_CLUSTER8x8,
    FID_CLUSTER16x16,
    FID_BAYER16x16, // 0x00000006
  }
}
