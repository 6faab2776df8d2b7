/*
 * Validates a settings node by parsing its OuterXml again through an XmlValidatingReader that
 * carries the schemas given at construction, with external references left unresolved.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace ZenviNex
{
	public class ValidatingXmlNodeSettingsProvider
		: XmlNodeSettingsProvider
	{
		private readonly XmlSchema[] schemas;

		public ValidatingXmlNodeSettingsProvider ( IXmlDocumentSettingsProvider xmlDocumentSettingsProvider )
			: base ( xmlDocumentSettingsProvider )
		{
		}

		public ValidatingXmlNodeSettingsProvider ( IXmlDocumentSettingsProvider xmlDocumentSettingsProvider, XmlSchema[] schemas )
			: base ( xmlDocumentSettingsProvider )
		{
			this.schemas = schemas;
		}

		protected override XmlReader CreateXmlReader ( XmlNode xmlNode )
		{
			if ( xmlNode == null )
				throw new ArgumentNullException ();

			// The node's markup is parsed again as a fragment of its own node type, with no parser
			// context; the null check above keeps OuterXml from being read on a null node.
			XmlValidatingReader validatingReader = new XmlValidatingReader ( xmlNode.OuterXml, (XmlNodeType)xmlNode.NodeType, null );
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
