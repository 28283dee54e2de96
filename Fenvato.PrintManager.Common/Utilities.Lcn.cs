namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// Byte helpers of the LCN configuration handler.
    /// </summary>
    public static partial class Utilities
    {
        /// <summary>
        /// Takes 2 bytes (network order) as input and returns an int.
        /// </summary>
        public static int BytesToInt(byte[] data, int offset)
        {
            return data[offset] * 256 + data[offset + 1];
        }

        /// <summary>
        /// Returns the index of the first occurrence of pattern in data, or -1.
        /// </summary>
        public static int IndexOfBytesInBytesArray(byte[] data, byte[] pattern)
        {
            for (int i = 0; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
