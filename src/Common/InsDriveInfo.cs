/*
 * Reads Windows drive information through kernel32 calls and turns the C: volume serial number
 * into the base string used for serial-number checks. MakeBaseSerialNumber is the public entry
 * point. It calls GetVolSerialNumber, which finds the C:\ root among the logical drives, builds an
 * InsDriveInfo for it and reads VolSerial through GetVolumeInformation. VolSerial and the other
 * volume properties first consult CheckCDMounted, which for CD-ROM and removable drives asks
 * IsMounted, a DeviceIoControl call on a handle opened with CreateFile. Each instance holds only
 * its root path and the drive type read once in the constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;


namespace SirialNumbers
{
	/// <summary>
	/// Instances are made only from inside the class, by GetVolSerialNumber, GetDrives or GetDrive,
	/// each passing a root returned by Directory.GetLogicalDrives.
	/// </summary>
	public class InsDriveInfo
	{
		#region DLLImports and Friends

		/// <summary>
		/// Fills the volume name and file system name buffers and returns the serial number,
		/// maximum component length and flags through out parameters; SetLastError is on, so after
		/// a false result Marshal.GetLastWin32Error gives the cause.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private extern static bool GetVolumeInformation(
			 string rootPathName,
			 [Out] StringBuilder volNameBuffer,
			 int volNameSize,
			 out int volSerialNumber,
			 out int maxComponentLength,
			 out int fileSysFlags,
			 [Out] StringBuilder fileSystemName,
			 int fileSystemNameSize);

		[DllImport("kernel32.dll")]
		private static extern IntPtr CreateFile(
			string lpFileName,
			uint dwDesiredAccess,
			int dwShareMode,
			[MarshalAs(UnmanagedType.Struct)] ref SECURITY_ATTRIBUTES lpSecurityAttributes,
			int dwCreationDisposition,
			int dwFlagsAndAttributes,
			int hTemplateFile);

		/// <summary>
		/// Overload that takes the security attributes as a plain int, so callers can pass 0 for
		/// none; the CreateFile calls in this class pass the literal 0 and bind to it.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern IntPtr CreateFile(
			String lpFileName,
			uint dwDesiredAccess,
			int dwShareMode,
			int lpSecurityAttributesDummy,
			int dwCreationDisposition,
			int dwFlagsAndAttributes,
			int hTemplateFile);

		[DllImport("kernel32.dll")]
		private static extern int CloseHandle(IntPtr hObject);

		[DllImport("kernel32.dll")]
		private static extern int DeviceIoControl(
			IntPtr hDevice,
			uint dwIoControlCode,
			int lpInBuffer,
			int nInBufferSize,
			int lpOutBuffer,
			int nOutBufferSize,
			ref int lpbytesReturned,
			IntPtr dummyOverlapped);

		/// <summary>
		/// Overload for the storage property query: the input is a StoragePropertyQuery and the
		/// driver fills the StorageDeviceDescriptor passed by reference.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern int DeviceIoControl(
			IntPtr hDevice,
			uint dwIoControlCode,
			ref StoragePropertyQuery lpInBuffer,
			int nInBufferSize,
			ref StorageDeviceDescriptor lpOutBuffer,
			uint nOutBufferSize,
			ref int lpbytesReturned,
			IntPtr dummyOverlapped);

		/// <summary>
		/// Packs an I/O control code as the Windows CTL_CODE macro does: device type from bit 16
		/// up, access at bits 14-15, function at bits 2-13 and method at bits 0-1. For device 0x2D,
		/// function 0x500, buffered method and any access, the result is 0x2D0000 | 0x1400 =
		/// 0x2D1400.
		/// </summary>
		private static uint CTL_CODE(
			uint DeviceType,
			uint Function,
			uint Method,
			uint Access)
		{
			uint code = (DeviceType << 16) | (Access << 14) | (Function << 2) | Method;
			return code;
		}

		private const uint METHOD_BUFFERED = 0;
		private const int IOCTL_STORAGE_EJECT_MEDIA = 0x2D4808;

		private const int INVALID_HANDLE_VALUE = -1;
		private const int OPEN_EXISTING = 3;
		private const uint FILE_FLAG_DELETE_ON_CLOSE = 0x04000000;
		private const uint GENERIC_READ = 0x80000000;
		private const uint GENERIC_WRITE = 0x40000000;
		private const uint FILE_ANY_ACCESS = 0;
		private const int FILE_SHARE_READ = 0x00000001;
		private const int FILE_SHARE_WRITE = 0x00000002;
		private const int FILE_SHARE_READ_WRITE = FILE_SHARE_READ | FILE_SHARE_WRITE;
		private const int FILE_DEVICE_FILE_SYSTEM = 0x00000009;

		/// <summary>
		/// Returns an eight-character string built from the C: volume serial. For example,
		/// -1234567890 becomes 1234567890, then "123456789081828381" after the suffix, then
		/// "12345678". A short serial such as 12345 is padded by the suffix to "12345818". With no
		/// C:\ root, the start value 88888888 keeps the same first eight characters.
		/// </summary>
		private static string GetVolSerialNumber()
		{
			string[] drives = InsDriveInfo.GetDriveRoots();
			InsDriveInfo w_aDrive = null;
			int w_serial = 88888888;
			string w_SerKeys = "81828381";

			try
			{
				for (int i = 0; i < drives.Length; i++)
				{
					// Exact comparison, so only a root reported as upper-case C:\ is read.
					if (drives[i].Trim() == "C:\\")
					{
						w_aDrive = new InsDriveInfo(drives[i]);

						// For int.MinValue, Math.Abs throws OverflowException, which the catch
						// turns into "88888888".
						w_serial = Math.Abs(w_aDrive.VolSerial);

						// A serial of 0, which VolSerial also returns for an unmounted CD-ROM or
						// removable drive, is replaced by the fixed fallback value.
						if (w_serial < 1)
						{
							w_serial = 81828381;
						}

						break;
					}
				}

				w_SerKeys = w_serial.ToString().Trim();

				w_SerKeys = w_SerKeys + "81828381";

				// A positive int has at least one digit, so the appended suffix always leaves at
				// least eight characters for Substring.
				w_SerKeys = w_SerKeys.Substring(0, 8);
			}
			catch (Exception ex)
			{
				string MSG = ex.Message;
				w_SerKeys = "88888888";
			}

			return w_SerKeys;
		}

        /// <summary>
        /// Stretches the eight-character volume string to 25 characters by tripling it twice. For
        /// example, "12345678" grows to 24 characters, then 72, and the first 25,
        /// "1234567812345678123456781", go through Encryption.InverseByBase with 10 and then
        /// Encryption.Boring.
        /// </summary>
        public static string MakeBaseSerialNumber()
        {

            //-----------------------------------
            //	ボリュームシリアル番号取得
            //-----------------------------------
            string w_WorkSerial = GetVolSerialNumber();
            w_WorkSerial = w_WorkSerial.Replace(":", "");
            if (w_WorkSerial.Length < 25)
            {
                w_WorkSerial = w_WorkSerial.Trim() + w_WorkSerial.Trim() + w_WorkSerial.Trim();
            }
            // An eight-character input is still 24 characters after one tripling, so this second
            // pass is what reaches 25; Substring would throw on anything shorter.
            if (w_WorkSerial.Length < 25)
            {
                w_WorkSerial = w_WorkSerial.Trim() + w_WorkSerial.Trim() + w_WorkSerial.Trim();
            }
            w_WorkSerial = w_WorkSerial.Substring(0, 25);

            return Encryption.Boring(Encryption.InverseByBase(w_WorkSerial, 10));
        }

		private enum StorageBusType
		{
			BusTypeUnknown = 0x00,
			BusTypeScsi,
			BusTypeAtapi,
			BusTypeAta,
			BusType1394,
			BusTypeSsa,
			BusTypeFibre,
			BusTypeUsb,
			BusTypeRAID,
			BusTypeMaxReserved = 0x7F
		}

		private enum StorageQueryType
		{
			PropertyStandardQuery = 0,
			PropertyExistsQuery,
			PropertyMaskQuery,
			PropertyQueryMaxDefined
		}

		private enum StoragePropertyID
		{
			StorageDeviceProperty = 0,
			StorageAdapterProperty,
			StorageDeviceIdProperty
		}

		/// <summary>
		/// Asks for the standard device descriptor; the ByValTStr field is marshalled as an inline
		/// buffer of 0x200 characters.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct StoragePropertyQuery
		{
			public StoragePropertyID PropertyId;
			public StorageQueryType QueryType;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 0x200)]
			public string AdditionalParameters;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct OVERLAPPED
		{
			public int Internal;
			public int InternalHigh;
			public int offset;
			public int OffsetHigh;
			public int hEvent;
		}

		/// <summary>
		/// Pack = 1 lays the fields out with no padding. Size is set to the marshalled size before
		/// the call, which bounds what the driver may fill.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct StorageDeviceDescriptor
		{
			public uint Version;
			public uint Size;
			public byte DeviceType;
			public byte DeviceTypeModifier;
			public byte bRemovableMedia;
			public byte bCommandQueueing;
			public uint VendorIdOffset;
			public uint ProductIdOffset;
			public uint ProductRevisionOffset;
			public uint SerialNumberOffset;
			public StorageBusType BusType;
			public uint RawPropertiesLength;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string RawDeviceProperties;
		}

		private struct SECURITY_ATTRIBUTES
		{
			public int nLength;
			public int lpSecurityDescriptor;
			public int bInheritHandle;
		}

		#endregion

		#region Private Constatns

		/// <summary>
		/// Values as returned by GetDriveType. The constructor casts the raw result, so any other
		/// code becomes an unnamed value that matches none of the Is* checks.
		/// </summary>
		private enum DriveType
		{
			DRIVE_CDROM = 5,
			DRIVE_FIXED = 3,
			DRIVE_RAMDISK = 6,
			DRIVE_REMOTE = 4,
			DRIVE_REMOVABLE = 2,
		}


		[DllImport("kernel32.dll")]
		private static extern int GetDriveType([MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string nDrive);

		[DllImport("kernel32.dll")]
		private static extern int GetDiskFreeSpaceEx(string lpRootPathName,
				 out long lpFreeBytesAvailable,
				 out long lpTotalNumberOfBytes,
				 out long lpTotalNumberOfFreeBytes);

		private const int VWIN32_DIOC_DOS_IOCTL = 1;

		private const string CDNOTReady = "CDROM/Removeable Disk NOT READY";
		#endregion

		#region Private Properties
		private DriveType drivetype;
		private string drive;

		/// <summary>
		/// Accepts only roots shaped like "C:\" (letter, colon, backslash); shorter or differently
		/// shaped input throws ArgumentException. The drive type is read once here and never
		/// refreshed.
		/// </summary>
		private InsDriveInfo(string Drive)
		{
			if (Drive.Length < 3 || Drive[1] != ':' || Drive[2] != '\\')
				throw new ArgumentException("Drive must be in format \"C:\\\"", "Drive");

			this.drive = Drive;
			this.drivetype = (DriveType)GetDriveType(drive);
		}

		public override string ToString()
		{
			return this.drive;
		}

		private char DriveLetter
		{
			get
			{
				return drive[0];
			}
		}
		/// <summary>
		/// Compares only the first character of each root with the upper-cased drive letter.
		/// </summary>
		private bool Exists
		{
			get
			{
				string[] drives = System.IO.Directory.GetLogicalDrives();

				bool found = false;

				for (int i = 0; i < drives.Length; i++)
				{
					if (drives[i][0].CompareTo(drive.ToUpper()[0]) == 0)
					{
						found = true;
						break;
					}
				}

				return found;
			}
		}

		/// <summary>
		/// Bytes available to the caller. The result is 0 when the drive is not mounted, when
		/// GetDiskFreeSpaceEx returns 0, or when an exception occurs.
		/// </summary>
		private long FreeSpace
		{
			get
			{
				long space = 0;

				if (IsMounted)
				{
					try
					{
						long freeBytesAvailable;
						long dummy;


						long totalFreBytes;
						int result = GetDiskFreeSpaceEx(drive, out freeBytesAvailable, out dummy, out totalFreBytes);

						if (result != 0)
						{
							space = freeBytesAvailable;
						}
						else
						{
							// ignore error
						}
					}
					catch (Exception ex)
					{
						string MSG = ex.Message;
						space = 0;
					}
				}

				return space;
			}
		}

		/// <summary>
		/// Total size in bytes, with the same 0 cases as FreeSpace; one dummy local receives both
		/// unused outputs.
		/// </summary>
		private long TotalSpace
		{
			get
			{
				long space = 0;

				if (IsMounted)
				{
					try
					{
						long dummy;


						long totalFreBytes;
						int result = GetDiskFreeSpaceEx(drive, out dummy, out totalFreBytes, out dummy);

						if (result != 0)
						{
							space = totalFreBytes;
						}
						else
						{
							// ignore error
						}
					}
					catch (Exception ex)
					{
						string MSG = ex.Message;
						space = 0;
					}
				}

				return space;
			}
		}

		private bool IsCDRom
		{
			get
			{
				return drivetype == DriveType.DRIVE_CDROM;
			}
		}

		private bool IsFixed
		{
			get
			{
				return drivetype == DriveType.DRIVE_FIXED;
			}
		}

		private bool IsRamDisk
		{
			get
			{
				return drivetype == DriveType.DRIVE_RAMDISK;
			}
		}

		private bool IsRemovable
		{
			get
			{
				return drivetype == DriveType.DRIVE_REMOVABLE;
			}
		}

		private bool IsRemote
		{
			get
			{
				return drivetype == DriveType.DRIVE_REMOTE;
			}
		}

		/// <summary>
		/// Only fixed drives are queried; all others report BusTypeUnknown. Opens the volume device
		/// path, such as \\.\C: for C:\, and sends code 0x2D1400 (see CTL_CODE) to get the device
		/// descriptor. BusType is read only if DeviceIoControl returns nonzero. Each Is*Disk
		/// property below repeats this whole query.
		/// </summary>
		private StorageBusType MassStorageBusType
		{
			get
			{
				StorageBusType busType = StorageBusType.BusTypeUnknown;
				uint DeviceType = 0x2D;
				uint Request = 0x500;
				uint controlCode = CTL_CODE(DeviceType, Request, METHOD_BUFFERED, FILE_ANY_ACCESS);

				if (IsFixed)
				{
					FileHandle handle = null;

					try
					{
						int result = 0;

						String scsiDriveIOCTL = "\\\\.\\" + drive.Substring(0, 1) + ":";

						int dwBytesReturned = 0;

						StoragePropertyQuery query = new StoragePropertyQuery();
						StorageDeviceDescriptor detector = new StorageDeviceDescriptor();

						query.PropertyId = StoragePropertyID.StorageDeviceProperty;
						query.QueryType = StorageQueryType.PropertyStandardQuery;

						detector.Size = (uint)Marshal.SizeOf(typeof(StorageDeviceDescriptor));

						handle = new FileHandle(CreateFile(scsiDriveIOCTL, GENERIC_READ, FILE_SHARE_READ_WRITE, 0, OPEN_EXISTING, 0, 0));

						if (handle.IsValid)
							result = DeviceIoControl(
								 handle.Handle,
								 controlCode,
								 ref query,
								 Marshal.SizeOf(query.GetType()),
								 ref detector,
								 detector.Size,
								 ref dwBytesReturned,
								 (IntPtr)0);

						if (result != 0)
							busType = detector.BusType;
						else
						{
							// ignore error
						}
					}
					catch (Exception ex)
					{
						string MSG = ex.Message;
					}
					finally
					{
						if (handle != null)
							handle.Dispose();
					}
				}

				return busType;
			}
		}

		private bool IsUSBDisk
		{
			get
			{
				return (this.MassStorageBusType == StorageBusType.BusTypeUsb);
			}
		}

		private bool IsATADisk
		{
			get
			{
				return (this.MassStorageBusType == StorageBusType.BusTypeAta);
			}
		}

		private bool IsSCSIDisk
		{
			get
			{
				return (this.MassStorageBusType == StorageBusType.BusTypeScsi);
			}
		}

		private bool Is1394Disk
		{
			get
			{
				return (this.MassStorageBusType == StorageBusType.BusType1394);
			}
		}

		private bool IsATAPIDisk
		{
			get
			{
				return (this.MassStorageBusType == StorageBusType.BusTypeAtapi);
			}
		}

		/// <summary>
		/// Opens the volume read-only with full sharing and sends code 0x90028 (device 9, function
		/// 0x0A) with no buffers. Only a return of exactly 1 counts as mounted; an invalid handle
		/// leaves result at -1 and an exception is swallowed, so both give false.
		/// </summary>
		private bool IsMounted
		{
			get
			{
				FileHandle handle = null;
				int result = -1;

				try
				{
					String cdDriveIOCTL = "\\\\.\\" + drive.Substring(0, 1) + ":";

					int dwBytesReturned = 0;

					uint function = 0x0A;
					uint controlCode = CTL_CODE(FILE_DEVICE_FILE_SYSTEM, function, METHOD_BUFFERED, FILE_ANY_ACCESS);

					// we need to be able to read the CD
					handle = new FileHandle(CreateFile(
						 cdDriveIOCTL,
						 GENERIC_READ,
						 FILE_SHARE_READ_WRITE, 0, OPEN_EXISTING, 0, 0));

					if (handle.IsValid)
						result = DeviceIoControl(
							 handle.Handle,
							 controlCode,
							 0,
							 0,
							 0,
							 0,
							 ref dwBytesReturned,
							 (IntPtr)0);

				}
				catch (Exception ex)
				{
					string MSG = ex.Message;
				}
				finally
				{
					if (handle != null)
						handle.Dispose();
				}

				return result == 1;
			}
		}

		/// <summary>
		/// Returns false without touching the device unless the drive is a CD-ROM that reports
		/// mounted. The handle is opened read/write with share mode 0, so the open does not succeed
		/// while another handle has the drive open.
		/// </summary>
		private bool Eject()
		{
			if (this.IsCDRom == false || this.IsMounted == false)
				return false;

			FileHandle handle = null;
			int result = 0;

			try
			{
				String cdDriveIOCTL = "\\\\.\\" + drive.Substring(0, 1) + ":";

				int dwBytesReturned = 0;

				// we need to write in order to be able to eject
				handle = new FileHandle(CreateFile(
					 cdDriveIOCTL,
					 GENERIC_READ | GENERIC_WRITE,
					 0, 0, OPEN_EXISTING, 0, 0));

				if (handle.IsValid)
					result = DeviceIoControl(
					 handle.Handle,
					 IOCTL_STORAGE_EJECT_MEDIA,
					 0,
					 0,
					 0,
					 0,
					 ref dwBytesReturned,
					 (IntPtr)0);
			}
			catch (Exception ex)
			{
				string MSG = ex.Message;
			}
			finally
			{
				if (handle != null)
					handle.Dispose();
			}

			return result == 1;
		}

		/// <summary>
		/// Each volume property repeats the full GetVolumeInformation call and keeps one output.
		/// For an unmounted CD-ROM or removable drive, the string properties return the CDNOTReady
		/// text and the numeric ones return 0. A failed call throws Win32Exception with the last
		/// Win32 error.
		/// </summary>
		private string VolName
		{
			get
			{
				if (!CheckCDMounted)
					return CDNOTReady;

				StringBuilder b = new StringBuilder(260);
				StringBuilder c = new StringBuilder(260);

				int d, e, f;
				bool blnRetValue = GetVolumeInformation(drive, b, b.Capacity, out d, out e, out f, c, c.Capacity);

				if (!blnRetValue)
					throw new Win32Exception(Marshal.GetLastWin32Error());

				return b.ToString();
			}
		}

		/// <summary>
		/// The serial comes back as an int, so serials with the top bit set are negative;
		/// GetVolSerialNumber takes Math.Abs of the value.
		/// </summary>
		private int VolSerial
		{
			get
			{
				if (!CheckCDMounted)
					return 0;

				StringBuilder b = new StringBuilder(260);
				StringBuilder c = new StringBuilder(260);

				int d, e, f;
				bool blnRetValue = GetVolumeInformation(drive, b, b.Capacity, out d, out e, out f, c, c.Capacity);

				if (!blnRetValue)
					throw new Win32Exception(Marshal.GetLastWin32Error());

				return d;
			}
		}

		private int VolMaxFileNameLength
		{
			get
			{
				if (!CheckCDMounted) return 0;

				StringBuilder b = new StringBuilder(260);
				StringBuilder c = new StringBuilder(260);

				int d, e, f;
				bool blnRetValue = GetVolumeInformation(drive, b, b.Capacity, out d, out e, out f, c, c.Capacity);

				if (!blnRetValue)
					throw new Win32Exception(Marshal.GetLastWin32Error());

				return e;
			}
		}

		private string FileSystem
		{
			get
			{
				if (!CheckCDMounted)
					return CDNOTReady;

				StringBuilder b = new StringBuilder(260);
				StringBuilder c = new StringBuilder(260);

				int d, e, f;
				bool blnRetValue = GetVolumeInformation(drive, b, b.Capacity, out d, out e, out f, c, c.Capacity);

				if (!blnRetValue)
					throw new Win32Exception(Marshal.GetLastWin32Error());

				return c.ToString();
			}
		}

        #region helpers
        /// <summary>
        /// True for fixed, remote and RAM drives without any device call; CD-ROM and removable
        /// drives depend on IsMounted.
        /// </summary>
        private bool CheckCDMounted
		{
			get
			{
				bool result = true;

				if (this.IsCDRom || this.IsRemovable)
					result = this.IsMounted;

				return result;
			}
		}

		#endregion

		#endregion

		#region Drive Enumeration
		private static InsDriveInfo[] GetDrives()
		{
			string[] roots = GetDriveRoots();

			InsDriveInfo[] info = new InsDriveInfo[roots.Length];

			for (int i = 0; i < roots.Length; i++)
			{
				info[i] = new InsDriveInfo(roots[i]);
			}

			return info;
		}

		private static string[] GetDriveRoots()
		{
			return System.IO.Directory.GetLogicalDrives();
		}

		/// <summary>
		/// Upper-cases the letter and scans every root. If several roots match, the last one wins;
		/// null means no drive has that letter.
		/// </summary>
		private static InsDriveInfo GetDrive(char c)
		{
			c = c.ToString().ToUpper()[0];

			string[] drives = System.IO.Directory.GetLogicalDrives();

			InsDriveInfo di = null;

			for (int i = 0; i < drives.Length; i++)
			{
				if (drives[i][0] == c)
					di = new InsDriveInfo(drives[i]);
			}

			return di;
		}
		#endregion

    }
}
