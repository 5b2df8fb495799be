/*
 * Checks a license key group against this machine or an attached removable disk. With the CPU flag
 * set, Sirial_Numbers reads an ID from a per-key registry value and passes it to Sirial_Munbers,
 * which compares it with a password derived from the C: volume serial through InsDriveInfo and
 * Encryption. Without the flag, it walks the logical drives loaded by clsLogicalDriveInfo and
 * matches the first four hex digits of a removable disk's volume serial against the key group. On
 * Windows 6.0 and later it also requires GET_PNPDeviceID to match a USB hub serial against
 * LICENCEs. The drive path returns 1 on a match and sets aSirialSubNumber; the demo flag forces
 * -9999.
 */
using System;
using System.Management;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SirialNumbers
{
    public class clsSirialNumbers
    {
        public int Sirial_Numbers(string aTyrSirialGrup, ref string aSirialSubNumber, string aItems, bool aCPU_LICENSE_FLAG)
        {

            int ResultType = 0;
            int w_Ret = -1;

            if (aCPU_LICENSE_FLAG==true)
            {
                string a_PassWork = aTyrSirialGrup;
                string Tyr_SirialGrup = "00000-00000-00000-00000-00000";

                try
                {
                    // Removes every "F", then keeps characters 1 to 3 when more than three remain.
                    // For example, "A123" gives "123", and "F1234" gives "1234" and then "234".
                    a_PassWork = a_PassWork.Replace("F", "");
                    if (a_PassWork.Length > 3) a_PassWork = a_PassWork.Substring(1, 3);

                    // CreateSubKey opens the key or creates it if missing, so a key with no ID
                    // value yields the default.
                    RegistryKey Tys_reg = Registry.CurrentUser.CreateSubKey("SOFTWARE\\MISSION\\KEY" + a_PassWork.Trim());
                    Tyr_SirialGrup = (string)Tys_reg.GetValue("ID", "00000-00000-00000-00000-00000");
                    Tys_reg.Close();
                }
                catch (Exception ex)
                {
                    string MSG = ex.Message;
                    Tyr_SirialGrup = "00000-00000-00000-00000-00000";
                }

                // Hyphens are removed so the stored ID compares as one unbroken run of characters
                // against the generated password.
                Tyr_SirialGrup = Tyr_SirialGrup.Replace("-", "");
                int a_KeyChk = Sirial_Munbers(a_PassWork, Tyr_SirialGrup.Trim());
                w_Ret = -1;
                if (a_KeyChk == 1) w_Ret = -1;

                return w_Ret;
            }
            else
            {
                // Major and minor versions are joined and parsed as a number, such as 6.1. Below
                // 6.0, aItems is forced to INSIGHT-INC, which skips the USB hub check further
                // down.
                Version version = System.Environment.OSVersion.Version;
                string wStrVersion = version.Major.ToString().Trim() + "." + version.Minor.ToString().Trim();
                float wOSver = float.Parse(wStrVersion);

                if (wOSver < 6.0f) aItems = "INSIGHT-INC";

                aSirialSubNumber = "";

                try
                {

                    string wBuf = "";
                    string wStrKey = "";
                    string wTys = "";
                    
                    // The drive collection is created once per instance but reloaded on every
                    // call; a failed Load gives -1.
                    if (this.DiskColl == null) this.DiskColl = new clsLogicalDriveInfo();

                    if (this.DiskColl.Load() == false)
                    {
                        w_Ret = -1;
                    }
                    else
                    {
                        foreach (clsLogicalDriveInfo.LogicalDriveInfo WkLogicalDriveInfo in this.DiskColl)
                        {
                            if (WkLogicalDriveInfo.Description != null)
                            {
                                // Only drives whose description contains the Japanese text for
                                // "removable disk" are considered.
                                if (WkLogicalDriveInfo.Description.IndexOf("リムーバブル ディスク") >= 0)
                                {

                                    // Upper-case hex of the volume serial. For example, 0x1A2B3C4D
                                    // gives "1A2B3C4D": "1A2B" is compared with the key group and
                                    // "3C4D" becomes aSirialSubNumber. A hex form shorter than
                                    // eight digits makes Substring throw, and the catch turns that
                                    // into -1.
                                    wBuf = WkLogicalDriveInfo.Volumeserialnumber.ToString("x");

                                    wBuf = wBuf.ToUpper();

                                    wStrKey = wBuf.Substring(0, 4);

                                    wTys = WkLogicalDriveInfo.Name.ToString().Trim() + ":";

                                    if (wStrKey.Trim() == aTyrSirialGrup.Trim())
                                    {
                                        if (aItems.Trim() != "INSIGHT-INC")
                                        {
                                            if (this.GET_PNPDeviceID(aTyrSirialGrup) == true)
                                            {
                                                w_Ret = 1;
                                                aSirialSubNumber = wBuf.Substring(4, 4);
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            w_Ret = 1;
                                            aSirialSubNumber = wBuf.Substring(4, 4);
                                            break;
                                        }
                                    }
                                    // Counts removable disks that were checked without producing a
                                    // match.
                                    ResultType++;
                                }
                            }
                        }
                    }

                    if (w_Ret == 0 && ResultType == 0) w_Ret = -1;

                }
                catch (Exception ex)
                {
                    string MSG = ex.Message;
                    w_Ret = -1;
                    if (GRIB2AppTools.clsCommon.DEF_DEMO_DEMO_FLAG == true) w_Ret = -9999;
                }

                // Applied after the try as well, so the demo flag replaces any outcome of this
                // path, including a match, with -9999.
                if (GRIB2AppTools.clsCommon.DEF_DEMO_DEMO_FLAG == true) w_Ret = -9999;

                return w_Ret;
            }
        }

        /// <summary>
        /// Returns 1 when the password derived from the base serial and the key characters equals
        /// aPasswd after trimming both; otherwise returns -1.
        /// </summary>
        private int Sirial_Munbers(string aTyrSirialGrup, string aPasswd)
        {
            string w_Keys;
            string w_PassWork;
            int w_retVal = -1;

            w_Keys = InsDriveInfo.MakeBaseSerialNumber();
            w_PassWork = Encryption.MakePassword(w_Keys, aTyrSirialGrup);

            w_retVal = -1;
            if (w_PassWork.Trim() == aPasswd.Trim()) w_retVal = 1;

            return w_retVal;

        }

        clsLogicalDriveInfo DiskColl = null;

        private class USBDeviceInfo
        {
            public USBDeviceInfo(string deviceName, string deviceID, string pnpDeviceID, string description)
            {
                this.DeviceName = deviceName;
                this.DeviceID = deviceID;
                this.PnpDeviceID = pnpDeviceID;
                this.Description = description;
            }
            public string DeviceName;
            public string DeviceID;
            public string PnpDeviceID;
            public string Description;
        }

        /// <summary>
        /// License strings that GET_PNPDeviceID compares each derived serial ID against.
        /// </summary>
        string[] LICENCEs = null;

        /// <summary>
        /// Returns true at the first USB hub whose last PNP ID segment has no "&amp;" and whose
        /// SerialProtect.GetSerialID result, computed with characters 1 to 3 of the key group,
        /// equals an entry of LICENCEs. A key group shorter than four characters, or any other
        /// exception, gives false.
        /// </summary>
        private bool GET_PNPDeviceID(string aTyrSirialGrup)
        {
            bool wRetnr = false;

            try
            {
                string wStrDevice = "";
                string wStrRet = "";
                //------------------------------
                //  Win7対応(リムーバブルメディアでも取得できるように対応)
                List<clsSirialNumbers.USBDeviceInfo> devices = GetUSBDevices();

                foreach (USBDeviceInfo device in devices)
                {
                    wStrDevice = device.PnpDeviceID.ToString().Trim();

                    if (wStrDevice.IndexOf("&") < 0)
                    {
                        wStrRet = SirialNumbers.SerialProtect.GetSerialID(aTyrSirialGrup.Substring(1, 3), wStrDevice.Trim());

                        foreach (string wTyrLicense in this.LICENCEs)
                        {
                            if (wTyrLicense.Trim() == wStrRet.Trim())
                            {
                                wRetnr = true;
                                break;
                            }
                        }
                    }

                    if (wRetnr == true)
                    {
                        break;
                    }
                }
            }
            catch (Exception Ex)
            {
                string wMsg = Ex.Message;
                wRetnr = false;
            }

            return wRetnr;
        }

        /// <summary>
        /// Queries WMI Win32_USBHub and keeps only the last backslash-separated segment of each
        /// PNPDeviceID; for example, USB\VID_X&amp;PID_Y\ABC123 becomes ABC123.
        /// </summary>
        private static List<USBDeviceInfo> GetUSBDevices()
        {
            List<USBDeviceInfo> devices = new List<USBDeviceInfo>();

            ManagementObjectSearcher searcher =
                new ManagementObjectSearcher(@"Select * from Win32_USBHub");
            ManagementObjectCollection collection = searcher.Get();
            string wStrPNPDeviceID;
            string[] wStrPNPDeviceID_Array;

            foreach (ManagementObject obj in collection)
            {
                wStrPNPDeviceID = (string)obj.GetPropertyValue("PNPDeviceID");
                wStrPNPDeviceID_Array = wStrPNPDeviceID.Split('\\');
                wStrPNPDeviceID = wStrPNPDeviceID_Array[wStrPNPDeviceID_Array.Length - 1];

                devices.Add(new USBDeviceInfo(
                   (string)obj.GetPropertyValue("NumberOfPorts"),
                   (string)obj.GetPropertyValue("DeviceID"),
                   wStrPNPDeviceID,
                   (string)obj.GetPropertyValue("Description")
                   ));
            }
            collection.Dispose();
            return devices;
        }
    }
}
