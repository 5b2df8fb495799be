/*
 * Maps the numeric codes of GRIB2 section-4 entries to Japanese display labels and keeps a saved
 * per-entry output selection. READ_Category_Data fills SELECT_OUT from a settings file in the
 * user's application-data folder, or sets every entry to 1 when that file is absent.
 * WRITE_Category_Data saves the array back, one integer per line. GET_Category_Name is called once
 * per section-4 entry, using clsGrib2Control.SECTION4_COUNTS as the slot index, and writes the
 * hour and labels into five parallel arrays. Those arrays are sized from SELECT_OUT whenever the
 * counter is below 1, so the selection must be loaded before the first entry if more than one slot
 * is to exist. Each public method catches every exception and reports it only through a negative
 * return code.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace Grib2Tools
{
	[ComVisible(false)]
	public static class clsParameterCategorys
	{
		/// <summary>
		/// File name that both READ_Category_Data and WRITE_Category_Data join to the folder from
		/// Get_AppPath. It is a mutable public field, so changing it redirects both methods.
		/// </summary>
		public static String DEF_CATEGORY_FILE_NAME = "SelectCategorys.dat";

		/// <summary>
		/// One integer per selectable entry, loaded from or saved to the settings file. Its length
		/// also sets how many slots GET_Category_Name allocates for the five arrays below. It stays
		/// null until READ_Category_Data runs or GET_Category_Name defaults it to a single element
		/// of 1.
		/// </summary>
		public static Int32[] SELECT_OUT = null;
		/// <summary>
		/// Parallel to SELECT_CNAME, SELECT_TYPE, GSELECT_SCALE and GSELECT_VALUE: slot i of each
		/// describes section-4 entry i. GET_Category_Name writes them at index
		/// clsGrib2Control.SECTION4_COUNTS.
		/// </summary>
		public static Int32[] SELECT_ADDHOUR = null;
		public static String[] SELECT_CNAME = null;
		public static String[] SELECT_TYPE = null;
		/// <summary>
		/// Every branch of GET_Category_Name stores an empty string here.
		/// </summary>
		public static String[] GSELECT_SCALE = null;
		public static String[] GSELECT_VALUE = null;

		/// <summary>
		/// Returns 0 on success, including when no label matches and the slot simply gets empty
		/// strings. Returns -2000 when any exception is caught, such as an index at or beyond
		/// SELECT_OUT.Length, or arrays still null because the first call came with the counter
		/// already at 1 or more. Only data-type numbers 7 to 11 write a slot; 1 to 6 and any other
		/// number leave the arrays untouched.
		/// </summary>
		public static Int32 GET_Category_Name(Int32 aGRIB_DATATYPE_NUMBER, Int32 aSECTION4_ADDHOUR, Int32 aDATA_10, Int32 aDATA_11, Int32 aDATA_23, Int32 aDATA_24, Int32 aDATA_25_28)
		{
			Int32 lret = 0;
			String lMsg;

			String lCNAME;
			String lTYPE;
			String lGSCALE;
			String lValue;

			try
			{
				lCNAME = "";
				lTYPE = "";
				lGSCALE = "";
				lValue = "";

				// The first entry (counter 0) reallocates the five label arrays to SELECT_OUT's
				// length, discarding earlier slots. Defaulting SELECT_OUT to one element keeps the
				// sizing valid when no selection was loaded, but then only slot 0 exists.
				if (clsGrib2Control.SECTION4_COUNTS < 1)
				{
					if (SELECT_OUT == null)
					{
						SELECT_OUT = new Int32[1];
						SELECT_OUT[0] = 1;
					}
					SELECT_ADDHOUR = new Int32[SELECT_OUT.Length];
					SELECT_CNAME = new String[SELECT_OUT.Length];
					SELECT_TYPE = new String[SELECT_OUT.Length];
					GSELECT_SCALE = new String[SELECT_OUT.Length];
					GSELECT_VALUE = new String[SELECT_OUT.Length];
				}
				// Labels are looked up only when the category table flag is set. Otherwise the
				// call returns 0 without writing a slot, although the arrays may already have been
				// reset above.
				if (clsGrib2Control.GRIB2CATEGORY_TABLE_FLAG == true)
				{
					switch (aGRIB_DATATYPE_NUMBER)
					{
						case 1:
							break;
						case 2:
							break;
						case 3:
							break;
						case 4:
							break;
						case 5:
							break;
						case 6:
							break;
						case 7:
							// The outer switch on aDATA_10 and the inner test on aDATA_11 together
							// pick the name. Any pair not listed leaves lCNAME empty.
							switch (aDATA_10)
							{
								case 0:
									lCNAME = "温度(K)";
									break;
								case 1:
									if (aDATA_11 == 1)
									{
										lCNAME = "相対湿度(%)";
									}
									else if (aDATA_11 == 8)
									{
										lCNAME = "総降水量(Kg／m-2)";
									}
									break;
								case 2:
									if (aDATA_11 == 2)
									{
										lCNAME = "風のu成分(m/s)";
									}
									else if (aDATA_11 == 3)
									{
										lCNAME = "風のv成分(m/s)";
									}
									else if (aDATA_11 == 8)
									{
										lCNAME = "上鉛直速度[気圧](Pa/s)";
									}
									break;
								case 3:
									if (aDATA_11 == 0)
									{
										lCNAME = "気圧(Pa)";
									}
									else if (aDATA_11 == 1)
									{
										lCNAME = "海面更正気圧(Pa)";
									}
									else if (aDATA_11 == 5)
									{
										lCNAME = "ジオポテンシャル高度(gpm)";
									}
									break;
								case 6:
									if (aDATA_11 == 1)
									{
										lCNAME = "全雲量(％)";
									}
									else if (aDATA_11 == 3)
									{
										lCNAME = "下層雲量(％)";
									}
									else if (aDATA_11 == 4)
									{
										lCNAME = "中層雲量(％)";
									}
									else if (aDATA_11 == 5)
									{
										lCNAME = "上層雲量(％)";
									}
									break;
							}
							// aDATA_23 selects the level label; code 102 and unlisted codes leave
							// lTYPE empty. For 103, an aDATA_25_28 of 10 or 2 gets a specific
							// height label, and any other value gets the generic one.
							switch (aDATA_23)
							{
								case 1:
									lTYPE = "地面又は水面";
									break;
								case 100:
									lTYPE = "等圧面 Pa";
									break;
								case 101:
									lTYPE = "平均海面";
									break;
								case 102:
									break;
								case 103:
									if (aDATA_25_28 == 10)
									{
										lTYPE = "地上10m(風)";
									}
									else if (aDATA_25_28 == 2)
									{
										lTYPE = "地上2m(気温,RH)";
									}
									else
									{
										lTYPE = "地上からの特定高度面";
									}
									break;
							}
							lGSCALE = "";
							lValue = "";
							// Value text is built from aDATA_25_28 for only two combinations: 103
							// with aDATA_24 of 0 gives a height in metres, and 100 with aDATA_24
							// of -2 gives hPa. For example, 100, -2, 500 yields "500 hPa". Every
							// other combination leaves lValue empty.
							if (aDATA_23 == 1)
							{
								lValue = "";
							}
							else if (aDATA_23 == 101)
							{
								lValue = "";
							}
							else if (aDATA_23 == 103 && aDATA_24 == 0)
							{
								lValue = "地上" + aDATA_25_28.ToString().Trim() + "m";
							}
							else if (aDATA_23 == 100 && aDATA_24 == -2)
							{
								lValue = aDATA_25_28.ToString().Trim() + " hPa";
							}
							// Writes the slot for the current section-4 entry. An undersized or
							// null array throws here, and the result becomes -2000.
							SELECT_ADDHOUR[clsGrib2Control.SECTION4_COUNTS]	= aSECTION4_ADDHOUR;
							SELECT_CNAME[clsGrib2Control.SECTION4_COUNTS]	= lCNAME;
							SELECT_TYPE[clsGrib2Control.SECTION4_COUNTS]	= lTYPE;
							GSELECT_SCALE[clsGrib2Control.SECTION4_COUNTS]	= lGSCALE;
							GSELECT_VALUE[clsGrib2Control.SECTION4_COUNTS]	= lValue;
							break;
						// Same labelling as type 7, except that the value text also accepts an
						// aDATA_24 of 1 for height levels.
						case 8:
							switch (aDATA_10)
							{
								case 0:
									lCNAME = "温度(K)";
									break;
								case 1:
									if (aDATA_11 == 1)
									{
										lCNAME = "相対湿度(%)";
									}
									else if (aDATA_11 == 8)
									{
										lCNAME = "総降水量(Kg／m-2)";
									}
									break;
								case 2:
									if (aDATA_11 == 2)
									{
										lCNAME = "風のu成分(m/s)";
									}
									else if (aDATA_11 == 3)
									{
										lCNAME = "風のv成分(m/s)";
									}
									else if (aDATA_11 == 8)
									{
										lCNAME = "上鉛直速度[気圧](Pa/s)";
									}
									break;
								case 3:
									if (aDATA_11 == 0)
									{
										lCNAME = "気圧(Pa)";
									}
									else if (aDATA_11 == 1)
									{
										lCNAME = "海面更正気圧(Pa)";
									}
									else if (aDATA_11 == 5)
									{
										lCNAME = "ジオポテンシャル高度(gpm)";
									}
									break;
								case 6:
									if (aDATA_11 == 1)
									{
										lCNAME = "全雲量(％)";
									}
									else if (aDATA_11 == 3)
									{
										lCNAME = "下層雲量(％)";
									}
									else if (aDATA_11 == 4)
									{
										lCNAME = "中層雲量(％)";
									}
									else if (aDATA_11 == 5)
									{
										lCNAME = "上層雲量(％)";
									}
									break;
							}
							switch (aDATA_23)
							{
								case 1:
									lTYPE = "地面又は水面";
									break;
								case 100:
									lTYPE = "等圧面 Pa";
									break;
								case 101:
									lTYPE = "平均海面";
									break;
								case 102:
									break;
								case 103:
									if (aDATA_25_28 == 10)
									{
										lTYPE = "地上10m(風)";
									}
									else if (aDATA_25_28 == 2)
									{
										lTYPE = "地上2m(気温,RH)";
									}
									else
									{
										lTYPE = "地上からの特定高度面";
									}
									break;
							}
							lGSCALE = "";
							lValue = "";
							if (aDATA_23 == 1)
							{
								lValue = "";
							}
							else if (aDATA_23 == 101)
							{
								lValue = "";
							}
							else if (aDATA_23 == 103 && aDATA_24 == 1)
							{
								// With aDATA_24 of 1, the integer is first formatted as metres,
								// and 15 is then replaced by the 1.5 m label. Other values keep
								// the plain integer, so 20 gives the 20 m label.
								lValue = "地上" + aDATA_25_28.ToString().Trim() + "m";
								if (aDATA_25_28 == 15)
								{
									lValue="地上1.5m";
								}
							}
							else if (aDATA_23 == 103 && aDATA_24 == 0)
							{
								lValue = "地上" + aDATA_25_28.ToString().Trim() + "m";
							}
							else if (aDATA_23 == 100 && aDATA_24 == -2)
							{
								lValue = aDATA_25_28.ToString().Trim() + " hPa";
							}
							else
							{
								lValue = "";
							}
							SELECT_ADDHOUR[clsGrib2Control.SECTION4_COUNTS]	= aSECTION4_ADDHOUR;
							SELECT_CNAME[clsGrib2Control.SECTION4_COUNTS]	= lCNAME;
							SELECT_TYPE[clsGrib2Control.SECTION4_COUNTS]	= lTYPE;
							GSELECT_SCALE[clsGrib2Control.SECTION4_COUNTS]	= lGSCALE;
							GSELECT_VALUE[clsGrib2Control.SECTION4_COUNTS]	= lValue;
							break;
						// Type 9 labels by Grib2Section0.DATA_7 instead of the level fields:
						// DATA_7 chooses lCNAME, aDATA_10 chooses lTYPE, and aDATA_11 chooses
						// lValue. aDATA_23, aDATA_24 and aDATA_25_28 are not read in this branch.
						case 9:
							lGSCALE = "";
							lValue = "";
							// Only DATA_7 values 0 and 10 are labelled. Within them, only aDATA_10
							// values 2 and 0 respectively give a type, and unlisted aDATA_11
							// values leave lValue empty.
							switch (Grib2Section0.DATA_7)
							{
								case 0:
									lCNAME = "気象分野";
									switch (aDATA_10)
									{
										case 2:
											lTYPE = "運動量";
											if (aDATA_11 == 2)
											{
												lValue = "風のｕ成分(m/s)";
											}
											else if (aDATA_11 == 3)
											{
												lValue = "風のｖ成分(m/s)";
											}
											break;
										default:
											lTYPE = "";
											break;
									}
									break;
								case 10:
									lCNAME = "海洋分野";
									switch (aDATA_10)
									{
										case 0:
											lTYPE = "波　浪";
											if (aDATA_11 == 3)
											{
												lValue = "風浪及びうねりの合成有義波高(m)";
											}
											else if (aDATA_11 == 10)
											{
												lValue = "第一波の来る方向(度)";
											}
											else if (aDATA_11 == 11)
											{
												lValue = "第一波の平均周期(s)";
											}
											break;
										default:
											lTYPE = "";
											break;
									}
									break;
								default:
									lCNAME = "";
									break;
							}

							SELECT_ADDHOUR[clsGrib2Control.SECTION4_COUNTS]	= aSECTION4_ADDHOUR;
							SELECT_CNAME[clsGrib2Control.SECTION4_COUNTS]	= lCNAME;
							SELECT_TYPE[clsGrib2Control.SECTION4_COUNTS]	= lTYPE;
							GSELECT_SCALE[clsGrib2Control.SECTION4_COUNTS]	= lGSCALE;
							GSELECT_VALUE[clsGrib2Control.SECTION4_COUNTS]	= lValue;
							break;
						// Types 10 and 11 repeat type 7's lookup unchanged, so the parameter table
						// appears four times (types 7, 8, 10 and 11). A label change has to be
						// made in each copy.
						case 10:
							switch (aDATA_10)
							{
								case 0:
									lCNAME = "温度(K)";
									break;
								case 1:
									if (aDATA_11 == 1)
									{
										lCNAME = "相対湿度(%)";
									}
									else if (aDATA_11 == 8)
									{
										lCNAME = "総降水量(Kg／m-2)";
									}
									break;
								case 2:
									if (aDATA_11 == 2)
									{
										lCNAME = "風のu成分(m/s)";
									}
									else if (aDATA_11 == 3)
									{
										lCNAME = "風のv成分(m/s)";
									}
									else if (aDATA_11 == 8)
									{
										lCNAME = "上鉛直速度[気圧](Pa/s)";
									}
									break;
								case 3:
									if (aDATA_11 == 0)
									{
										lCNAME = "気圧(Pa)";
									}
									else if (aDATA_11 == 1)
									{
										lCNAME = "海面更正気圧(Pa)";
									}
									else if (aDATA_11 == 5)
									{
										lCNAME = "ジオポテンシャル高度(gpm)";
									}
									break;
								case 6:
									if (aDATA_11 == 1)
									{
										lCNAME = "全雲量(％)";
									}
									else if (aDATA_11 == 3)
									{
										lCNAME = "下層雲量(％)";
									}
									else if (aDATA_11 == 4)
									{
										lCNAME = "中層雲量(％)";
									}
									else if (aDATA_11 == 5)
									{
										lCNAME = "上層雲量(％)";
									}
									break;
							}
							switch (aDATA_23)
							{
								case 1:
									lTYPE = "地面又は水面";
									break;
								case 100:
									lTYPE = "等圧面 Pa";
									break;
								case 101:
									lTYPE = "平均海面";
									break;
								case 102:
									break;
								case 103:
									if (aDATA_25_28 == 10)
									{
										lTYPE = "地上10m(風)";
									}
									else if (aDATA_25_28 == 2)
									{
										lTYPE = "地上2m(気温,RH)";
									}
									else
									{
										lTYPE = "地上からの特定高度面";
									}
									break;
							}
							lGSCALE = "";
							lValue = "";
							if (aDATA_23 == 1)
							{
								lValue = "";
							}
							else if (aDATA_23 == 101)
							{
								lValue = "";
							}
							else if (aDATA_23 == 103 && aDATA_24 == 0)
							{
								lValue = "地上" + aDATA_25_28.ToString().Trim() + "m";
							}
							else if (aDATA_23 == 100 && aDATA_24 == -2)
							{
								lValue = aDATA_25_28.ToString().Trim() + " hPa";
							}
							SELECT_ADDHOUR[clsGrib2Control.SECTION4_COUNTS]	= aSECTION4_ADDHOUR;
							SELECT_CNAME[clsGrib2Control.SECTION4_COUNTS]	= lCNAME;
							SELECT_TYPE[clsGrib2Control.SECTION4_COUNTS]	= lTYPE;
							GSELECT_SCALE[clsGrib2Control.SECTION4_COUNTS]	= lGSCALE;
							GSELECT_VALUE[clsGrib2Control.SECTION4_COUNTS]	= lValue;
							break;
						case 11:
							switch (aDATA_10)
							{
								case 0:
									lCNAME = "温度(K)";
									break;
								case 1:
									if (aDATA_11 == 1)
									{
										lCNAME = "相対湿度(%)";
									}
									else if (aDATA_11 == 8)
									{
										lCNAME = "総降水量(Kg／m-2)";
									}
									break;
								case 2:
									if (aDATA_11 == 2)
									{
										lCNAME = "風のu成分(m/s)";
									}
									else if (aDATA_11 == 3)
									{
										lCNAME = "風のv成分(m/s)";
									}
									else if (aDATA_11 == 8)
									{
										lCNAME = "上鉛直速度[気圧](Pa/s)";
									}
									break;
								case 3:
									if (aDATA_11 == 0)
									{
										lCNAME = "気圧(Pa)";
									}
									else if (aDATA_11 == 1)
									{
										lCNAME = "海面更正気圧(Pa)";
									}
									else if (aDATA_11 == 5)
									{
										lCNAME = "ジオポテンシャル高度(gpm)";
									}
									break;
								case 6:
									if (aDATA_11 == 1)
									{
										lCNAME = "全雲量(％)";
									}
									else if (aDATA_11 == 3)
									{
										lCNAME = "下層雲量(％)";
									}
									else if (aDATA_11 == 4)
									{
										lCNAME = "中層雲量(％)";
									}
									else if (aDATA_11 == 5)
									{
										lCNAME = "上層雲量(％)";
									}
									break;
							}
							switch (aDATA_23)
							{
								case 1:
									lTYPE = "地面又は水面";
									break;
								case 100:
									lTYPE = "等圧面 Pa";
									break;
								case 101:
									lTYPE = "平均海面";
									break;
								case 102:
									break;
								case 103:
									if (aDATA_25_28 == 10)
									{
										lTYPE = "地上10m(風)";
									}
									else if (aDATA_25_28 == 2)
									{
										lTYPE = "地上2m(気温,RH)";
									}
									else
									{
										lTYPE = "地上からの特定高度面";
									}
									break;
							}
							lGSCALE = "";
							lValue = "";
							if (aDATA_23 == 1)
							{
								lValue = "";
							}
							else if (aDATA_23 == 101)
							{
								lValue = "";
							}
							else if (aDATA_23 == 103 && aDATA_24 == 0)
							{
								lValue = "地上" + aDATA_25_28.ToString().Trim() + "m";
							}
							else if (aDATA_23 == 100 && aDATA_24 == -2)
							{
								lValue = aDATA_25_28.ToString().Trim() + " hPa";
							}
							SELECT_ADDHOUR[clsGrib2Control.SECTION4_COUNTS] = aSECTION4_ADDHOUR;
							SELECT_CNAME[clsGrib2Control.SECTION4_COUNTS]	= lCNAME;
							SELECT_TYPE[clsGrib2Control.SECTION4_COUNTS]	= lTYPE;
							GSELECT_SCALE[clsGrib2Control.SECTION4_COUNTS]	= lGSCALE;
							GSELECT_VALUE[clsGrib2Control.SECTION4_COUNTS]	= lValue;
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure in the lookup or slot write is reported to the caller only as -2000.
				lret = -2000;
				lMsg = ex.Message;
			}
			return (lret);
		}

		/// <summary>
		/// Returns 0 on success or -1000 on any exception. On success, SELECT_OUT holds exactly
		/// aMaxCnt elements, whichever branch ran. A negative aMaxCnt makes Array.Resize throw,
		/// giving -1000.
		/// </summary>
		public static Int32 READ_Category_Data(Int32 aMaxCnt)
		{
			Int32 lret = 0;
			String lFile;
			Encoding lEncoding;
			String[] lOutDatas;
			Int32 lIndex;
			String lMsg;

			try
			{
				lFile = Get_AppPath() + "\\" + DEF_CATEGORY_FILE_NAME;

				if (System.IO.File.Exists(lFile) == true)
				{
					// Lines are decoded with code page 932. The file written by
					// WRITE_Category_Data holds only ASCII digits and minus signs, which decode
					// the same under that code page.
					lEncoding = System.Text.Encoding.GetEncoding(932);
					lOutDatas = System.IO.File.ReadAllLines(lFile, lEncoding);

					// Resizing and then clearing gives aMaxCnt zeros. A file with fewer lines
					// leaves the remaining entries at 0, and lines beyond aMaxCnt are never read.
					System.Array.Resize(ref SELECT_OUT, aMaxCnt);
					System.Array.Clear(SELECT_OUT, 0, SELECT_OUT.Length);

					lIndex = 0;
					foreach (String lIndata in lOutDatas)
					{
						// A blank or non-numeric line becomes 0. For example, lines "1", "x", "0"
						// with aMaxCnt 5 give 1, 0, 0, 0, 0.
						if (!Int32.TryParse(lIndata, out SELECT_OUT[lIndex])) SELECT_OUT[lIndex] = 0;
						lIndex++;
						// The limit is checked after the increment and the write. With aMaxCnt 0
						// and a non-empty file, the first line indexes an empty array and the
						// method returns -1000.
						if (lIndex >= aMaxCnt)
						{
							break;
						}
					}
				}
				else
				{
					// Without a settings file, each of the aMaxCnt entries defaults to 1. The loop
					// uses lIndata only to visit each position.
					System.Array.Resize(ref SELECT_OUT, aMaxCnt);
					System.Array.Clear(SELECT_OUT, 0, SELECT_OUT.Length);

					lIndex = 0;
					foreach (Int32 lIndata in SELECT_OUT)
					{
						SELECT_OUT[lIndex] = 1;
						lIndex++;
					}
				}
			}
			catch (Exception ex)
			{
				lret = -1000;
				lMsg = ex.Message;
			}

			return (lret);
		}

		/// <summary>
		/// Overwrites the settings file with one integer per line in array order, which is the
		/// format READ_Category_Data parses back. Returns 0, or -1000 if the array is null or the
		/// file cannot be written.
		/// </summary>
		public static Int32 WRITE_Category_Data(Int32[] aSELECT_OUT)
		{
			Int32 lret = 0;
			String lFile;
			String lMsg;

			try
			{
				lFile = Get_AppPath() + "\\" + DEF_CATEGORY_FILE_NAME;

				// Passing false truncates any existing file instead of appending to it. The using
				// block releases the file even when a write throws.
				using (StreamWriter sw = new StreamWriter(lFile, false, System.Text.Encoding.Default))
				{
					foreach (Int32 lValue in aSELECT_OUT)
					{
						sw.WriteLine(lValue.ToString().Trim());
					}
					sw.Close();
					sw.Dispose();
				}
			}
			catch (Exception ex)
			{
				lret = -1000;
				lMsg = ex.Message;
			}

			return (lret);
		}

		/// <summary>
		/// Builds the per-user folder from the application-data path, a fixed MISSION subfolder and
		/// clsGribDataType.PROGRAM_NAME. It creates the folder when missing, so WRITE_Category_Data
		/// can create its file even on first use.
		/// </summary>
		private static String Get_AppPath()
		{
			String lPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + "MISSION" + "\\" + clsGribDataType.PROGRAM_NAME;
			if (!System.IO.Directory.Exists(lPath))
			{
				System.IO.Directory.CreateDirectory(lPath);
			}
			return (lPath);
		}
	}
}
