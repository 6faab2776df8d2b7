using System;
using System.Security.Cryptography;


namespace ZenviNex
{
    /// <summary>
    /// This is a sample <see cref="ISymmetricAlgorithmProvider" /> implementation that provides <see cref="RijndaelManaged" /> objects.
    /// </summary>
    public class RijndaelManagedKeyProvider : ISymmetricAlgorithmProvider
    {
        private readonly Int32 _keySize;

        /// <summary>
        /// Initializes a new instance of the <see cref="RijndaelManagedKeyProvider" /> class.
        /// </summary>
        /// <param name="keySize">Specifies the key size of the Rijndael algorithm.</param>
        public RijndaelManagedKeyProvider(Int32 keySize)
        {
            _keySize = keySize;
        }

        /// <summary>
        /// Returns the <see cref="RijndaelManaged" /> instance.
        /// </summary>
        public SymmetricAlgorithm GetSymmetricAlgorithm()
        {
            RijndaelManaged rm = new RijndaelManaged();
            // Setting KeySize regenerates the key, so each call returns an algorithm with a fresh
            // random key of this size.
            rm.KeySize = _keySize;

            return rm;
        }

        /// <summary>
        /// Returns the actual encryption method in the form of an URI.
        /// </summary>
        public String EncryptionMethod
        {
            get
            {
                // Only 128, 192 and 256 map to an XML Encryption AES-CBC URI; any other key size
                // yields null.
                switch (_keySize)
                {
                    case 128:
                        return @"http://www.w3.org/2001/04/xmlenc#aes128-cbc";
                    case 192:
                        return @"http://www.w3.org/2001/04/xmlenc#aes192-cbc";
                    case 256:
                        return @"http://www.w3.org/2001/04/xmlenc#aes256-cbc";
                }

                return null;
            }
        }
    }
}
