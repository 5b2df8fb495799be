/*
 * Parses one identification section of a GRIB2 stream into static fields. The header fields are
 * read in the octet order of the table below. Read_Section1 picks a parser by
 * clsGribDataType.SECTION1_CASE, and only "A" is handled. Read_Section1_A checks the section
 * number, reads the header fields and builds a UTC reference time plus a local-time copy. It then
 * optionally writes everything to clsGrib2Control.GRIB2LOG_DATA. The caller must position the
 * stream at the section start and read the static fields afterwards.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using System.IO;
using System.Windows.Forms;

namespace Grib2Tools
{
    /// <summary>
    /// All results live in static fields, so each successful read overwrites the previous one and
    /// only one section can be held at a time.
    /// </summary>
    [ComVisible(false)]
    class Grib2Section1
    {
        /*
        Octet 番号 (節の内容) 値 (注)
        １ ～ ４ 節の長さ ２１
        ５     節番 １
        ６～７ 作成中枢の識別　(面データ・格子点値　　：気象庁　７）
        ８    (使用しない) (格子点資料の利用分野)　(非常に強い降水等のリアルタイムデータ：０）
        ９    資料の種類　（数値予報　面・格子点資料　：２）
        10    (整備中)  (品質管理情報)　((国際的)全て試行品質： ２、(国内)　未定義)　（注12参照）
        11    データの代表性 (0､ 1 又は 255)
        12     作業実行スケジュールの識別 (1～3 又は 255) （注13参照）
        13～14  参照時刻　(年) (作成時刻 西暦年)
        15～20 (参照時刻　(月ー分)　（作成時刻　月－分)
        21    使用しない (生成の過程) （数値予報資料)
                　　　(全球客観解析)　　：０
                　　　(全球初期値)       ：１
                　　　(全球実況値)       ：２
                　　　(メソ客観解析)     ：３
                　　　(メソ初期値)       ：４
                　　　(局地客観解析)     ：５
                　　　(局地初期値)       ：６
                　　　(リアルタイムメソ)   ：１０
                　　　(メソサーチLCA_20150428追加)   ：１６
                　　　(統合再解析　Reanal)     ：２００
                　　　(客観解析再々解析　MAIN-16　)   ：２０１
                　　　(準実時間　MAIN-16　)   ：１９９
                    (エンドユーザ処理資料　Upperdata_20150414)   ：２５１
                　　　(再解析２　Reanal2)     ：３０２　（追加　2016.03.16）
                
        22    その他使用しない (作成ステータス) （２）  
        23    その他使用しない (資料の種類) （１）
        */
        


        public static int DEF_SESSION = 1;
        /// <summary>
        /// Set to -9900 only when the section number check fails; nothing here resets it to 0 after
        /// a successful read.
        /// </summary>
        public static int ERROR_CODE = 0;
        /// <summary>
        /// Until a read succeeds, the two time fields hold the moment the class was loaded, and the
        /// strings hold fixed placeholder text.
        /// </summary>
        public static DateTime DATA_BASE_TIME	 = System.DateTime.Now;
        public static DateTime DATA_JAPAN_TIME	 = System.DateTime.Now;
        public static string   DATA_BASE_TIMESTR = "2017/12/31 00:00:00";
        public static string   DATA_JAPAN_TIMESTR = "2017/12/31 00:00:00";

        /// <summary>
        /// Each field is named after the octet positions it was read from; the logger prints these
        /// numbers as labels.
        /// </summary>
        public static int DATA_1_4;
        public static int DATA_5;
        public static int DATA_6_7;
        public static int DATA_8_9;
        public static int DATA_10;
        public static int DATA_11;
        public static int DATA_12;
        public static int DATA_13_14;
        public static int DATA_15;
        public static int DATA_16;
        public static int DATA_17;
        public static int DATA_18;
        public static int DATA_19;
        public static int DATA_20;
        public static int DATA_21;
    
    
    
    /// <summary>
    /// An unrecognised case only logs and returns false, without reading anything, so the stream
    /// position is left unchanged.
    /// </summary>
    public static Boolean Read_Section1(System.IO.FileStream raf)
    {
        Boolean ret = false;
        
        switch(clsGribDataType.SECTION1_CASE)
        {
            case "A":
                ret = Read_Section1_A(raf);
                break;
            
            default:
                clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 1 ] CASE ERROR :" + clsGribDataType.SECTION1_CASE );
                clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
                break;
        }
        
        return ret;
    }
    
    /// <summary>
    /// Returns true only when the whole section was read; a wrong section number returns false
    /// after the length and number have already been consumed from the stream.
    /// </summary>
    public static Boolean Read_Section1_A(System.IO.FileStream raf)
    {
        Boolean ret = false;
        
        clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 1 ]" );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        
        DATA_1_4 = GribNumbers.int4(raf);
        DATA_5 = GribNumbers.int1(raf);

        // The check compares against DEF_SESSION's current value, which is 1 unless other code
        // changes this public field.
        if ( DATA_5 != DEF_SESSION )
        {
            ERROR_CODE = -9900;
            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 1 ] SECTION NUMBER ERROR :" + DATA_5.ToString() );
            clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
            return ret;
        }

        DATA_6_7 = GribNumbers.int2(raf);
        DATA_8_9 = GribNumbers.int2(raf);
        DATA_10 = GribNumbers.int1(raf);
        DATA_11 = GribNumbers.int1(raf);
        DATA_12 = GribNumbers.int1(raf);
        
        DATA_13_14 = GribNumbers.int2(raf);
        DATA_15 = GribNumbers.int1(raf);
        DATA_16 = GribNumbers.int1(raf);
        DATA_17 = GribNumbers.int1(raf);
        DATA_18 = GribNumbers.int1(raf);
        DATA_19 = GribNumbers.int1(raf);
        
        // The DateTime constructor throws ArgumentOutOfRangeException on impossible values such as
        // month 0 or day 32; the exception escapes this method, and octets after the seconds stay
        // unread.
        DATA_BASE_TIME = new DateTime(DATA_13_14,DATA_15,DATA_16,DATA_17,DATA_18,DATA_19,DateTimeKind.Utc);
        // In a custom format "/" is the culture's date separator, so the text can differ on
        // machines whose culture uses another separator; values 2017,12,31,0,0,0 give "2017/12/31
        // 00:00:00" with an invariant-style culture.
        DATA_BASE_TIMESTR = DATA_BASE_TIME.ToString("yyyy/MM/dd HH:mm:ss");
        // Uses the machine's local zone, not a fixed offset; on a UTC+9 machine 2017/12/31
        // 00:00:00 UTC becomes 2017/12/31 09:00:00.
        DATA_JAPAN_TIME = TimeZoneInfo.ConvertTimeFromUtc( DATA_BASE_TIME , TimeZoneInfo.Local );
        DATA_JAPAN_TIMESTR = DATA_JAPAN_TIME.ToString("yyyy/MM/dd HH:mm:ss");
        
        // The last two fields are read after the time is built and are stored without any
        // validation.
        DATA_20 = GribNumbers.int1(raf);
        DATA_21 = GribNumbers.int1(raf);

        // The "[ SECTION 1 ]" header line was already appended unconditionally; only the per-field
        // lines depend on the flag.
        if ( clsGrib2Control.GRIB2LOG_FLAG ) Output_Section1A_LogFile();
        
        ret = true;
        return ret;
    }

    /// <summary>
    /// Appends one labelled line per field in read order, so it is only meaningful after
    /// Read_Section1_A has filled the fields.
    /// </summary>
    public static void Output_Section1A_LogFile()
    {
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "   1 -- {0,3}: {1}" , 4 , DATA_1_4 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "      {0}    : {1}" , 5 , DATA_5 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "   {0} -- {1,3}: {2}" , 6 , 7 , DATA_6_7 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "   {0} -- {1,3}: {2}" , 8 , 9 , DATA_8_9 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 10 , DATA_10 );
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
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 17 , DATA_17 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 18 , DATA_18 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 19 , DATA_19 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);


        // Rebuilds the same time values from the same fields, so after a normal read nothing
        // changes; called before any read, the year field is 0 and the constructor throws.
        DATA_BASE_TIME = new DateTime(DATA_13_14,DATA_15,DATA_16,DATA_17,DATA_18,DATA_19,DateTimeKind.Utc);
        DATA_BASE_TIMESTR = DATA_BASE_TIME.ToString("yyyy/MM/dd HH:mm:ss");
        DATA_JAPAN_TIME = TimeZoneInfo.ConvertTimeFromUtc( DATA_BASE_TIME , TimeZoneInfo.Local );
        DATA_JAPAN_TIMESTR = DATA_JAPAN_TIME.ToString("yyyy/MM/dd HH:mm:ss");




        
        // The two trailing fields are printed last to match their read order.
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 20 , DATA_20 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
        clsGrib2Control.GRIB2LOG_DATA.AppendFormat( "     {0}    : {1}" , 21 , DATA_21 );
        clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

        return;
    }
    }
}
