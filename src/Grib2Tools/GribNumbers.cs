using System;
using System.IO;

namespace Grib2Tools
{
    /// <summary>
    /// GRIB2 数値の読み込み (ビッグエンディアン)
    ///   int1 / int2 / int4 : 符号と絶対値 (最上位ビット = 符号)
    ///   uint2              : 符号なし
    ///   IEEEfloat4         : IEEE 754 単精度実数
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class GribNumbers
    {
        /// <summary>
        /// 1オクテットの符号付き整数 (符号と絶対値)
        /// </summary>
        public static int int1(Stream raf)
        {
            int a = raf.ReadByte();

            // Sign-magnitude: the top bit only flips the sign. (a & 128) >> 6 is 2 or 0, so the
            // factor is -1 or 1, and 0x85 reads as -5. At end of file ReadByte gives -1, which
            // reads as -127.
            return (1 - ((a & 128) >> 6)) * (a & 127);
        }

        /// <summary>
        /// 2オクテットの符号付き整数 (符号と絶対値)
        /// </summary>
        public static int int2(Stream raf)
        {
            int a = raf.ReadByte();
            int b = raf.ReadByte();

            return (1 - ((a & 128) >> 6)) * ((a & 127) << 8 | (b & 255));
        }

        /// <summary>
        /// 4オクテットの符号付き整数 (符号と絶対値)
        /// </summary>
        public static int int4(Stream raf)
        {
            int a = raf.ReadByte();
            int b = raf.ReadByte();
            int c = raf.ReadByte();
            int d = raf.ReadByte();

            // Same rule over 31 bits: 0x80 00 00 0A reads as -10.
            return (1 - ((a & 128) >> 6)) * ((a & 127) << 24 | (b & 255) << 16 | (c & 255) << 8 | (d & 255));
        }

        /// <summary>
        /// 2オクテットの符号なし整数
        /// </summary>
        public static int uint2(Stream raf)
        {
            int a = raf.ReadByte();
            int b = raf.ReadByte();

            return (a & 255) << 8 | (b & 255);
        }

        /// <summary>
        /// 4オクテットの IEEE 754 単精度実数
        /// </summary>
        public static float IEEEfloat4(Stream raf)
        {
            byte[] bytes = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                bytes[i] = (byte)raf.ReadByte();
            }

            // GRIB2 stores the float big-endian while BitConverter uses host order, so the bytes
            // are reversed on little-endian hosts.
            if (BitConverter.IsLittleEndian) Array.Reverse(bytes);

            return BitConverter.ToSingle(bytes, 0);
        }
    }
}
