using System;

namespace ZenviNex
{
	/// <summary>
	/// Thrown when a signed XML document has no signature or one that does not verify.
	/// </summary>
	[Serializable]
	public class DigitalSignatureException : Exception
	{
		public DigitalSignatureException(string message) : base(message)
		{
		}
	}
}
