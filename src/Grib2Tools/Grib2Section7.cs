/*
 * Reads GRIB2 section 7 and, on request, unpacks its payload into integer values through a native
 * library. Read_Section7 picks layout A or B from clsGribDataType.SECTION7_CASE; both check the
 * section number and then either skip the payload or read it into DATA_RAW and decode it into
 * DATA_nn. Decoding takes its output count, maximum value and bit width from static fields of
 * Grib2Section5, so that section must be read first for the same message. The two layouts differ
 * in the native routine they call and in which Section 5 field gives the bit width.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Grib2Tools
{
	[ComVisible(false)]
	public class Grib2Section7
	{
		public static int DEF_SESSION = 7;

		public static int DATA_1_4;
		public static int DATA_5;
		public static byte[] DATA_RAW;
		/// <summary>
		/// Unpacked values, sized to the Section 5 value count and replaced on every decoding read.
		/// </summary>
		public static int[] DATA_nn;

		public static int ERROR_CODE = 0;

		/// <summary>
		/// Native unpacking routines: lv receives nout integers and din supplies nin packed bytes.
		/// Layout A calls the first routine and layout B the second.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("GribUnPack.dll")] public static extern int decode_data(IntPtr lv, IntPtr din, int nin, int nout, int maxv, int nbit);
		[System.Runtime.InteropServices.DllImport("GribUnPack.dll")] public static extern int decode2_data(IntPtr lv, IntPtr din, int nin, int nout, int maxv, int nbit);

		public static bool Read_Section7(FileStream raf, bool aGetDataFlag)
		{
            bool ret = false;

			switch (clsGribDataType.SECTION7_CASE)
			{
				case "A" :
					ret = Read_Section7_A(raf, aGetDataFlag);
					break;

				case "B" :
					ret = Read_Section7_B(raf, aGetDataFlag);
					break;

				default :
					clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 7 ] CASE ERROR :" + clsGribDataType.SECTION7_CASE);
					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
					break;
			}

			return ret;
		}

		public static bool Read_Section7_A(FileStream raf, bool aGetDataFlag)
		{
			bool flg = false;

			clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 7 ]");
			clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

			DATA_1_4 = GribNumbers.int4(raf);		// 1     - 4		mess	Length of the section in octets (nn) 			   R*4
			DATA_5 = GribNumbers.int1(raf);			// 5			Number of the section (7) 							R
			if (DATA_5 != DEF_SESSION)					// Check Section 7
			{
				ERROR_CODE = -9900;

				clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 7 ] SECTION NUMBER ERROR :"+DATA_5);
				clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
				return flg;
			}

			// Without data, the payload is skipped. A length that is positive and shorter than the
			// whole stream is trusted, so 1005 skips 1000 octets; otherwise DATA_1_4 is forced to
			// 5 and nothing is skipped.
			if (aGetDataFlag==false)
			{
				if (DATA_1_4>0 && DATA_1_4<raf.Length)
				{
					SupportClass.Skip(raf, DATA_1_4-5);
				}
				else
				{
					DATA_1_4 = 5;				// Length of an parameter
				}
				flg = true;
			}
			else
			{
				// The payload is the section length minus the 5 octets already read.
				int aSize = DATA_1_4-5;			// Length without 1--5
				DATA_RAW = new byte[aSize];

				for (int i=0; i<aSize; i++)
				{
					int aByte = raf.ReadByte();
					if (aByte < 0) return flg;		// end of file
					DATA_RAW[i] = (byte)aByte;
				}

				try
				{
					int nin = DATA_1_4-5;				// Length without 1--5
					int nout = Grib2Section5.DATA_6_9;	// Length of Values (PA)
					int maxv = Grib2Section5.DATA_13_14;	// Maximum value of unpacked data
					int nbit = Grib2Section5.DATA_12;		// Number of bit	

					DATA_nn = new int[nout];
					// Both arrays are pinned so the native routine receives fixed addresses that
					// the garbage collector cannot move during the call.
					GCHandle h_aData = GCHandle.Alloc(DATA_nn, GCHandleType.Pinned);
					GCHandle h_DATA_RAW = GCHandle.Alloc(DATA_RAW, GCHandleType.Pinned);

					decode_data(h_aData.AddrOfPinnedObject(), h_DATA_RAW.AddrOfPinnedObject(), nin, nout, maxv, nbit);

					h_aData.Free();
					h_DATA_RAW.Free();

					flg = true;
				} 
				catch (Exception ex)
				{
					clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 7 ] DECODE ERROR :" + ex.Message);
					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
				
					flg = false;
				} 
					
			}

			// The log is written after both the skip path and the decode path, including a failed
			// decode, but not after an early return.
			if (clsGrib2Control.GRIB2LOG_FLAG) Output_Section7_A_LogFile();

			return flg;
		}
		public static void Output_Section7_A_LogFile()
		{
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
		}

		public static bool Read_Section7_B(FileStream raf, bool aGetDataFlag)
		{
			bool flg = false;

			clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 7 ]");
			clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);

			DATA_1_4 = GribNumbers.int4(raf);		// 1     - 4		mess	Length of the section in octets (nn) 			   R*4
			DATA_5 = GribNumbers.int1(raf);			// 5			Number of the section (7) 							R
			if (DATA_5 != DEF_SESSION)					// Check Section 7
			{
				ERROR_CODE = -9900;

				clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 7 ] SECTION NUMBER ERROR :"+DATA_5);
				clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
				return flg;
			}

			if (aGetDataFlag==false)
			{
				if (DATA_1_4>0 && DATA_1_4<raf.Length)
				{
					SupportClass.Skip(raf, DATA_1_4-5);
				}
				else
				{
					DATA_1_4 = 5;				// Length of an parameter
				}
				flg = true;
			}
			else
			{
				int aSize = DATA_1_4-5;			// Length without 1--5
				DATA_RAW = new byte[aSize];

				for (int i=0; i<aSize; i++)
				{
					int aByte = raf.ReadByte();
					if (aByte < 0) return flg;		// end of file
					DATA_RAW[i] = (byte)aByte;
				}

				try
				{
					int nin = DATA_1_4-5;				// Length without 1--5
					int nout = Grib2Section5.DATA_6_9;	// Length of Values (PA)
					int maxv = Grib2Section5.DATA_13_14;	// Maximum value of unpacked data
					// Layout B takes its bit width from Section 5 field DATA_20 instead of
					// DATA_12.
					int nbit = Grib2Section5.DATA_20;		// Number of bit	

					DATA_nn = new int[nout];
					GCHandle h_aData = GCHandle.Alloc(DATA_nn, GCHandleType.Pinned);
					GCHandle h_DATA_RAW = GCHandle.Alloc(DATA_RAW, GCHandleType.Pinned);

					decode2_data(h_aData.AddrOfPinnedObject(), h_DATA_RAW.AddrOfPinnedObject(), nin, nout, maxv, nbit);

					h_aData.Free();
					h_DATA_RAW.Free();

					flg = true;
				} 
				catch (Exception ex)
				{
					clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 7 ] DECODE ERROR :" + ex.Message);
					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
				
					flg = false;
				} 
					
			}

			// Forces a full collection after every B read, whether or not data was decoded, so
			// arrays replaced by this read or earlier ones are reclaimed at this point.
			GC.Collect();

			if (clsGrib2Control.GRIB2LOG_FLAG) Output_Section7_B_LogFile();

			return flg;
		}

		public static void Output_Section7_B_LogFile()
		{
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", DATA_1_4);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
			clsGrib2Control.GRIB2LOG_DATA.AppendFormat("      5    : {0}", DATA_5);					clsGrib2Control.GRIB2LOG_DATA.Append(Environment.NewLine);
		}

	}
}
