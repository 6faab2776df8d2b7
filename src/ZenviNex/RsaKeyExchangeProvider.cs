using System;
using System.Security.Cryptography;


namespace ZenviNex
{
    /// <summary>
    /// This is a sample <see cref="IAsymmetricAlgorithmProvider" /> implementation that asymmetric algorithms that can be used as an exchange key.
    /// </summary>
    public class RsaKeyExchangeProvider : IAsymmetricAlgorithmProvider
    {
        private String _containerName;
        private readonly CspProviderFlags _providerFlags;

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaKeyExchangeProvider" /> class.
        /// </summary>
        /// <param name="containerName">The key container name of signature key.</param>
        public RsaKeyExchangeProvider(String containerName)
        {
            _containerName = containerName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaKeyExchangeProvider" /> class.
        /// </summary>
        /// <param name="containerName">The key container name of signature key.</param>
        /// <param name="providerFlags">The <see cref="CspProviderFlags" />.</param>
        public RsaKeyExchangeProvider(String containerName, CspProviderFlags providerFlags)
        {
            _containerName = containerName;
            _providerFlags = providerFlags;
        }

        /// <summary>
        /// Returns the <see cref="AsymmetricAlgorithm" /> instance.
        /// </summary>
        public AsymmetricAlgorithm GetAsymmetricAlgorithm()
        {
            // Provider type 1 is the RSA full provider; the key container named below is opened or
            // created under the given flags.
            CspParameters param = new CspParameters(1);
            // Flags default to none when the single-argument constructor is used.
            param.Flags = _providerFlags;
            param.KeyContainerName = _containerName;

            // Each call creates a new provider bound to the container, so every instance shares
            // the same persisted key pair.
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider(param);
            return provider;
        }

        /// <summary>
        /// Gets or sets the key container.
        /// </summary>
        /// <value>The key container.</value>
        public String KeyContainerName
        {
            get { return _containerName; }
            set { _containerName = value; }
        }
    }
}
