using System.Security.Cryptography;

namespace ZenviNex
{
	/// <summary>
	/// Supplies Triple DES instances whose key size is fixed at construction; the size must be one
	/// the Triple DES provider accepts, or setting KeySize throws.
	/// </summary>
	public class TripleDesManagedKeyProvider
		: ISymmetricAlgorithmProvider
	{
		#region Fields

		private readonly int keySize;

		#endregion

		#region Constructors

		public TripleDesManagedKeyProvider (int keySize)
		{
			this.keySize = keySize;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Creates a new instance of the <see cref="System.Security.Cryptography.SymmetricAlgorithm"/> class.
		/// </summary>
		/// <returns>New instance of <see cref="System.Security.Cryptography.SymmetricAlgorithm"/> implementation.</returns>
		public SymmetricAlgorithm GetSymmetricAlgorithm ()
		{
			SymmetricAlgorithm algorithm = new TripleDESCryptoServiceProvider();
			// Setting KeySize after construction makes the provider generate a new key of that
			// size, so the default key is never used.
			algorithm.KeySize = keySize;
			return algorithm;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the name of encryption method.
		/// </summary>
		/// <value>The name of encryption method.</value>
		public string EncryptionMethod
		{
			get
			{
				return "3des";
			}
		}

		#endregion
	}
}
