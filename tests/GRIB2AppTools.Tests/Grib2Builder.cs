/*
 * Assembles GRIB2 messages as big-endian bytes in a list and writes each one under a file name
 * carrying its reference time. Each section's leading length is a literal equal to the octets the
 * method writes, so adding or removing a field means changing that number. The assembly attribute
 * makes all test classes run one at a time, since they share static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GRIB2AppTools.Tests
{
    /// <summary>Builds JMA-style GRIB2 messages (template 3.0, 4.50008, 5.200/7.200) for the tests.</summary>
    public static class Grib2Builder
    {
        /// <summary>
        /// Level n from 1 to 4 decodes to LevelValues[n - 1] tenths, and the tests read level 0
        /// back as -1.
        /// </summary>
        public static readonly int[] LevelValues = { 0, 5, 10, 20 };   // x 10^-1: 0.0, 0.5, 1.0, 2.0
        /// <summary>
        /// With 8-bit codes and levels up to 4, codes 5 to 255 are left for run-length digits.
        /// </summary>
        public const int NBit = 8, MaxV = 4;

        static void U1(List<byte> b, int v) { b.Add((byte)v); }
        static void U2(List<byte> b, int v) { b.Add((byte)(v >> 8)); b.Add((byte)v); }
        static void U4(List<byte> b, uint v) { U2(b, (int)(v >> 16)); U2(b, (int)(v & 0xFFFF)); }
        /// <summary>
        /// Sign and magnitude, not two's complement, so -5 is written as 0x80000005.
        /// </summary>
        static void S4(List<byte> b, int v) { U4(b, v < 0 ? (0x80000000u | (uint)(-v)) : (uint)v); }

        // Section 1 (21 octets): centre 34, reference time (UTC)
        static void Section1(List<byte> b, DateTime utc)
        {
            U4(b, 21); U1(b, 1); U2(b, 34); U2(b, 0); U1(b, 2); U1(b, 1); U1(b, 0);
            U2(b, utc.Year); U1(b, utc.Month); U1(b, utc.Day); U1(b, utc.Hour); U1(b, utc.Minute); U1(b, utc.Second);
            U1(b, 0); U1(b, 0);
        }

        // Section 3 (72 octets): Ni x Nj, La1/Lo1 north-west, La2/Lo2 south-east (1e-6 degrees)
        static void Section3(List<byte> b, int ni, int nj, int la1, int lo1, int la2, int lo2)
        {
            U4(b, 72); U1(b, 3); U1(b, 0); U4(b, (uint)(ni * nj)); U1(b, 0); U1(b, 0); U2(b, 0);
            U1(b, 4); U1(b, 0); U4(b, 0); U1(b, 0); U4(b, 0); U1(b, 0); U4(b, 0);
            U4(b, (uint)ni); U4(b, (uint)nj); U4(b, 0); U4(b, 0xFFFFFFFFu);
            // The two U4 steps, 12500 and 8333, are the column and row spacing in 1e-6 degrees
            // that the tests' coordinates follow.
            S4(b, la1); S4(b, lo1); U1(b, 0x30); S4(b, la2); S4(b, lo2); U4(b, 12500); U4(b, 8333); U1(b, 0);
        }

        // Sections 4-7 of one field of level numbers (row 0 = north)
        static void Record(List<byte> b, DateTime utc, int[] levels)
        {
            U4(b, 82); U1(b, 4); U2(b, 0); U2(b, 50008);
            U1(b, 1); U1(b, 8); U1(b, 0); U1(b, 0); U1(b, 0);
            U2(b, 0); U1(b, 0); U1(b, 1); S4(b, 0);
            U1(b, 1); U1(b, 0); U4(b, 0); U1(b, 255); U1(b, 0); U4(b, 0);
            U2(b, utc.Year); U1(b, utc.Month); U1(b, utc.Day); U1(b, utc.Hour); U1(b, utc.Minute); U1(b, utc.Second);
            U1(b, 1); U4(b, 0); U1(b, 1); U1(b, 2); U1(b, 1); U4(b, 1); U1(b, 255); U4(b, 0);
            for (int i = 0; i < 24; i++) U1(b, 0);

            U4(b, (uint)(17 + 2 * LevelValues.Length)); U1(b, 5); U4(b, (uint)levels.Length); U2(b, 200); U1(b, NBit);
            U2(b, MaxV); U2(b, LevelValues.Length); U1(b, 1);
            foreach (int v in LevelValues) U2(b, v);

            U4(b, 6); U1(b, 6); U1(b, 255);

            byte[] packed = RunLength(levels, NBit, MaxV);
            U4(b, (uint)(5 + packed.Length)); U1(b, 7); b.AddRange(packed);
        }

        /// <summary>JMA run-length codes: the level, then the digits of (run - 1), least significant first.</summary>
        public static byte[] RunLength(int[] levels, int nbit, int maxv)
        {
            // Digits are in base range, 251 here, offset by maxv + 1. A run of 3 gives the level
            // then 7; a run of 300 gives the level, then 53 (299 % 251 + 5), then 6. A run of 1
            // has no digit.
            int range = (1 << nbit) - 1 - maxv;
            var codes = new List<int>();
            for (int i = 0; i < levels.Length; )
            {
                int j = i;
                while (j < levels.Length && levels[j] == levels[i]) j++;
                codes.Add(levels[i]);
                for (int r = j - i - 1; r > 0; r /= range) codes.Add(maxv + 1 + r % range);
                i = j;
            }
            var bytes = new List<byte>();
            ulong acc = 0; int bits = 0;
            foreach (int c in codes)
            {
                // Each code is shifted into acc, and whole bytes are taken from the top of the
                // pending bits; with 8-bit codes each code is exactly one byte.
                acc = (acc << nbit) | (uint)c; bits += nbit;
                while (bits >= 8) { bytes.Add((byte)(acc >> (bits - 8))); bits -= 8; }
            }
            // A last partial byte is padded with zero bits on the right.
            if (bits > 0) bytes.Add((byte)(acc << (8 - bits)));
            return bytes.ToArray();
        }

        /// <summary>One message: Sections 0, 1, 3, one record (4-7) per field, 8.</summary>
        public static byte[] Message(DateTime utc, int ni, int nj, int la1, int lo1, int la2, int lo2, params int[][] fields)
        {
            // The body is built first because Section 0 needs the total length: its own 16 octets
            // plus the body, including 7777, written as 64 bits whose high half is 0.
            var body = new List<byte>();
            Section1(body, utc);
            Section3(body, ni, nj, la1, lo1, la2, lo2);
            foreach (int[] f in fields) Record(body, utc, f);
            body.AddRange(Encoding.ASCII.GetBytes("7777"));
            var b = new List<byte>(Encoding.ASCII.GetBytes("GRIB"));
            U2(b, 0); U1(b, 0); U1(b, 2);
            U4(b, 0); U4(b, (uint)(16 + body.Count));
            b.AddRange(body);
            return b.ToArray();
        }

        /// <summary>Writes a message under a real file's name, Z__C_RJTD_yyyyMMddHHmmss_SRF_GPV_Ggis1km_Prr60lv_ANAL_grib2.bin.</summary>
        public static string Write(string dir, DateTime utc, byte[] message)
        {
            Directory.CreateDirectory(dir);
            string f = Path.Combine(dir, "Z__C_RJTD_" + utc.ToString("yyyyMMddHHmmss") + "_SRF_GPV_Ggis1km_Prr60lv_ANAL_grib2.bin");
            File.WriteAllBytes(f, message);
            return f;
        }

        public static string TempDir()
        {
            // A new GUID folder per call keeps each test's files apart; nothing here removes it.
            string d = Path.Combine(Path.GetTempPath(), "grib2apptools-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
