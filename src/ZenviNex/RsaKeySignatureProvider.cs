using System;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ZenviNex
{
    /// <summary>
    /// This is a sample <see cref="IAsymmetricAlgorithmProvider" /> implementation that asymmetric algorithms that can be used as a signature key.
    /// </summary>
    public class RsaKeySignatureProvider : IAsymmetricAlgorithmProvider
    {
        private String _containerName;
        private readonly CspProviderFlags _providerFlags;

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaKeySignatureProvider" /> class.
        /// </summary>
        /// <param name="containerName">The key container name of signature key.</param>
        public RsaKeySignatureProvider(String containerName)
        {
            _containerName = containerName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RsaKeySignatureProvider" /> class.
        /// </summary>
        /// <param name="containerName">The key container name of signature key.</param>
        /// <param name="providerFlags">The <see cref="CspProviderFlags" />.</param>
        public RsaKeySignatureProvider(String containerName, CspProviderFlags providerFlags)
        {
            _containerName = containerName;
            _providerFlags = providerFlags;
        }

        /// <summary>
        /// Returns the <see cref="AsymmetricAlgorithm" /> instance.
        /// </summary>
        public AsymmetricAlgorithm GetAsymmetricAlgorithm()
        {
            // Provider type 1 is the RSA full provider, as in the exchange provider.
            CspParameters param = new CspParameters(1);
            param.Flags = _providerFlags;
            param.KeyContainerName = _containerName;
            // KeyNumber 2 selects the signature key pair of the container rather than the exchange
            // pair, so both providers can share one container name yet hold different keys.
            param.KeyNumber = 2;

            // The container key persists, so repeated calls return the same signature key.
            AsymmetricAlgorithm provider = new RSACryptoServiceProvider(param);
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
