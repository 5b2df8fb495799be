/*
 * Moves a stream by a signed offset from its current position and returns the distance actually
 * travelled, measured from Position before and after seeking.
 */
using System;
using System.IO;

namespace Grib2Tools
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class SupportClass
    {
        /// <summary>
        /// 現在位置から n バイト移動する (n は負でも可)
        /// </summary>
        /// <returns>移動したバイト数</returns>
        public static long Skip(Stream s, long n)
        {
            long oldPos = s.Position;

            s.Seek(n, SeekOrigin.Current);

            return s.Position - oldPos;
        }
    }
}
