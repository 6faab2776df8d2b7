/*
 * Lists three PPMd model restoration choices, restart, cut off and freeze, numbered 0 to 2.
 */
namespace SharpCabLib.Compression.Ppmd
{
    public enum ModelRestorationMethod
    {
        Restart = 0,
        CutOff = 1,
        Freeze = 2
    }
}
