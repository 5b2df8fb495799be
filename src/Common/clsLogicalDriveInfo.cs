/*
 * Queries WMI's Win32_LogicalDisk class and keeps one record per logical disk, holding its
 * description, name and volume serial number parsed from hex text. Callers run Load and then
 * enumerate the records. Each Load replaces the whole list, and it leaves the list empty whenever
 * any step throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;

namespace SirialNumbers
{
    //------------------------------------------------------------
    //  論理ドライブ情報の一覧 (WMI Win32_LogicalDisk)
    //  WMIが使用できない環境では Load() は false を返す
    //------------------------------------------------------------
    public class clsLogicalDriveInfo : IEnumerable
    {
        public class LogicalDriveInfo
        {
            public LogicalDriveInfo(string description, uint volumeserialnumber, string name)
            {
                this.Description = description;
                this.Volumeserialnumber = volumeserialnumber;
                this.Name = name;
            }
            public string Description;
            public uint Volumeserialnumber;
            public string Name;
        }

        private List<LogicalDriveInfo> DriveInfos = new List<LogicalDriveInfo>();

        public clsLogicalDriveInfo()
        {
        }

        public bool Load()
        {
            bool wRetnr = false;

            this.DriveInfos.Clear();

            try
            {
                string wStrDescription;
                string wStrSerial;
                string wStrName;
                uint wSerial;

                ManagementObjectSearcher searcher =
                    new ManagementObjectSearcher(@"Select * from Win32_LogicalDisk");
                ManagementObjectCollection collection = searcher.Get();

                foreach (ManagementObject obj in collection)
                {
                    wStrDescription = (string)obj.GetPropertyValue("Description");
                    wStrSerial = (string)obj.GetPropertyValue("VolumeSerialNumber");
                    wStrName = (string)obj.GetPropertyValue("Name");

                    // Resetting to 0 for each disk means a disk with no serial, or a blank one, is
                    // stored as 0 instead of keeping the previous disk's value.
                    wSerial = 0;
                    if (wStrSerial != null && wStrSerial.Trim() != "")
                    {
                        // The text is read as base 16, so "1A2B3C4D" becomes 439041101. Text that
                        // is not hex, or longer than eight hex digits, throws, and the catch below
                        // then discards every record.
                        wSerial = Convert.ToUInt32(wStrSerial.Trim(), 16);
                    }

                    this.DriveInfos.Add(new LogicalDriveInfo(wStrDescription, wSerial, wStrName));
                }
                collection.Dispose();

                wRetnr = true;
            }
            catch (Exception ex)
            {
                string MSG = ex.Message;
                // This drops the records added before the failure, so callers never see a partial
                // list.
                this.DriveInfos.Clear();
                wRetnr = false;
            }

            return wRetnr;
        }

        public IEnumerator GetEnumerator()
        {
            // The list is handed out as it stands, so a Load run during enumeration makes the
            // enumerator throw on its next step.
            return this.DriveInfos.GetEnumerator();
        }
    }
}
