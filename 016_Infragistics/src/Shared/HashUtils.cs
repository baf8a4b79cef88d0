namespace Infragistics.Shared
{
	/// <summary>
	/// Hash values may be stored with serialized data, so the seed, prime and character order must
	/// not change.
	/// </summary>
	internal static class HashUtils
	{					
		// FNV-1a style string hash
	
		internal static uint ComputeStringHash( string s )
		{	
			// A null string hashes to 0, unlike an empty string, which returns the 2166136261 seed
			// unchanged.
			uint hashValue = 0;

			if ( s != null )
			{
				hashValue = 2166136261U;

				// note that the examples in fnv.c shows the endian order as being low-to-high... obviously this must
				// stay this way to avoid breaking backward-compatibility with existing serialization scheme

				for ( int i = 0; i<s.Length; i++ )
				{
					// Each whole 16-bit char is XORed in before the multiply, first character
					// first; the uint product wraps on overflow.
					hashValue = ( s[i] ^ hashValue ) * 16777619;					
				}
			}

            return hashValue;
		}
	}
}
