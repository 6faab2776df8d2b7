using System;
using System.Security.Cryptography;

namespace ZenviNex
{
    /// <summary>
    /// This is a sample <see cref="IAsymmetricAlgorithmProvider" /> implementation that asymmetric algorithms using XML keys.
    /// </summary>
    public class RsaKeyXmlProvider : IAsymmetricAlgorithmProvider
    {
        private String _xmlKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaKeyXmlProvider" /> class without XML key.
        /// </summary>
        public RsaKeyXmlProvider()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaKeyXmlProvider" /> class.
        /// </summary>
        /// <param name="xmlKey">The XML key.</param>
        public RsaKeyXmlProvider(String xmlKey)
        {
            _xmlKey = xmlKey;
        }

        /// <summary>
        /// Returns the <see cref="AsymmetricAlgorithm" /> instance.
        /// </summary>
        public AsymmetricAlgorithm GetAsymmetricAlgorithm()
        {
            // Without an XML key the provider holds a newly generated random key, so signatures
            // made with it cannot be checked by another instance.
            RSA provider = new RSACryptoServiceProvider();

            // The XML may hold only the public part; such a key verifies but cannot sign.
            if (_xmlKey != null)
                provider.FromXmlString(_xmlKey);

            return provider;
        }

        /// <summary>
        /// Gets or sets the XML key.
        /// </summary>
        /// <value>The XML key.</value>
        public String XmlKey
        {
            get { return _xmlKey; }
            set { _xmlKey = value; }
        }
    }
}
