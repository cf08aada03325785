/*
 * Provides static helpers that test, set and clear single bits of an int. All three number the
 * bits from 1 (the lowest, BitMasks[0]) to 32, as TestBit's note says.
 */
using System.Net.Sockets;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace App.Sessions
{
    /// <summary>
    /// 编码工具
    /// </summary>
    public class BitUtils
    {
        /// <summary>
        /// 位标记
        /// </summary>
        public static readonly uint[] BitMasks = {
            0x0000001,
            0x0000002,
            0x0000004,
            0x0000008,
            0x0000010,
            0x0000020,
            0x0000040,
            0x0000080,
            0x0000100,
            0x0000200,
            0x0000400,
            0x0000800,
            0x0001000,
            0x0002000,
            0x0004000,
            0x0008000,
            0x0010000,
            0x0020000,
            0x0040000,
            0x0080000,
            0x0100000,
            0x0200000,
            0x0400000,
            0x0800000,
            0x1000000,
            0x2000000,
            0x4000000,
            0x8000000,
            0x10000000,
            0x20000000,
            0x40000000,
            0x80000000
        };
        /// <summary>
        /// 首位,从左向右是:32~1
        /// </summary>
        /// <param name="bit">位</param>
        public static bool TestBit(int value, int bit)
        {
            // Indexes BitMasks with bit - 1, so bit must be 1 to 32 or an IndexOutOfRangeException
            // is thrown.
            return (value & (int)BitMasks[bit - 1]) == (int)BitMasks[bit - 1];
        }
        /// <param name="bit">位</param>
        public static bool SetBit(int value, int bit, bool bSet)
        {
            // Whether setting or clearing the bit changes the value: SetBit(2, 2, true) is false
            // (bit 2 is set already), SetBit(2, 2, false) and SetBit(0, 2, true) are true.
            return SetBitValue(value, bit, bSet) != value;
        }
        /// <param name="bit">位</param>
        public static int SetBitValue(int value, int bit, bool bSet)
        {
            // Bit 1 is the lowest, as in TestBit: SetBitValue(5, 2, true) returns 7 and
            // SetBitValue(7, 1, false) returns 6.
            if (bSet)
                return value | (1 << (bit - 1));
            else
                return value & ~(1 << (bit - 1));
        }
    }
}
