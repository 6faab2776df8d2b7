/*
 * Persists DataSet settings by converting them to and from the XmlDocument that an
 * IXmlDocumentSettingsProvider stores for a section.
 */
using System;
using System.Xml;

namespace ZenviNex
{
	public class XmlDataSetSettingsProvider
		: ISettingsProvider
	{
		private IXmlDocumentSettingsProvider settingsProvider;

		public XmlDataSetSettingsProvider ( IXmlDocumentSettingsProvider settingsProvider )
		{
			this.settingsProvider = settingsProvider;
		}

		public object GetSettings ( Type targetType, string section )
		{
			return ReadDataSet ( targetType, section );
		}

		/// <summary>
		/// A target that is not a DataSet becomes null, so nothing is written.
		/// </summary>
		public void SetSettings ( Type targetType, string section, object target )
		{
			WriteDataSet ( section, target as System.Data.DataSet );
		}

		/// <summary>
		/// targetType needs a public parameterless constructor, and a type that is not a DataSet
		/// yields null. Without a provider or a stored document, the new DataSet comes back empty.
		/// The section is always read as a plain XmlDocument, whatever targetType is.
		/// </summary>
		public virtual System.Data.DataSet ReadDataSet ( Type targetType, string section )
		{
			object o = Activator.CreateInstance ( targetType );
			System.Data.DataSet dataSet = o as System.Data.DataSet;

			if ( dataSet != null && settingsProvider != null )
			{
				XmlDocument xmlDoc = settingsProvider.ReadXmlDocument ( typeof ( XmlDocument ), section );
				if ( xmlDoc != null )
				{
					XmlNodeReader reader = new XmlNodeReader ( xmlDoc );
					dataSet.ReadXml ( reader );
					reader.Close ();
				}
			}

			return dataSet;
		}

		public virtual void WriteDataSet ( string section, System.Data.DataSet dataSet )
		{
			if ( dataSet != null && settingsProvider != null )
			{
				using ( System.IO.MemoryStream ms = new System.IO.MemoryStream () )
				{
					dataSet.WriteXml ( ms );
					// WriteXml leaves the position at the end of the stream; rewinding lets Load
					// read the XML that was just written.
					ms.Position = 0;

					XmlDocument xmlDoc = new XmlDocument ();
					xmlDoc.Load ( ms );

					settingsProvider.WriteXmlDocument ( section, xmlDoc );
				}
			}
		}

		public IXmlDocumentSettingsProvider SettingsProvider
		{
			get { return settingsProvider; }
			set { settingsProvider = value; }
		}
	}
}
