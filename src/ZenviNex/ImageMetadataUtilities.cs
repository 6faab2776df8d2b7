/*
 * Helpers for reading image metadata: GDI+ property lookups that return null, -1 or 0 instead of
 * throwing, loaders for the embedded XML tag datasets, and big-endian readers for an ICC profile
 * and its tag blocks. FormatIccProfile is the main path through the readers. ReadIccHeader
 * consumes the 128-byte header and the tag table follows it. Each tag block is then seeked to,
 * converted and formatted into an ICCProfileDataSet that is serialized as XML. DetectMakerId maps
 * the maker tag to a maker constant, and the public Get...Data methods choose which tags back
 * title, author, comment, loop count and frame delay.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Resources;
using System.Text;

namespace ZenviNex
{
	/// <summary>
	/// Static-only holder of tag ids, maker codes and helpers.
	/// </summary>
	public sealed class ImageMetadataUtilities
	{
		/// <summary>
		/// Read by DetectMakerId, whose ASCII value picks the maker code.
		/// </summary>
		public const int MakerTagId = 0x010F;
		public const int ImageDescriptionId = 0x010E;
		public const int ArtistId = 0x013B;
		
		/// <summary>
		/// Read by GetFrameDelayData and GetLoopCountData respectively.
		/// </summary>
		public const int FrameDelayId = 0x5100; // GifFrameDelay
		public const int LoopCountId = 0x5101; // GifLoop
		
		public const int UserCommentId = 0x9286;
		public const int XPTitleId = 0x9C9B;
		public const int XPCommentId = 0x9C9C;
		public const int XPAuthorId = 0x9C9D;
		public const int XPKeywordsId = 0x9C9E;
		public const int XPSubjectId = 0x9C9F;
		public const int ThumbnailDataId = 0x501B;
		public const int IccProfileId = 0x8773;
		/// <summary>
		/// FillImageMetadata formats items with this id as raw bytes, ignoring their type code.
		/// </summary>
		public const int IptcTagId = 0x83BB;
		
		/// <summary>
		/// Codes returned by DetectMakerId; -1 means the maker tag could not be read, was not ASCII
		/// or matched no known string.
		/// </summary>
		public const int UnknownMaker = -1;
        public const int CanonMaker = 0;
        public const int Casio1Maker = 1;
        public const int Casio2Maker = 2;
        public const int FujifilmMaker = 3;
        public const int KyoceraMaker = 4;
        public const int MinoltaMaker = 5;
        public const int Nikon1Maker = 6;
        public const int Nikon2Maker = 7;
        public const int Nikon3Maker = 8;
        public const int OlympusMaker = 9;
        public const int PanasonicMaker = 10;
        public const int AsahiMaker = 11;
        public const int PentaxMaker = 12;
        public const int SonyMaker = 13;
		
		private ImageMetadataUtilities()
		{ }
		
		/// <summary>
		/// Resource base name computed once at type load; shared by FormatIccProfile's label lookup
		/// and ConvertRenderingIntentToString.
		/// </summary>
		private static readonly string renderingIntentFormatterBaseName = ApplicationUtilities.GetResourceName(typeof(ZenviNex.Formatters.RenderingIntentMetadataFormatter), "IccMetadataTag");
		
		/// <summary>
		/// Reads six big-endian 16-bit fields, 12 bytes in all, in year, month, day, hour, minute,
		/// second order. Out-of-range values, such as a zero month, make the DateTime constructor
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		internal static DateTime ReadDateTime(BinaryReader reader)
		{
			short years = BigEndianReader.ReadInt16(reader.ReadBytes(2), 0);
			short months = BigEndianReader.ReadInt16(reader.ReadBytes(2), 0);
			short days = BigEndianReader.ReadInt16(reader.ReadBytes(2), 0);
			short hours = BigEndianReader.ReadInt16(reader.ReadBytes(2), 0);
			short minutes = BigEndianReader.ReadInt16(reader.ReadBytes(2), 0);
			short seconds = BigEndianReader.ReadInt16(reader.ReadBytes(2), 0);
			
			return new DateTime(years, months, days, hours, minutes, seconds);
		}
		
		/// <summary>
		/// Reads three big-endian 32-bit values, 12 bytes, each wrapped in Fixed16;
		/// FormatIccProfile shows the result as the profile illuminant.
		/// </summary>
		internal static ColorTriplet ReadGpsCoordinates(BinaryReader reader)
		{
			ColorTriplet data = new ColorTriplet();
			
			data.First = new Fixed16(BigEndianReader.ReadInt32(reader.ReadBytes(4), 0));
			data.Second = new Fixed16(BigEndianReader.ReadInt32(reader.ReadBytes(4), 0));
			data.Third = new Fixed16(BigEndianReader.ReadInt32(reader.ReadBytes(4), 0));
			
			return data;
		}
		
		/// <summary>
		/// Reads count entries starting at startIndex. Each entry opens with a 4-byte signature,
		/// null padding trimmed, and a big-endian 32-bit word kept in Flags. The position skips
		/// those 8 bytes and, for a recognised signature, advances by the byte count the curve
		/// converter returns, so entries must lie back to back. Any other signature leaves Value
		/// unset and advances only 8 bytes.
		/// </summary>
		internal static TaggedValue[] ReadToneCurves(int count, byte[] value, int startIndex)
		{
			TaggedValue[] array = new TaggedValue[count];
			
			int position = startIndex;
			
			int i;
			
			
			TaggedValue textDescriptionData;
			
			string signature;
			
			for (i = 0; i < array.Length; i++)
			{
				textDescriptionData = new TaggedValue();
				
				// Decoded with the system default code page.
				signature = Encoding.Default.GetString(value, position, 4);
				
				textDescriptionData.Label = signature.TrimEnd('\0');
				
				textDescriptionData.Flags = BigEndianReader.ReadUInt32(value, position + 4);
				
				position += 8;
				
				if (textDescriptionData.Label == "para")
				{
					ColorimetricProfile data = new ColorimetricProfile();
					
					position += ZenviNex.Converters.ParametricCurveConverter.ReadCurve(ref data, value, position);
					
					textDescriptionData.Value = data;
				}
				else if (textDescriptionData.Label == ResourceStrings.GetString(826174404))
				{
					position += ZenviNex.Converters.CurveTypeConverter.ReadCurve(out textDescriptionData.Value, value, position);
				}
				
				array[i] = textDescriptionData;
			}
			
			return array;
		}
		
		/// <summary>
		/// Parses a 20-byte header at startIndex: 16 grid-point bytes, then a kind byte and three
		/// flag bytes, with the data after them. The element count is count times each grid byte up
		/// to the first zero. Kinds 1, 2, 4 and 8 give the element width in bytes; other kinds
		/// leave Data unset.
		/// </summary>
		internal static Chunk ReadTiffEntry(int count, byte[] value, int startIndex)
		{
			Chunk local = new Chunk();
			
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count");
			}
			
			if (startIndex < 0 || value.Length - startIndex < 20)
			{
				throw new ArgumentOutOfRangeException("startIndex");
			}
			
			// Bytes left after the 20-byte header; every size check compares against this.
			int available = value.Length - startIndex - 20;
			
			int length = 16;
			byte[] tag = new byte[length];
			
			Array.Copy(value, startIndex, tag, 0, tag.Length);
			
			local.Payload = tag;
			local.Kind = value[startIndex + 16];
			local.Flags0 = value[startIndex + 17];
			local.Flags1 = value[startIndex + 18];
			local.Flags2 = value[startIndex + 19];
			
			long gridSize = count;
			
			// Checked after every multiply, so gridSize stays within available and cannot overflow
			// long or the later int cast. Example: count 3 and grid bytes 2, 2, 0 give 3*2*2 = 12
			// elements; kind 2 then needs 24 bytes available.
			foreach (byte gridPoints in tag)
			{
				if (gridPoints == 0)
				{
					break;
				}
				
				gridSize *= gridPoints;
				
				if (gridSize > available)
				{
					throw new ArgumentOutOfRangeException("value");
				}
			}
			
			// The second check adds the element width, so the data region must hold gridSize
			// elements of that width.
			if ((local.Kind == 1 || local.Kind == 2 || local.Kind == 4 || local.Kind == 8) && gridSize * local.Kind > available)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			
			int blockSize = (int) gridSize;
			
			ushort[] array2;
			
			switch (local.Kind)
			{
				case 1:
					
					array2 = new ushort[blockSize];
					
					Array.Copy(value, startIndex + 20, array2, 0, array2.Length);
					
					local.Data = array2;
					
					break;
				
				case 2:
					local.Data = BigEndianReader.ReadUInt16Array(value, startIndex + 20, blockSize);
					break;
				
				case 4:
					local.Data = BigEndianReader.ReadUInt32Array(value, startIndex + 20, blockSize);
					break;
				
				case 8:
					local.Data = BigEndianReader.ReadUInt64Array(value, startIndex + 20, blockSize);
					break;
			}
			
			return local;
		}
		
		/// <summary>
		/// Reads length bytes as one block and keeps all of them in Payload, header included. The
		/// first 4 bytes give Title and the next 4, big-endian, give Length. With fewer than 4
		/// bytes, GetString throws.
		/// </summary>
		internal static TaggedBlock ReadTagBlock(BinaryReader reader, int length)
		{
			TaggedBlock local = new TaggedBlock();
			byte[] value = reader.ReadBytes(length);
			string signature = Encoding.Default.GetString(value, 0, 4);
			
			local.Title = signature.TrimEnd('\0');
			local.Length = BigEndianReader.ReadUInt32(value, 4);
			local.Payload = value;
			
			return local;
		}
		
		/// <summary>
		/// Reads one 12-byte tag table entry: a 4-char signature, then two big-endian 32-bit values
		/// that FormatIccProfile uses as the tag's offset and size. ReadChars takes one byte per
		/// char only because the caller's reader uses ASCII.
		/// </summary>
		internal static Dimensions ReadSignatureRecord(BinaryReader reader)
		{
			Dimensions record = new Dimensions();
			
			string signature = new string(reader.ReadChars(4));
			
			record.Label = signature.TrimEnd('\0');
			
			record.Columns = BigEndianReader.ReadInt32(reader.ReadBytes(4), 0);
			
			record.Rows = BigEndianReader.ReadInt32(reader.ReadBytes(4), 0);
			
			return record;
		}
		
		/// <summary>
		/// Consumes exactly 128 bytes in fixed order and leaves the reader at the tag count that
		/// follows. The sizes run 4, 4, 4, 4, 4, 4, then 12 for the date, 4, 4, 4, 4, 4, then 8, 4,
		/// 12 for the triplet and 4, with 16 and 28 bytes kept raw. FormatIccProfile's labels show
		/// which ICC field each property holds.
		/// </summary>
		internal static ImageMetadata ReadIccHeader(BinaryReader reader)
		{
			ImageMetadata header = new ImageMetadata();
			
			header.Id = BigEndianReader.ReadInt32(reader.ReadBytes(4), 0);
			
			string signature1 = new string(reader.ReadChars(4));
			
			header.Make = signature1.TrimEnd('\0');
			
			// The four version bytes are kept raw; FormatIccProfile formats them.
			header.Thumbnail = reader.ReadBytes(4);
			
			string signature2 = new string(reader.ReadChars(4));
			
			header.Model = signature2.TrimEnd('\0');
			
			string signature3 = new string(reader.ReadChars(4));
			
			header.Software = signature3.TrimEnd('\0');
			
			string signature4 = new string(reader.ReadChars(4));
			
			header.Artist = signature4.TrimEnd('\0');
			
			
			header.CaptureTime = ReadDateTime(reader);
			
			string signature5 = new string(reader.ReadChars(4));
			
			header.Copyright = signature5.TrimEnd('\0');
			
			string signature6 = new string(reader.ReadChars(4));
			
			header.Description = signature6.TrimEnd('\0');
			
			header.ExposureProgram = BigEndianReader.ReadInt32(reader.ReadBytes(4), 0);
			
			string signature7 = new string(reader.ReadChars(4));
			
			header.Lens = signature7.TrimEnd('\0');
			
			string signature8 = new string(reader.ReadChars(4));
			
			header.SerialNumber = signature8.TrimEnd('\0');
			
			header.FileSize = BigEndianReader.ReadInt64(reader.ReadBytes(8), 0);
			
			header.Orientation = BigEndianReader.ReadInt32(reader.ReadBytes(4), 0);
			
			header.ColorTriplet = ReadGpsCoordinates(reader);
			
			string signature11 = new string(reader.ReadChars(4));
			
			header.Notes = signature11.TrimEnd('\0');
			
			header.Data = reader.ReadBytes(16);
			
			header.Profile = reader.ReadBytes(28);
			
			return header;
		}
		
		/// <summary>
		/// Reads an ICC profile into the XML of an ICCProfileDataSet: one ICCHeader row per header
		/// field and per tag, and the ICCProfile row of header values. Each tag is read by the
		/// converter and shown by the formatter that IccProfileMetadataTag.xml names for its type; a
		/// type with no entry is shown as hex bytes. The labels come from the IccMetadataTag table.
		/// </summary>
		internal static string FormatIccProfile(byte[] profile)
		{
			ResourceManager labels = ApplicationUtilities.GetResourceManager(renderingIntentFormatterBaseName);
			ICCProfileTagFormatterDataSet tagTypes = LoadIccProfileTagDataSet();
			IFormatProvider itemFormat = new ZenviNex.Formatters.ItemMetadataFormatter();
			
			using (ICCProfileDataSet dataSet = new ICCProfileDataSet())
			using (BinaryReader reader = new BinaryReader(new MemoryStream(profile), Encoding.ASCII))
			{
				ImageMetadata header = ReadIccHeader(reader);
				
				// The major number comes from byte 0, and the minor and bug-fix numbers from the
				// high and low nibbles of byte 1: bytes 0x04, 0x20 give "4.2.0".
				string version = String.Format("{0}.{1}.{2}", header.Thumbnail[0], header.Thumbnail[1] >> 4, header.Thumbnail[1] & 0x0F);
				
				// Name/value pairs walked two at a time; the names also key the label resources,
				// with the name itself as the fallback.
				object[] fields = {
					"ProfileSize", header.Id, "ProfileCMMType", header.Make, "ProfileVersion", version,
					"ProfileClass", header.Model, "ProfileColorSpace", header.Software, "ProfileConnectionSpace", header.Artist,
					"ProfileCreationDate", header.CaptureTime, "ProfileSignature", header.Copyright, "ProfilePlatform", header.Description,
					"ProfileFlags", header.ExposureProgram, "ProfileManufacturer", header.Lens, "ProfileModel", header.SerialNumber,
					"ProfileAttributes", header.FileSize, "ProfileRenderingIntent", header.Orientation,
					"ProfileIlluminant", header.ColorTriplet, "ProfileCreator", header.Notes };
				
				for (int i = 0; i < fields.Length; i += 2)
				{
					string name = (string) fields[i];
					dataSet.ICCHeader.AddICCHeaderRow(name, labels.GetString(name) ?? name, String.Format(itemFormat, "{0}", fields[i + 1]));
				}
				
				// Rows.Add fills columns by position, so this order must follow the ICCProfile
				// table's column order.
				dataSet.ICCProfile.Rows.Add(new object[] {
					header.CaptureTime, header.Artist, header.Copyright, header.Make, header.SerialNumber, header.Model, version,
					header.FileSize, header.ColorTriplet.First.ToString(null, null), header.ColorTriplet.Second.ToString(null, null),
					header.Description, header.Orientation, header.Notes, true });
				
				// The tag count is the big-endian 32-bit value right after the 128-byte header.
				// All entries are read before any block, because reading blocks moves the stream.
				Dimensions[] records = new Dimensions[BigEndianReader.ReadInt32(reader.ReadBytes(4), 0)];
				
				for (int i = 0; i < records.Length; i++)
				{
					records[i] = ReadSignatureRecord(reader);
				}
				
				foreach (Dimensions record in records)
				{
					// Offsets count from the profile start because the stream wraps the whole byte
					// array.
					reader.BaseStream.Position = record.Columns;
					
					TaggedBlock block = ReadTagBlock(reader, record.Rows);
					// Type signatures can be space-padded, so trailing spaces are trimmed before
					// the lookup.
					ICCProfileTagFormatterDataSet.IccTagTypeRow tagType = tagTypes.IccTagType.FindBySignature(block.Title.TrimEnd());
					string value;
					
					if (tagType == null)
					{
						value = String.Format(new ZenviNex.Formatters.HexDataMetadataFormatter(), "{0:X2}", block.Payload);
					}
					else
					{
						// Converter and formatter type names from the tag-type row are resolved
						// next to their base types; a name that does not resolve makes
						// CreateInstance throw and ends the whole call. The converter is handed
						// the payload past its 8-byte type header.
						ZenviNex.Converters.IByteArrayConverter converter = (ZenviNex.Converters.IByteArrayConverter) Activator.CreateInstance(Type.GetType(ApplicationUtilities.GetResourceName(typeof(ZenviNex.Converters.IByteArrayConverter), tagType.GetConverter())));
						IFormatProvider tagFormat = (IFormatProvider) Activator.CreateInstance(Type.GetType(ApplicationUtilities.GetResourceName(typeof(ZenviNex.Formatters.ObjectFormatInfo), tagType.GetFormatter())));
						
						value = String.Format(tagFormat, "{0}", converter.ConvertFromBytes(block.Payload, 8, block.Payload.Length - 8));
					}
					
					dataSet.ICCHeader.AddICCHeaderRow(record.Label, labels.GetString(record.Label) ?? record.Label, value);
				}
				
				using (StringWriter writer = new StringWriter())
				{
					dataSet.WriteXml(writer);
					return writer.ToString();
				}
			}
		}
		
		/// <summary>
		/// Reads the named embedded XML into the typed dataset's own schema; IgnoreSchema ignores
		/// any inline schema and drops data that does not fit it.
		/// </summary>
		internal static MetadataModelTagDataSet LoadModelTagDataSet(string filename)
		{
			string resourceName = ApplicationUtilities.GetResourceName(null, filename);
			MetadataModelTagDataSet dataSet = new MetadataModelTagDataSet();
			
			using (Stream stream = ApplicationUtilities.GetManifestResourceStream(resourceName))
			{
				dataSet.ReadXml(stream, XmlReadMode.IgnoreSchema);
			}
			
			return dataSet;
		}
		
		/// <summary>
		/// Same as LoadModelTagDataSet with a fixed resource name.
		/// </summary>
		internal static MetadataModelTagDataSet LoadDefaultModelTagDataSet()
		{
			string resourceName = ApplicationUtilities.GetResourceName(null, "MetadataTag.xml");
			MetadataModelTagDataSet dataSet = new MetadataModelTagDataSet();
			
			using (Stream stream = ApplicationUtilities.GetManifestResourceStream(resourceName))
			{
				dataSet.ReadXml(stream, XmlReadMode.IgnoreSchema);
			}
			
			return dataSet;
		}
		
		internal static MetadataMakerTagDataSet LoadMakerTagDataSet()
		{
			string resourceName = ApplicationUtilities.GetResourceName(null, "MetadataMakerTag.xml");
			MetadataMakerTagDataSet dataSet = new MetadataMakerTagDataSet();
			
			using (Stream stream = ApplicationUtilities.GetManifestResourceStream(resourceName))
			{
				dataSet.ReadXml(stream, XmlReadMode.IgnoreSchema);
			}
			
			return dataSet;
		}
		
		internal static ICCProfileTagFormatterDataSet LoadIccProfileTagDataSet()
		{
			string resourceName = ApplicationUtilities.GetResourceName(null, "IccProfileMetadataTag.xml");
			ICCProfileTagFormatterDataSet dataSet = new ICCProfileTagFormatterDataSet();
			
			using (Stream stream = ApplicationUtilities.GetManifestResourceStream(resourceName))
			{
				dataSet.ReadXml(stream, XmlReadMode.IgnoreSchema);
			}
			
			return dataSet;
		}
		
		/// <summary>
		/// Returns the raw value bytes, or null for a null image or when GetPropertyItem throws, as
		/// it does for a missing id.
		/// </summary>
		internal static byte[] GetPropertyBytes(Image srcImage, int propertyId)
		{
			if (srcImage != null)
			{
				try
				{
					PropertyItem id = srcImage.GetPropertyItem(propertyId);
					
					if (id != null)
					{
						return id.Value;
					}
				}
				catch { }
			}
			
			return null;
		}
		
		/// <summary>
		/// Decodes by type. Type 2 is read as ASCII, and the user comment with type 7 and at least
		/// 8 bytes is read by its 8-byte charset prefix. Anything else is read as UTF-16
		/// little-endian, with trailing nulls trimmed. A null image or missing tag gives null.
		/// </summary>
		internal static string GetPropertyString(Image srcImage, int propertyId)
		{
			if (srcImage != null)
			{
				try
				{
					PropertyItem propertyItem = srcImage.GetPropertyItem(propertyId);
					
					if (propertyItem != null)
					{
						if (propertyItem.Type == 2)
						{
							return Encoding.ASCII.GetString(propertyItem.Value).TrimEnd('\0');
						}
						if (propertyId == UserCommentId && propertyItem.Type == 7 && propertyItem.Value.Length >= 8)
						{
							// A prefix of "UNICODE" padded with nulls or spaces selects UTF-16 for
							// the rest; any other prefix selects ASCII.
							string charset = Encoding.ASCII.GetString(propertyItem.Value, 0, 8).TrimEnd('\0', ' ');
							Encoding commentEncoding = charset == "UNICODE" ? Encoding.Unicode : Encoding.ASCII;
							return commentEncoding.GetString(propertyItem.Value, 8, propertyItem.Value.Length - 8).TrimEnd('\0');
						}
						return Encoding.Unicode.GetString(propertyItem.Value).TrimEnd('\0');
					}
				}
				catch { }
			}
			
			return null;
		}
		
		/// <summary>
		/// Returns only the first element, as a long. A null image, missing tag or any exception
		/// gives -1, and an unlisted type code gives 0.
		/// </summary>
		internal static long GetPropertyLong(Image srcImage, int propertyId)
		{
			if (srcImage != null)
			{
				try
				{
					PropertyItem propertyItem = srcImage.GetPropertyItem(propertyId);
					
					if (propertyItem != null)
					{
						switch (propertyItem.Type)
						{
							case 1:
								return propertyItem.Value[0];
							
							case 2:
								// ASCII text is parsed as a number; trailing nulls or non-digits
								// make Convert throw, which the catch turns into -1.
								return Convert.ToInt64(Encoding.ASCII.GetString(propertyItem.Value));
							
							case 3:
								return BitConverter.ToUInt16(propertyItem.Value, 0);
							
							case 4:
								return BitConverter.ToUInt32(propertyItem.Value, 0);
							
							// Rationals use integer division, so 7/2 gives 3; a zero denominator
							// throws and yields -1.
							case 5:
								uint num = (uint)BitConverter.ToInt32(propertyItem.Value, 0);
								uint num2 = (uint)BitConverter.ToInt32(propertyItem.Value, 4);
								return (long) (num / num2);
							
							case 6:
								return propertyItem.Value[0];
							
							case 7:
								return propertyItem.Value[0];
							
							case 8:
								return BitConverter.ToInt16(propertyItem.Value, 0);
							
							case 9:
								return BitConverter.ToInt32(propertyItem.Value, 0);
							
							case 10:
								int num3 = BitConverter.ToInt32(propertyItem.Value, 0);
								int num4 = BitConverter.ToInt32(propertyItem.Value, 4);
								return (long) (num3 / num4);
							
							case 11:
								return (long) BitConverter.ToSingle(propertyItem.Value, 0);
							
							case 12:
								return (long) BitConverter.ToDouble(propertyItem.Value, 0);
							
							case 13:
								return BitConverter.ToUInt32(propertyItem.Value, 0);
							
							case 14:
								return BitConverter.ToInt32(propertyItem.Value, 0);
						}
						return 0L;
					}
				}
				catch { }
			}
			
			return -1L;
		}
		
		/// <summary>
		/// A null image or missing maker tag makes GetPropertyItem throw, giving -1. Only ASCII
		/// values are compared, case-insensitively under the invariant culture, against resource
		/// strings in turn. The first match wins, and several strings map to the same code.
		/// </summary>
		internal static int DetectMakerId(Image srcImage)
		{
			string makerValue = null;
			PropertyItem propertyItem = null;

			try
			{
				propertyItem = srcImage.GetPropertyItem(ImageMetadataUtilities.MakerTagId);
			}
			catch
			{
				return -1;
			}
			

			if (propertyItem.Type == 2)
			{
				makerValue = Encoding.ASCII.GetString(propertyItem.Value).TrimEnd('\0');
			}

            if (makerValue != null)
            {
                CultureInfo cultureInfo = CultureInfo.InvariantCulture;

                if (String.Compare(makerValue, ResourceStrings.GetString(826172419), true, cultureInfo) == 0)
				{
					return CanonMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172471), true, cultureInfo) == 0)
				{
					return Casio1Maker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172475), true, cultureInfo) == 0)
				{
					return FujifilmMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172458), true, cultureInfo) == 0)
				{
					return KyoceraMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172632), true, cultureInfo) == 0)
				{
					return MinoltaMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172622), true, cultureInfo) == 0)
				{
					return Nikon2Maker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172658), true, cultureInfo) == 0)
				{
					return OlympusMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172646), true, cultureInfo) == 0)
				{
					return OlympusMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172650), true, cultureInfo) == 0)
				{
					return OlympusMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172573), true, cultureInfo) == 0)
				{
					return PanasonicMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172557), true, cultureInfo) == 0)
				{
					return AsahiMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172593), true, cultureInfo) == 0)
				{
					return PentaxMaker;
				}
				
                if (String.Compare(makerValue, ResourceStrings.GetString(826172582), true, cultureInfo) == 0)
				{
					return SonyMaker;
				}
            }
			
			return -1;
		}
		
		/// <summary>
		/// Loads XML text with ReadXml's default mode, so a schema can be inferred; a null value
		/// makes StringReader throw ArgumentNullException.
		/// </summary>
		public static void FillDataSet(DataSet dataSet, string value)
		{
			if (dataSet == null)
			{
				throw new ArgumentNullException("dataSet");
			}
			
			using (TextReader stream = new StringReader(value))
			{
				dataSet.ReadXml(stream);
			}
		}

		/// <summary>
		/// The image description wins over the XP title; the result is null when neither tag reads.
		/// </summary>
		public static string GetTitleData(Image srcImage)
		{
			return GetPropertyString(srcImage, ImageDescriptionId) ?? GetPropertyString(srcImage, XPTitleId);
		}
		
		/// <summary>
		/// The artist tag wins over the XP author.
		/// </summary>
		public static string GetAuthorData(Image srcImage)
		{
			return GetPropertyString(srcImage, ArtistId) ?? GetPropertyString(srcImage, XPAuthorId);
		}
		
		public static string GetSubjectData(Image srcImage)
		{
			return GetPropertyString(srcImage, XPSubjectId);
		}
		
		public static string GetKeywordsData(Image srcImage)
		{
			return GetPropertyString(srcImage, XPKeywordsId);
		}
		
		/// <summary>
		/// The XP comment is tried before the user comment.
		/// </summary>
		public static string GetCommentData(Image srcImage)
		{
			return GetPropertyString(srcImage, XPCommentId) ?? GetPropertyString(srcImage, UserCommentId);
		}
		
		public static byte[] GetICCProfileData(Image srcImage)
		{
			return GetPropertyBytes(srcImage, IccProfileId);
		}
		
		public static byte[] GetThumbnailData(Image srcImage)
		{
			return GetPropertyBytes(srcImage, ThumbnailDataId);
		}
		
		/// <summary>
		/// Missing, failed or zero loop counts give 0. A stored 1 is returned as is only when the
		/// id is absent from PropertyIdList. Otherwise the stored count plus one is returned, so 2
		/// gives 3.
		/// </summary>
		public static int GetLoopCountData(Image srcImage)
		{
			if (srcImage == null)
			{
				return 0;
			}
			
			int loopCount = (int) GetPropertyLong(srcImage, LoopCountId);
			
			switch (loopCount)
			{
				case -1:
				case 0:
					return 0;
					
				case 1:
					if (System.Array.IndexOf<int>(srcImage.PropertyIdList, LoopCountId) < 0)
					{
						return loopCount;
					}
					break;
			}
			
			return loopCount + 1;
		}
		
		/// <summary>
		/// The frame delay in hundredths of a second, as a fraction: a stored 10 gives 10/100. Only
		/// the first delay is read, and a missing tag or null image gives the default value.
		/// </summary>
		public static SRational GetFrameDelayData(Image srcImage)
		{
			if (srcImage != null)
			{
				int frameDelay = (int) GetPropertyLong(srcImage, FrameDelayId);
				
				if (frameDelay != -1)
				{
				    return new SRational(frameDelay, 100);
				}
			}
			
			return default(SRational);
		}
		
		/// <summary>
		/// Converts a numeric value to RenderingIntent and looks up the resource named by the enum
		/// name. If there is none, the fallback resource "x" is formatted with that name. A value
		/// matching no member uses its number as the name.
		/// </summary>
		public static string ConvertRenderingIntentToString(object value)
		{
			Type targetType = typeof(RenderingIntent);
			RenderingIntent enumValue = (RenderingIntent) Enum.ToObject(targetType, value);
			string str = ApplicationUtilities.GetResourceString(renderingIntentFormatterBaseName, enumValue.ToString());
			
			if (str == null)
			{
				str = ApplicationUtilities.FormatResourceString(renderingIntentFormatterBaseName, "x", new object[] { enumValue.ToString() });
			}
			
			return str;
		}
	}
}
