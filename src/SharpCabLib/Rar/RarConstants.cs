/*
 * Signature and marker-block values, read through the class name. The class is abstract with a
 * protected constructor, so it cannot be created directly.
 */
namespace SharpCabLib.Rar
{
    public abstract class RarConstants
    {
        //RAR 4.x and older archive signature
        public const long RarSignature =  0x071A21726152L;
        
        //RAR 5.0 archive signature
        public const long Rar5Signature = 0x01071A21726152L;
        
        public const short RarMarkerCrc = 0x6152;
        public const short RarMarkerFlags = 0x1A21;
        public const short RarMarkerSize = 0x7;
        
        protected RarConstants( )
        {
        }
    }
}
