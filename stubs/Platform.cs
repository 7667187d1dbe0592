// Stand-in for the I-8K backplane and its cards: each slot keeps the output pattern last
// written to it, and its inputs are wired to its outputs.
using System.Collections.Generic;

namespace Utility
{
    /// <summary>
    /// Reads and writes the digital channels of the card in a slot.
    /// </summary>
    public static class Platform
    {
        private static readonly Dictionary<short, uint> outputs = new Dictionary<short, uint>();

        public static uint i8KReadDO(short slot)
        {
            uint value;
            outputs.TryGetValue(slot, out value);
            return value;
        }

        public static void i8KWriteDO(short slot, int doCh, uint value)
        {
            outputs[slot] = value & Mask(doCh);
        }

        public static uint i8KDI(short slot, int diCh)
        {
            return i8KReadDO(slot) & Mask(diCh);
        }

        private static uint Mask(int channels)
        {
            return channels >= 32 ? uint.MaxValue : (1u << channels) - 1;
        }
    }
}
