/*
 * Stand-in for the maker's GribUnPack.dll (not available here), called by
 * src/Grib2Tools/Grib2Section7.cs through
 *   [DllImport("GribUnPack.dll")] int decode_data (IntPtr lv, IntPtr din, int nin, int nout, int maxv, int nbit);
 *   [DllImport("GribUnPack.dll")] int decode2_data(IntPtr lv, IntPtr din, int nin, int nout, int maxv, int nbit);
 * Built with gcc as libGribUnPack.so beside the program (Mono finds it for "GribUnPack.dll").
 *
 * decode_data : JMA run-length packing with level values (templates 5.200 / 7.200).
 *   din holds floor(nin*8/nbit) unsigned nbit-bit codes, most significant bit first.
 *   A code v <= maxv is a level value; the codes c > maxv that follow it are the digits,
 *   least significant first, base range = 2^nbit - 1 - maxv, of (run length - 1):
 *     run = 1 + sum_k (c_k - maxv - 1) * range^k
 *   Exactly nout level values are written to lv (int[nout]); din is never read past nin bytes.
 *   Returns the number of values decoded (nout), negative on a malformed stream
 *   (values not decoded are written as 0).
 * decode2_data : simple packing (template 5.0 / 7.0): nout unsigned nbit-bit values,
 *   most significant bit first; all zeros when nbit = 0. maxv is not used.
 *   Returns the number of values decoded, negative on bad arguments.
 */

#include <stddef.h>

#if defined(_WIN32)
#define GRIBUNPACK_API __declspec(dllexport)
#define GRIBUNPACK_CALL __stdcall
#else
#define GRIBUNPACK_API __attribute__((visibility("default")))
#define GRIBUNPACK_CALL
#endif

/* reads nbit (1..32) bits starting at bit position pos; the caller checks pos + nbit <= nin * 8 */
static unsigned int get_bits(const unsigned char *din, long long pos, int nbit)
{
    unsigned long long acc = 0;
    long long byte = pos >> 3;
    int skip = (int)(pos & 7);
    int need = skip + nbit;          /* bits to take from din[byte...] */
    int nbytes = (need + 7) >> 3;    /* at most 5 */
    int i;

    for (i = 0; i < nbytes; i++)
        acc = (acc << 8) | din[byte + i];

    acc >>= (nbytes * 8 - need);
    return (unsigned int)(acc & ((nbit == 32) ? 0xFFFFFFFFULL : ((1ULL << nbit) - 1ULL)));
}

static void fill_zero(int *lv, int from, int nout)
{
    int i;
    for (i = from; i < nout; i++)
        lv[i] = 0;
}

GRIBUNPACK_API int GRIBUNPACK_CALL decode_data(int *lv, const unsigned char *din, int nin, int nout, int maxv, int nbit)
{
    long long ncodes, idx;
    long long range;
    int written = 0;

    if (lv == NULL || nout < 0)
        return -1;
    if (nout == 0)
        return 0;
    if (din == NULL || nin < 0 || nbit < 1 || nbit > 31 || maxv < 0) {
        fill_zero(lv, 0, nout);
        return -1;
    }

    range = (1LL << nbit) - 1 - maxv;
    if (range <= 0) {
        fill_zero(lv, 0, nout);
        return -1;
    }

    ncodes = ((long long)nin * 8) / nbit;
    idx = 0;

    while (written < nout) {
        unsigned int level;
        long long run = 1;
        long long mult = 1;
        long long k;

        if (idx >= ncodes) {            /* stream ends before nout values */
            fill_zero(lv, written, nout);
            return -2;
        }

        level = get_bits(din, idx * nbit, nbit);
        idx++;
        if ((long long)level > maxv) {  /* run-length digit without a level */
            fill_zero(lv, written, nout);
            return -3;
        }

        /* digits of (run - 1), least significant first */
        while (idx < ncodes) {
            unsigned int c = get_bits(din, idx * nbit, nbit);
            if ((long long)c <= maxv)
                break;
            idx++;
            if (run <= nout) {                  /* past nout the exact length does not matter */
                long long d = (long long)c - maxv - 1;
                if (mult > nout) {
                    if (d > 0)
                        run = (long long)nout + 1;
                } else {
                    run += d * mult;
                    mult *= range;
                }
            }
        }

        if (run > (long long)(nout - written))
            run = nout - written;
        for (k = 0; k < run; k++)
            lv[written++] = (int)level;
    }

    return written;
}

GRIBUNPACK_API int GRIBUNPACK_CALL decode2_data(int *lv, const unsigned char *din, int nin, int nout, int maxv, int nbit)
{
    long long avail;
    int i;

    (void)maxv;

    if (lv == NULL || nout < 0)
        return -1;
    if (nbit == 0) {
        fill_zero(lv, 0, nout);
        return nout;
    }
    if (din == NULL || nin < 0 || nbit < 0 || nbit > 32) {
        fill_zero(lv, 0, nout);
        return -1;
    }

    avail = ((long long)nin * 8) / nbit;
    for (i = 0; i < nout; i++) {
        if ((long long)i >= avail) {    /* stream ends before nout values */
            fill_zero(lv, i, nout);
            return i;
        }
        lv[i] = (int)get_bits(din, (long long)i * nbit, nbit);
    }

    return nout;
}
