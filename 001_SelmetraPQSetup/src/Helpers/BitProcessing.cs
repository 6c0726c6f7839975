/*
 * Tests and sets single bits of an int; shift binds tighter than &, so bit 3 uses mask 8.
 */
namespace Selmetra.PQSetup.Helpers
{
    public class BitProcessing
    {
        public static bool IsSetBit(int bits, int bit)
        {
            return (bits & 1 << bit) != 0;
        }

        public static void SetBit(ref int bits, int bit, bool value)
        {
            bits = value ? bits | 1 << bit : bits & ~(1 << bit);
        }
    }
}
