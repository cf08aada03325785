/*
 * Provides static helpers that test, set and clear single bits of an int. All three number the
 * bits from 0 (the lowest, BitMasks[0]) to 31.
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
        /// 位号从 0（最低位）到 31
        /// </summary>
        /// <param name="bit">位</param>
        public static bool TestBit(int value, int bit)
        {
            // Indexes BitMasks with bit, so bit must be 0 to 31 or an IndexOutOfRangeException
            // is thrown; the &= changes only the local copy.
            return (value &= (int)BitMasks[bit]) == (int)BitMasks[bit];
        }
        /// <param name="bit">位</param>
        public static bool SetBit(int value, int bit, bool bSet)
        {
            // Whether setting or clearing the bit changes the value: SetBit(2, 1, true) is false
            // (bit 1 is set already), SetBit(2, 1, false) and SetBit(0, 1, true) are true.
            return SetBitValue(value, bit, bSet) != value;
        }
        /// <param name="bit">位</param>
        public static int SetBitValue(int value, int bit, bool bSet)
        {
            // An int shift uses only the low five bits of its count, so bit 32 acts as bit 0;
            // SetBitValue(5, 1, true) returns 7 and SetBitValue(7, 0, false) returns 6.
            if (bSet)
                return (int)(value |= ((int)1) << bit);
            else
                return (int)(value &= ~(((int)1) << bit));
        }
    }
}
