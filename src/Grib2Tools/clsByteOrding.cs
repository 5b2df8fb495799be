/*
 * Turns BitConverter.IsLittleEndian into an integer code so callers can compare host byte order
 * numerically; every host that is not little-endian reports 1.
 */
using System;

namespace Grib2Tools
{
    public static class clsByteOrding
    {
        //------------------------------------------------------------------------------------
        //--- Byte Order番号の取得  0:リトルエンディアン 1:ビッグエンディアン
        //------------------------------------------------------------------------------------
        public static int ByteOrdering()
        {
            if (BitConverter.IsLittleEndian)
            {
                return 0;
            }
            return 1;
        }
    }
}
