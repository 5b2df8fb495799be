/*
 * Reads GRIB2 section 6 from the current stream position into static fields, choosing one of two
 * layouts by the letter in clsGribDataType.SECTION6_CASE. Both layouts read the 4-octet length,
 * check that the section number is 6 and read the indicator octet; layout B then loads the
 * remaining octets into an int array. The fields are overwritten on every call. The log buffer in
 * clsGrib2Control always receives a header, and receives field values only when its flag is set.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Grib2Tools
{
	[ComVisible(false)]
	class Grib2Section6
	{
		public static int DEF_SESSION = 6;

		public static int DATA_1_4;
		public static int DATA_5;
		public static int DATA_6;
		public static int[] DATA_BITMAPnn;

		/// <summary>
		/// Set to -9900 on a section-number mismatch and never cleared here, so it keeps that value
		/// across later successful reads.
		/// </summary>
		public static int ERROR_CODE = 0;

		public static bool Read_Section6(FileStream raf)
		{
            bool ret = false;

			// Any letter other than A or B is logged, and the method returns false without reading
			// from the stream.
			switch (clsGribDataType.SECTION6_CASE)
			{
				case "A" :
					ret = Read_Section6_A(raf);
					break;

				case "B" :
					ret = Read_Section6_B(raf);
					break;

				default :
					clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 6 ] CASE ERROR :" + clsGribDataType.SECTION6_CASE);
					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
					break;
			}

			return ret;
		}
		/// <summary>
		/// Reads exactly 6 octets; the stream is left right after the indicator octet whatever the
		/// length field says.
		/// </summary>
		public static bool Read_Section6_A(FileStream raf)
		{
			bool flg = false;

			clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 6 ]");
			clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

			DATA_1_4 = GribNumbers.int4(raf);		// 1     - 4		mess	Length of the section in octets (nn) 			   R*4
			DATA_5 = GribNumbers.int1(raf);			// 5			Number of the section (6) 							R
			if (DATA_5 != DEF_SESSION)					// Check Section 6
			{
				ERROR_CODE = -9900;

				clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 6 ] SECTION NUMBER ERROR :"+DATA_5);
				clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
				return flg;
			}
			DATA_6 = GribNumbers.int1(raf);			// 6			Bit-map indicator; see Code Table 6.0 				R

			if (clsGrib2Control.GRIB2LOG_FLAG) Output_Section6_A_LogFile();

			flg = true;
			return flg;
		}
		public static void Output_Section6_A_LogFile()
		{
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      6    : {0}", DATA_6);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
		}

		public static bool Read_Section6_B(FileStream raf)
		{
			bool flg = false;

			clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 6 ]");
			clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

			DATA_1_4 = GribNumbers.int4(raf);		// 1     - 4		mess	Length of the section in octets (nn) 			   R*4
			DATA_5 = GribNumbers.int1(raf);			// 5			Number of the section (6) 							R
			if (DATA_5 != DEF_SESSION)					// Check Section 6
			{
				ERROR_CODE = -9900;

				clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 6 ] SECTION NUMBER ERROR :"+DATA_5);
				clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
				return flg;
			}
			DATA_6 = GribNumbers.int1(raf);			// 6			Bit-map indicator; see Code Table 6.0 				R

			// The six octets already read are subtracted from the section length; for example, a
			// length of 10 leaves 4 octets. DATA_1_4 must be at least 6, since a negative size
			// makes the array allocation throw.
			int aSize = DATA_1_4-6;
			DATA_BITMAPnn = new int[aSize];

			for (int i=0; i<aSize; i++)
			{
				int aByte = raf.ReadByte();
				// At end of stream the method returns false, leaving DATA_BITMAPnn partly filled
				// and the log unwritten.
				if (aByte < 0) return flg;			// end of file
				DATA_BITMAPnn[i] = (byte)aByte;
			}

			if (clsGrib2Control.GRIB2LOG_FLAG) Output_Section6_B_LogFile();

			flg = true;
			return flg;
		}

		public static void Output_Section6_B_LogFile()
		{
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      6    : {0}", DATA_6);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
		}
	}
}
