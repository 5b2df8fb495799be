/*
 * Validates and decodes the 16-octet indicator section at the current stream position, storing
 * each field in static members that later code reads. Read_Section0 dispatches on the case string
 * in clsGribDataType, and case "A" reads the magic number, reserved octets, discipline, edition
 * and total length in stream order. Errors are appended to the shared clsGrib2Control log, and so
 * are the decoded octets when GRIB2LOG_FLAG is set.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using System.IO;

namespace Grib2Tools
{
    [ComVisible(false)]
    class Grib2Section0
    {
        /*
        Octet 番号 (節の内容) 値 (注)
        １ ～ ４ GRIB (国際アルファベットＮｏ．５ (CCITT IA5) による符号化)
        ５ ～ ６ 保留
        ７     資料分野 (気象分野：０)
        ８     GRIB 版番号 (２)
        ９ ～ 16 GRIB 報全体の長さ
        */

        public static int DEF_SESSION = 0;
        /// <summary>
        /// Set to -9900 when the magic number or edition is rejected; a successful read leaves it
        /// unchanged.
        /// </summary>
        public static int ERROR_CODE = 0;

        /// <summary>
        /// Each field is named after the octet range it holds and is overwritten by every read, so
        /// only the latest message's values remain.
        /// </summary>
        public static int DATA_1_4;
        public static int DATA_5_6;
        public static int DATA_7;
        public static int DATA_8;
        public static long DATA_9_16;



    public static Boolean Read_Section0(System.IO.FileStream raf)
    {
        Boolean ret = false;
        
        switch(clsGribDataType.SECTION0_CASE)
        {
            case "A":
                ret = Read_Section0_A(raf);
                break;
            
            default:
                // An unknown case reads nothing, so the stream position is left where it was.
                clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 0 ] CASE ERROR :" + clsGribDataType.SECTION0_CASE );
                clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
                break;
        }
        
        return ret;
    }
    
    public static Boolean Read_Section0_A(System.IO.FileStream raf)
    {
        Boolean ret = false;
        
        clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 0 ]" );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        
        DATA_1_4 = GribNumbers.int4(raf);

        // Checked before anything else is read, so a mismatch consumes only these four octets.
        if ( DATA_1_4 != 1196575042 )    // "GRIB"
        {
            ERROR_CODE = -9900;
            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 0 ] GRIB ERROR :" + DATA_1_4.ToString() );
            clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
            return ret;
        }

        DATA_5_6 = GribNumbers.int2(raf);
        DATA_7 = GribNumbers.int1(raf);
        DATA_8 = GribNumbers.int1(raf);

        DATA_9_16 = 0;
        // Octets 9 to 16 are accumulated big-endian as unsigned bytes; e.g. seven zero bytes
        // followed by 0x64 give 100.
        for (int i = 0; i < 8; i++)
            DATA_9_16 = DATA_9_16 * 256 + (raf.ReadByte() & 255);

        // The edition is checked only after all 16 octets are consumed, so a rejection here leaves
        // the stream at the end of this section.
        if ( DATA_8 != 2 )                // GRIB 版番号 ２
        {
            ERROR_CODE = -9900;
            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 0 ] EDITION ERROR :" + DATA_8.ToString() );
            clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
            return ret;
        }

        if ( clsGrib2Control.GRIB2LOG_FLAG ) Output_Section0A_LogFile();
        
        ret = true;
        return ret;
    }

    public static void Output_Section0A_LogFile()
    {
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "   1 -- {0,3}: {1}" , 4 , DATA_1_4 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "   {0} -- {1,3}: {2}" , 5 , 6 , DATA_5_6 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "      {0}    : {1}" , 7 , DATA_7 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "      {0}    : {1}" , 8 , DATA_8 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "   {0} --  {1}: {2}" , 9 , 16 , DATA_9_16 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

        return;
    }
    }
}
