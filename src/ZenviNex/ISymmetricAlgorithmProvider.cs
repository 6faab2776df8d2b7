/*
 * Supplies a SymmetricAlgorithm together with a string naming its encryption method.
 */
using System.Security.Cryptography;

namespace ZenviNex
{
    public interface ISymmetricAlgorithmProvider
    {
        SymmetricAlgorithm GetSymmetricAlgorithm();

        string EncryptionMethod
        {
            get;
        }
    }
}
