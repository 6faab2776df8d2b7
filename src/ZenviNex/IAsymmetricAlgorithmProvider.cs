/*
 * Contract for supplying an AsymmetricAlgorithm instance from System.Security.Cryptography to
 * callers.
 */
using System.Security.Cryptography;

namespace ZenviNex
{
	public interface IAsymmetricAlgorithmProvider
	{
		AsymmetricAlgorithm GetAsymmetricAlgorithm();
	}
}
