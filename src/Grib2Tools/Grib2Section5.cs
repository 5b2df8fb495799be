using System;

namespace Grib2Tools
{
	/// <summary>
	/// GRIB2 SECTION 5 READ CLASS.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	class Grib2Section5
	{
		#region 定数
		//データ節のセッション番号
		public static int DEF_SESSION = 5;
		#endregion

		#region プロパティー
        //*** DATA ***********
        public static int DATA_1_4 = 0;        // 1-4 第5節の長さ（バイト数）
		public static int DATA_5 = 0;          //   5 節番号＝5
        public static int DATA_6_9 = 0;        // 6-9 資料点数（格子点の総数，ゼロの場合も含む）
        public static int DATA_10_11 = 0;      //10-11 資料表現テンプレート番号
		public static int DATA_12 = 0;         //  12 参照値単位変換に伴うスケーリングを行った後の
		                                       //     RR−R1 に対する資料点の２進スケール係数（E
                                               //     に対応）
		public static int DATA_13_14 = 0;      //13-14 10 進単位変換に伴うスケーリングを行った後の
		                                       //     RR−R1 に対する資料点の10 進スケール係数
                                               //     （Dに対応）
		public static int DATA_15_16 = 0;      //15-16 格子点値群の割付方式に対応した新たな値を取る格子点値群の数
       public static int DATA_17 = 0;         //  17 格子点値群の各値がとる値の格子点値の集合解釈表に対
                                               //     応する単位のフィールドのオクテット数．（Lに対応）
		public static int[] DATA_LEVEL;        //          格子点値群の各値に対する集合解釈表に対応する単位
                                               //          のフィールドを有する第5節の集合解釈表．（L対応）
		//-------------------------------ここからテンプレート毎のアイテム
		/* 5.0 テンプレートの場合
         |------|------|------|------|------|------|------|------|
		   | NO. | Size | 解説 | 値       | Rx   | Size | 解説 | 値 |
		   |-----|------|------|----------|------|------|------|----|
		   |12   | 1    | 参照値単位変換に伴うスケーリングを行った後の   |
		   |     |      | RR−R1 に対する資料点の２進スケール係数（E     |
           |     |      | に対応）                                       |
		   |-----+------+---------------------------------------------|
		   |13-14| 2    | 10 進単位変換に伴うスケーリングを行った後    |
		   |     |      | の RR−R1 に対する資料点の10 進スケール係数   |
		   |     |      | （D に対応）  PARAM-DD, PARAM-POW10D        |
		   |-----+------+------+--------------------------------------|
		   |15-16| 2    | 格子点値群の割付方式に対応した新たな値を取る   |
		   |     |      | 格子点値群の数（以下「L」と記す．L=０の場合 |
		   |     |      | は16 オクテットを省略可能）  DATA-15-16      |
		   |-----+------+---------------------------------------------|
		   |17   | 1    | 格子点値群の各値がとる値の格子点値の集合解釈  |
		   |     |      | 表に対応する単位のフィールドのオクテット数． |
		   |     |      | （以下「L」と記す．） DATA-17                |
		   |-----|------|----------------------------------------------|
		   |18-  | L    | 格子点値群の各値に対する集合解釈表に対応する   |
		   |     |      | 単位のフィールドを有する第5節の集合解釈表．—  |
		   |     |      | L＝０の場合は18 オクテットを省略可能    DATA_LEVEL|
		   |-----|------|----------------------------------------------|
		   B. フィールドの“単位種別”は第4節表4.xに依存する．
		   C. フィールドの“備考”欄に特記の無い限り，格子点値は有効資料点を表す．
		   --------------------------------------------------------------------*/

        /* 5.200,5.300 テンプレートの場合
         |------|------|------|------|------|------|------|------|
		   | NO. | Size | 解説 | 値       | Rx   | Size | 解説 | 値 |
		   |-----|------|------|----------|------|------|------|----|
		   |12-15| 4    | IEEE 754 に従った単精度実数単位 RR で以下の
		   |     |      | 式[15-1]，[15-2] による資料表現下限値 R１：
		   |     |      | PARAM_RR
		   |-----+------+------+--------------------------------------|
		   |16-17| 2    | 参照値単位変換に伴うスケーリングを行った後の
		   |     |      | RR-R1に対する資料点の２進スケール係数（E
		   |     |      | に対応) PARAM_EE, PARAM_POW2E
		   |-----+------+---------------------------------------------|
		   |18-19| 2    | 10 進単位変換に伴うスケーリングを行った後の
		   |     |      | RR−R1に対する資料点の10 進スケール係数
		   |     |      | （D に対応） PARAM_DD, PARAM_POW10D
		   |-----+------+---------------------------------------------|
		   |20   | 1    | 制御フラグ
		   |        bit1 欠損値管理
		   |             = 0 欠損値なし
		   |             = 1 欠損値あり
		   |        値の定義
		   |-----+------+--------------------------------------------|
		   |      |      | 欠損値管理 (bit1)  第一欠損値   第二欠損値|
		   |      |      |  0 欠損値なし        なし          なし  |
		   |      |      |  1                W_DP_MISS1   省略       |
		   |-----|------|-------------------------------------------|
		   |21   | 1    | 格子点値の圧縮符号のオクテット長
		   | O1
		   |-----|------|--------------------------------------------
		   備考 １．フィールドの「単位種別」は確率量変換テンプレート6.9 に依存する．
		   11 セッション5/G2/2012.05.23-Ver.1.0
		   -------------------------------------------------------------------
		   （続き）
		   |------|------|------|------|------|------|------|------|
		   | NO. | Size | 解説 | 値       | Rx   | Size | 解説 | 値 |
		   |-----|------|------|----------|------|------|------|----|
		   備考 ２．欠損値がある場合の第一欠損値，第二欠損値の取扱いについては次によるものとする．
		   （１）第２図（図解第１図参照）に示すように非確率量変換値の資料が順序的に分布するものとし，
		   それらが確率量変換テンプレート6.9 に基づき確率量へ変換され，第7 節に符号化される．
		   第一欠損値及び第二欠損値は，フィールド「欠損値管理」の定義にあるように，わが国で既に定められ

		   ている格子資料の資料記号（表計平成12 年庁令第57 号）に従って， “9999” と “9998” を用いる．
		   第一欠損値は，非確率量変換値の資料で，確率量変換表に示す閾値よりも小さい（または大きい）欠損
		   域に属する資料を表し，第二欠損値は，非確率量変換値の資料で，確率量変換表に示す閾値よりも大き
		   い（または小さい）欠損域に属する資料を表す．
		   （２）点分布として処理される格子点値の場合，分布の最小値以下に “9999” が，分布の最大値以上に
		   “9998” が配分される．この時，第一，第二欠損値の取扱いについては次によるものとする．（１）で
		   変換された確率量変換値の非欠損域における最小値より小さい第一欠損値については，その最小値の一

		   つ小さい資料点に割り当る．また，その最大値より大きい第一欠損値及び非定義値域における最小値よ
		   り小さい第二欠損値については，その最小値の一つ小さい資料点に割り当る．（１）で変換された確率
		   量変換値の非欠損域における最大値より大きい第二欠損値については，その最大値の一つ大きい資料点
		   に割り当る．最小値及び最大値は，わが国で既に定められた格子資料の資料記号（前掲）に従って，最
		   小値には --99999999.0，最大値には+99999999.0 を用いる．
		   -------------------------------------------------------------------
		   セッション 5/G2/2012.05.23-Ver.1.0 12
		   ***/
		public static float DATA_12_15;	       // NO12-15 IEEE 754 に従った単精度実数単位 RR で以下
		// 		                                   //         の式[15-1]，[15-2] による資料表現下限値

		public static int DATA_16_17 = 0;      // NO16-17 参照値単位変換に伴うスケーリングを行
		// 							   //       った後のRR-R1 に対する資料点の
		//							   //       ２進スケール係数（E に対応）

		public static int DATA_18_19 = 0;      // 18-19 10 進単位変換に伴うスケーリングを行った後
		//							   //       の RR−R1 に対する資料点の10 進ス
		//							   //       ケール係数（D に対応）
		public static int DATA_20 = 0;         // NO20 制御フラグ
		//							   // bit1 欠損値管理
		//							   //     = 0 欠損値なし
		//							   //     = 1 欠損値あり
		//							   //値の定義
		//							   // ----------------------------------
		//							   //    欠損値管理 (bit1)  第一欠損値   第二欠損値
		//							   //     0 欠損値なし        なし          なし
		//							   //     1                 DP_MISS1     省略
		public static int DATA_21 = 0;		   // NO21 格子点値の圧縮符号のオクテット長
		#endregion

		#region エラー
		/// <summary>
		/// The error code is static and shared by all callers, so it describes the most recent
		/// failure rather than the current read.
		/// </summary>
		public static int ERROR_CODE = 0;       //エラーID
		#endregion

		#region パラメータ関連
		//GISツール用 拡張分
		public static float LEVEL_NGDATA = -1.0f;//データ節（有効資料点）のセッションを表示する場合の欠損値

		/// <summary>
		/// These derived values are filled only by the template B reader; the template A path
		/// neither sets nor clears them.
		/// </summary>
		public static double PARAM_RR = 0;
		public static double PARAM_EE = 0;
		public static double PARAM_DD = 0;
		public static double PARAM_POW2E = 0;
		public static double PARAM_POW10D = 0;
		#endregion

		/// <summary>
		/// データ節のセッションを選択 
		/// </summary>
		/// <returns>valid flag</returns>
		public static bool Read_Section5(System.IO.FileStream raf)
		{
			//Function Result
			Boolean lsRetCode = false;

			// The case string is set outside this class; any value other than "A" or "B" reads
			// nothing from the stream, returns false and leaves ERROR_CODE untouched.
			switch (clsGribDataType.SECTION5_CASE)
			{
				case "A":
					lsRetCode = Read_Section5_A(raf);
					break;
				case "B":
					lsRetCode = Read_Section5_B(raf);
					break;
				default:
					clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 5 ] CASE ERROR :" + clsGribDataType.SECTION5_CASE);
					clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
					break;
			}
			return lsRetCode;
		}

		/// <summary>
		/// データ節のセッションをReadしてPropertyへセット テンプレート番号5.0
		/// 解説
		//	全単位種別についての格子点値から参照値 R を引いた値を、E 及びD を用いて、下記の式により整数に変換する
		//    し、その後左端から順次ビットで詰めた情報である。
		//  ・ 格子点値は 0 から 2nb-1（格子点値相互間の最大と最小の差により決まるビット長（nｂ）で表現する）とし、
		//    最小値から順に並べたものを４バイトの符号なし整数で第７節に格納する。
		//  ・ 右端に歯抜けが発生してビットが不足する場合は、ゼロ詰めすることによりオクテット単位に合わせる。
		//  ・ 全ての資料点の値が等しくなりnｂが０となる場合は第７節は省略する。
		/// </summary>
		/// <returns>valid flag</returns>
		public static bool Read_Section5_A(System.IO.FileStream raf)
		{
			//Function Result
			Boolean lsRetCode = false;

			// The section header is logged whether or not detailed logging is on; only the field
			// dump depends on GRIB2LOG_FLAG.
			clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 5 ]");
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

			// Reads must follow the on-file byte order exactly: 4, 1, 4, 2, 1, 2, 2 and 1 bytes,
			// then the level table; reordering any call shifts every later field.
			DATA_1_4 = GribNumbers.int4(raf);
			DATA_5 = GribNumbers.int1(raf);
			// By this point five bytes have been consumed; on a mismatch the remaining fields keep
			// whatever the previous read left in them.
			if (DATA_5 != DEF_SESSION)
			{
				// -9900 marks a wrong section number; ERROR_CODE is only ever set here and never
				// reset to zero by this class.
				ERROR_CODE = -9900;
				clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 5 ] SECTION NUMBER ERROR :" + DATA_5.ToString());
				clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
				return lsRetCode;
			}

			DATA_6_9 = GribNumbers.int4(raf);
			// The template number is read unsigned, so it is never negative.
			DATA_10_11 = GribNumbers.uint2(raf);
			DATA_12 = GribNumbers.int1(raf);
			DATA_13_14 = GribNumbers.int2(raf);
			DATA_15_16 = GribNumbers.int2(raf);
			DATA_17 = GribNumbers.int1(raf);
			// The count in octets 15-16 sizes the table, and each entry is read as two bytes, so
			// this loop consumes 2 * DATA_15_16 bytes; a count of zero gives an empty array and
			// reads nothing, and a negative count makes the allocation throw.
			DATA_LEVEL = new int[DATA_15_16];
			for (int i = 0; i < DATA_15_16; i++)
			{
				DATA_LEVEL[i] = GribNumbers.int2(raf);
			}

			// Logging runs after every field is read, so the dump reflects the values of this
			// section and not partial ones.
			if (clsGrib2Control.GRIB2LOG_FLAG == true) Output_Section5_A_LogFile();

			lsRetCode = true;
			return lsRetCode;
		}

		/// <summary>
		/// Grib2 出力ファイルに読み込んだ結果を出力する。
		/// </summary>
		public static void Output_Section5_A_LogFile()
		{
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("  6 --   9: {0}", DATA_6_9);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 10 --  11: {0}", DATA_10_11);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     12    : {0}", DATA_12);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 13 --  14: {0}", DATA_13_14);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 15 --  16: {0}", DATA_15_16);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     17    : {0}", DATA_17);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

			// Labels start at octet 18 and advance by two per entry, so entry i covers octets 18 +
			// 2i and 19 + 2i, e.g. the third entry is "22 -- 23".
			int no = 18;
			for (int i = 0; i < DATA_15_16; i++)
			{
				// The leading space pads two-digit octet numbers so they line up with three-digit
				// ones such as "100 -- 101".
				if (no < 99)
				{
					clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" {0} --  {1}: {2}", no, no + 1, DATA_LEVEL[i]);
				}
				else if (no == 99)
				{
					clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" {0} -- {1}: {2}", no, no + 1, DATA_LEVEL[i]);
				}
				else
				{
					clsGrib2Control.GRIB2LOG_DATA.AppendFormat("{0} -- {1}: {2}", no, no + 1, DATA_LEVEL[i]);
				}
				clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
				no += 2;
			}
		}

		/// <summary>
		/// 解説
		///   第７節でRRの参照の値，格子点値相互間の最大と最小の差により決まるビット長の存在を示すフラグとして
		/// 用いられる割付表に相当する。
		///   ビット長０の場合には第７節の格子点値群は省略可能であるが，全ての格子点値は資料表現テンプレート
		///  7.2 に従って次のように表現される。
  		///    PnG = RR
		///  用いられるE及びDの値は，格子に特有の情報（総資料点数，資料の範囲）を効率的に符号化するための
		///  値として任意に定めてよい。
		/// </summary>
		/// <param name="raf"></param>
		/// <returns></returns>
		public static bool Read_Section5_B(System.IO.FileStream raf)
		{
			//Function Result
			Boolean lsRetCode = false;

			clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 5 ]");
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

			// The derived parameters are zeroed before the section number check, so a rejected
			// section leaves them at zero rather than holding the previous message's values.
			PARAM_RR = 0;
			PARAM_EE = 0;
			PARAM_DD = 0;
			PARAM_POW2E = 0;
			PARAM_POW10D = 0;

			DATA_1_4 = GribNumbers.int4(raf);
			DATA_5 = GribNumbers.int1(raf);
			if (DATA_5 != DEF_SESSION)
			{
				ERROR_CODE = -9900;
				clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 5 ] SECTION NUMBER ERROR :" + DATA_5.ToString());
				clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
				return lsRetCode;
			}

			// Template B layout after the common header is 4, 2, 2, 1 and 1 bytes, ending at octet
			// 21.
			DATA_6_9 = GribNumbers.int4(raf);
			DATA_10_11 = GribNumbers.uint2(raf);
			// The reference value is a 4-byte IEEE 754 single and is widened to double when stored
			// in PARAM_RR.
			DATA_12_15 = GribNumbers.IEEEfloat4(raf);
			// The raw fields are kept next to the PARAM values so the log shows the values exactly
			// as read.
			PARAM_RR = DATA_12_15;
			DATA_16_17 = GribNumbers.int2(raf);
			PARAM_EE = DATA_16_17;
			// Binary scale factor from octets 16-17, e.g. E = -3 gives 2^-3 = 0.125 and E = 4
			// gives 16.
			PARAM_POW2E = Math.Pow(2, PARAM_EE);

			DATA_18_19 = GribNumbers.int2(raf);
			PARAM_DD = DATA_18_19;
			// Decimal scale factor from octets 18-19, e.g. D = 2 gives 100 and D = -1 gives 0.1.
			PARAM_POW10D = Math.Pow(10, PARAM_DD);

			DATA_20 = GribNumbers.int1(raf);
			DATA_21 = GribNumbers.int1(raf);

			if (clsGrib2Control.GRIB2LOG_FLAG == true) Output_Section5_B_LogFile();

			lsRetCode = true;
			return lsRetCode;
		}

		/// <summary>
		/// Grib2 出力ファイルに読み込んだ結果を出力する。
		/// </summary>
		public static void Output_Section5_B_LogFile()
		{
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("  6 --   9: {0}", DATA_6_9);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 10 --  11: {0}", DATA_10_11);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 12 --  15: {0}", DATA_12_15);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 16 --  17: {0}", DATA_16_17);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat(" 18 --  19: {0}", DATA_18_19);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     20    : {0}", DATA_20);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("     21    : {0}", DATA_21);
			clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
		}
	}
}
