/*
 * Reads and writes the program's settings in an .ini file through the Win32 profile-string
 * functions. It keeps two groups of keys: one in the System section (a password key plus load/save
 * directories, types and a time-directory type) and one in the Data section (a date range, an area
 * flag, and start, end and count pairs). Every call passes the file by name, so no state is kept
 * between calls, and reads and writes may come in any order. Each reader fills a fixed-size buffer
 * per key and falls back to a built-in default when the key is absent; each writer stores the
 * trimmed strings. All methods return 0 on success, or -1 after showing a warning box, instead of
 * throwing.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

namespace GRIB2AppTools
{
	/// <summary>
	/// .ini file read/write routines
	/// </summary>
	class clsCreateIniFile
	{
		/// <summary>
		/// Capacity in characters of each read buffer; it is passed as nSize, so a stored value
		/// longer than the buffer comes back truncated by the API.
		/// </summary>
		private const int BUFF_LEN = 256;

		/// <summary>
		/// File name joined to a directory with a backslash on every call; as a public static field
		/// rather than a constant, a change to it affects all later reads and writes.
		/// </summary>
		public static String INIFILE_NAME = "GRIB2Tools.ini";

		/// <summary>
		/// Section name under which the password and the load/save settings are stored.
		/// </summary>
		private const String DESEC_SDF = "System";
		private const String DESEC_KEY_PASSWD = "PasswdKey";

		private const String DESEC_KEY_LOADDIR = "LoadDir";
		private const String DESEC_KEY_LOADTYPE = "LoadType";
		private const String DESEC_KEY_SAVEDIR = "SaveDir";
		private const String DESEC_KEY_SAVETYPE = "SaveType";
		private const String DESEC_KEY_TIMEDIRTYPE = "TimeDirType";

		/// <summary>
		/// Section name for the date-range and start/end/count keys read and written by the Data
		/// methods.
		/// </summary>
		private const String DESEC_DAT = "Data";
		private const String DESEC_KEY_DATEST = "DateStart";
		private const String DESEC_KEY_DATEED = "DateEnd";

		private const String DESEC_KEY_ALLEREA = "AllArea";
		private const String DESEC_KEY_IDOST = "IdoStart";
		private const String DESEC_KEY_IDOED= "IdoEnd";
		private const String DESEC_KEY_KEIDOST = "KeidoStart";
		private const String DESEC_KEY_KEIDOED = "KeidoEnd";
		private const String DESEC_KEY_IDOCNT = "IdoCounts";
		private const String DESEC_KEY_KEIDOCNT = "KeidoCounts";

		/// <summary>
		/// Win32 lookup: copies the value for the section and key into the buffer, or the default
		/// when the key is missing, and returns the number of characters copied.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern uint GetPrivateProfileString(String lpApplicationName, String lpKeyName, String lpDefault, StringBuilder StringBuilder, uint nSize, String lpFileName);

		/// <summary>
		/// Win32 write: creates the section or key as needed and returns zero on failure, which the
		/// writers turn into an IOException.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern uint WritePrivateProfileString(String lpApplicationName, String lpEntryName, String lpEntryString, String lpFileName);

		/// <summary>
		/// Reads the password key from the .ini file in the directory returned by
		/// clsCommon.Get_AppPath, whereas the other methods use clsCommon.DEF_FILE_INI_FILE; it is
		/// also the only instance method here. A missing key yields an empty string.
		/// </summary>
		public int ReadIniPasswd_Key(out String aPasswd)
		{
			uint ret = 0;
			StringBuilder RetVal = null;
			int ERR_STAT = 0;
			String strWorkFile = clsCommon.Get_AppPath();

			// An out parameter must be assigned on every path, so the caller gets an empty string
			// even when the read fails.
			aPasswd = "";

			try
			{
				String aWork = "";
				RetVal = new StringBuilder(BUFF_LEN);

				ret = GetPrivateProfileString(DESEC_SDF, DESEC_KEY_PASSWD, "", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				// The marshalled buffer can carry NUL characters; turning them into spaces lets
				// Trim strip them along with ordinary padding, so "abc" followed by NULs becomes
				// "abc".
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aPasswd = aWork.Trim();
			}
			catch(Exception ex)
			{
				String aErr = ex.Message;

				// Any exception is swallowed here: the caller sees -1 and the user sees a warning
				// with code -290.
				ERR_STAT =  -1;
				MessageBox.Show("File error '-290':" + Environment.NewLine + "It failed in reading .ini file.", "File read error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return ERR_STAT;
		}
		/// <summary>
		/// Stores the trimmed password under System/PasswdKey in the Get_AppPath directory. A null
		/// argument makes Trim throw, which is caught and reported as a write failure with code
		/// -291.
		/// </summary>
		public static int WriteIniPasswd_Key(String aPasswd)
		{
			uint ret = 0;
			int ERR_STAT = 0;
			String strWorkFile = clsCommon.Get_AppPath();

			try
			{
				ret = WritePrivateProfileString(DESEC_SDF, DESEC_KEY_PASSWD, aPasswd.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				// A zero return means the API could not write the file; throwing routes that case
				// into the same warning and -1 result as other exceptions.
				if (ret == 0) throw new System.IO.IOException("WritePrivateProfileString failed.");
			}
			catch(Exception ex)
			{
				String aErr = ex.Message;

				ERR_STAT =  -1;
				MessageBox.Show("File error '-291':" + Environment.NewLine + "It failed in writing .ini file.", "File write error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}


			return ERR_STAT;
		}

		/// <summary>
		/// Fills the five System-section settings. Because they are ref parameters, any key not yet
		/// reached when an exception stops the sequence keeps the caller's value. Missing keys get
		/// defaults: C:\GRIB2_BIN and BIN for loading, C:\GRIB2_CSV and 0 for saving, and 0 for the
		/// time-directory type.
		/// </summary>
		public static int ReadIniSystem_Key(ref String aLoadDir, ref String aLoadType, ref String aSaveDir, ref String aSaveType, ref String aTimeDirType)
		{
			uint ret = 0;
			StringBuilder RetVal = null;
			int ERR_STAT = 0;
            String strWorkFile = clsCommon.DEF_FILE_INI_FILE;

			try
			{
				String aWork = "";
				RetVal = new StringBuilder(BUFF_LEN);

				ret = GetPrivateProfileString(DESEC_SDF, DESEC_KEY_LOADDIR, "C:\\GRIB2_BIN", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aLoadDir = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_SDF, DESEC_KEY_LOADTYPE, "BIN", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aLoadType = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_SDF, DESEC_KEY_SAVEDIR, "C:\\GRIB2_CSV", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aSaveDir = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_SDF, DESEC_KEY_SAVETYPE, "0", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aSaveType = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_SDF, DESEC_KEY_TIMEDIRTYPE, "0", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aTimeDirType = aWork.Trim();

			}
			catch(Exception ex)
			{
				String aErr = ex.Message;

				ERR_STAT =  -1;
				MessageBox.Show("File error '-290':" + Environment.NewLine + "It failed in reading .ini file.", "File read error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return ERR_STAT;
		}
		/// <summary>
		/// Writes the five System-section settings in the same key order the reader uses, each
		/// trimmed before storing. A null argument throws at its Trim after any earlier keys have
		/// already been written.
		/// </summary>
		public static int WriteIniSystem_Key(String aLoadDir,
											 String aLoadType,
											 String aSaveDir,
											 String aSaveType,
											 String aTimeDirType
											 )
		{
			uint ret = 0;
			int ERR_STAT = 0;
            String strWorkFile = clsCommon.DEF_FILE_INI_FILE;

			try
			{
				ret = WritePrivateProfileString(DESEC_SDF, DESEC_KEY_LOADDIR, aLoadDir.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_SDF, DESEC_KEY_LOADTYPE, aLoadType.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_SDF, DESEC_KEY_SAVEDIR, aSaveDir.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_SDF, DESEC_KEY_SAVETYPE, aSaveType.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_SDF, DESEC_KEY_TIMEDIRTYPE, aTimeDirType.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				// Each call overwrites ret, so this test sees only the result of the TimeDirType
				// write.
				if (ret == 0) throw new System.IO.IOException("WritePrivateProfileString failed.");

			}
			catch(Exception ex)
			{
				String aErr = ex.Message;

				ERR_STAT =  -1;
				MessageBox.Show("File error '-291':" + Environment.NewLine + "It failed in writing .ini file.", "File write error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return ERR_STAT;
		}



		/// <summary>
		/// Fills the nine Data-section settings. Defaults for missing keys are 2000/01/01 00:00:00
		/// for both dates, 0 for AllArea, and fixed decimal strings for the start/end keys and the
		/// counts (3360 and 2560). All values come back as strings; parsing them is left to the
		/// caller.
		/// </summary>
		public static int ReadIniData_Key(ref String aDateStart, ref String aDateEnd, ref String aAllArea, 
										  ref String aIdoStart, ref String aIdoEnd, ref String aKeidoStart, ref String aKeidoEnd,
										  ref String aIdoCounts, ref String aKeidoCounts )
		{
			uint ret = 0;
			StringBuilder RetVal = null;
			int ERR_STAT = 0;
            String strWorkFile = clsCommon.DEF_FILE_INI_FILE;

			try
			{
				String aWork = "";
				RetVal = new StringBuilder(BUFF_LEN);

				ret = GetPrivateProfileString(DESEC_DAT, DESEC_KEY_DATEST, "2000/01/01 00:00:00", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aDateStart = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_DAT, DESEC_KEY_DATEED, "2000/01/01 00:00:00", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aDateEnd = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_DAT, DESEC_KEY_ALLEREA, "0", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aAllArea = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_DAT, DESEC_KEY_IDOST, "47.9958330", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aIdoStart = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_DAT, DESEC_KEY_IDOED, "20.0041670", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aIdoEnd = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_DAT, DESEC_KEY_KEIDOST, "118.0062500", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aKeidoStart = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_DAT, DESEC_KEY_KEIDOED, "149.9937500", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aKeidoEnd = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_DAT, DESEC_KEY_IDOCNT, "3360", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aIdoCounts = aWork.Trim();

				RetVal = new StringBuilder(BUFF_LEN);
				ret = GetPrivateProfileString(DESEC_DAT, DESEC_KEY_KEIDOCNT, "2560", RetVal, Convert.ToUInt32(RetVal.Capacity), strWorkFile + "\\" + INIFILE_NAME);
				aWork = RetVal.ToString();
				aWork = aWork.Replace(Convert.ToChar(0), ' ');
				aKeidoCounts = aWork.Trim();

			}
			catch(Exception ex)
			{
				String aErr = ex.Message;

				ERR_STAT =  -1;
				MessageBox.Show("File error '-290':" + Environment.NewLine + "It failed in reading .ini file.", "File read error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return ERR_STAT;
		}
		/// <summary>
		/// Writes the nine Data-section values in the reader's key order. Nothing is validated or
		/// reformatted, so each string is stored exactly as given after trimming.
		/// </summary>
		public static int WriteIniData_Key(	String aDateStart, String aDateEnd, String aAllArea, 
											 String aIdoStart, String aIdoEnd, String aKeidoStart, String aKeidoEnd,
											 String aIdoCounts, String aKeidoCounts )
		{

			uint ret = 0;
            String strWorkFile = clsCommon.DEF_FILE_INI_FILE;

			int ERR_STAT = 0;

			try
			{
				ret = WritePrivateProfileString(DESEC_DAT, DESEC_KEY_DATEST, aDateStart.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_DAT, DESEC_KEY_DATEED, aDateEnd.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_DAT, DESEC_KEY_ALLEREA, aAllArea.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_DAT, DESEC_KEY_IDOST, aIdoStart.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_DAT, DESEC_KEY_IDOED, aIdoEnd.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_DAT, DESEC_KEY_KEIDOST, aKeidoStart.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_DAT, DESEC_KEY_KEIDOED, aKeidoEnd.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_DAT, DESEC_KEY_IDOCNT, aIdoCounts.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				ret = WritePrivateProfileString(DESEC_DAT, DESEC_KEY_KEIDOCNT, aKeidoCounts.Trim(), strWorkFile + "\\" + INIFILE_NAME);
				// As in WriteIniSystem_Key, ret here reflects only the last write (KeidoCounts).
				if (ret == 0) throw new System.IO.IOException("WritePrivateProfileString failed.");

			}
			catch(Exception ex)
			{
				String aErr = ex.Message;

				ERR_STAT =  -1;
				MessageBox.Show("File error '-291':" + Environment.NewLine + "It failed in writing .ini file.", "File write error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return ERR_STAT;

		}

	}
}
