internal static class LicenseHashHelper
{
    /// <summary>
    /// This is the 32-bit FNV-1a scheme: the offset basis is 2166136261 and the prime is 16777619.
    /// A null string gives 0, while an empty string gives the offset basis.
    /// </summary>
    internal static uint ComputeStringHash(string s)
    {
        // first step is to generate a base 32 bit hash 
        uint hash=0;
        if (s!=null)
        {
            hash = 2166136261;
            // Each UTF-16 char is XORed in whole, not split into bytes, so the result differs from
            // byte-wise FNV-1a for any non-ASCII text.
            for (int i = 0; i < s.Length; i++)
            {
                // xor the character with the current hash value and multiply by the magic prime number
                hash = (uint)(s[i] ^ hash) * 16777619;
            }

        }

        return hash;
    }
}
