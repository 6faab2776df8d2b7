/*
 * Parses a byte array of 0x1C-marked records into tag/value pairs and returns them as the XML of
 * an ImageInfoDataSet metadata table. FormatArrayData decodes the fields and keeps repeated tags
 * as lists. FillImageMetadataTable then resolves each tag's name, order, count, formatter and
 * description, and adds one row per tag. Arrays that are not byte arrays go to the base
 * formatting.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Resources;
namespace ZenviNex.Formatters
{
    /// <summary>
    /// Summary description for IptcMetadataFormatter.
    /// </summary>
    public class IptcMetadataFormatter : ObjectFormatInfo
    {
        #region Members

        private static readonly string _iptcDataSetFormatterName = ApplicationUtilities.GetResourceName( typeof( IptcMetadataFormatter ), @"RepresentationInfo.IptcDataSetFormatterName" );
        /// <summary>
        /// Name of the resource manager that FillImageMetadataTable uses for per-tag descriptions.
        /// </summary>
        private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName( typeof( IptcMetadataFormatter ), @"IptcTagsResource" );
        private static readonly string _resourceFormatString = ApplicationUtilities.GetResourceName( typeof( IptcMetadataFormatter ), @"RepresentationInfo.ResourceTagFormatString" );
        private static readonly string _fieldFormatString = ApplicationUtilities.GetResourceName( typeof( IptcMetadataFormatter ), @"RepresentationInfo.FieldTagFormatString" );

        #endregion

        #region Methods

        /// <summary>
        /// Even when no field is found, the result is the XML of an empty table, not the base
        /// formatting.
        /// </summary>
        protected override string FormatArrayData( string format, System.Array itemArray, IFormatProvider provider )
        {
            if ( itemArray is byte[] )
            {
                byte[] metaContents = ( byte[] )itemArray;
                if ( metaContents != null )
                {
                    // Decodes every text field and the date digits.
                    Encoding defEnc = Encoding.Default;
                    IDictionary iptcFields = new ListDictionary();
                    // The scan stops at the first big-endian word 0x1C02, which is a 0x1C marker
                    // followed by record 2, and it never reads past the last byte. Without a
                    // marker, i ends at Length - 1 and the header check ends parsing.
                    int i = 0;
                    // skip to the first application record marker
                    while ( i < metaContents.Length - 1 && BigEndianReader.ReadUInt16( metaContents, i ) != 0x1c02 )
                    {
                        i++;
                    }
                    while ( i < metaContents.Length )
                    {
                        // Each header is a marker, a record, a dataset and a two-byte length.
                        // Parsing stops at a non-marker byte or when fewer than six bytes remain,
                        // keeping the fields already read.
                        if ( metaContents[ i ] != 0x1c || i + 5 >= metaContents.Length )
                        {
                            // marker not found, probably corrupted, or finished processing
                            break;
                        }
                        i++;
                        int iptcRecord = metaContents[ i++ ];
                        int iptcDataset = metaContents[ i++ ];
                        // Big-endian: bytes 0x01 0x2C give 300.
                        int fieldLength = BigEndianReader.ReadUInt16( metaContents, i );
                        i += 2;
                        // A field that would run past the array ends parsing.
                        if ( i + fieldLength > metaContents.Length )
                        {					
							break;//invalid structure
						}
						// Record 2 with dataset 0x78 gives 0x0278 (632).
						int tagKey = iptcDataset | ( iptcRecord << 8 );
						object tagValue;
						switch (tagKey)
						{
							case 0x0200:
								// Signed big-endian 16-bit value from the first two data bytes.
								tagValue = (short)( metaContents[ i ] << 8 | metaContents[ i + 1 ] );
								break;
							case 0x020A:
								tagValue = metaContents[ i ];
								break;
							case 0x021E:
							case 0x0237:
								// Eight or more bytes are read as YYYY, MM, DD. Non-digits, or an
								// impossible date such as month 13, leave the whole field as text,
								// as do shorter fields.
								if (fieldLength >= 8)
								{
									try
									{
										int year = Convert.ToInt32( defEnc.GetString( metaContents, i, 4 ) );
										int month = Convert.ToInt32( defEnc.GetString( metaContents, i + 4, 2 ) );
										int day = Convert.ToInt32( defEnc.GetString( metaContents, i + 6, 2 ) );
										tagValue = new DateTime( year, month, day );
									}
									catch ( FormatException )
									{
										tagValue = defEnc.GetString( metaContents, i , fieldLength );
									}
									catch ( ArgumentOutOfRangeException )
									{
										tagValue = defEnc.GetString( metaContents, i , fieldLength );
									}
								}
								else
								{
									tagValue = defEnc.GetString( metaContents, i , fieldLength );
								}
								break;
							default:
								if (fieldLength >= 1)
								{
									tagValue = defEnc.GetString( metaContents, i , fieldLength );
								}
								else
								{
									tagValue = String.Empty;
								}
								break;
						}

						// The first value stays alone. A second occurrence wraps both values in an
						// ArrayList, and later ones are appended in read order.
						if ( iptcFields.Contains( tagKey ) )
						{
							object tagValues = iptcFields[ tagKey ];
							IList tagList = tagValues as IList;
							if ( tagList == null )
							{
								tagList = new ArrayList();
								tagList.Add( tagValues );
							}
							tagList.Add( tagValue );
							iptcFields[ tagKey ] = tagList;
						}
						else
						{
							iptcFields[ tagKey ] = tagValue;
						}
						i += fieldLength;
                    }
                    // The filled dataset is written as XML to a string and then disposed.
                    using ( ImageInfoDataSet imageInfo = new ImageInfoDataSet() )
                    {
                        FillImageMetadataTable( imageInfo.ImageMetadata, iptcFields );
                        using ( StringWriter xmlStw = new StringWriter() )
                        {
                            imageInfo.WriteXml( xmlStw );
                            return xmlStw.ToString();
                        }
                    }
                }
            }
            return base.FormatArrayData( format, itemArray, provider );
        }
        /// <summary>
        /// Keys must convert to Int32. Each call reloads the resource manager and the model tag
        /// dataset.
        /// </summary>
        internal static void FillImageMetadataTable( ImageInfoDataSet.ImageMetadataDataTable table, IDictionary items )
        {
            // An empty dictionary adds no rows and loads no resources.
            if ( items.Count <= 0 )
            {
                return;
            }
            IFormatProvider defaultProvider = CollectionFormatInfo.CurrentInfo;
            ResourceManager tagResources = ApplicationUtilities.GetResourceManager( _resourceManagerName );
            MetadataModelTagDataSet modelTags = ImageMetadataUtilities.LoadModelTagDataSet( ResourceStrings.GetString( 826178731 ) );
            foreach ( DictionaryEntry iptcDataItem in items )
            {
                int tagKey = Convert.ToInt32( iptcDataItem.Key );
				// The model row and the description below are both looked up by the key, formatted
				// with the same ResourceStrings format string.
				MetadataModelTagDataSet.MetadataTagRow rowInfo = modelTags.GetTagTable().FindByIptcResourceTagKey( tagKey.ToString( ResourceStrings.GetString( 826178894 ) ) );
				IFormatProvider formatProvider = defaultProvider;
				string itemFormat = null;
				string tagName;
				int sortOrder;
				string formattingType;
				string formattingValue;
				int itemCount;
				//
				if ( rowInfo == null )
				{
					//item will be formatted using default formatter
					tagName = string.Format( "User defined resource ( {0} )", tagKey );
					// Tags absent from the model get a name built from the decimal key, such as
					// "User defined resource ( 632 )", along with sort order 10 and count 0.
					sortOrder = 10;
					formattingType = null;
					formattingValue = null;
					itemCount = 0;
				}
				else
				{
					//item will be formatted using user defined formatter
					tagName = rowInfo.GetName();
					sortOrder = rowInfo.GetOrder();
					formattingType = rowInfo.GetValue();
					formattingValue = rowInfo.GetCategory();
					itemCount = rowInfo.GetCount();
					//create formatter if stated
					if ( formattingType != null && formattingType.Length > 0 )
					{
						// The row's value names a provider type, which is resolved through
						// GetResourceName and created with its parameterless constructor.
						formatProvider = (IFormatProvider) Activator.CreateInstance( Type.GetType( ApplicationUtilities.GetResourceName( typeof( IptcMetadataFormatter ), formattingType ) ) );
					}
					//create format string if stated
					if ( formattingValue != null && formattingValue.Length > 0 )
					{
						// CreateFormatString turns the row's category, with index 0, into the
						// format string for the value.
						itemFormat = ApplicationUtilities.CreateFormatString( formattingValue, new object[]{ 0 } );
					}
				}
                string itemValue = FormatObject( formatProvider, itemFormat, iptcDataItem.Value );
                // Falls back to the tag name when the resource manager has no entry.
                string resourceDescription = tagResources.GetString( tagKey.ToString( ResourceStrings.GetString( 826178894 ) ) );
                if ( resourceDescription == null )
                {
                    resourceDescription = tagName;
                }
				table.AddImageMetadataRow( tagKey, 
					sortOrder, 
					tagName,
                    resourceDescription,
					itemValue, 
                    itemCount );
			}
		}
        /// <summary>
        /// A null format still goes through "{0}", so the provider still formats the value.
        /// </summary>
        private static string FormatObject( IFormatProvider provider, string format, object objToFormat )
        {
            return ( format == null ? 
                string.Format( provider, @"{0}", objToFormat ) :
                string.Format( provider, format, objToFormat ) );
        }
		#endregion
	}
}
