// STAND-IN for the maker's SirialNumbers.Encryption (key algorithms), which cannot be had.
// Not the real algorithm and not a guess at it: a plain stand-in that always refuses.
// Called by: src/Common/clsSirialNumbers.cs:131 (MakePassword), src/Common/InsDriveInfo.cs:153 (InverseByBase, Boring).
//  - MakePassword returns "-": the caller compares it (Trim) with the registry ID after Replace("-", ""),
//    which can never contain '-', so no registry value matches (and that branch returns -1 anyway).
//  - InverseByBase / Boring return their input unchanged (a harmless non-null string for the caller).
using System;

namespace SirialNumbers
{
    public static class Encryption
    {
        public static string MakePassword(string keys, string group)
        {
            return "-";
        }

        public static string InverseByBase(string s, int radix)
        {
            return s;
        }

        public static string Boring(string s)
        {
            return s;
        }
    }
}
