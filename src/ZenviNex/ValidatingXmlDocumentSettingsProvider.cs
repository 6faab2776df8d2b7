/*
 * Loads settings documents like its base class, but wraps each stream reader in an
 * XmlValidatingReader so that loading checks the XML against any schemas given at construction.
 */
using System.Xml;
using System.Xml.Schema;

namespace ZenviNex
{
	public class ValidatingXmlDocumentSettingsProvider
		: XmlDocumentSettingsProvider
	{
		private readonly XmlSchema[] schemas;

		public ValidatingXmlDocumentSettingsProvider ( IStorageProvider storageProvider )
			: base ( storageProvider )
		{
		}

		public ValidatingXmlDocumentSettingsProvider ( IStorageProvider storageProvider, XmlSchema[] schemas )
			: base ( storageProvider )
		{
			this.schemas = schemas;
		}

		protected override XmlReader CreateXmlReader ( System.IO.Stream inputStream )
		{
			// The base reader already has resolving turned off, and this wrapper also does not
			// fetch external resources; only character entities are expanded.
			XmlValidatingReader validatingReader = new XmlValidatingReader ( base.CreateXmlReader ( inputStream ) );
			validatingReader.XmlResolver = null;
			validatingReader.EntityHandling = EntityHandling.ExpandCharEntities;

			if ( schemas != null )
			{
				foreach ( XmlSchema schema in schemas )
				{
					validatingReader.Schemas.Add ( schema );
				}
			}

			return validatingReader;
		}
	}
}
