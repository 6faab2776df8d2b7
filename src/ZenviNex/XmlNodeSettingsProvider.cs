/*
 * Wraps another IXmlDocumentSettingsProvider. Reads copy the wrapped provider's document into a
 * fresh instance of the requested type through an XmlReader. Writes pass straight through to the
 * wrapped provider. With a null wrapped provider, reads return the new empty instance and writes
 * do nothing.
 */
using System;
using System.Security.Policy;
using System.Xml;

namespace ZenviNex
{
	public class XmlNodeSettingsProvider : IXmlDocumentSettingsProvider
	{
		private readonly IXmlDocumentSettingsProvider xmlDocumentSettingsProvider;

		public XmlNodeSettingsProvider( IXmlDocumentSettingsProvider xmlDocumentSettingsProvider )
		{
			this.xmlDocumentSettingsProvider = xmlDocumentSettingsProvider;
		}


		/// <summary>
		/// Subclasses can override this to change how the source document's nodes are read during
		/// the copy.
		/// </summary>
		protected virtual XmlReader CreateXmlReader( XmlNode xmlNode )
		{
			return new XmlNodeReader( xmlNode );
		}


		public XmlDocument ReadXmlDocument( Type targetType, string section )
		{
			// targetType needs a public parameterless constructor; if it is not an XmlDocument
			// type the cast yields null, the wrapped provider is never called and null is
			// returned.
			XmlDocument xmlDoc = ( Activator.CreateInstance( targetType ) as XmlDocument );

			if ( ( xmlDoc != null ) && ( xmlDocumentSettingsProvider != null ) )
			{
				XmlDocument inXmlDoc = xmlDocumentSettingsProvider.ReadXmlDocument( targetType, section );

				// A missing or childless source document leaves the freshly created document
				// empty.
				if ( ( inXmlDoc != null ) && inXmlDoc.HasChildNodes )
				{
					XmlReader xmlReader = CreateXmlReader( inXmlDoc );
					xmlDoc.Load( xmlReader );
					xmlReader.Close();
				}
			}

			return xmlDoc;
		}


		public void WriteXmlDocument( string section, XmlDocument xmlDoc )
		{
			if ( ( xmlDoc != null ) && ( this.xmlDocumentSettingsProvider != null ) )
			{
				this.xmlDocumentSettingsProvider.WriteXmlDocument( section, xmlDoc );
			}
		}
	}
}
