// STAND-IN for the maker's SirialNumbers.SerialProtect (USB dongle licence key from the PNP device ID),
// which cannot be had. Not the real algorithm and not a guess at it: a plain stand-in that always refuses.
// Called by: src/Common/clsSirialNumbers.cs:177 (GET_PNPDeviceID), result compared (Trim) with LICENCEs.
//  - GetSerialID returns "" (never equals a licence). LICENCEs is never assigned (null), so the
//    caller's foreach throws, is caught, and GET_PNPDeviceID returns false in any case.
using System;

namespace SirialNumbers
{
    public static class SerialProtect
    {
        public static string GetSerialID(string group3, string pnpDeviceId)
        {
            return "";
        }
    }
}
