/*
 * Reads and writes settings as XmlDocument objects, one per section, mapping each section name to
 * a storage path through IStorageProvider. The virtual CreateXmlReader and CreateXmlWriter decide
 * how the streams are parsed and written, and subclasses replace the reader to add validation.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace ZenviNex
{
	public class XmlDocumentSettingsProvider
		: ISettingsProvider, IXmlDocumentSettingsProvider
	{
		#region Fields
		private IStorageProvider storageProvider;
		#endregion

		#region Constructors

		public XmlDocumentSettingsProvider ( IStorageProvider storageProvider )
		{
			this.storageProvider = storageProvider;
		}

		#endregion

		#region Methods

		public object GetSettings ( Type targetType, string section )
		{
			return ReadXmlDocument ( targetType, section );
		}

		public void SetSettings ( Type targetType, string section, object target )
		{
			WriteXmlDocument ( section, target as XmlDocument );
		}

		/// <summary>
		/// targetType must have a public parameterless constructor and produce an XmlDocument,
		/// otherwise null is returned; a missing path or an absent storage provider gives an empty
		/// document.
		/// </summary>
		public virtual XmlDocument ReadXmlDocument ( Type targetType, string section )
		{
			object o = Activator.CreateInstance ( targetType );
			XmlDocument xmlDoc = o as XmlDocument;

			if ( xmlDoc != null && storageProvider != null )
			{
				string path = storageProvider.GetPath ( section );

				if ( storageProvider.PathExists ( path ) )
				{
					using ( Stream inputStream = storageProvider.CreateInputStream ( path ) )
					{
						XmlReader xmlReader = CreateXmlReader ( inputStream );
						xmlDoc.Load ( xmlReader );
						xmlReader.Close ();
					}
				}
			}

			return xmlDoc;
		}

		/// <summary>
		/// Does nothing for a null document or storage provider; the writer is flushed and closed
		/// before the using block disposes the stream.
		/// </summary>
		public virtual void WriteXmlDocument ( string section, XmlDocument xmlDoc )
		{
			if ( xmlDoc != null && storageProvider != null )
			{
				string path = storageProvider.GetPath ( section );

				using ( Stream outputStream = storageProvider.CreateOutputStream ( path ) )
				{
					XmlWriter xmlWriter =
						CreateXmlWriter ( outputStream );

					xmlDoc.Save ( xmlWriter );
					xmlWriter.Flush ();
					xmlWriter.Close ();
				}
			}
		}

		protected virtual XmlReader CreateXmlReader ( Stream inputStream )
		{
			XmlTextReader xtr = new XmlTextReader ( inputStream );
			// Leaving XmlResolver null stops the reader from fetching external DTDs or entities
			// that the stored XML refers to.
			xtr.XmlResolver = null;
			return xtr;
		}

		protected virtual XmlWriter CreateXmlWriter ( Stream outputStream )
		{
			// A null encoding makes XmlTextWriter write UTF-8 with no encoding attribute in the
			// declaration.
			XmlTextWriter xtw = new XmlTextWriter ( outputStream, null );
			xtw.Formatting = Formatting.Indented;
			return xtw;
		}

		public IStorageProvider StorageProvider
		{
			get { return storageProvider; }
			set { storageProvider = value; }
		}

		#endregion
	}
}
