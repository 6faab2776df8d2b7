namespace ZenviNex
{
	/// <summary>
	/// Represents a class that scrambles a collection of bytes.
	/// </summary>
	internal static class NotationSafeguard
	{
		#region Methods Public

		/// <summary>
		/// Scrambles the specified key bytes in place.
		/// </summary>
		/// <param name="bytes">Sets the bytes used to seed the key stream.</param>
		/// <param name="key">Sets the bytes to scramble.</param>
		/// <returns>Returns the scrambled bytes upon completion of the execution.</returns>
		public static byte[] Encrypt( byte[] bytes, byte[] key )
		{
			// All arithmetic wraps, so the seed and state calculations never throw on overflow.
			unchecked
			{
				byte keyA	= key[1];
				// Reading key[1] requires the key to have at least two bytes.
				byte c	= unchecked( (byte)(keyA + 7 ^ unchecked(key.Length + 11)) );

				// The seed reads bytes[0] and bytes[2], so bytes needs at least three elements.
				uint key1 = unchecked( (uint)((uint)bytes[0] | (uint)bytes[2] << 8) ) + unchecked( (uint)((uint)c << 3) );
				ushort z = 0;
				for( int i = 0; i < key.Length; i++ )
				{
					// Each linear congruential step yields 16 bits, which cover two key bytes:
					// even indices refresh z and odd indices use its high byte.
					if( (i & 0x01) == 0 )
					{
						key1 = unchecked( key1 * 214013U + 2531011U );
						z = unchecked( (ushort)(key1 >> 16) );
					}

					byte d = (byte)z;
					z >>= 8;

					byte b = key[i];
					key[i] = unchecked( (byte)(b ^ keyA ^ (unchecked(c + 3)) ^ d) );

					// Chaining on the original byte makes each output depend on the previous input
					// byte.
					c = b;
				}

				// The same array is returned, because the key is modified in place.
				return key;
			}
		}

		#endregion
	}
}
