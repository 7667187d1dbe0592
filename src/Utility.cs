namespace LANNOTRA
{
    /// <summary>
    /// Converts between a channel pattern, channel n in bit n, and one byte of 0 or 1 a channel.
    /// </summary>
    public static class Utility
    {
        public static uint BitToLong(byte[] bits, int channels)
        {
            uint value = 0;
            for (int i = 0; i < channels; i++)
            {
                if (bits[i] == 1) value |= 1u << i;
            }
            return value;
        }

        public static byte[] ToBitArray(uint value, int channels)
        {
            byte[] bits = new byte[channels];
            for (int i = 0; i < channels; i++)
            {
                bits[i] = (byte)((value >> i) & 1);
            }
            return bits;
        }
    }
}
