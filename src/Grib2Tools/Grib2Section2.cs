/*
 * Reads GRIB2 section 2 (local use) from the current stream position into static fields and logs
 * to clsGrib2Control.GRIB2LOG_DATA. Read_Section2 dispatches on clsGribDataType.SECTION2_CASE, and
 * only case "A" is handled; any other value is logged and returns false. Read_Section2_A reads the
 * 4-octet length and the 1-octet section number. If the number is not 2, it rewinds those 5 bytes
 * so the next section reader starts at the same place, since section 2 is optional in GRIB2.
 * Otherwise it reads the remaining payload into bytes and can write the header fields to the log.
 */
using System;
using System.IO;

namespace Grib2Tools
{
	
    /// <summary>
    /// All state is static, so values from the last section read remain until the next call
    /// overwrites them, and every caller shares them.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    class Grib2Section2
    {
		//***************************************************************/
		//
		// 機能　　 ： セクション2 (地域使用)
		// 返り値　 ： BOOL
		//            Return = FALSE    : ＮＧ
		//            Return = TRUE     : ＯＫ
		//
		// 引き数　 ：
		//            FILE *raf ： ファイルディスクリプタ
		//
		//***************************************************************/
		
		//****************グローバル宣言*************************************//
		public static int DEF_SESSION = 2;
        
		public static int ERROR_CODE = 0;			//エラーコード
		/// <summary>
		/// Total section length in octets, including the 5 header octets; for example, 21 means 16
		/// payload bytes.
		/// </summary>
		public static int DATA_1_4;				    //節の長さ
		/// <summary>
		/// Compared with DEF_SESSION (2); any other value means the bytes just read belong to a
		/// different section.
		/// </summary>
		public static int DATA_5;					//節番号（＝２）
		/// <summary>
		/// Payload octets 6 to n of the last section 2 read, with length DATA_1_4 - 5.
		/// </summary>
		static byte[] bytes;
		//*****************************************************

		//***************************************************************/
		//
		// 機能　　 ： セクション2 取得
		// 返り値　 ： BOOL
		//            Return = FALSE    : ＮＧ
		//            Return = TRUE     : ＯＫ
		//
		// 引き数　 ：
		//            FILE *raf ： ファイルディスクリプタ
		//
		//***************************************************************/
		public static bool Read_Section2(FileStream raf)
		{		
	        // Stays false for an unrecognised case value, which the caller sees as a failed read.
	        bool Return = false;

            switch (clsGribDataType.SECTION2_CASE)
            {
                case "A":                      
                    Return = Read_Section2_A(raf);
                    break;
                default :

                    clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 2 ] CASE ERROR :" + clsGribDataType.SECTION2_CASE);
                    clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
                    break;
            }
			
			return Return;
		}
        public static bool Read_Section2_A(FileStream raf) {
            
	        bool Return = false;
	
            clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 2 ]");
            clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
            // When SECTION2_DATA is empty, nothing is read from the stream and success is
            // returned, so the stream position is unchanged.
            if (clsGribDataType.SECTION2_DATA.Length < 1) return true;

            //===============================================================//
            //==取得処理													==//
            //===============================================================//
	        //Local Use section
            //===============================================================//
	        //  Name			Octet   No 		     Type	Note    		==//
	        //--------------  ------	-------  ---------	----			==//
	        //							
	        // Length			1-4	    (4 octets)   unsigned     					    		==//
	        // Section Number	5 	    (1 octets)   unsigned	= 2					    		==//
	        // Data	    	  	6- n					   		None	    		==//
	        //===============================================================//

            DATA_1_4 = GribNumbers.int4(raf);
            DATA_5 = GribNumbers.int1(raf);
            // Not section 2: the 5 header bytes are rewound so the following section reader sees
            // them, and the call is still treated as success.
            if (DATA_5 != DEF_SESSION) {
                //ポインターを5バイト戻す//
                SupportClass.Skip(raf, -5);
                Return = true;
                return Return;
            }

            // Example: a length of 21 allocates and reads 16 bytes, which leaves the stream at the
            // start of the next section.
            bytes = new byte[DATA_1_4 - 5];
            int count = raf.Read(bytes, 0, DATA_1_4 - 5);
            // A short read, for example at end of file, throws instead of returning false.
            if (count != DATA_1_4 - 5)
            {
                throw new System.NotSupportedException("Failed to read Local Use Section data");
            }

            //===============================================================//
            //==ログファイル出力											==//
            //===============================================================//
            if (clsGrib2Control.GRIB2LOG_FLAG) Output_Section2_A_LogFile();
            Return = true;
            return Return;

        }
        /// <summary>
        /// Writes only the two header fields, not the payload bytes, to the shared log buffer; it
        /// is called after a successful read, so the fields match that section.
        /// </summary>
        public static void Output_Section2_A_LogFile()
        {
            //**************************
            //SECTION2_
            //**************************
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);
            clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
            clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);
            clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

        }

	}
}
