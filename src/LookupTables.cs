/*
 * Static string-to-integer maps for names such as file extensions, MIME types, color modes,
 * metadata tags and status codes. None has an initializer here, so each field is null until
 * assigned, and a lookup before that throws NullReferenceException.
 */
using System.Collections.Generic;

internal sealed class LookupTables
{
    internal static Dictionary<string, int> ExtensionIds;
    internal static Dictionary<string, int> MimeTypes;
    internal static Dictionary<string, int> ColorModes;
    internal static Dictionary<string, int> CompressionIds;
    internal static Dictionary<string, int> PixelFormats;
    internal static Dictionary<string, int> DeviceKinds;
    internal static Dictionary<string, int> MetadataTags;
    internal static Dictionary<string, int> ResolutionUnits;
    internal static Dictionary<string, int> OrientationCodes;
    internal static Dictionary<string, int> SampleTypes;
    internal static Dictionary<string, int> ChannelNames;
    internal static Dictionary<string, int> StatusCodes;
}
