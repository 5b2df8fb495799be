/*
 * Decodes the latitude/longitude grid definition section at the current stream position, keeping
 * each octet range in a static field for code that later interprets the grid. Read_Section3
 * chooses a reader from clsGribDataType.SECTION3_CASE. Case "A" checks the section number and
 * reads the fixed 72 octets in order. It derives the degree scale DATA_RATIO from the basic angle
 * and its subdivision, then skips any trailing octets that the declared length says remain.
 * Errors, and the full field dump when GRIB2LOG_FLAG is set, go to the shared clsGrib2Control log.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using System.IO;

namespace Grib2Tools
{
    [ComVisible(false)]
    class Grib2Section3
    {
        /*
        Octet 番号 (節の内容) 値 (注)  テンプレート 3.0 (緯度・経度格子)
        １ ～ ４ 節の長さ ７２
        ５     節番号 ３
        ６     格子系定義の出典 (０)
        ７～10 資料点数
        11     格子点数を定義するリストのオクテット数 (０)
        12     格子点数を定義するリストの説明 (０)
        13～14 格子系定義テンプレート番号 (０)
        15     地球の形状
        16     地球球体の半径の尺度因子
        17～20 地球球体の尺度付き半径
        21     地球回転楕円体の長軸の尺度因子
        22～25 地球回転楕円体の長軸の尺度付きの長さ
        26     地球回転楕円体の短軸の尺度因子
        27～30 地球回転楕円体の短軸の尺度付きの長さ
        31～34 緯線に沿った格子点数 Ni
        35～38 経線に沿った格子点数 Nj
        39～42 原作成領域の基本角 (０)
        43～46 端点の経度及び緯度並びに方向増分の定義に使われる基本角の細分 (欠損)
        47～50 最初の格子点の緯度 La1 (北端)
        51～54 最初の格子点の経度 Lo1 (西端)
        55     分解能及び成分フラグ
        56～59 最後の格子点の緯度 La2 (南端)
        60～63 最後の格子点の経度 Lo2 (東端)
        64～67 i方向の増分 Di
        68～71 j方向の増分 Dj
        72     走査モード (０)
        */

        public static int DEF_SESSION = 3;
        /// <summary>
        /// Set to -9900 when the section number check fails; other outcomes leave it unchanged.
        /// </summary>
        public static int ERROR_CODE = 0;
        /// <summary>
        /// Degrees per stored unit of the latitude and longitude fields; with the default, a stored
        /// 35000000 corresponds to 35 degrees. Recomputed on every read that gets past octet 46.
        /// </summary>
        public static double DATA_RATIO = 0.000001;

        /// <summary>
        /// Each field holds the decoded octets named in it from the latest read; octets 13-14 are
        /// read unsigned and all others in GribNumbers' sign-and-magnitude form.
        /// </summary>
        public static int DATA_1_4;
        public static int DATA_5;
        public static int DATA_6;
        public static int DATA_7_10;
        public static int DATA_11;
        public static int DATA_12;
        public static int DATA_13_14;
        public static int DATA_15;
        public static int DATA_16;
        public static int DATA_17_20;
        public static int DATA_21;
        public static int DATA_22_25;
        public static int DATA_26;
        public static int DATA_27_30;
        public static int DATA_31_34;
        public static int DATA_35_38;
        public static int DATA_39_42;
        public static int DATA_43_46;
        public static int DATA_47_50;
        public static int DATA_51_54;
        public static int DATA_55;
        public static int DATA_56_59;
        public static int DATA_60_63;
        public static int DATA_64_67;
        public static int DATA_68_71;
        public static int DATA_72;



    public static Boolean Read_Section3(System.IO.FileStream raf)
    {
        Boolean ret = false;
        
        // Any case other than "A" logs the value and returns false without reading, leaving the
        // stream position unchanged.
        switch(clsGribDataType.SECTION3_CASE)
        {
            case "A":
                ret = Read_Section3_A(raf);
                break;
            
            default:
                clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 3 ] CASE ERROR :" + clsGribDataType.SECTION3_CASE );
                clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
                break;
        }
        
        return ret;
    }
    
    /// <summary>
    /// Reads strictly in file order, so inserting or reordering any read shifts every later field.
    /// </summary>
    public static Boolean Read_Section3_A(System.IO.FileStream raf)
    {
        Boolean ret = false;
        
        clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 3 ]" );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        
        // The declared section length is kept so that octets beyond the fixed 72 can be skipped at
        // the end.
        DATA_1_4 = GribNumbers.int4(raf);
        DATA_5 = GribNumbers.int1(raf);

        // Only five octets have been consumed when this check fails, so the stream is left inside
        // the section.
        if ( DATA_5 != DEF_SESSION )
        {
            ERROR_CODE = -9900;
            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 3 ] SECTION NUMBER ERROR :" + DATA_5.ToString() );
            clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
            return ret;
        }

        DATA_6 = GribNumbers.int1(raf);
        DATA_7_10 = GribNumbers.int4(raf);
        DATA_11 = GribNumbers.int1(raf);
        DATA_12 = GribNumbers.int1(raf);
        // The template number is read unsigned, so a first octet with its high bit set gives e.g.
        // 0x80 0x00 = 32768 instead of being taken as a sign.
        DATA_13_14 = GribNumbers.uint2(raf);
        DATA_15 = GribNumbers.int1(raf);
        DATA_16 = GribNumbers.int1(raf);
        DATA_17_20 = GribNumbers.int4(raf);
        DATA_21 = GribNumbers.int1(raf);
        DATA_22_25 = GribNumbers.int4(raf);
        DATA_26 = GribNumbers.int1(raf);
        DATA_27_30 = GribNumbers.int4(raf);
        
        DATA_31_34 = GribNumbers.int4(raf);
        DATA_35_38 = GribNumbers.int4(raf);
        DATA_39_42 = GribNumbers.int4(raf);
        DATA_43_46 = GribNumbers.int4(raf);

        // 緯度・経度の単位 (基本角が０又は欠損 (0xFFFFFFFF) の場合は 10^-6 度)
        if ( DATA_39_42 == 0 || DATA_39_42 == -2147483647 )
        {
            DATA_RATIO = 0.000001;
        }
        else
        {
            // Example: basic angle 1 and subdivision 1000000 give 0.000001, the same as the
            // default. Both operands are doubles, so a zero subdivision yields an infinite ratio
            // rather than throwing.
            DATA_RATIO = (double)DATA_39_42 / (double)DATA_43_46;
        }

        DATA_47_50 = GribNumbers.int4(raf);
        DATA_51_54 = GribNumbers.int4(raf);
        DATA_55 = GribNumbers.int1(raf);
        DATA_56_59 = GribNumbers.int4(raf);
        DATA_60_63 = GribNumbers.int4(raf);
        DATA_64_67 = GribNumbers.int4(raf);
        DATA_68_71 = GribNumbers.int4(raf);
        // Exactly 72 octets of the section are consumed by here; a declared length of e.g. 80
        // makes the next step skip 8 more, and a length of 72 or less skips nothing.
        DATA_72 = GribNumbers.int1(raf);

        // 節の残り (格子点数を定義するリスト等) を読み飛ばす
        if ( DATA_1_4 > 72 ) SupportClass.Skip(raf, DATA_1_4 - 72);

        // The octet dump is written only after a full successful read, so a failed section logs
        // just its header and error line.
        if ( clsGrib2Control.GRIB2LOG_FLAG ) Output_Section3A_LogFile();
        
        ret = true;
        return ret;
    }

    /// <summary>
    /// Appends one line per field in octet order; single-octet fields show one number and ranges
    /// show start and end, padded only to line the columns up.
    /// </summary>
    public static void Output_Section3A_LogFile()
    {
        // {0,3} right-aligns the end octet in three characters, giving e.g. "   1 --   4: 72".
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "   1 -- {0,3}: {1}" , 4 , DATA_1_4 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "      {0}    : {1}" , 5 , DATA_5 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "      {0}    : {1}" , 6 , DATA_6 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "   {0} -- {1,3}: {2}" , 7 , 10 , DATA_7_10 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 11 , DATA_11 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 12 , DATA_12 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 13 , 14 , DATA_13_14 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 15 , DATA_15 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 16 , DATA_16 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 17 , 20 , DATA_17_20 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 21 , DATA_21 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 22 , 25 , DATA_22_25 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 26 , DATA_26 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 27 , 30 , DATA_27_30 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 31 , 34 , DATA_31_34 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 35 , 38 , DATA_35_38 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 39 , 42 , DATA_39_42 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 43 , 46 , DATA_43_46 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 47 , 50 , DATA_47_50 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 51 , 54 , DATA_51_54 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 55 , DATA_55 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 56 , 59 , DATA_56_59 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 60 , 63 , DATA_60_63 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 64 , 67 , DATA_64_67 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "  {0} --  {1}: {2}" , 68 , 71 , DATA_68_71 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 72 , DATA_72 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

        return;
    }
    }
}
