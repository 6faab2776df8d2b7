/*
 * Reads an XmlDocument for a type and section, and writes one back under a section.
 */
using System;
using System.Xml;

namespace ZenviNex
{
	public interface IXmlDocumentSettingsProvider
	{
		XmlDocument ReadXmlDocument( Type targetType, string section );
		void WriteXmlDocument( string section, XmlDocument xmlDoc );
	}
}
