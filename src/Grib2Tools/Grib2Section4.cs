/*
 * Reads the fourth section of a GRIB2 message from a FileStream into public static fields and,
 * when logging is on, writes each field into a shared log buffer. Read_Section4 reads the section
 * length and picks a layout letter from the data type number in clsGribDataType and that length.
 * It then rewinds and hands the stream to one of five readers, A to E, and each of them reads the
 * whole header again from the section's first byte. Because all readers share the same static
 * fields, a layout that reads fewer bytes leaves the later fields holding values from an earlier
 * section. Each reader checks the section number, derives the forecast offset and the scaled
 * fixed-surface values, and, when the log flag is set, calls its matching
 * Output_Section4_*_LogFile method. Read_Section4 can still turn a successful read into a failure
 * through the clsParameterCategorys lookup.
 */
using System;
using System.IO;
using System.Linq;

/*
 * 格納された気象要素を定義する。
 */

namespace Grib2Tools
{
    /// <summary>
    /// Every member is static, so the class holds one section's decoded values at a time. Each
    /// reader call overwrites the fields it covers and leaves the rest untouched. Callers reading
    /// DATA_* must therefore do so after the reader for the current message has run and before the
    /// next read starts.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    class Grib2Section4
    {
        /// <summary>
        /// Expected value of byte 5; every reader compares DATA_5 with it and rejects the section
        /// with ERROR_CODE -9900 on a mismatch. It is a mutable static rather than a constant, so
        /// assigning it elsewhere changes that check for all five readers.
        /// </summary>
        public static int DEF_SESSION = 4;

        // 共通ヘッダー
        public static int DATA_1_4;     /// 1-4　節の長さ（バイト数 = ５＋（予報時間の個数×１２））
        public static int DATA_5;       /// 5　　節番号（= ４）
        public static int DATA_6_7;     /// 6-7　テンプレートの直後の座標値の数
        public static int DATA_8_9;     /// 8-9　プロダクト定義テンプレート番号（テンプレート４．ｎにおける　ｎ）

        public static int DATA_10;      /// 10　パラメータの種類（カテゴリー）
        public static int DATA_11;      /// 11　パラメータの種類（物理量）
        public static int DATA_12;      /// 12　作成処理の種類
        public static int DATA_13;      /// 13　背景作成処理の識別
        public static int DATA_14;      /// 14　解析又は予報の作成処理の識別
        public static int DATA_15_16;   /// 15-16　観測資料の参照時刻からの締切時間（時間単位）
        public static int DATA_17;      /// 17　予報対象の時間の単位についての指示符
        public static int DATA_18;      /// 18　臨時格子資料においては分布時間の単位を指示符
        /// <summary>
        /// Raw count in the units named by byte 18; SECTION4_ADDHOUR holds the version multiplied
        /// by DATA_18, and Read_Section4 passes that scaled value, not this one, to the category
        /// lookup.
        /// </summary>
        public static int DATA_19_22;   /// 19-22　予報時間

        public static int DATA_23;      /// 23　第一固定面の種類
        public static int DATA_24;      /// 24　第一固定面の尺度因子
        /// <summary>
        /// Raw signed integer before scaling. The readers also keep the decoded float in
        /// FirstFixedSurfaceValue, and Read_Section4 passes this raw value together with DATA_24 to
        /// the category lookup.
        /// </summary>
        public static int DATA_25_28;   /// 25-28　第一固定面の尺度付きの値
        /// <summary>
        /// Bytes 25-28 times ten to the minus DATA_24; for example, raw 85000 with factor 2 gives
        /// 850.0. All five readers recompute it.
        /// </summary>
        private static float FirstFixedSurfaceValue;/// 25-28　第一固定面の尺度付きの値

        public static int DATA_29;      /// 29　第二固定面の種類
        public static int DATA_30;      /// 30　第二固定面の尺度因子
        public static int DATA_31_34;   /// 31-34　第二固定面の尺度付きの値
        /// <summary>
        /// Bytes 31-34 times ten to the minus DATA_30; for example, raw 1500 with factor 1 gives
        /// 150.0. All five readers recompute it.
        /// </summary>
        private static float SecondFixedSurfaceValue;/// 31-34　第二固定面の範囲尺度付きの値
        /// <summary>
        /// Only readers A, B and D fill the year-to-second fields 35-41. Reader E reads the same
        /// bytes into DATA_35, DATA_36_37, DATA_38, DATA_39 and DATA_40_41 instead.
        /// </summary>
        public static int DATA_35_36;   /// 35-36　年		（世界時を使用）
        public static int DATA_37;      /// 37　月
        public static int DATA_38;      /// 38　日
        public static int DATA_39;      /// 39　時
        public static int DATA_40;      /// 40　分
        public static int DATA_41;      /// 41　秒

        public static int DATA_42;      /// 42　予報の時刻にベースラインを加えるために用いるユニット数
        public static int DATA_43_46;   /// 43-46　基礎とするベースライン時刻と、予報を有効と宣言する時間帯の間、母集団とする時間の長さを与える整数。
        public static int DATA_47;      /// 47　統計処理を実施した最初の自然時刻

        public static int DATA_48;      /// 48　統計処理が実施された期間の終了時刻の年
        public static int DATA_49;      /// 49　統計処理が実施された期間の終了時刻の月
        public static int DATA_50_53;   /// 50-53　統計処理が実施された期間の終了時刻の日
        public static int DATA_54;      /// 54　期間の増分の単位を表す指示符
        public static int DATA_55_58;   /// 55-58　統計量の母集団となる期間の長さ

        /// <summary>
        /// The three eight-byte fields are filled only by readers A and B, which build each one
        /// byte by byte from the stream.
        /// </summary>
        public static int DATA_59_66;   /// 59-66　連続する統計処理される量の時間間隔
        public static int DATA_67_74;   /// 67-74　Product definition template ４．５内の第一固定面によって定義された各固定面において得られた時間平均に使われる統計処理の時間間隔

        public static int DATA_75_82;   /// 75-82　非欠損量の総計

        /// <summary>
        /// Count of the two-byte values that Read_Section4_B reads after byte 85. It sizes
        /// DATA_86_87 and bounds the loop in the B dump.
        /// </summary>
        public static int DATA_83_84;
        /// <summary>
        /// Single byte read right after the count, and only by the B reader; it is stored for the
        /// log.
        /// </summary>
        public static int DATA_85;
        /// <summary>
        /// Values read by Read_Section4_B, two bytes each, starting at byte 86: entry i occupies
        /// bytes 86+2i and 87+2i. The array is replaced by a new one on every B read.
        /// </summary>
        public static int[] DATA_86_87;

        /// <summary>
        /// These three fields are filled only by Read_Section4_E, whose layout after byte 34 puts a
        /// one-byte field at 35, a two-byte field at 36-37 and another two-byte field at 40-41. The
        /// other readers never touch them.
        /// </summary>
        public static int DATA_35;
        public static int DATA_36_37;
        public static int DATA_40_41;

        /// <summary>
        /// Set to -9900 by any reader that finds a wrong section number. Nothing in this class sets
        /// it back to 0, so it keeps that value through later successful reads until other code
        /// resets it.
        /// </summary>
        public static int ERROR_CODE = 0; /// エラーコード

        /// <summary>
        /// 予報時間の格納用変数
        /// 19-22　予報時間
        /// </summary>
        public static int SECTION4_ADDHOUR = 0;

        /// <summary>
        /// 予報時間を選択
        /// </summary>
        public static string[] SELECT_ADDHOUR = null;

        /// <summary>
        /// 気象要素が格納されているインデックス番号
        /// </summary>
        public static string[] SELECT_CNAME = null;

        /// <summary>
        /// データの基準日時
        /// </summary>
        public static DateTime DATA_BASE_TIME = DateTime.Now;
        /// <summary>
        /// Base time converted with TimeZoneInfo.Local, so its offset from DATA_BASE_TIME depends
        /// on the zone of the machine running the code. Like DATA_BASE_TIME, it starts as the clock
        /// time when the class is first used, and only readers A, B and D overwrite it.
        /// </summary>
        public static DateTime DATA_JAPAN_TIME = DateTime.Now;

        /// <summary>
        ///　データの基準日時真の初期化
        /// </summary>
        public static string DATA_BASE_TIMESTR = "2017/12/31 00:00:00";
        /// <summary>
        /// Both text forms use the pattern yyyy/MM/dd HH:mm:ss. These initial strings stay in place
        /// until reader A, B or D runs, and readers C and E leave whatever is already there.
        /// </summary>
        public static string DATA_JAPAN_TIMESTR = "2017/12/31 00:00:00";

        /// <summary>
        /// データの基本セクション4読み込み
        /// </summary>
        private static int parameterCategory = 0;
        /// <summary>
        /// These private copies of bytes 10 to 14 are refreshed by every reader alongside the
        /// public DATA_10 to DATA_14.
        /// </summary>
        private static int parameterNumber = 0;
        private static int typeGenProcess = 0;
        private static int backGenProcess = 0;
        private static int analysisGenProcess = 0;

        /// <summary>
        /// Section4のデータを読み込む
        /// </summary>
        /// <param name="raf"></param>
        /// <returns></returns>
        public static bool Read_Section4(FileStream raf)
        {
            // Stays false unless a reader succeeds, so an unknown layout letter yields false.
            bool ret = false;

            // The length is read here only to choose the layout; the chosen reader reads it again
            // as its first field.
            DATA_1_4 = GribNumbers.int4(raf); /// 1-4　節の長さ（バイト数 = ５＋（予報時間の個数×１２））			

            // Rewinds four bytes, the width of the length field, so the chosen reader starts at
            // the section's first byte with the layout it expects. Without this step, every field
            // would be read four bytes late.
            raf.Seek(raf.Position - 4, SeekOrigin.Begin);

            // Only type numbers 7 and 8 set SECTION4_CASE here. For any other number it keeps
            // whatever value it already holds, whether set by other code or by a previous call.
            if (clsGribDataType.GRIB_DATATYPE_NUMBER == 7)
            {
                // Takes entry 4 of TYPE_CASE08 as the default layout letter; the 08A table
                // replaces it when the length is exactly 34.
                clsGribDataType.SECTION4_CASE = clsGribDataType.TYPE_CASE08[4];
                // A 34-byte section is exactly the span Read_Section4_C consumes (bytes 1 to 34).
                // In that branch both the layout letter and FILE_TYPE_NAME switch to the 08A
                // variants, with the name taken from TYPE_NAME07A for type 7.
                if (DATA_1_4 == 34)
                {
                    // FILE_TYPE_NAME changes only in this 34-byte branch and its twin for type 8;
                    // otherwise it keeps the name set earlier.
                    clsGribDataType.FILE_TYPE_NAME = clsGribDataType.TYPE_NAME07A;
                    clsGribDataType.SECTION4_CASE = clsGribDataType.TYPE_CASE08A[4];
                }
            }
            else if (clsGribDataType.GRIB_DATATYPE_NUMBER == 8)
            {
                // Same choice as for type 7, also starting from TYPE_CASE08; only the file type
                // name differs when the length is 34.
                clsGribDataType.SECTION4_CASE = clsGribDataType.TYPE_CASE08[4];
                if (DATA_1_4 == 34)
                {
                    clsGribDataType.FILE_TYPE_NAME = clsGribDataType.TYPE_NAME08A;
                    clsGribDataType.SECTION4_CASE = clsGribDataType.TYPE_CASE08A[4];
                }
            }

            // The letter is compared case-sensitively against single upper-case letters, so "a" or
            // "A " falls through to the default branch.
            switch (clsGribDataType.SECTION4_CASE)
            {
                // Every reader returns false only when byte 5 differs from DEF_SESSION; otherwise
                // it returns true once its last field is read.
                case "A":
                    ret = Read_Section4_A(raf);
                    break;
                case "B":
                    ret = Read_Section4_B(raf);
                    break;
                case "C":
                    ret = Read_Section4_C(raf);
                    break;
                case "D":
                    ret = Read_Section4_D(raf);
                    break;
                case "E":
                    ret = Read_Section4_E(raf);
                    break;
                default:
                    // Unknown letter: the error is appended to the log buffer even when logging is
                    // off, ret stays false, and the stream stays rewound at the section's first
                    // byte.
                    clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ] CASE ERROR :" + clsGribDataType.SECTION4_CASE);
                    clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
                    break;
            }

            // Runs whether or not the reader succeeded, so after a failed or skipped read it
            // receives fields left from a partial read or from an earlier section.
            if (clsGrib2Control.GRIB2LOG_FLAG == true)
            {
                // Receives the data type number, the scaled forecast offset, the parameter
                // category and number, the first surface type, its scale factor, and the unscaled
                // bytes 25-28.
                int code = clsParameterCategorys.GET_Category_Name(
                    clsGribDataType.GRIB_DATATYPE_NUMBER,
                    Grib2Section4.SECTION4_ADDHOUR,
                    Grib2Section4.DATA_10, 
                    Grib2Section4.DATA_11, 
                    Grib2Section4.DATA_23, 
                    Grib2Section4.DATA_24, 
                    Grib2Section4.DATA_25_28);
                // A negative lookup result turns the whole call into a failure even though the
                // section's bytes were already consumed, so the stream is not rewound for a retry.
                if (code < 0) ret = false;
            }

            // True only when the reader succeeded and, with logging on, the category lookup did
            // not return a negative code.
            return ret;
        }

        /// <summary>
        /// Section4のデータを読み込む A ケース
        /// </summary>
        /// <param name="raf"></param>
        /// <returns>成功は真</returns>
        public static bool Read_Section4_A(FileStream raf)
        {
            // Returned unchanged on the early exit, so a wrong section number gives false.
            bool ret = false;

            // The header line is appended unconditionally; only the field dump further down
            // depends on GRIB2LOG_FLAG.
            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ]");
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // Re-reads the length that Read_Section4 already read. It is stored and logged, but
            // the stream is never moved to the end it describes, so anything past byte 82 is left
            // for the next reader.
            DATA_1_4 = GribNumbers.int4(raf);   /// 1-4　節の長さ（バイト数 = ５＋（予報時間の個数×１２））
            DATA_5 = GribNumbers.int1(raf);     /// 5　　節番号（= ４）

            // On a mismatch the stream is left just past byte 5 and no later field is updated, so
            // DATA_6_7 onward still hold earlier values.
            if (DATA_5 != DEF_SESSION)
            {
                ERROR_CODE = -9900;
                clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ] SECTION NUMBER ERROR :" + DATA_5.ToString());
                clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                return ret;
            }

            DATA_6_7 = GribNumbers.int2(raf);   /// 6-7　"座標値"の都合上ゼロの値、
            DATA_8_9 = GribNumbers.int2(raf);   /// 8-9　プロダクト定義テンプレート番号（テンプレート４．ｎにおける　ｎ）
            // A negative template number is clamped to 0, so the log never shows a negative value
            // here.
            if (DATA_8_9 < 0) DATA_8_9 = 0;

            DATA_10 = GribNumbers.int1(raf);    /// 10　パラメータの種類（カテゴリー）
            parameterCategory = DATA_10;

            DATA_11 = GribNumbers.int1(raf);    /// 11　パラメータの種類（物理量）
            parameterNumber = DATA_11;

            DATA_12 = GribNumbers.int1(raf);     //      12　作成処理の種類
            typeGenProcess = DATA_12;

            DATA_13 = GribNumbers.int1(raf);     //      13　背景作成処理の識別
            backGenProcess = DATA_13;

            DATA_14 = GribNumbers.int1(raf);     //      14　解析又は予報の作成処理の識別
            analysisGenProcess = DATA_14;

            DATA_15_16 = GribNumbers.int2(raf);      // 15-16　観測資料の参照時刻からの締切時間（時間単位）
            DATA_17 = GribNumbers.int1(raf);         //      17　予報対象の時間の単位についての指示符
            DATA_18 = GribNumbers.int1(raf);         //      18　臨時格子資料においては分布時間の単位を指示符
            DATA_19_22 = GribNumbers.int4(raf);      // 19-22　予報時間

            // Forecast offset: 6 units with DATA_18 = 3 gives 18. When DATA_18 is 0, the product
            // would be 0, so the next line keeps the raw value instead, giving 6.
            SECTION4_ADDHOUR = DATA_19_22 * DATA_18;
            if(DATA_18 == 0) SECTION4_ADDHOUR = DATA_19_22;

            DATA_23 = GribNumbers.int1(raf);         // 23　第一固定面の種類
                                                     /// 103：(地下１層)指定した高さ上限  (m)
                                                     /// 106：(地下１層)指定した高さ上限  (m)
                                                     ///   1：地表または水面              (Pa)
            DATA_24 = GribNumbers.int1(raf);         // 24　第一固定面の尺度因子
            // The unscaled value stays in DATA_25_28 for the log and the category lookup; only
            // FirstFixedSurfaceValue carries the scaled result.
            DATA_25_28 = GribNumbers.int4(raf); // 25-28　第一固定面の尺度付き
            int tmpValue25_28 = DATA_25_28;
            // Scaled value = raw × 10^(−factor): raw 85000 with factor 2 gives 850.0, and factor
            // −1 turns raw 5 into 50. A zero factor or zero raw value skips Math.Pow and casts the
            // raw integer straight to float.
            FirstFixedSurfaceValue = (DATA_24 == 0 || tmpValue25_28 == 0) ? (float)tmpValue25_28 : (float)(tmpValue25_28 * Math.Pow(10, -DATA_24));

            DATA_29 = GribNumbers.int1(raf);         // 29　第二固定面の種類
            DATA_30 = GribNumbers.int1(raf);         // 30　第二固定面の尺度因子
            DATA_31_34 = GribNumbers.int4(raf); // 31-34　第二固定面の範囲尺度付きの値

            int tmpValue31_34 = DATA_31_34;
            // Same scaling for the second surface using factor DATA_30; a zero factor or zero raw
            // value again keeps the raw integer.
            SecondFixedSurfaceValue = (DATA_30 == 0 || tmpValue31_34 == 0) ? (float)tmpValue31_34 : (float)(tmpValue31_34 * Math.Pow(10, -DATA_30));

            // Bytes 35-36 form the year, which must lie between 1 and 9999 for the DateTime
            // constructor below to accept it.
            DATA_35_36 = GribNumbers.int2(raf);      // 35-36　年		（世界時を使用）
            DATA_37 = GribNumbers.int1(raf);         // 37　月
            DATA_38 = GribNumbers.int1(raf);         // 38　日
            DATA_39 = GribNumbers.int1(raf);         // 39　時
            DATA_40 = GribNumbers.int1(raf);         // 40　分
            DATA_41 = GribNumbers.int1(raf);         // 41　秒
            // Bytes 35-41 are taken as a UTC instant. An invalid combination, such as month 0 or
            // day 31 in a 30-day month, makes the DateTime constructor throw; that exception
            // reaches the caller rather than becoming a false return.
            DATA_BASE_TIME = new DateTime(DATA_35_36, DATA_37, DATA_38, DATA_39, DATA_40, DATA_41, DateTimeKind.Utc);
            // In a custom format string, "/" and ":" are replaced by the current culture's date
            // and time separators, so under some cultures the text differs from the initial
            // pattern.
            DATA_BASE_TIMESTR = DATA_BASE_TIME.ToString("yyyy/MM/dd HH:mm:ss");
            // Converted into the zone of the machine running the code; on a machine set to UTC+9,
            // 00:00 UTC becomes 09:00 the same day.
            DATA_JAPAN_TIME = TimeZoneInfo.ConvertTimeFromUtc(DATA_BASE_TIME, TimeZoneInfo.Local);
            DATA_JAPAN_TIMESTR = DATA_JAPAN_TIME.ToString("yyyy/MM/dd HH:mm:ss");

            DATA_42 = GribNumbers.int1(raf);         // 42　予報の時刻にベースラインを加えるために用いるユニット数
            DATA_43_46 = GribNumbers.int4(raf);      // 43-46　基礎とするベースライン時刻と、予報を有効と宣言する時間帯の間、母集団とする時間の長さを与える整数。

            DATA_47 = GribNumbers.int1(raf);         // 47　統計処理を実施した最初の自然時刻
            DATA_48 = GribNumbers.int1(raf);         // 48　統計処理が実施された期間の終了時刻の年
            DATA_49 = GribNumbers.int1(raf);         // 49　統計処理が実施された期間の終了時刻の月
            DATA_50_53 = GribNumbers.int4(raf);      // 50-53　統計処理が実施された期間の終了時刻の日
            DATA_54 = GribNumbers.int1(raf);         // 54　期間の増分の単位を表す指示符
            DATA_55_58 = GribNumbers.int4(raf);      // 55-58　統計量の母集団となる期間の長さ

            // Bytes 59-66 are assembled most significant first: each pass shifts the total left by
            // 8 and ORs in the next byte, so bytes 00 00 00 00 00 00 01 2C yield 0x12C = 300.
            DATA_59_66 = 0;                          // 59-66　連続する統計処理される量の時間間隔
            for (int i = 0; i < 8; i++)
                DATA_59_66 = (DATA_59_66 << 8) | raf.ReadByte();

            // Same eight-byte big-endian assembly for bytes 67-74, read directly with
            // FileStream.ReadByte rather than through GribNumbers.
            DATA_67_74 = 0;                          // 67-74　Product definition template ４．５内の第一固定面によって定義された各固定面において得られた時間平均に使われる統計処理の時間間隔
            for (int i = 0; i < 8; i++)
                DATA_67_74 = (DATA_67_74 << 8) | raf.ReadByte();
            
            // Same assembly for bytes 75-82, the last field of this layout; the stream is left
            // right after byte 82.
            DATA_75_82 = 0;                          // 75-82　非欠損量の総計            
            for (int i = 0; i < 8; i++)
                DATA_75_82 = (DATA_75_82 << 8) | raf.ReadByte();

            /// ログファイル出力
            if (clsGrib2Control.GRIB2LOG_FLAG == true) Output_Section4_A_LogFile();

            // Reached only after every field from byte 1 to byte 82 has been read; the category
            // lookup in Read_Section4 can still turn this into false.
            ret = true;

            return ret;
        }

        /// <summary>
        /// Writes one line per field read by Read_Section4_A into the shared log buffer, each
        /// labelled with its byte range, for example "   1 --   4: 82" for an 82-byte section. It
        /// reads only the static fields, so calling it before an A read prints values from an
        /// earlier section or from initialisation.
        /// </summary>
        public static void Output_Section4_A_LogFile()
        {
            // Each field takes two appends: AppendFormat writes the label and value, then
            // Environment.NewLine ends the line, so the log uses the platform's line ending.
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4); /// 1-4　節の長さ（バイト数 = ５＋（予報時間の個数×１２））
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5); /// 5　　節番号（= ４）
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   6 --   7: {0}", DATA_6_7); /// 6-7　"座標値"の都合上ゼロの値、
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   8 --   9: {0}", DATA_8_9); /// 8-9　プロダクト定義テンプレート番号（テンプレート４．ｎにおける　ｎ）
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     10    : {0}", DATA_10);/// 10　パラメータの種類（カテゴリー）
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     11    : {0}", DATA_11);/// 11　パラメータの種類（物理量）
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     12    : {0}", DATA_12); //      12　作成処理の種類
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     13    : {0}", DATA_13); //      13　背景作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     14    : {0}", DATA_14); //      14　解析又は予報の作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 15 --  16: {0}", DATA_15_16); // 15-16　観測資料の参照時刻からの締切時間（時間単位）
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     17    : {0}", DATA_17); //      17　予報対象の時間の単位についての指示符
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     18    : {0}", DATA_18); //      18　臨時格子資料においては分布時間の単位を指示符
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 19 --  22: {0}", DATA_19_22); // 19-22　予報時間
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     23    : {0}", DATA_23);         /// 23　第一固定面の種類
                                                                                             /// 103：(地下１層)指定した高さ上限  (m)
                                                                                             /// 106：(地下１層)指定した高さ上限  (m)
                                                                                             ///   1：地表または水面              (Pa)
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     24    : {0}", DATA_24); // 24　第一固定面の尺度因子
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // The raw scaled integer is logged, not FirstFixedSurfaceValue, so raw 85000 with
            // factor 2 appears as 85000.
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 25 --  28: {0}", DATA_25_28); // 25-28　第一固定面の尺度付き
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     29    : {0}", DATA_29); // 29　第二固定面の種類
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     30    : {0}", DATA_30); // 30　第二固定面の尺度因子
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // Likewise the raw second-surface integer is logged rather than
            // SecondFixedSurfaceValue.
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 31 --  34: {0}", DATA_31_34); // 31-34　第二固定面の尺度付きの値
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // The date parts are logged as read from the stream, before any UTC-to-local
            // conversion; neither DATA_BASE_TIMESTR nor DATA_JAPAN_TIMESTR is printed.
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 35 --  36: {0}", DATA_35_36); // 35-36　年		（世界時を使用）
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     37    : {0}", DATA_37);         // 37　月
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     38    : {0}", DATA_38);         // 38　日
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     39    : {0}", DATA_39);         // 39　時
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     40    : {0}", DATA_40);         // 40　分
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     41    : {0}", DATA_41);         // 41　秒
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     42    : {0}", DATA_42); // 42　予報の時刻にベースラインを加えるために用いるユニット数
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 43 --  46: {0}", DATA_43_46); // 43-46　基礎とするベースライン時刻と、予報を有効と宣言する時間帯の間、母集団とする時間の長さを与える整数。
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     47    : {0}", DATA_47); // 47　統計処理を実施した最初の自然時刻
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     48    : {0}", DATA_48);         // 48　統計処理が実施された期間の終了時刻の年
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     49    : {0}", DATA_49);         // 49　統計処理が実施された期間の終了時刻の月
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 50 --  53: {0}", DATA_50_53);      // 50-53　統計処理が実施された期間の終了時刻の日
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     54    : {0}", DATA_54); // 54　期間の増分の単位を表す指示符
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 55 --  58: {0}", DATA_55_58); // 55-58　統計量の母集団となる期間の長さ
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // 59-66　連続する統計処理される量の時間間隔
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 59 --  66: {0}", DATA_59_66);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // 67-74　Product definition template ４．５内の第一固定面によって定義された各固定面において得られた時間平均に使われる統計処理の時間間隔
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 67 --  74: {0}", DATA_67_74);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // 75-82　非欠損量の総計
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 75 --  82: {0}", DATA_75_82);
            // No blank line follows the last field, so whatever is appended next starts directly
            // on the following line.
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
        }

        /// <summary>
        /// Section4のデータを読み込む B ケース
        /// </summary>
        /// <param name="raf"></param>
        /// <returns></returns>
        public static bool Read_Section4_B(FileStream raf)
        {
            // Returned unchanged on the early exit, so a wrong section number gives false here
            // too.
            bool ret = false;

            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ]");
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // Bytes 1 to 82 follow exactly the A layout; B then adds a counted list after them.
            DATA_1_4 = GribNumbers.int4(raf);   /// 1-4　節の長さ（バイト数 = ５＋（予報時間の個数×１２））
            DATA_5 = GribNumbers.int1(raf);     /// 5　　節番号（= ４）

            if (DATA_5 != DEF_SESSION)
            {
                ERROR_CODE = -9900;
                clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ] SECTION NUMBER ERROR :" + DATA_5.ToString());
                clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                return ret;
            }

            DATA_6_7 = GribNumbers.int2(raf);
            DATA_8_9 = GribNumbers.int2(raf);
            if (DATA_8_9 < 0) DATA_8_9 = 0;

            DATA_10 = GribNumbers.int1(raf);
            parameterCategory = DATA_10;

            DATA_11 = GribNumbers.int1(raf);
            parameterNumber = DATA_11;

            DATA_12 = GribNumbers.int1(raf);    //      12　作成処理の種類
            typeGenProcess = DATA_12;

            DATA_13 = GribNumbers.int1(raf);    //      13　背景作成処理の識別
            backGenProcess = DATA_13;

            DATA_14 = GribNumbers.int1(raf);    //      14　解析又は予報の作成処理の識別
            analysisGenProcess = DATA_14;

            DATA_15_16 = GribNumbers.int2(raf); // 15-16　観測資料の参照時刻からの締切時間（時間単位）
            DATA_17 = GribNumbers.int1(raf); //      17　予報対象の時間の単位についての指示符
            DATA_18 = GribNumbers.int1(raf); //      18　臨時格子資料においては分布時間の単位を指示符

            DATA_19_22 = GribNumbers.int4(raf); // 19-22　予報時間

            // Same offset rule as reader A: DATA_19_22 times DATA_18, or DATA_19_22 alone when
            // DATA_18 is 0.
            SECTION4_ADDHOUR = DATA_19_22 * DATA_18;
            if (DATA_18 == 0) SECTION4_ADDHOUR = DATA_19_22;

            DATA_23 = GribNumbers.int1(raf); //      23　第一固定面の種類
            DATA_24 = GribNumbers.int1(raf); //      24　第一固定面の尺度因子
            DATA_25_28 = GribNumbers.int4(raf); // 25-28　第一固定面の尺度付き
            int tmpValue25_28 = DATA_25_28;
            // Same scaling as reader A: raw × 10^(−DATA_24), skipped when either value is zero.
            FirstFixedSurfaceValue = (DATA_24 == 0 || tmpValue25_28 == 0) ? (float)tmpValue25_28 : (float)(tmpValue25_28 * Math.Pow(10, -DATA_24));
            DATA_29 = GribNumbers.int1(raf); //      29　第二固定面の種類
            DATA_30 = GribNumbers.int1(raf); //      30　第二固定面の尺度因子
            DATA_31_34 = GribNumbers.int4(raf); // 31-34　第二固定面の範囲尺度付きの値
            int tmpValue31_34 = DATA_31_34;
            SecondFixedSurfaceValue = (DATA_30 == 0 || tmpValue31_34 == 0) ? (float)tmpValue31_34 : (float)(tmpValue31_34 * Math.Pow(10, -DATA_30));
            DATA_35_36 = GribNumbers.int2(raf); // 35-36　年		（世界時を使用）
            DATA_37 = GribNumbers.int1(raf); //      37　月
            DATA_38 = GribNumbers.int1(raf); //      38　日
            DATA_39 = GribNumbers.int1(raf); //      39　時
            DATA_40 = GribNumbers.int1(raf); //      40　分
            DATA_41 = GribNumbers.int1(raf); //      41　秒

            // Built and converted exactly as in reader A, and it throws the same way on an invalid
            // date.
            DATA_BASE_TIME = new DateTime(DATA_35_36, DATA_37, DATA_38, DATA_39, DATA_40, DATA_41, DateTimeKind.Utc);
            DATA_BASE_TIMESTR = DATA_BASE_TIME.ToString("yyyy/MM/dd HH:mm:ss");
            DATA_JAPAN_TIME = TimeZoneInfo.ConvertTimeFromUtc(DATA_BASE_TIME, TimeZoneInfo.Local);
            DATA_JAPAN_TIMESTR = DATA_JAPAN_TIME.ToString("yyyy/MM/dd HH:mm:ss");

            DATA_42 = GribNumbers.int1(raf); //      42　予報の時刻にベースラインを加えるために用いるユニット数
            DATA_43_46 = GribNumbers.int4(raf); // 43-46　基礎とするベースライン時刻と、予報を有効と宣言する時間帯の間、母集団とする時間の長さを与える整数。

            DATA_47 = GribNumbers.int1(raf);         // 47　統計処理を実施した最初の自然時刻
            DATA_48 = GribNumbers.int1(raf);         // 48　統計処理が実施された期間の終了時刻の年
            DATA_49 = GribNumbers.int1(raf);         // 49　統計処理が実施された期間の終了時刻の月
            DATA_50_53 = GribNumbers.int4(raf);      // 50-53　統計処理が実施された期間の終了時刻の日
            DATA_54 = GribNumbers.int1(raf);         // 54　期間の増分の単位を表す指示符
            DATA_55_58 = GribNumbers.int4(raf);      // 55-58　統計量の母集団となる期間の長さ

            DATA_59_66 = 0;                          // 59-66　連続する統計処理される量の時間間隔
            for (int i = 0; i < 8; i++)
                DATA_59_66 = (DATA_59_66 << 8) | raf.ReadByte();

            DATA_67_74 = 0;                          // 67-74　Product definition template ４．５内の第一固定面によって定義された各固定面において得られた時間平均に使われる統計処理の時間間隔
            for (int i = 0; i < 8; i++)
                DATA_67_74 = (DATA_67_74 << 8) | raf.ReadByte();
            
            DATA_75_82 = 0;                          // 75-82　非欠損量の総計
            for (int i = 0; i < 8; i++)
                DATA_75_82 = (DATA_75_82 << 8) | raf.ReadByte();

            // Two-byte count of the list that follows byte 85. With a count of 0 the array is
            // empty, no more bytes are read, and the section ends at byte 85.
            DATA_83_84 = GribNumbers.int2(raf);
            // Read between the count and the list to keep the stream aligned; it is stored only
            // for the log.
            DATA_85 = GribNumbers.int1(raf);

            /// 分位点
            DATA_86_87 = new int[DATA_83_84];
            // Each entry takes two bytes, so the stream ends after byte 85 + 2 × count; for a
            // count of 3 that is byte 91.
            for (int i = 0; i < DATA_83_84; i++)
            {
                // The array was just allocated, so each element starts at 0 and += leaves exactly
                // the value read.
                DATA_86_87[i] += GribNumbers.int2(raf);
            }

            /// ログファイル出力
            if (clsGrib2Control.GRIB2LOG_FLAG == true) Output_Section4_B_LogFile();

            // As in reader A, this success can still be overridden by the category lookup in
            // Read_Section4.
            ret = true;

            return ret;
        }

        /// <summary>
        /// Prints the same fields and labels as the A dump, then the count, byte 85 and one line
        /// per list entry. It indexes DATA_86_87 up to DATA_83_84, so the array and the count must
        /// come from the same B read.
        /// </summary>
        public static void Output_Section4_B_LogFile()
        {
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   6 --   7: {0}", DATA_6_7);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   8 --   9: {0}", DATA_8_9);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     10    : {0}", DATA_10);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     11    : {0}", DATA_11);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     12    : {0}", DATA_12);  //      12　作成処理の種類
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     13    : {0}", DATA_13); //      13　背景作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     14    : {0}", DATA_14);  //      14　解析又は予報の作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 15 --  16: {0}", DATA_15_16);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     17    : {0}", DATA_17);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     18    : {0}", DATA_18);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 19 --  22: {0}", DATA_19_22);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     23    : {0}", DATA_23);         /// 23　第一固定面の種類
            /// 103：(地下１層)指定した高さ上限  (m)
            /// 106：(地下１層)指定した高さ上限  (m)
            ///   1：地表または水面              (Pa)
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     24    : {0}", DATA_24); // 24　第一固定面の尺度因子
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 25 --  28: {0}", DATA_25_28); // 25-28　第一固定面の尺度付き
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     29    : {0}", DATA_29); // 29　第二固定面の種類
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     30    : {0}", DATA_30); // 30　第二固定面の尺度因子
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 31 --  34: {0}", DATA_31_34); // 31-34　第二固定面の尺度付きの値
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 35 --  36: {0}", DATA_35_36); // 35-36　年		（世界時を使用）
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     37    : {0}", DATA_37);         // 37　月
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     38    : {0}", DATA_38);         // 38　日
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     39    : {0}", DATA_39);         // 39　時
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     40    : {0}", DATA_40);         // 40　分
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     41    : {0}", DATA_41);         // 41　秒
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     42    : {0}", DATA_42); // 42　予報の時刻にベースラインを加えるために用いるユニット数
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 43 --  46: {0}", DATA_43_46); // 43-46　基礎とするベースライン時刻と、予報を有効と宣言する時間帯の間、母集団とする時間の長さを与える整数。
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     47    : {0}", DATA_47); // 47　統計処理を実施した最初の自然時刻
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     48    : {0}", DATA_48);         // 48　統計処理が実施された期間の終了時刻の年
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     49    : {0}", DATA_49);         // 49　統計処理が実施された期間の終了時刻の月
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 50 --  53: {0}", DATA_50_53);      // 50-53　統計処理が実施された期間の終了時刻の日
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     54    : {0}", DATA_54); // 54　期間の増分の単位を表す指示符
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 55 --  58: {0}", DATA_55_58); // 55-58　統計量の母集団となる期間の長さ
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // 59-66　連続する統計処理される量の時間間隔
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 59 --  66: {0}", DATA_59_66);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // 67-74　Product definition template ４．５内の第一固定面によって定義された各固定面において得られた時間平均に使われる統計処理の時間間隔
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 67 --  74: {0}", DATA_67_74);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // 75-82　非欠損量の総計
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 75 --  82: {0}", DATA_75_82);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // The count line comes before the list entries, so the log shows how many entry lines
            // follow.
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 83 --  84: {0}", DATA_83_84);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     85    : {0}", DATA_85);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            /// 分位点
            for (int i = 0; i < DATA_83_84; i++)
            {
                // Labels are computed from the index: i = 0 prints "86 --  87" and i = 2 prints
                // "90 --  91".
                clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" {0} --  {1}: {2}", 86 + 2 * i, 87 + 2 * i, DATA_86_87[i]);
                clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
            }
        }

        /// <summary>
        /// Section4のデータを読み込む　C Case
        /// </summary>
        /// <param name="raf"></param>
        /// <returns></returns>
        public static bool Read_Section4_C(FileStream raf)
        {
            // Returned unchanged on the early exit when byte 5 is not DEF_SESSION.
            bool ret = false;

            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ]");
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // Layout C covers only bytes 1 to 34, the common header up to the second fixed
            // surface, which matches the 34-byte length that Read_Section4 checks for.
            DATA_1_4 = GribNumbers.int4(raf); // 1-4　節の長さ（バイト数 = ５＋（予報時間の個数×１２））		
            DATA_5 = GribNumbers.int1(raf); //    5　　節番号（= ４）

            if (DATA_5 != DEF_SESSION)
            {
                ERROR_CODE = -9900;
                clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ] SECTION NUMBER ERROR :" + DATA_5.ToString());
                clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                return ret;
            }

            DATA_6_7 = GribNumbers.int2(raf);// 6-7　"座標値"の都合上ゼロの値、
            DATA_8_9 = GribNumbers.int2(raf); // 8-9　プロダクト定義テンプレート番号（テンプレート４．ｎにおける　ｎ）					    
            // Negative template numbers are clamped to 0, as in the other readers.
            if (DATA_8_9 < 0) DATA_8_9 = 0;

            DATA_10 = GribNumbers.int1(raf); // 10　パラメータの種類（カテゴリー）

            parameterCategory = DATA_10;

            DATA_11 = GribNumbers.int1(raf); // 11　パラメータの種類（物理量）

            parameterNumber = DATA_11;

            DATA_12 = GribNumbers.int1(raf);         //      12　作成処理の種類
            typeGenProcess = DATA_12;

            DATA_13 = GribNumbers.int1(raf);         //      13　背景作成処理の識別
            backGenProcess = DATA_13;

            DATA_14 = GribNumbers.int1(raf);         //      14　解析又は予報の作成処理の識別
            analysisGenProcess = DATA_14;

            DATA_15_16 = GribNumbers.int2(raf); // 15-16　観測資料の参照時刻からの締切時間（時間単位）
            DATA_17 = GribNumbers.int1(raf); //      17　予報対象の時間の単位についての指示符
            DATA_18 = GribNumbers.int1(raf); //      18　臨時格子資料においては分布時間の単位を指示符
            DATA_19_22 = GribNumbers.int4(raf); // 19-22　予報時間

            // Same offset rule as reader A: 6 units with DATA_18 = 3 gives 18, and DATA_18 = 0
            // keeps 6.
            SECTION4_ADDHOUR = DATA_19_22 * DATA_18;
            if (DATA_18 == 0) SECTION4_ADDHOUR = DATA_19_22;

            DATA_23 = GribNumbers.int1(raf); //      23　第一固定面の種類
            DATA_24 = GribNumbers.int1(raf); //      24　第一固定面の尺度因子
            DATA_25_28 = GribNumbers.int4(raf); // 25-28　第一固定面の尺度付き
            int tmpValue25_28 = DATA_25_28;
            // Same surface scaling as reader A; both surfaces are decoded even though no later
            // field is read.
            FirstFixedSurfaceValue = (DATA_24 == 0 || tmpValue25_28 == 0) ? (float)tmpValue25_28 : (float)(tmpValue25_28 * Math.Pow(10, -DATA_24));
            DATA_29 = GribNumbers.int1(raf); //      29　第二固定面の種類
            DATA_30 = GribNumbers.int1(raf); //      30　第二固定面の尺度因子
            DATA_31_34 = GribNumbers.int4(raf); // 31-34　第二固定面の範囲尺度付きの値
            int tmpValue31_34 = DATA_31_34;
            SecondFixedSurfaceValue = (DATA_30 == 0 || tmpValue31_34 == 0) ? (float)tmpValue31_34 : (float)(tmpValue31_34 * Math.Pow(10, -DATA_30));

            /// ログファイル出力
            if (clsGrib2Control.GRIB2LOG_FLAG == true) Output_Section4_C_LogFile();

            // Success after exactly 34 bytes. No date or statistical fields are read, so
            // DATA_BASE_TIME, DATA_35_36 onward and the list fields keep whatever an earlier
            // reader stored.
            ret = true;

            return ret;
        }

        /// <summary>
        /// Prints only fields 1 to 34, matching what Read_Section4_C filled; later fields are not
        /// printed even though they may hold values from earlier sections.
        /// </summary>
        public static void Output_Section4_C_LogFile()
        {
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   6 --   7: {0}", DATA_6_7);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   8 --   9: {0}", DATA_8_9);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     10    : {0}", DATA_10);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     11    : {0}", DATA_11);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     12    : {0}", DATA_12); // 12　作成処理の種類
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     13    : {0}", DATA_13); // 13　背景作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     14    : {0}", DATA_14); // 14　解析又は予報の作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 15 --  16: {0}", DATA_15_16);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     17    : {0}", DATA_17);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     18    : {0}", DATA_18);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 19 --  22: {0}", DATA_19_22);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     23    : {0}", DATA_23);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     24    : {0}", DATA_24);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 25 --  28: {0}", DATA_25_28);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     29    : {0}", DATA_29);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     30    : {0}", DATA_30);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 31 --  34: {0}", DATA_31_34);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
        }

        /// <summary>
        /// Section4のデータを読み込む D ケース
        /// </summary>
        /// <param name="raf"></param>
        /// <returns>成功は真</returns>
        public static bool Read_Section4_D(FileStream raf)
        {
            bool ret = false;

            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ]");
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // Layout D reads the same bytes 1 to 58 as reader A but stops before the eight-byte
            // fields at 59-82.
            DATA_1_4 = GribNumbers.int4(raf); // 1-4　節の長さ（バイト数 = ５＋（予報時間の個数×１２））			
            DATA_5 = GribNumbers.int1(raf); //    5　　節番号（= ４）

            // On a mismatch the stream is left just past byte 5 and nothing after it is updated.
            if (DATA_5 != DEF_SESSION)
            {
                ERROR_CODE = -9900;
                clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ] SECTION NUMBER ERROR :" + DATA_5.ToString());
                clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                return ret;
            }

            DATA_6_7 = GribNumbers.int2(raf); // 6-7　"座標値"の都合上ゼロの値、
            DATA_8_9 = GribNumbers.int2(raf); // 8-9　プロダクト定義テンプレート番号（テンプレート４．ｎにおける　ｎ）
            if (DATA_8_9 < 0) DATA_8_9 = 0;

            DATA_10 = GribNumbers.int1(raf); // 10　パラメータの種類（カテゴリー）

            parameterCategory = DATA_10;

            DATA_11 = GribNumbers.int1(raf); // 11　パラメータの種類（物理量）

            parameterNumber = DATA_11;

            DATA_12 = GribNumbers.int1(raf);         //      12　作成処理の種類
            typeGenProcess = DATA_12;

            DATA_13 = GribNumbers.int1(raf);         //      13　背景作成処理の識別
            backGenProcess = DATA_13;

            DATA_14 = GribNumbers.int1(raf);         //      14　解析又は予報の作成処理の識別
            analysisGenProcess = DATA_14;

            DATA_15_16 = GribNumbers.int2(raf); // 15-16　観測資料の参照時刻からの締切時間（時間単位）
            DATA_17 = GribNumbers.int1(raf); //      17　予報対象の時間の単位についての指示符
            DATA_18 = GribNumbers.int1(raf); //      18　臨時格子資料においては分布時間の単位を指示符

            DATA_19_22 = GribNumbers.int4(raf); // 19-22　予報時間

            SECTION4_ADDHOUR = DATA_19_22 * DATA_18;
            // When DATA_18 is 0, the product above would be 0, so the raw forecast value is kept.
            if (DATA_18 == 0) SECTION4_ADDHOUR = DATA_19_22;

            DATA_23 = GribNumbers.int1(raf); //      23　第一固定面の種類
            DATA_24 = GribNumbers.int1(raf); //      24　第一固定面の尺度因子
            DATA_25_28 = GribNumbers.int4(raf); // 25-28　第一固定面の尺度付き
            int tmpValue25_28 = DATA_25_28;
            FirstFixedSurfaceValue = (DATA_24 == 0 || tmpValue25_28 == 0) ? (float)tmpValue25_28 : (float)(tmpValue25_28 * Math.Pow(10, -DATA_24));
            DATA_29 = GribNumbers.int1(raf); //      29　第二固定面の種類
            DATA_30 = GribNumbers.int1(raf); //      30　第二固定面の尺度因子
            DATA_31_34 = GribNumbers.int4(raf); // 31-34　第二固定面の範囲尺度付きの値
            int tmpValue31_34 = DATA_31_34;
            SecondFixedSurfaceValue = (DATA_30 == 0 || tmpValue31_34 == 0) ? (float)tmpValue31_34 : (float)(tmpValue31_34 * Math.Pow(10, -DATA_30));
            DATA_35_36 = GribNumbers.int2(raf); // 35-36　年		（世界時を使用）
            DATA_37 = GribNumbers.int1(raf); //      37　月
            DATA_38 = GribNumbers.int1(raf); //      38　日
            DATA_39 = GribNumbers.int1(raf); //      39　時
            DATA_40 = GribNumbers.int1(raf); //      40　分
            DATA_41 = GribNumbers.int1(raf); //      41　秒

            // Base time is built as UTC and converted to the local zone exactly as in reader A,
            // with the same exception on an invalid date.
            DATA_BASE_TIME = new DateTime(DATA_35_36, DATA_37, DATA_38, DATA_39, DATA_40, DATA_41, DateTimeKind.Utc);
            DATA_BASE_TIMESTR = DATA_BASE_TIME.ToString("yyyy/MM/dd HH:mm:ss");
            DATA_JAPAN_TIME = TimeZoneInfo.ConvertTimeFromUtc(DATA_BASE_TIME, TimeZoneInfo.Local);
            DATA_JAPAN_TIMESTR = DATA_JAPAN_TIME.ToString("yyyy/MM/dd HH:mm:ss");

            DATA_42 = GribNumbers.int1(raf); //      42　予報の時刻にベースラインを加えるために用いるユニット数
            DATA_43_46 = GribNumbers.int4(raf); // 43-46　基礎とするベースライン時刻と、予報を有効と宣言する時間帯の間、母集団とする時間の長さを与える整数。

            DATA_47 = GribNumbers.int1(raf); //      47　統計処理を実施した最初の自然時刻
            DATA_48 = GribNumbers.int1(raf); //      48　統計処理が実施された期間の終了時刻の年
            DATA_49 = GribNumbers.int1(raf); //      49　統計処理が実施された期間の終了時刻の月
            DATA_50_53 = GribNumbers.int4(raf); // 50-53　統計処理が実施された期間の終了時刻の日
            DATA_54 = GribNumbers.int1(raf); //      54　期間の増分の単位を表す指示符
            // Last field of this layout: the stream is left right after byte 58, and DATA_59_66
            // through DATA_75_82 keep earlier values.
            DATA_55_58 = GribNumbers.int4(raf); // 55-58　統計量の母集団となる期間の長さ

            /// ログファイル出力
            if (clsGrib2Control.GRIB2LOG_FLAG == true) Output_Section4_D_LogFile();

            // True after 58 bytes; the category lookup in Read_Section4 may still override it.
            ret = true;

            return ret;
        }

        /// <summary>
        /// Prints fields 1 to 58 in the same format as the A dump, leaving out the three eight-byte
        /// fields this layout does not read.
        /// </summary>
        public static void Output_Section4_D_LogFile()
        {
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   6 --   7: {0}", DATA_6_7);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   8 --   9: {0}", DATA_8_9);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     10    : {0}", DATA_10);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     11    : {0}", DATA_11);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     12    : {0}", DATA_12); // 12　作成処理の種類
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     13    : {0}", DATA_13); // 13　背景作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     14    : {0}", DATA_14); // 14　解析又は予報の作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 15 --  16: {0}", DATA_15_16);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     17    : {0}", DATA_17);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     18    : {0}", DATA_18);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 19 --  22: {0}", DATA_19_22);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     23    : {0}", DATA_23);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     24    : {0}", DATA_24);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 25 --  28: {0}", DATA_25_28);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     29    : {0}", DATA_29);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     30    : {0}", DATA_30);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 31 --  34: {0}", DATA_31_34);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 35 --  36: {0}", DATA_35_36);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     37    : {0}", DATA_37);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     38    : {0}", DATA_38);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     39    : {0}", DATA_39);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     40    : {0}", DATA_40);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     41    : {0}", DATA_41);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     42    : {0}", DATA_42); // 42　予報の時刻にベースラインを加えるために用いるユニット数
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 43 --  46: {0}", DATA_43_46); // 43-46　基礎とするベースライン時刻と、予報を有効と宣言する時間帯の間、母集団とする時間の長さを与える整数。
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     47    : {0}", DATA_47); // 47　統計処理を実施した最初の自然時刻
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     48    : {0}", DATA_48);         // 48　統計処理が実施された期間の終了時刻の年
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     49    : {0}", DATA_49);         // 49　統計処理が実施された期間の終了時刻の月
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 50 --  53: {0}", DATA_50_53);      // 50-53　統計処理が実施された期間の終了時刻の日
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     54    : {0}", DATA_54); // 54　期間の増分の単位を表す指示符
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 55 --  58: {0}", DATA_55_58); // 55-58　統計量の母集団となる期間の長さ
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
        }

        /// <summary>
        /// GRIB2 Read_Section4_E ケース
        /// </summary>
        /// <param name="raf"></param>
        public static bool Read_Section4_E(FileStream raf)
        {
            // Returned unchanged on the early exit when byte 5 is not DEF_SESSION.
            bool ret = false;

            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ]");
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // Layout E shares bytes 1 to 34 with the other readers but reads bytes 35 to 42 with
            // its own widths and into its own fields.
            DATA_1_4 = GribNumbers.int4(raf);       // 1-4　節の長さ（バイト数 = ５＋（予報時間の個数×１２））
            DATA_5 = GribNumbers.int1(raf);         // 5　　節番号（= ４）

            if (DATA_5 != DEF_SESSION)
            {
                ERROR_CODE = -9900;
                clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 4 ] SECTION NUMBER ERROR :" + DATA_5.ToString());
                clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                return ret;
            }

            // Bytes 6-7, 8-9 and 15-16 go through GribNumbers.uint2 here instead of int2; this is
            // the only reader that does so.
            DATA_6_7 = GribNumbers.uint2(raf);      // 6-7　直前の座標値のゼロの値			
            DATA_8_9 = GribNumbers.uint2(raf);      // 8-9　プロダクト定義テンプレート番号（テンプレート４．ｎにおける　ｎ）					    
            if (DATA_8_9 < 0) DATA_8_9 = 0;

            DATA_10 = GribNumbers.int1(raf);        // 10　パラメータの種類（カテゴリー）

            parameterCategory = DATA_10;

            DATA_11 = GribNumbers.int1(raf);        // 11　パラメータの種類（物理量）

            parameterNumber = DATA_11;

            DATA_12 = GribNumbers.int1(raf);         //      12　作成処理の種類
            typeGenProcess = DATA_12;

            DATA_13 = GribNumbers.int1(raf);         //      13　背景作成処理の識別
            backGenProcess = DATA_13;

            DATA_14 = GribNumbers.int1(raf);         //      14　解析又は予報の作成処理の識別
            analysisGenProcess = DATA_14;

            DATA_15_16 = GribNumbers.uint2(raf);      // 15-16　観測資料の参照時刻からの締切時間（時間単位）
            DATA_17 = GribNumbers.int1(raf);         //      17　予報対象の時間の単位についての指示符
            DATA_18 = GribNumbers.int1(raf);         //      18　臨時格子資料においては分布時間の単位を指示符

            DATA_19_22 = GribNumbers.int4(raf);      // 19-22　予報時間

            // Same offset rule as the other readers: DATA_19_22 times DATA_18, or DATA_19_22 alone
            // when DATA_18 is 0.
            SECTION4_ADDHOUR = DATA_19_22 * DATA_18;
            if (DATA_18 == 0) SECTION4_ADDHOUR = DATA_19_22;

            DATA_23 = GribNumbers.int1(raf);         // 23　第一固定面の種類
            DATA_24 = GribNumbers.int1(raf);         // 24　第一固定面の尺度因子
            DATA_25_28 = GribNumbers.int4(raf); // 25-28　第一固定面の尺度付き
            int tmpValue25_28 = DATA_25_28;
            // Same surface scaling as the other readers, skipped when the factor or the raw value
            // is zero.
            FirstFixedSurfaceValue = (DATA_24 == 0 || tmpValue25_28 == 0) ? (float)tmpValue25_28 : (float)(tmpValue25_28 * Math.Pow(10, -DATA_24));
            DATA_29 = GribNumbers.int1(raf);         // 29　第二固定面の種類
            DATA_30 = GribNumbers.int1(raf);         // 30　第二固定面の尺度因子
            DATA_31_34 = GribNumbers.int4(raf); // 31-34　第二固定面の範囲尺度付きの値
            int tmpValue31_34 = DATA_31_34;
            SecondFixedSurfaceValue = (DATA_30 == 0 || tmpValue31_34 == 0) ? (float)tmpValue31_34 : (float)(tmpValue31_34 * Math.Pow(10, -DATA_30));

            // From here the layout departs from readers A, B and D: one byte at 35, two at 36-37,
            // one each at 38 and 39, two at 40-41 and one at 42, eight bytes in all.
            DATA_35 = GribNumbers.int1(raf);
            
            DATA_36_37 = GribNumbers.int2(raf);

            // DATA_38, DATA_39 and DATA_42 are the same fields that readers A, B and D fill from
            // their own layout. After an E read they hold this layout's bytes, while
            // DATA_BASE_TIME still holds the previous reader's time.
            DATA_38 = GribNumbers.int1(raf);
            DATA_39 = GribNumbers.int1(raf);

            DATA_40_41 = GribNumbers.int2(raf);

            DATA_42 = GribNumbers.int1(raf);

            if (clsGrib2Control.GRIB2LOG_FLAG == true) Output_Section4_E_LogFile();

            // Returns true after byte 42, leaving the stream there; no base time is built for this
            // layout.
            return ret = true;
        }

        /// <summary>
        /// Prints bytes 1 to 42 with this layout's widths, labelling 35, 36-37 and 40-41 where the
        /// other dumps print a 35-36 pair and single bytes 40 and 41.
        /// </summary>
        public static void Output_Section4_E_LogFile()
        {
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   6 --   7: {0}", DATA_6_7);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   8 --   9: {0}", DATA_8_9);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     10    : {0}", DATA_10);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     11    : {0}", DATA_11);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     12    : {0}", DATA_12); // 12　作成処理の種類
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     13    : {0}", DATA_13); // 13　背景作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     14    : {0}", DATA_14); // 14　解析又は予報の作成処理の識別
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 15 --  16: {0}", DATA_15_16);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     17    : {0}", DATA_17);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     18    : {0}", DATA_18);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 19 --  22: {0}", DATA_19_22);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     23    : {0}", DATA_23);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     24    : {0}", DATA_24);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 25 --  28: {0}", DATA_25_28);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     29    : {0}", DATA_29);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     30    : {0}", DATA_30);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 31 --  34: {0}", DATA_31_34);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // The E-only values come from DATA_35, DATA_36_37 and DATA_40_41, which the other
            // readers never set.
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     35    : {0}", DATA_35);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 36 --  37: {0}", DATA_36_37);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     38    : {0}", DATA_38);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     39    : {0}", DATA_39);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 40 --  41: {0}", DATA_40_41);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

            // Last line of the E dump; unlike the date layouts, no formatted base-time string
            // exists to print for this layout.
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     42    : {0}", DATA_42);
            clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
        }
    }
}
