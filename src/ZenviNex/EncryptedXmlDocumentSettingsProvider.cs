using System;
using System.Collections;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace ZenviNex
{
	/// <summary>
	/// Encrypts the elements of the given names before the inner provider writes the document, and
	/// decrypts them after it reads it. Each write takes a fresh data key from the symmetric key
	/// provider and stores it wrapped by the asymmetric exchange key under the key name. Without a
	/// symmetric key provider the documents can only be read.
	/// </summary>
	public class EncryptedXmlDocumentSettingsProvider : IXmlDocumentSettingsProvider
	{
		#region Fields
		private readonly IXmlDocumentSettingsProvider xmlDocumentSettingsProvider;
		private readonly IAsymmetricAlgorithmProvider exchangeKeyProvider;
		private readonly ISymmetricAlgorithmProvider dataKeyProvider;
		private readonly string keyName;
		private readonly string[] encryptedElements;
		/// <summary>
		/// True encrypts the content of each element, false the element itself.
		/// </summary>
		private readonly bool content;
		#endregion

		#region Constructors
		static EncryptedXmlDocumentSettingsProvider()
		{
			// Mono's CryptoConfig does not map the XML Encryption names of AES, which the data keys
			// of RijndaelManagedKeyProvider carry.
			CryptoConfig.AddAlgorithm(typeof(RijndaelManaged), EncryptedXml.XmlEncAES128Url, EncryptedXml.XmlEncAES192Url, EncryptedXml.XmlEncAES256Url);
		}

		public EncryptedXmlDocumentSettingsProvider(IXmlDocumentSettingsProvider xmlDocumentSettingsProvider, IAsymmetricAlgorithmProvider exchangeKeyProvider, ISymmetricAlgorithmProvider dataKeyProvider, string keyName, string[] encryptedElements, bool content)
		{
			this.xmlDocumentSettingsProvider = xmlDocumentSettingsProvider;
			this.exchangeKeyProvider = exchangeKeyProvider;
			this.dataKeyProvider = dataKeyProvider;
			this.keyName = keyName;
			this.encryptedElements = encryptedElements;
			this.content = content;
		}
		#endregion

		#region Public
		public XmlDocument ReadXmlDocument(Type targetType, string section)
		{
			XmlDocument xmlDoc = null;
			if (this.xmlDocumentSettingsProvider != null)
			{
				xmlDoc = this.xmlDocumentSettingsProvider.ReadXmlDocument(targetType, section);
				if (xmlDoc != null && this.exchangeKeyProvider != null
					&& xmlDoc.GetElementsByTagName("EncryptedData", EncryptedXml.XmlEncNamespaceUrl).Count > 0)
				{
					EncryptedXml exml = new EncryptedXml(xmlDoc);
					exml.AddKeyNameMapping(this.keyName ?? String.Empty, this.exchangeKeyProvider.GetAsymmetricAlgorithm());
					exml.DecryptDocument();
				}
			}
			return xmlDoc;
		}

		public void WriteXmlDocument(string section, XmlDocument xmlDoc)
		{
			if (this.dataKeyProvider == null)
				throw new NotSupportedException("The settings are read-only: no data key is given.");
			if (xmlDoc == null || this.xmlDocumentSettingsProvider == null)
				return;

			if (this.exchangeKeyProvider != null && this.encryptedElements != null)
			{
				RSA exchangeKey = (RSA)this.exchangeKeyProvider.GetAsymmetricAlgorithm();
				foreach (string name in this.encryptedElements)
				{
					// The list is copied first, since replacing an element changes the live list.
					ArrayList elements = new ArrayList();
					foreach (XmlNode node in xmlDoc.GetElementsByTagName(name))
						elements.Add(node);
					foreach (XmlNode node in elements)
					{
						XmlElement element = node as XmlElement;
						if (element != null)
							EncryptElement(element, exchangeKey);
					}
				}
			}

			this.xmlDocumentSettingsProvider.WriteXmlDocument(section, xmlDoc);
		}
		#endregion

		#region Private
		private void EncryptElement(XmlElement element, RSA exchangeKey)
		{
			using (SymmetricAlgorithm dataKey = this.dataKeyProvider.GetSymmetricAlgorithm())
			{
				EncryptedXml exml = new EncryptedXml();
				EncryptedData encryptedData = new EncryptedData();
				encryptedData.Type = this.content ? EncryptedXml.XmlEncElementContentUrl : EncryptedXml.XmlEncElementUrl;
				encryptedData.EncryptionMethod = new EncryptionMethod(this.dataKeyProvider.EncryptionMethod);
				encryptedData.CipherData.CipherValue = exml.EncryptData(element, dataKey, this.content);

				EncryptedKey encryptedKey = new EncryptedKey();
				encryptedKey.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url);
				encryptedKey.CipherData = new CipherData(EncryptedXml.EncryptKey(dataKey.Key, exchangeKey, false));
				KeyInfoName keyInfoName = new KeyInfoName();
				keyInfoName.Value = this.keyName ?? String.Empty;
				encryptedKey.KeyInfo.AddClause(keyInfoName);
				encryptedData.KeyInfo.AddClause(new KeyInfoEncryptedKey(encryptedKey));

				EncryptedXml.ReplaceElement(element, encryptedData, this.content);
			}
		}
		#endregion
	}
}
