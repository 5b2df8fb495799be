/*
 * Finds the end of a GRIB2 message by scanning the stream byte by byte for four consecutive 0x37
 * octets, the ASCII text 7777 that GRIB2 uses as its end section.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Grib2Tools
{
	[ComVisible(false)]
	public class Grib2Section8
	{
		public static int DEF_SESSION = 8;

		public static int DATA_1_4;

		public static int ERROR_CODE = 0;

		private static int length = 0;

		public static bool Read_Section8(FileStream raf)
		{
            bool ret = false;

			switch (clsGribDataType.SECTION8_CASE)
			{
				case "A" :
					ret = Read_Section8_A(raf);
					break;

				default :
					clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 8 ] CASE ERROR :" + clsGribDataType.SECTION8_CASE);
					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
					break;
			}

			return ret;
		}

		public static bool Read_Section8_A(FileStream raf)
		{
            bool ret = false;
			clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 8 ]");
			clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

			int end_num = 0;

			while(raf.Position<raf.Length )
			{    
				sbyte aByte = (sbyte)raf.ReadByte();
				length ++;

				// Any other byte resets the run, so 37 37 00 37 37 37 37 matches only at the
				// seventh byte.
				if ( aByte==0x37)					// if futte_byte=0x37
				{
					end_num ++;
				}
				else
				{
					end_num = 0;
				}

				if (end_num==4)					// if futter_byte=0x37373737
				{
					DATA_1_4 = 7777;

					clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

					ret = true;
					break;

				}
			}

			// Returns false if the stream ends before four 0x37 octets appear in a row.
			return ret;
		}
	}
}
