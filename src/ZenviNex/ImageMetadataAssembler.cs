/*
 * Turns each GDI+ property item of an image into one row of a metadata table, holding a display
 * name, the tag row's order and count values, and a formatted value string. FillImageMetadata
 * looks each tag up by its hex id in a tag dataset loaded from an embedded XML resource. A
 * matching row can name a formatter type and a format, while unmatched tags get a generic name and
 * the default formats. The item's type code selects an array reader, and the two private helpers
 * format the result. A per-tag string from a resource manager, when present, overrides the display
 * name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;

namespace ZenviNex
{
	/// <summary>
	/// Static-only; the private constructor blocks instances.
	/// </summary>
	public sealed class ImageMetadataAssembler
    {
        private ImageMetadataAssembler()
        { }
		
        /// <summary>
        /// Appends rows to metadataTable and never clears it, so a second call for the same image
        /// adds a second set of rows. A null table throws ArgumentNullException; a null image
        /// returns with nothing added.
        /// </summary>
        public static void FillImageMetadata(ImageInfoDataSet.ImageMetadataDataTable metadataTable, Image srcImage)
        {
			
			if (metadataTable == null)
			{
				throw new ArgumentNullException("metadataTable");
			}
			
			if (srcImage == null)
			{
				return;
			}
			
			string format = null;
			
			IFormatProvider formatProvider = ArrayFormatInfo.CurrentInfo;
			ZenviNex.Converters.AnsiTypeConverter typeConverter = new ZenviNex.Converters.AnsiTypeConverter();
			
			// Per-tag display names, keyed by uppercase hex tag id, are read from this resource
			// set after each value is formatted.
			ResourceManager resourceManager = ApplicationUtilities.GetResourceManager(ApplicationUtilities.GetResourceName(typeof(ImageMetadataAssembler), "MakerIdMetadataFormatter"));
			
			MetadataModelTagDataSet metadataDataSet = ImageMetadataUtilities.LoadModelTagDataSet(ResourceStrings.GetString(826174295));
			MetadataMakerTagDataSet makerDataSet = ImageMetadataUtilities.LoadMakerTagDataSet();
			
			int i, j;
			
			string tagName;
			int tagId;
			int tagWidth;
			
			int makerId = ImageMetadataUtilities.DetectMakerId(srcImage);
			
			PropertyItem[] propertyItems = srcImage.PropertyItems;
			
			for (i = 0; i < propertyItems.Length; i++)
			{
				PropertyItem propertyItem = propertyItems[i];
				
				tagId = propertyItem.Id;
				
				// Ids are keyed as uppercase hex with no prefix or padding: tag 0x010F looks up
				// "10F".
				MetadataModelTagDataSet.MetadataTagRow metadataTagRow = metadataDataSet.GetTagTable().FindByMetadataId(tagId.ToString("X"));
				
				// Default provider, replaced when the tag row names its own formatter type.
				IFormatProvider tagFormatInfo = formatProvider;
				
				string rawFormat = null, tagFormat = null;
				
				// Unknown tag: a generic name built from its id, order 10, count 0 and no
				// formatter or format, so the helpers fall back to their default format strings.
				if (metadataTagRow == null)
				{
					tagName = String.Format(ResourceStrings.GetString(826178935), tagId);
					tagWidth = 10;
					rawFormat = null;
					format = null;
					j = 0;
				}
				else
				{
					tagName = metadataTagRow.GetName();
					tagWidth = metadataTagRow.GetOrder();
					rawFormat = metadataTagRow.GetValue();
					format = metadataTagRow.GetCategory();
					j = metadataTagRow.GetCount();
					
					if (rawFormat != null && rawFormat.Length > 0)
					{
						// The stored name is resolved next to ObjectFormatInfo. If no type
						// resolves, Type.GetType gives null, CreateInstance throws and the whole
						// fill stops, keeping the rows already added.
						Type type = Type.GetType(ApplicationUtilities.GetResourceName(typeof(ZenviNex.Formatters.ObjectFormatInfo), rawFormat));
						
						tagFormatInfo = (IFormatProvider) Activator.CreateInstance(type);
					}
					
					if (format != null && format.Length > 0)
					{
						// The category becomes a composite format string for the value, replacing
						// the helper's default.
						tagFormat = ApplicationUtilities.CreateFormatString(format, new object[] { 0 });
					}
				}
				
				string tagData = null;
				
				// IPTC data skips the type switch and is formatted as its raw byte array, whatever
				// its type code.
				if (tagId == ImageMetadataUtilities.IptcTagId)
				{
					tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, propertyItem.Value);
				}
				else
				{
					// Each type code picks a reader that decodes the raw bytes into a typed array
					// before formatting; codes 1 and 7 keep the bytes and use the raw helper. A
					// code not listed leaves tagData null, and the row is still added with null
					// data.
					switch (propertyItem.Type)
					{
						case 1:
							tagData = GetPropertyItemRawTagData(tagFormatInfo, tagFormat, propertyItem.Value);
							break;
						
						case 2:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, typeConverter.ConvertFrom(propertyItem.Value));
							break;
						
						case 3:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ToUShortArray(propertyItem.Value));
							break;
						
						case 4:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ToUIntArray(propertyItem.Value));
							break;
						
						case 5:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ReadRationalArray(propertyItem.Value));
							break;
						
						case 6:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, propertyItem.Value);
							break;
						
						case 7:
							tagData = GetPropertyItemRawTagData(tagFormatInfo, tagFormat, propertyItem.Value);
							break;
						
						case 8:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ReadShortArray(propertyItem.Value));
							break;
						
						case 9:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ReadIntArray(propertyItem.Value));
							break;
						
						case 10:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ReadSRationalArray(propertyItem.Value));
							break;
						
						case 11:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ReadFloatArray(propertyItem.Value));
							break;
						
						case 12:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ReadDoubleArray(propertyItem.Value));
							break;
						
						case 13:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ToUIntArray(propertyItem.Value));
							break;
						
						case 14:
							tagData = GetPropertyItemTagData(tagFormatInfo, tagFormat, ArrayUtilities.ReadPaletteArray(propertyItem.Value));
							break;
					}
				}
				
				// A resource entry keyed by the same hex id wins as the display name; otherwise
				// the name from above is reused, so both name columns then match.
				string tagNameResource = resourceManager.GetString(tagId.ToString("X"));
				
				if (tagNameResource == null)
				{
					tagNameResource = tagName;
				}
				
				metadataTable.AddImageMetadataRow(tagId, tagWidth, tagName, tagNameResource, tagData, j);
			}
		}
		
		private static string GetPropertyItemTagData(IFormatProvider formatProvider, string format, object value)
		{
			// Without a tag format, a default composite format from the resources is applied; the
			// provider passed in decides how the value, usually an array, turns into text.
			return (format == null) ? String.Format(formatProvider, ResourceStrings.GetString(826179535), new object[] { value }) : String.Format(formatProvider, format, new object[] { value });
		}
		
		private static string GetPropertyItemRawTagData(IFormatProvider formatProvider, string format, object value)
		{
			// Same as the helper above except for its default format string; it serves type codes
			// 1 and 7.
			return (format == null) ? String.Format(formatProvider, ResourceStrings.GetString(826174283), new object[] { value }) : String.Format(formatProvider, format, new object[] { value });
		}
    }
}
