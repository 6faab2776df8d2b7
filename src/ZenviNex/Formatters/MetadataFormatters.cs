/*
 * Turns arrays of image metadata values into display text, with each class overriding
 * FormatArrayData from ObjectFormatInfo for one kind of value. Most classes take a one-element
 * array, convert its element to a named enum value, look up that value's name in a resource set
 * named for the class, and fill a fallback pattern fetched by id when the lookup finds nothing.
 * Arrays of any other length are handed to the base class. The other classes format numbers
 * instead: colour-map triples, f-numbers from rationals, four-part GPS versions, hex rows and ICC
 * profile bytes. Resource names are worked out once per class in static readonly fields.
 */
namespace ZenviNex.Formatters {
   using System;
   using System.Resources;
   using System.Text;

   /// <summary>
   /// Formats a single CleanFaxData value through resources, following the enum pattern shared by
   /// most classes here.
   /// </summary>
   public class CleanFaxDataMetadataFormatter: ObjectFormatInfo {
      public CleanFaxDataMetadataFormatter()
         : base() {
      }

      /// <summary>
      /// Worked out once when the type is initialised, so every call reuses the same resource set
      /// name.
      /// </summary>
      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(CleanFaxDataMetadataFormatter), ResourceStrings.GetString(826179132));

      /// <summary>
      /// Takes a one-element path for enum text and leaves every other array shape to
      /// ObjectFormatInfo.
      /// </summary>
      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            // A null array is rejected before GetLength is called, which would otherwise throw
            // NullReferenceException.
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         // GetLength(0) counts only the first dimension, so an empty array or a longer array skips
         // the lookup entirely.
         if(itemArray.GetLength(0) == 1) {
            // Enum.ToObject accepts any integral boxed value (byte, ushort, int...) and gives the
            // enum value, and ToString(format) turns that into the lookup key. A defined member
            // gives its name under "G" or a null format. An undefined number such as 99 gives
            // "99", which usually finds no resource entry. A non-integral element, such as a
            // string, makes Enum.ToObject throw ArgumentException.
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((CleanFaxData)Enum.ToObject(typeof(CleanFaxData), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               // When no entry exists, the same enum text is inserted into a shared fallback
               // pattern, so an unknown code still shows up as text and not null.
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((CleanFaxData)Enum.ToObject(typeof(CleanFaxData), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         // Multi-value and empty arrays get the base class's generic formatting.
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a colour map stored as three planes: every red value first, then every green value,
   /// then every blue value.
   /// </summary>
   public class ColorMapMetadataFormatter: ObjectFormatInfo {
      public ColorMapMetadataFormatter()
         : base() {
      }

      /// <summary>
      /// Unlike the enum formatters, this never calls the base class, so an array of any length is
      /// treated as a colour map.
      /// </summary>
      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         // Builds a three-slot pattern from the caller's format with the given pieces, so each
         // entry is written as a bracketed triple.
         string colorFormat = ApplicationUtilities.CreateFormatString(format, '(', 0, ',', 1, ',', 2, ')');

         // Integer division gives one entry per full triple. Length 768 gives 256 colours, length
         // 10 gives 3 with the last element ignored, and an empty array gives no entries.
         string[] colors = new string[itemArray.GetLength(0) / 3];

         // The plane offsets follow from the planar layout. For [r0,r1,g0,g1,b0,b1], the length is
         // 2, startG is 2 and startB is 4, so colour 1 reads indices 1, 3 and 5.
         int startG = colors.Length;
         int startB = colors.Length * 2;

         for(int i = 0; i < colors.Length; i++) {
            colors[i] = string.Format(provider, colorFormat, itemArray.GetValue(i), itemArray.GetValue(startG + i), itemArray.GetValue(startB + i));
         }
         // Entries are joined with a separator fetched by id. An empty map gives an empty string.
         return string.Join(ResourceStrings.GetString(826179280), colors);
      }
   }

   /// <summary>
   /// Formats a single ColorSpace value through resources, with the same lookup and fallback steps
   /// as CleanFaxDataMetadataFormatter.
   /// </summary>
   public class ColorSpaceMetadataFormatter: ObjectFormatInfo {
      public ColorSpaceMetadataFormatter()
         : base() {
      }

      /// <summary>
      /// Resource set name for ColorSpace text, computed once per type.
      /// </summary>
      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(ColorSpaceMetadataFormatter), ResourceStrings.GetString(826179288));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((ColorSpace)Enum.ToObject(typeof(ColorSpace), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((ColorSpace)Enum.ToObject(typeof(ColorSpace), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Declares no override, so all formatting comes from ObjectFormatInfo.
   /// </summary>
   public class CompressedConfigurationMetadataFormatter: ObjectFormatInfo {
      public CompressedConfigurationMetadataFormatter()
         : base() {
      }
   }

   /// <summary>
   /// Formats a single Compression value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class CompressionMetadataFormatter: ObjectFormatInfo {
      public CompressionMetadataFormatter()
         : base() {
      }

      /// <summary>
      /// Resource set name for Compression text, computed once per type.
      /// </summary>
      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(CompressionMetadataFormatter), ResourceStrings.GetString(826179314));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((Compression)Enum.ToObject(typeof(Compression), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((Compression)Enum.ToObject(typeof(Compression), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single Contrast value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class ContrastMetadataFormatter: ObjectFormatInfo {
      public ContrastMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(ContrastMetadataFormatter), ResourceStrings.GetString(826179221));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((Contrast)Enum.ToObject(typeof(Contrast), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((Contrast)Enum.ToObject(typeof(Contrast), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single CustomRendered value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class CustomRenderedMetadataFormatter: ObjectFormatInfo {
      public CustomRenderedMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(CustomRenderedMetadataFormatter), ResourceStrings.GetString(826179213));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((CustomRendered)Enum.ToObject(typeof(CustomRendered), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((CustomRendered)Enum.ToObject(typeof(CustomRendered), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single DisplayUnit value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class DisplayUnitMetadataFormatter: ObjectFormatInfo {
      public DisplayUnitMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(DisplayUnitMetadataFormatter), ResourceStrings.GetString(826179235));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((DisplayUnit)Enum.ToObject(typeof(DisplayUnit), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((DisplayUnit)Enum.ToObject(typeof(DisplayUnit), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single ExposureMode value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class ExposureModeMetadataFormatter: ObjectFormatInfo {
      public ExposureModeMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(ExposureModeMetadataFormatter), ResourceStrings.GetString(826179398));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((ExposureMode)Enum.ToObject(typeof(ExposureMode), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((ExposureMode)Enum.ToObject(typeof(ExposureMode), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single ExposureProgram value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class ExposureProgramMetadataFormatter: ObjectFormatInfo {
      public ExposureProgramMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(ExposureProgramMetadataFormatter), ResourceStrings.GetString(826179450));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((ExposureProgram)Enum.ToObject(typeof(ExposureProgram), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((ExposureProgram)Enum.ToObject(typeof(ExposureProgram), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single FileSource value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class FileSourceMetadataFormatter: ObjectFormatInfo {
      public FileSourceMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(FileSourceMetadataFormatter), ResourceStrings.GetString(826179353));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((FileSource)Enum.ToObject(typeof(FileSource), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((FileSource)Enum.ToObject(typeof(FileSource), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single FillOrder value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class FillOrderMetadataFormatter: ObjectFormatInfo {
      public FillOrderMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(FillOrderMetadataFormatter), ResourceStrings.GetString(826179379));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((FillOrder)Enum.ToObject(typeof(FillOrder), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((FillOrder)Enum.ToObject(typeof(FillOrder), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single FlashStatus value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class FlashStatusMetadataFormatter: ObjectFormatInfo {
      public FlashStatusMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(FlashStatusMetadataFormatter), ResourceStrings.GetString(826179540));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((FlashStatus)Enum.ToObject(typeof(FlashStatus), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((FlashStatus)Enum.ToObject(typeof(FlashStatus), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single rational value as a number inside a pattern fetched by id, with no resource
   /// lookup.
   /// </summary>
   public class FNumberMetadataFormatter: ObjectFormatInfo {
      public FNumberMetadataFormatter()
         : base() {
      }

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         // Only one-element arrays are handled here. Longer or empty arrays go to the base class
         // at the end.
         if(itemArray.GetLength(0) == 1) {
            // Stays 0 when the element type is neither Rational nor SRational, or when the
            // denominator is 0, so those cases print as zero.
            double val = 0;
            // The runtime array type chooses between the unsigned and signed rational types,
            // because a direct cast to the wrong one would throw.
            if(itemArray is Rational[]) {
               Rational rational = (Rational)itemArray.GetValue(0);
               // Value is read only for a non-zero denominator. For example, 28/10 gives 2.8,
               // while 5/0 leaves val at 0.
               if(rational.Denominator != 0) {
                  val = rational.Value;
               }
            } else if(itemArray is SRational[]) {
               SRational rational = (SRational)itemArray.GetValue(0);
               if(rational.Denominator != 0) {
                  val = rational.Value;
               }
            }
            // val is formatted with the caller's numeric format and provider before it goes into
            // the pattern. With format "0.0", 2.8 becomes "2.8".
            return string.Format(provider, ResourceStrings.GetString(826179535), new Object[] { val.ToString(format, provider) });
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single GainControl value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class GainControlMetadataFormatter: ObjectFormatInfo {
      public GainControlMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(GainControlMetadataFormatter), ResourceStrings.GetString(826179569));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((GainControl)Enum.ToObject(typeof(GainControl), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((GainControl)Enum.ToObject(typeof(GainControl), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a version stored as exactly four numbers.
   /// </summary>
   public class GpsVersionMetadataFormatter: ObjectFormatInfo {
      public GpsVersionMetadataFormatter()
         : base() {
      }

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         // Only a four-element array uses the dotted pattern. Any other count falls to the base
         // class.
         if((itemArray.GetLength(0) == 4)) {
            // The pattern places '.' between slots 0 to 3, so the values {2,2,0,0} print as four
            // dot-separated parts, each using the caller's format.
            string commonFormat = ApplicationUtilities.CreateFormatString(format, 0, '.', 1, '.', 2, '.', 3);

            return string.Format(provider, commonFormat, itemArray.GetValue(0), itemArray.GetValue(1), itemArray.GetValue(2), itemArray.GetValue(3));
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single HalftoneShape value through resources with the shared lookup and fallback
   /// pattern.
   /// </summary>
   public class HalftoneShapeMetadataFormatter: ObjectFormatInfo {
      public HalftoneShapeMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(HalftoneShapeMetadataFormatter), ResourceStrings.GetString(826179476));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((HalftoneShape)Enum.ToObject(typeof(HalftoneShape), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((HalftoneShape)Enum.ToObject(typeof(HalftoneShape), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Writes every element as a hex-style dump, with a space after each value and a line break
   /// after every max values.
   /// </summary>
   public class HexDataMetadataFormatter: ObjectFormatInfo {
      /// <summary>
      /// Values per row. Zero turns line breaks off, as the check below shows.
      /// </summary>
      readonly int max;

      /// <summary>
      /// Uses rows of 16 by default.
      /// </summary>
      public HexDataMetadataFormatter()
         : this(16) {
      }

      public HexDataMetadataFormatter(int rowSize)
         : base() {
         this.max = rowSize;
      }

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         // The writer collects the whole dump. An empty array returns an empty string.
         using(System.IO.StringWriter writer = new System.IO.StringWriter()) {
            // A one-slot pattern from the caller's format is applied to each element in turn.
            string hexFormat = ApplicationUtilities.CreateFormatString(format, 0);
            // itemArray.Length counts all elements, so the loop walks the full array, not just the
            // first dimension.
            for(int i = 0; i < itemArray.Length; i++) {
               writer.Write(hexFormat, itemArray.GetValue(i));
               // Each value is followed by a space, so every row, including the last, ends with a
               // trailing space.
               writer.Write(' ');
               // With max 16 and 40 items, breaks come after items 16 and 32, leaving a last row
               // of 8 with no newline. Because C# % takes the sign of the dividend, a negative max
               // such as -8 breaks like 8.
               if((max != 0) && ((i + 1) % max == 0)) {
                  writer.WriteLine();
               }
            }
            return writer.ToString();
         }
      }
   }

   /// <summary>
   /// The same hex dump as its base, but with 8 values per row.
   /// </summary>
   public class HexTableMetadataFormatter: HexDataMetadataFormatter {
      public HexTableMetadataFormatter()
         : base(8) {
      }
   }

   public class IccProfileMetadataFormatter: ObjectFormatInfo {
      public IccProfileMetadataFormatter()
         : base() {
      }

      /// <summary>
      /// Shows an ICC profile (the bytes of tag 0x8773) as the XML of an ICCProfileDataSet.
      /// </summary>
      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         // The as cast gives null both for a null array and for a non-byte array, so, unlike the
         // other formatters, null is passed to the base class instead of throwing here.
         byte[] profile = itemArray as byte[];
         if(profile == null) {
            return base.FormatArrayData(format, itemArray, provider);
         }
         return ImageMetadataUtilities.FormatIccProfile(profile);
      }

      /// <summary>
      /// Six resource set names, one per kind of ICC field, all resolved once when the type is
      /// initialised.
      /// </summary>
      static readonly string IccPhotographicRootName = ApplicationUtilities.GetResourceName(typeof(IccProfileMetadataFormatter), ResourceStrings.GetString(826179503));
      static readonly string IccColorSpaceRootName = ApplicationUtilities.GetResourceName(typeof(IccProfileMetadataFormatter), ResourceStrings.GetString(826178638));
      static readonly string IccProfileClassRootName = ApplicationUtilities.GetResourceName(typeof(IccProfileMetadataFormatter), ResourceStrings.GetString(826178657));
      static readonly string IccRenderingIntentRootName = ApplicationUtilities.GetResourceName(typeof(IccProfileMetadataFormatter), ResourceStrings.GetString(826178566));
      static readonly string IccPlatformRootName = ApplicationUtilities.GetResourceName(typeof(IccProfileMetadataFormatter), ResourceStrings.GetString(826178616));
      static readonly string IccTechnologyRootName = ApplicationUtilities.GetResourceName(typeof(IccProfileMetadataFormatter), ResourceStrings.GetString(826178783));

      /// <summary>
      /// Looks up text for a photographic field. Null or empty input returns null.
      /// </summary>
      static string GetPhotographicText(string itemText) {
         string retText = null;
         if(itemText != null) {
            if(itemText.Length > 0) {
               // Trailing whitespace is trimmed only for the lookup key, so "abc  " is looked up
               // as "abc".
               retText = ApplicationUtilities.GetResourceString(IccPhotographicRootName, itemText.TrimEnd());
               if(retText == null) {
                  // The fallback inserts the untrimmed input, so trailing spaces appear in the
                  // result.
                  retText = ApplicationUtilities.FormatResourceString(IccPhotographicRootName, ResourceStrings.GetString(826179086), itemText);
               }
            }
         }
         return retText;
      }

      /// <summary>
      /// Same steps as GetPhotographicText, but against the colour-space resource set.
      /// </summary>
      static string GetColorSpaceText(string itemText) {
         string retText = null;
         if(itemText != null) {
            if(itemText.Length > 0) {
               retText = ApplicationUtilities.GetResourceString(IccColorSpaceRootName, itemText.TrimEnd());
               if(retText == null) {
                  retText = ApplicationUtilities.FormatResourceString(IccColorSpaceRootName, ResourceStrings.GetString(826179086), itemText);
               }
            }
         }
         return retText;
      }

      /// <summary>
      /// Uses a ResourceManager supplied by the caller instead of a static resource name.
      /// ResourceManager.GetString returns null for a missing key, which leads to the fallback.
      /// </summary>
      static string GetProfileClassText(ResourceManager resourceManager, string itemText) {
         string retText = null;
         if(itemText != null) {
            if(itemText.Length > 0) {
               retText = resourceManager.GetString(itemText.TrimEnd());
               if(retText == null) {
                  // The fallback pattern is also read from the given manager. If that key is
                  // missing too, string.Format receives a null format and throws
                  // ArgumentNullException.
                  retText = string.Format(resourceManager.GetString(ResourceStrings.GetString(826179086)), itemText);
               }
            }
         }
         return retText;
      }
   }

   /// <summary>
   /// Formats a single ImageOrientation value, but has no fallback pattern.
   /// </summary>
   public class ImageOrientationMetadataFormatter: ObjectFormatInfo {
      public ImageOrientationMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(ImageOrientationMetadataFormatter), ResourceStrings.GetString(826178814));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         // Only a one-element array whose name is found in resources returns early. An unknown
         // value or any other length reaches the base class instead of a fallback string.
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((ImageOrientation)Enum.ToObject(typeof(ImageOrientation), itemArray.GetValue(0))).ToString(format));
            if(ret != null) {
               return ret;
            }
         }
         return base.FormatArrayData(format, itemArray, provider);
      }
   }

   /// <summary>
   /// Formats a single InkSet value through resources with the shared lookup and fallback pattern.
   /// </summary>
   public class InkSetMetadataFormatter: ObjectFormatInfo {
      public InkSetMetadataFormatter()
         : base() {
      }

      static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(InkSetMetadataFormatter), ResourceStrings.GetString(826178718));

      protected override string FormatArrayData(string format, System.Array itemArray, IFormatProvider provider) {
         if(itemArray == null) {
            throw new ArgumentNullException(ResourceStrings.GetString(826179179));
         }
         if(itemArray.GetLength(0) == 1) {
            string ret = ApplicationUtilities.GetResourceString(resourceName, ((InkSet)Enum.ToObject(typeof(InkSet), itemArray.GetValue(0))).ToString(format));
            if(ret == null) {
               // As in the other enum formatters, an unmatched name, such as the digits of an
               // undefined value, is shown through the shared fallback pattern.
               ret = ApplicationUtilities.FormatResourceString(resourceName, ResourceStrings.GetString(826179086), ((InkSet)Enum.ToObject(typeof(InkSet), itemArray.GetValue(0))).ToString(format));
            }
            return ret;
         }
         // Arrays that are not exactly one element long are formatted by ObjectFormatInfo.
         return base.FormatArrayData(format, itemArray, provider);
      }
   }
}
