/*
 * Splits a per-latitude work grid file into one CSV per grid column, each CSV holding date, time
 * and that column's value for every time row. The whole work file is read into memory. Its first
 * two lines supply the names of the output files, and each column from index 2 onward produces one
 * file. In append mode the existing line count of an output file decides how many time rows are
 * skipped, so reruns add only new rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Grib2Tools
{
    public static class clsAmdHspd
    {
        //------------------------------------------------------------------------------------
        //--- 緯度x経度 格子点ごとの時系列CSV出力
        //---   aWorkGridFile : 緯度ごとの作業ファイル（Write_GRIB2_DataTM）
        //---                     1行目 ,,緯度,緯度,...
        //---                     2行目 ,,経度1,経度2,...
        //---                     3行目以降 yyyy/MM/dd,HH:mm:ss,値1,値2,...
        //---   aOutDirectory : 出力先フォルダ  <緯度>_<経度>.CSV  （行 yyyy/MM/dd,HH:mm:ss,値）
        //---   aHeaderFlag   : false:新規作成  true:追記（未出力の行のみ）
        //---   戻り値 0:正常 -1:異常
        //------------------------------------------------------------------------------------
        public static int MAKE_CSVTIMES_FILEs(string aWorkGridFile, string aOutDirectory, string aDateStr, bool aHeaderFlag)
        {
            try
            {
                string[] wLines = File.ReadAllLines(aWorkGridFile, Encoding.Default);
                string[] wIdo = wLines[0].Split(',');
                string[] wKeido = wLines[1].Split(',');

                for (int J_CNT = 2; J_CNT < wKeido.Length; J_CNT++)
                {
                    // E.g. latitude 35.0 and longitude 139.5 in column 2 give
                    // "<dir>\35.0_139.5.CSV".
                    string wOutFileCsv = aOutDirectory.Trim() + '\\' + wIdo[J_CNT].Trim() + '_' + wKeido[J_CNT].Trim() + ".CSV";

                    //出力済みの行数
                    int wDoneCnt = 0;
                    if (aHeaderFlag == true && File.Exists(wOutFileCsv) == true)
                    {
                        // Relies on earlier runs having written one line per time row; 5 existing
                        // lines make writing start at work row 7.
                        wDoneCnt = File.ReadLines(wOutFileCsv, Encoding.Default).Count();
                    }

                    // The second argument is append, so false truncates any existing file.
                    using (StreamWriter wStrmWriter = new StreamWriter(wOutFileCsv, aHeaderFlag, Encoding.Default))
                    {
                        for (int I_CNT = 2 + wDoneCnt; I_CNT < wLines.Length; I_CNT++)
                        {
                            string[] wData = wLines[I_CNT].Split(',');
                            wStrmWriter.WriteLine(wData[0].Trim() + "," + wData[1].Trim() + "," + wData[J_CNT].Trim());
                        }
                        wStrmWriter.Close();
                    }
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // Any failure, including a row with fewer columns than the longitude line, returns
                // -1; files already written stay as they are.
                return -1;
            }
            return 0;
        }
    }
}
