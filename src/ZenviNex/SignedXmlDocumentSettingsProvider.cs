using System;
using System.Collections;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace ZenviNex
{
    /// <summary>
    /// This class provides the functionalities to secure configuration sections 
    /// on a remote host securing the communication of the settings provider.
    /// </summary>
    public class SignedXmlDocumentSettingsProvider : IXmlDocumentSettingsProvider
    {
        private readonly String _keyName;
        private readonly String[] _signedElements;
        private Boolean _includePublicKey;
        private readonly IDictionary _elementDictionary;
        private IAsymmetricAlgorithmProvider _asymmetricAlgorithmProvider;
        private readonly IXmlDocumentSettingsProvider _xmlDocumentSettingsProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="SignedXmlDocumentSettingsProvider" /> class.
        /// </summary>
        /// <param name="xmlDocumentSettingsProvider">The settings provider to communicate through.</param>
        /// <param name="asymmetricAlgorithmProvider">Provider to the signature key.</param>
        /// <param name="dictionary">The dictionary to replace keys with values.</param>
        /// <param name="signedElements">The list of elements to sign. If its null, then the entire document will be signed.</param>
        /// <param name="includePublicKey">If set to <c>true</c>, the public be will appended in the document.</param>
        public SignedXmlDocumentSettingsProvider(IXmlDocumentSettingsProvider xmlDocumentSettingsProvider, IAsymmetricAlgorithmProvider asymmetricAlgorithmProvider, IDictionary dictionary, String[] signedElements, Boolean includePublicKey)
        {
            _xmlDocumentSettingsProvider = xmlDocumentSettingsProvider;
            _asymmetricAlgorithmProvider = asymmetricAlgorithmProvider;
            _elementDictionary = dictionary;
            _includePublicKey = includePublicKey;
            _signedElements = signedElements;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignedXmlDocumentSettingsProvider" /> class.
        /// </summary>
        /// <param name="xmlDocumentSettingsProvider">The settings provider to communicate through.</param>
        /// <param name="asymmetricAlgorithmProvider">Provider to the signature key.</param>
        /// <param name="dictionary">The dictionary to replace keys with values.</param>
        /// <param name="signedElements">The list of elements to sign. If its null, then the entire document will be signed.</param>
        /// <param name="includePublicKey">If set to <c>true</c>, the public be will appended in the document.</param>
        /// <param name="keyName">The name of the key to use with KeyInfo clause.</param>
        public SignedXmlDocumentSettingsProvider(IXmlDocumentSettingsProvider xmlDocumentSettingsProvider, IAsymmetricAlgorithmProvider asymmetricAlgorithmProvider, IDictionary dictionary, String[] signedElements, Boolean includePublicKey, String keyName)
        {
            _xmlDocumentSettingsProvider = xmlDocumentSettingsProvider;
            _asymmetricAlgorithmProvider = asymmetricAlgorithmProvider;
            _elementDictionary = dictionary;
            _includePublicKey = includePublicKey;
            _signedElements = signedElements;
            _keyName = keyName;
        }

        public XmlDocument ReadXmlDocument(Type targetType, String section)
        {
            XmlDocument xmlDoc = null;

            if (_xmlDocumentSettingsProvider != null)
            {
                xmlDoc = _xmlDocumentSettingsProvider.ReadXmlDocument(targetType, section);

                if (xmlDoc != null)
                {
                    // With no key provider the key stays null and VerifyElement always throws for
                    // a signed element.
                    AsymmetricAlgorithm key = null;
                    if (_asymmetricAlgorithmProvider != null)
                        key = _asymmetricAlgorithmProvider.GetAsymmetricAlgorithm();

                    // A null element list means the whole document element carries one signature.
                    if (_signedElements == null)
                    {
                        VerifyElement(key, xmlDoc.DocumentElement);
                        return xmlDoc;
                    }

                    // Every element with a listed tag name must carry a valid signature; the first
                    // failure throws and the document is not returned.
                    foreach (String element in _signedElements)
                    {
                        XmlNodeList nodes = xmlDoc.GetElementsByTagName(element);
                        for (Int32 i = 0; i < nodes.Count; i++)
                        {
                            XmlElement child = nodes[i] as XmlElement;
                            if (child != null)
                                VerifyElement(key, child);
                        }
                    }
                }
            }

            return xmlDoc;
        }

        protected void VerifyElement(AsymmetricAlgorithm key, XmlElement signedElement)
        {
            if (signedElement == null)
                throw new ArgumentNullException(@"signedElement");

            // The element is verified in its own document so that the enveloped-signature
            // reference with an empty URI covers only this element.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(signedElement.OuterXml);

            XmlNodeList nodeList = doc.GetElementsByTagName(@"Signature", @"http://www.w3.org/2000/09/xmldsig#");
            if (nodeList.Count > 0)
            {
                // The dictionary values are put in exactly as SignElement did before signing, so
                // the digest is computed over the same text that was signed.
                if (_elementDictionary != null)
                    foreach (DictionaryEntry de in _elementDictionary)
                    {
                        XmlNodeList nodes = doc.GetElementsByTagName((String)de.Key);
                        if (nodes.Count > 0)
                        {
                            String s = (String)de.Value;
                            foreach (XmlNode node in nodes)
                                node.InnerXml = s;
                        }
                    }

                SignedXml sxml = new SignedXml(doc);
                // Only the first Signature found is checked, including one nested deeper inside
                // the element.
                XmlElement xmlDigitalSignature = (XmlElement)nodeList[0];
                sxml.LoadXml(xmlDigitalSignature);

                bool isValid = false;

                if (key != null)
                    isValid = sxml.CheckSignature(key);

                // A missing key and an invalid signature both raise the same exception.
                if (!isValid)
                    throw new DigitalSignatureException(@"Xml signature failed.");
            }
            else
                throw new DigitalSignatureException(@"Xml document contains no signature.");
        }

        public void WriteXmlDocument(String section, XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                // Without a key provider the document is written unsigned.
                if (_asymmetricAlgorithmProvider != null)
                {
                    AsymmetricAlgorithm key = _asymmetricAlgorithmProvider.GetAsymmetricAlgorithm();
                    if (_signedElements == null)
                    {
                        SignElement(key, xmlDoc.DocumentElement);
                    }
                    else
                    {
                        foreach (String element in _signedElements)
                        {
                            XmlNodeList nodes = xmlDoc.GetElementsByTagName(element);
                            for (Int32 i = 0; i < nodes.Count; i++)
                            {
                                XmlElement child = nodes[i] as XmlElement;
                                if (child != null)
                                    SignElement(key, child);
                            }
                        }
                    }
                }

                if (_xmlDocumentSettingsProvider != null)
                    _xmlDocumentSettingsProvider.WriteXmlDocument(section, xmlDoc);
            }
        }

        protected void SignElement(AsymmetricAlgorithm key, XmlElement signedElement)
        {
            if (signedElement == null)
                throw new ArgumentNullException(@"signedElement");

            // The dictionary values replace the keyed elements' content before the copy below is
            // signed, so the stored element and the signature hold the same values.
            if (_elementDictionary != null)
                foreach (DictionaryEntry de in _elementDictionary)
                {
                    XmlNodeList nodes = signedElement.GetElementsByTagName((String)de.Key);
                    if (nodes.Count > 0)
                    {
                        String s = (String)de.Value;
                        foreach (XmlNode node in nodes)
                            node.InnerXml = s;
                    }
                }

            // The element is signed in a document of its own, as VerifyElement checks it, so an
            // empty URI below covers this element and not the whole document it sits in.
            XmlDocument ownDocument = new XmlDocument();
            ownDocument.LoadXml(signedElement.OuterXml);
            SignedXml signedXml = new SignedXml(ownDocument);
            signedXml.SigningKey = key;
            // Exclusive canonicalization keeps the signature independent of namespace declarations
            // inherited from ancestors, so it survives being verified in a separate document.
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;

            String id = signedElement.GetAttribute(@"Id");

            Reference reference = new Reference();
            // An empty URI references the element's own document; an Id attribute narrows the
            // reference to that element.
            if (id.Length == 0)
                reference.Uri = String.Empty;
            else
                reference.Uri = "#" + id;

            // The enveloped transform excludes the Signature element itself from the digest, since
            // it is appended inside the signed element.
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());

            signedXml.AddReference(reference);

            if (_includePublicKey)
            {
                KeyInfo keyInfo = new KeyInfo();

                // Only RSA and DSA public keys are written; any other key type leaves the key info
                // without a key value.
                RSA rsaKey = key as RSA;
                if (rsaKey != null)
                {
                    keyInfo.AddClause(new RSAKeyValue(rsaKey));

                }
                else
                {
                    DSA dsaKey = key as DSA;
                    if (dsaKey != null)
                    {
                        keyInfo.AddClause(new DSAKeyValue(dsaKey));
                    }
                }

                if (_keyName != null)
                {
                    KeyInfoName keyInfoName = new KeyInfoName();
                    keyInfoName.Value = _keyName;
                    keyInfo.AddClause(keyInfoName);
                }

                signedXml.KeyInfo = keyInfo;
            }

            signedXml.ComputeSignature();

            XmlElement xmlDigitalSignature = signedXml.GetXml();

            // An element without an owner document gets no signature appended.
            if (signedElement.OwnerDocument != null)
                signedElement.AppendChild(signedElement.OwnerDocument.ImportNode(xmlDigitalSignature, true));
        }

        #region Properties

        /// <summary>
        /// Gets or sets the provider to the signature and verifier key.
        /// </summary>
        /// <value>The asymmetric algorithm provider.</value>
        public IAsymmetricAlgorithmProvider AsymmetricAlgorithmProvider
        {
            get { return _asymmetricAlgorithmProvider; }
            set { _asymmetricAlgorithmProvider = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include public key.
        /// </summary>
        /// <value>The include public key.</value>
        public Boolean IncludePublicKey
        {
            get { return _includePublicKey; }
            set { _includePublicKey = value; }
        }

        /// <summary>
        /// Gets the signed elements collection.
        /// </summary>
        public String[] GetSignedElements()
        {
            return _signedElements;
        }

        /// <summary>
        /// Gets the element dictionary.
        /// </summary>
        /// <value>The element dictionary.</value>
        public IDictionary ElementDictionary
        {
            get { return _elementDictionary; }
        }

        #endregion
    }
}
