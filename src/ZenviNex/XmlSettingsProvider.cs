/*
 * Persists settings objects as XML through an IStorageProvider, using an XmlSerializer built for
 * the target type. GetSettings falls back to a new default instance of the type when there is no
 * storage provider, no stored file, content whose root the serializer does not recognise, or a
 * parse or deserialization error. SetSettings opens the section's path for output and serializes
 * the object into it.
 */
using System;
using System.IO;
using System.Security.Policy;
using System.Xml;
using System.Xml.Serialization;

namespace ZenviNex
{
    public class XmlSettingsProvider : ISettingsProvider
    {
        private IStorageProvider storageProvider;


		public XmlSettingsProvider( IStorageProvider storageProvider )
		{
			this.storageProvider = storageProvider;
		}
		

		public object GetSettings( Type targetType, string section )
		{
			if ( this.storageProvider != null )
			{
				string path = this.storageProvider.GetPath( section );

				if ( this.storageProvider.PathExists( path ) )
				{
					using ( Stream stream = storageProvider.CreateInputStream( path ) )
					{
						XmlTextReader xmlTextReader = new XmlTextReader( stream );
						// Stops the reader from resolving external resources, such as DTDs, that
						// the stored file references.
						xmlTextReader.XmlResolver = null;

						try
						{
							XmlSerializer xmlSerializer = new XmlSerializer( targetType );
				
							// CanDeserialize checks that the root element matches what the
							// serializer expects; on a mismatch execution falls through to the
							// default instance below.
							if ( xmlSerializer.CanDeserialize( xmlTextReader ) )
							{
								object target = xmlSerializer.Deserialize( xmlTextReader );
								return target;
							}
						}
						catch ( XmlException )
						{}
						catch ( InvalidOperationException )
						{}
						finally
						{
							xmlTextReader.Close();
						}
					}
				}
            }

			return Activator.CreateInstance( targetType );
		}


		public void SetSettings( Type targetType, string section, object target )
		{
			if ( this.storageProvider != null )
			{
			    string path = this.storageProvider.GetPath( section );

			    using (Stream stream = storageProvider.CreateOutputStream(path))
			    {
				    Type realTargetType = targetType;

				    // A null targetType falls back to the object's runtime type, e.g.
				    // SetSettings(null, "ui", options) serializes using options' own class.
				    if ( (targetType == null) && (target != null) )
					    realTargetType = target.GetType();

				    XmlSerializer xmlSerializer = new XmlSerializer(realTargetType);
				    xmlSerializer.Serialize(stream, target);
			    }
            }
		}


		/// <summary>
		/// Can be replaced at any time; later GetSettings and SetSettings calls use the new
		/// provider.
		/// </summary>
		public IStorageProvider StorageProvider
		{
			get
            {
				return this.storageProvider;
            }
			set
            {
				this.storageProvider = value;
            }
		}
	}
}
