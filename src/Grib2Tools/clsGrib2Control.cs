/*
 * Holds the open GRIB2 stream, the read log and the record counter shared by the section readers,
 * and drives those readers over a file. GRIB2_Initialize must run before any section read, since
 * it selects the data type and opens raf. GRIB2_CloseFile releases the stream and nulls the
 * reference. GRIB2_ReadData walks every record, using two flags to decide whether a record starts
 * a new message or repeats only some sections. The two demo checks read just enough of a GRIB2 or
 * CSV file to test whether its time falls on January 1.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Grib2Tools
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public static class clsGrib2Control
    {
        //****************グローバル宣言*************************************//
        public static FileStream raf = null;                            // GRIB2ファイル
        public static StringBuilder GRIB2LOG_DATA = new StringBuilder(); // 読み込みログ
        public static bool GRIB2LOG_FLAG = false;                       // ログ (オクテット内容) 出力フラグ
        public static bool GRIB2CATEGORY_TABLE_FLAG = false;            // カテゴリーテーブル作成フラグ
        public static int SECTION4_COUNTS = 0;                          // セクション４の数 (レコード数)
        //*****************************************************

        //***************************************************************/
        //
        // 機能　　 ： GRIB2ファイルの初期化 (データ種類の選択とファイルオープン)
        // 返り値　 ： BOOL
        //            Return = FALSE    : ＮＧ
        //            Return = TRUE     : ＯＫ
        //
        //***************************************************************/
        public static bool GRIB2_Initialize(string aFileName)
        {
            bool ret = false;

            try
            {
                // Closing first means a second call does not leave the previous file open, and a
                // failure later in this block also ends with raf null.
                GRIB2_CloseFile();

                // ファイル名よりデータの種類 (セクションの読み込み方法) を選択
                clsGribDataType.Select_Grib_DataType(aFileName);

                // Opened read-only with FileShare.Read, so other readers can open the same file at
                // the same time but writers cannot.
                raf = new FileStream(aFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                raf.Seek(0, SeekOrigin.Begin);

                ret = true;
            }
            catch (Exception ex)
            {
                string aErr = ex.Message;
                GRIB2_CloseFile();
                ret = false;
            }

            return ret;
        }

        //***************************************************************/
        //
        // 機能　　 ： GRIB2ファイルのクローズ
        //
        //***************************************************************/
        public static void GRIB2_CloseFile()
        {
            try
            {
                if (raf != null)
                {
                    raf.Close();
                }
            }
            catch (Exception ex)
            {
                string aErr = ex.Message;
            }

            // Nulled even if Close threw, so later null checks treat the stream as gone.
            raf = null;
        }

        //***************************************************************/
        //
        // 機能　　 ： GRIB2ファイルの全レコードのヘッダー読み込み
        //            (第７節のデータは読み飛ばす)
        //            Section1/3/5 の値と SECTION4_COUNTS (レコード数) が残る
        // 返り値　 ： BOOL
        //            Return = FALSE    : ＮＧ
        //            Return = TRUE     : ＯＫ
        //
        //***************************************************************/
        public static bool GRIB2_ReadData(string aInFile, int aSkipCnt, int aInfoFlag, int aX)
        {
            try
            {
                // A fresh log per call, so afterwards the log holds only this file's messages.
                GRIB2LOG_DATA = new StringBuilder();

                if (!GRIB2_Initialize(aInFile)) return false;

                int i = 0;

                // True when the next pass begins a new message and must read sections 0 and 1;
                // cleared right after that read.
                bool section0readed = true;   // 第０節・第１節から
                // True when the next pass must read sections 2 and 3 before section 4; false lets
                // a record go straight to section 4 with the grid values already stored.
                bool section2readed = true;  // 第２節・第３節から

                SECTION4_COUNTS = 0;

                // An empty file never enters the loop and returns true with SECTION4_COUNTS of 0.
                while (raf.Position < raf.Length)
                {
                    if (section0readed && !(Grib2Section0.Read_Section0(raf) && Grib2Section1.Read_Section1(raf))) return false;
                    section0readed = false;

                    if (section2readed && !(Grib2Section2.Read_Section2(raf) && Grib2Section3.Read_Section3(raf))) return false;

                    if (!Grib2Section4.Read_Section4(raf)) return false;
                    SECTION4_COUNTS++;

                    // The false argument goes with the header note that section 7 data is skipped;
                    // the section 1/3/5 values of the last record are what remain after the loop.
                    if (!(Grib2Section5.Read_Section5(raf) && Grib2Section6.Read_Section6(raf) && Grib2Section7.Read_Section7(raf, false))) return false;

                    GRIB2LOG_DATA.AppendFormat("------------ Record count: {0} ------------", i + 1);
                    GRIB2LOG_DATA.Append(Environment.NewLine);

                    // A FileStream may be positioned past its end, so a section length running
                    // past the file shows up here as Position greater than Length.
                    if (raf.Position > raf.Length)
                    {
                        GRIB2LOG_DATA.AppendFormat("------------ ending 7777 missing ----------");
                        GRIB2LOG_DATA.Append(Environment.NewLine);
                        break;
                    }

                    //------------------------------------------------------------------------------------
                    //the 7777 at the end may be missing on some products
                    //------------------------------------------------------------------------------------
                    int s8 = GribNumbers.int4(raf);
                    // Matches the end-of-message marker, so the next pass starts a new message
                    // from section 0.
                    if (s8 == 926365495)
                    {
                        GRIB2LOG_DATA.Append("[ SECTION 8 ]");
                        GRIB2LOG_DATA.Append(Environment.NewLine);
                        GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", 7777);
                        GRIB2LOG_DATA.Append(Environment.NewLine);
                        section0readed = true;
                        section2readed = true;
                    }
                    else
                    {
                        // the section number octet that follows decides
                        // which sections are read on the next loop.
                        int section_num = GribNumbers.int1(raf);
                        // Rewinds over the four length octets and the one number octet just read,
                        // e.g. from position 1005 back to 1000, so the next reader sees the
                        // section from its first octet.
                        raf.Seek((raf.Position - 5), SeekOrigin.Begin);

                        // Number 3 turns the section 2/3 step back on; number 4 turns it off so
                        // the next pass reads another section 4 against the stored grid.
                        if (section_num == 3)
                        {
                            section2readed = true;
                        }
                        else if (section_num == 4)
                        {
                            section2readed = false;
                        }
                        else if (Grib2Section8.Read_Section8(raf))
                        {
                            //read sect 0,1, and 2 on next loop
                            section0readed = true;
                            section2readed = true;
                        }
                        else
                        {
                            GRIB2LOG_DATA.AppendFormat("------------ Read_Section8 error ----------");
                            GRIB2LOG_DATA.Append(Environment.NewLine);
                            // A section number other than 3 or 4 that is not a valid section 8
                            // ends the whole read as a failure.
                            return false;
                        }
                    }

                    i++;
                }

                return true;
            }
            catch (Exception ex)
            {
                string aErr = ex.Message;
                return false;
            }
            finally
            {
                // Runs on every exit, including the early false returns, so this method does not
                // leave the file open.
                GRIB2_CloseFile();
            }
        }

        //***************************************************************/
        //
        // 機能　　 ： 四捨五入 (指定した小数点以下の桁数)
        //
        //***************************************************************/
        public static double To_Half_Adjust(double aValue, int aDigits)
        {
            // Midpoints go away from zero instead of to the even digit: 0.125 to 2 digits gives
            // 0.13 and -2.5 to 0 digits gives -3, where banker's rounding would give 0.12 and -2.
            return Math.Round(aValue, aDigits, MidpointRounding.AwayFromZero);
        }

        //***************************************************************/
        //
        // 機能　　 ： お試し版の日付確認 (GRIB2ファイル)
        //            第０節・第１節を読み込み Grib2Section1.DATA_JAPAN_TIME を設定する
        // 返り値　 ： BOOL
        //            Return = TRUE     : 1月1日のデータ (日本時間)
        //            Return = FALSE    : それ以外
        //
        //***************************************************************/
        public static bool GRIB2_DEMO_CHECK(string aFile)
        {
            bool ret = false;

            try
            {
                // The log is not reset here, so section headers from this check are appended to
                // whatever GRIB2LOG_DATA already holds.
                if (GRIB2_Initialize(aFile))
                {
                    if (Grib2Section0.Read_Section0(raf))
                    {
                        if (Grib2Section1.Read_Section1(raf))
                        {
                            // Only month and day are compared, so January 1 of any year passes.
                            if (Grib2Section1.DATA_JAPAN_TIME.Month == 1 && Grib2Section1.DATA_JAPAN_TIME.Day == 1)
                            {
                                ret = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string aErr = ex.Message;
                ret = false;
            }

            // Placed outside the try because the catch swallows everything; the file is closed
            // whether reading succeeded, failed or threw.
            GRIB2_CloseFile();

            return ret;
        }

        //***************************************************************/
        //
        // 機能　　 ： お試し版の日付確認 (CSVファイル)
        //            １行目の日時 (yyyy/MM/dd HH:mm:ss) を Grib2Section1.DATA_JAPAN_TIME に設定する
        // 返り値　 ： BOOL
        //            Return = TRUE     : 1月1日のデータ (日本時間)
        //            Return = FALSE    : それ以外
        //
        //***************************************************************/
        public static bool CSV_DEMO_CHECK(string aFile)
        {
            bool ret = false;
            string inputStr;
            string[] WordArray;

            try
            {
                using (StreamReader sr = new StreamReader(aFile, System.Text.Encoding.GetEncoding(932)))
                {
                    inputStr = sr.ReadLine(); // header
                    // An empty file makes ReadLine return null, so Split throws and the method
                    // returns false.
                    WordArray = inputStr.Split(',');

                    // '2018/06/03 09:30:00' 部分
                    DateTime aDT = DateTime.Parse(WordArray[0].Trim());
                    // Assigned only after Parse succeeds, so an unparseable first field leaves
                    // DATA_JAPAN_TIME unchanged; Parse follows the current culture.
                    Grib2Section1.DATA_JAPAN_TIME = aDT;
                    // In a custom format "/" is the culture's date separator, so the string
                    // contains slashes only under cultures that use them.
                    Grib2Section1.DATA_JAPAN_TIMESTR = string.Format("{0:yyyy/MM/dd HH:mm:ss}", aDT).Trim();

                    if (aDT.Month == 1 && aDT.Day == 1)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                string aErr = ex.Message;
                ret = false;
            }

            return ret;
        }
    }
}
