/*
 * Three readers walk a GRIB2 file product by product and pass each selected product to a writer.
 * They differ only in the static Core_ fields they read, the writer delegate they call, the
 * ERROR_CODE they leave, and a final Write_GRIB2_DataTM_TIME call made by the first reader alone.
 * Each opens the file through clsGrib2Control.GRIB2_Initialize and shares the stream raf, the log
 * builder GRIB2LOG_DATA and the counter SECTION4_COUNTS with the section readers. Within a GRIB
 * message, sections 0 and 1 are read once, sections 2 and 3 again whenever a section 3 follows,
 * and sections 4 to 7 for every product; a peek after section 7 picks which group the next pass
 * starts with. A selected product goes through Make_Time_Data, FileRead_GRIB2_HeaderDataCore and
 * Write_GRIB2_Convert_DataCore2, in that order, before its writer; exceptions become -9999, while
 * failures of the first two steps return -1 or -2.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using System;

namespace Grib2Tools
{
    public static partial class clsGRIBCore
    {
        //////////////////////////////////////////////////////////////
        // GRIB2_DataFileTM
        //////////////////////////////////////////////////////////////
        public static int Read_GRIB2_DataFileTMCore()
        {
            // Inputs come from static Core_Read_GRIB2_DataFileTM_ fields, not parameters, so a
            // caller must set them before the call; the Ido/Keido window values are local copies
            // that the loop may overwrite without touching those fields.
            string pstrInFileName = Core_Read_GRIB2_DataFileTM_InFileCore;
            string pstrOutFileName = Core_Read_GRIB2_DataFileTM_OutFileCore;
            int pSkipCnt = Core_Read_GRIB2_DataFileTM_SkipCntCore;
            int InfoFlag = Core_Read_GRIB2_DataFileTM_InfoFlagCore;
            double Ido_Start = Core_Read_GRIB2_DataFileTM_Ido_Start;
            double Keido_Start = Core_Read_GRIB2_DataFileTM_Keido_Start;
            double Ido_End = Core_Read_GRIB2_DataFileTM_Ido_End;
            double Keido_End = Core_Read_GRIB2_DataFileTM_Keido_End;
            // SELECT_OUT_NOW is reassigned at the top of every pass, and the final write after the
            // loop passes a literal 1, so this starting value is never read.
            int SELECT_OUT_NOW = 1;       // 0:除外 1:採用

            bool ret;

            try
            {

                // A new builder is made for each run, so log text left from a previous run is
                // dropped; this loop appends a marker line per product to it.
                clsGrib2Control.GRIB2LOG_DATA = new StringBuilder();

                //ファイルパス
                ret = clsGrib2Control.GRIB2_Initialize(pstrInFileName);
                // GRIB2_Initialize signals failure by returning false; the file is closed and an
                // exception raised, which the catch block turns into -9999 with ERROR_CODE 9030.
                if (ret == false)
                {
                    clsGrib2Control.GRIB2_CloseFile();
                    //エラー
                    throw new ApplicationException("Grib2 data type to find end of types");
                }

                // raf is the shared stream that every section reader is given; a null stream after
                // initialization is handled as a failure in the same way.
                if (clsGrib2Control.raf == null)
                {
                    clsGrib2Control.GRIB2_CloseFile();
                    //エラー
                    throw new ApplicationException("Grib2 called without file");
                }


                //ファイルポインタ移動(ファイル最後の7777まで移動）
                if (clsGrib2Control.raf.Position > 4)
                {
                    // If initialization leaves the stream more than 4 bytes in, the position is
                    // stepped back 4 bytes and a section 8 is read there before the loop starts; a
                    // failed read aborts the run.
                    clsGrib2Control.raf.Seek(clsGrib2Control.raf.Position - 4, SeekOrigin.Begin);
                    ret = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find end of record");
                    }
                }

                // COUNTS is the zero-based index of the current product and is also what the
                // writers receive. SECTION4_COUNTS moves in step with it, so both hold the same
                // value when SELECT_OUT is indexed.
                int COUNTS = 0;
                long _section2pos = 0;
                // The two flags choose where the next pass starts: both true means a new message
                // (sections 0 to 3), only section2readed true means sections 2 and 3, and both
                // false means straight to section 4. Both start true because the file begins with
                // a message.
                bool section0readed = true;
                bool section2readed = true;
                clsGrib2Control.SECTION4_COUNTS = 0;

                // The loop ends at the end of the stream, on a position overrun, or when COUNTS
                // reaches pSkipCnt. A stream already at its end skips the loop, which here still
                // leads to the final write with COUNTS 0.
                while (clsGrib2Control.raf.Position < clsGrib2Control.raf.Length)
                {
                    // Lets the Windows Forms message loop handle pending messages between
                    // products, on the same thread that is doing the reading.
                    Application.DoEvents();

                    // '  セクションの取得
                    // '    セクション０：ＧＲＩＢ通報式                             　⇒　Len_SEC0
                    // '    セクション１：識別セクション                             　⇒　Sec1_SEC1
                    // '    セクション２：ローカルユース・セクション（オプション）   　⇒　Sec2_SEC2
                    // '    セクション３：格子系定義セクション                        　⇒　Sec3_SEC3
                    // '    セクション４：指示式セクション                            　⇒　Sec4_SEC4
                    // '    セクション５：資料表現セクション                          　⇒　Sec5_SEC5
                    // '    セクション６：ビットマップセクション                      　⇒　Sec6_SEC6
                    // '    セクション７：資料セクション                              　⇒　Sec7_SEC7
                    // '    セクション８：終端セクション                              　⇒　Len_SEC8

                    SELECT_OUT_NOW = 0;
                    // With logging off, the flag comes from SELECT_OUT at index SECTION4_COUNTS,
                    // taken before that counter is increased; for the third product both counters
                    // are 2, so SELECT_OUT[2] decides. With logging on no product is selected, and
                    // nothing is written per product.
                    if (clsGrib2Control.GRIB2LOG_FLAG == false)
                        SELECT_OUT_NOW = clsParameterCategorys.SELECT_OUT[clsGrib2Control.SECTION4_COUNTS];

                    // Sections 0 and 1 are read only at the start of a message; the flag is
                    // cleared right after, so later products in the same message skip them.
                    if (section0readed == true)
                    {
                        ret = Grib2Section0.Read_Section0(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 0 of record. error code : " + Grib2Section0.ERROR_CODE.ToString());
                        }

                        ret = Grib2Section1.Read_Section1(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 1 of record. error code : " + Grib2Section1.ERROR_CODE.ToString());
                        }
                    }
                    section0readed = false;

                    if (section2readed == true)
                    {
                        ret = Grib2Section2.Read_Section2(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 2 of record. error code : " + Grib2Section2.ERROR_CODE.ToString());
                        }

                        _section2pos = clsGrib2Control.raf.Position;
                        ret = Grib2Section3.Read_Section3(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 3 of record. error code : " + Grib2Section3.ERROR_CODE.ToString());
                        }
                    }

                    long _section4pos = clsGrib2Control.raf.Position;
                    ret = Grib2Section4.Read_Section4(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 4 of record. error code : " + Grib2Section4.ERROR_CODE.ToString());
                    }
                    // Increased once per product after section 4, which is why the lookup above,
                    // made before this line, uses the same index as COUNTS.
                    clsGrib2Control.SECTION4_COUNTS += 1;

                    ret = Grib2Section5.Read_Section5(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 5 of record. error code : " + Grib2Section5.ERROR_CODE.ToString());
                    }

                    ret = Grib2Section6.Read_Section6(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 6 of record. error code : " + Grib2Section6.ERROR_CODE.ToString());
                    }

                    // A pSkipCnt of 9999 always reads section 7 with false, whatever the
                    // selection; otherwise true is passed only for a selected product. The write
                    // block further down still depends only on the selection flag.
                    if (pSkipCnt == 9999)
                    {
                        ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);
                    }
                    else
                    {
                        if (SELECT_OUT_NOW == 1)
                        {
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, true);
                        }
                        else
                        {
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);
                        }
                    }
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 7 of record. error code : " + Grib2Section7.ERROR_CODE.ToString());
                    }

                    // The logged number is one-based: COUNTS 0 is written as Record count: 1.
                    clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Record count: {0} ------------", COUNTS + 1);
                    clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                    // A position past the length means the last read ran beyond the file. This is
                    // logged as a missing end marker, the stream is rewound to 0, and the loop is
                    // left before the write block, so even a selected product is not written.
                    if (clsGrib2Control.raf.Position > clsGrib2Control.raf.Length)
                    {
                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ ending 7777 missing ----------");
                        clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                        clsGrib2Control.raf.Seek(0, SeekOrigin.Begin);
                        break;
                    }

                    // Reads four bytes. The value compared is the one this branch logs as the 7777
                    // of section 8, so a match ends the current message and the next pass starts
                    // again at section 0.
                    int workA = GribNumbers.int4(clsGrib2Control.raf);
                    if ((workA == 926365495))
                    {
                        clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 8 ]");
                        clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", 7777);
                        clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                        section0readed = true;
                        section2readed = true;
                    }
                    else
                    {
                        // If there is no match, the four bytes are taken as a section length and
                        // the next byte as the section number, as in a GRIB2 section header. The
                        // stream is then stepped back 5 bytes so that the next reader sees the
                        // whole header.
                        int workB = GribNumbers.int1(clsGrib2Control.raf);
                        clsGrib2Control.raf.Seek(clsGrib2Control.raf.Position - 5, SeekOrigin.Begin);
                        // Section number 3 makes the next pass rerun the section 2 and 3 readers
                        // but skip sections 0 and 1; number 4 sends the next pass straight to
                        // section 4, keeping the grid read earlier.
                        if (workB == 3)
                        {
                            section0readed = false;
                            section2readed = true;
                        }
                        else if (workB == 4)
                        {
                            section0readed = false;
                            section2readed = false;
                        }
                        else
                        {
                            // Any other section number is handed to Read_Section8 at the rewound
                            // position. On success the next pass starts a new message at section
                            // 0; on failure the error is logged and the run aborts.
                            ret = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                            if (ret == false)
                            {
                                clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Read_Section8 error ----------");
                                clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                                clsGrib2Control.GRIB2_CloseFile();
                                //エラー
                                throw new ApplicationException("Grib2 failed to find end of record");
                            }

                            section0readed = true;
                            section2readed = true;
                        }

                    }


                    // Only a selected product reaches the preparation steps and the writer, and
                    // they run in this fixed order.
                    if (SELECT_OUT_NOW == 1)
                    {
                        // A nonzero result returns -1 directly instead of throwing, so ERROR_CODE
                        // keeps its old value and the final write after the loop does not run.
                        if (Make_Time_Data(ref gGRIB_TimeTable) != 0)
                        {
                            //' エラー
                            clsGrib2Control.GRIB2_CloseFile();
                            return -1;
                        }

                        // ' 解析データの採用
                        Core_FileRead_GRIB2_HeaderData_SkipCnt = COUNTS - 1;
                        // The value placed in Core_FileRead_GRIB2_HeaderData_SkipCnt just above is
                        // COUNTS - 1: -1 for the first product and 4 for the sixth. A nonzero
                        // result returns -2, again without setting ERROR_CODE.
                        if (FileRead_GRIB2_HeaderDataCore() != 0)
                        {
                            //' エラー
                            clsGrib2Control.GRIB2_CloseFile();
                            return -2;
                        }

                        // '    解析データの整理
                        Write_GRIB2_Convert_DataCore2();

                        // '    データ書込み
                        if ((Ido_Start == 0) && (Ido_End == 0))
                        {
                            // Zero for both Ido bounds means no window was given, so gIdo_Start
                            // and gIdo_End are used. The locals keep these values, so later
                            // products reuse the bounds of the first selected product unless those
                            // bounds were also both zero.
                            Ido_Start = gIdo_Start;
                            Ido_End = gIdo_End;
                        }

                        // '    データ書込み
                        if ((Keido_Start == 0) && (Keido_End == 0))
                        {
                            // The Keido pair is checked on its own: for example, Ido 30 to 40 with
                            // Keido 0 and 0 keeps 30 to 40 and takes gKeido_Start and gKeido_End.
                            Keido_Start = gKeido_Start;
                            Keido_End = gKeido_End;
                        }

                        // The writer is called through a GRIB2_TM_ProcessDelegate with the product
                        // index COUNTS and the selection flag, which is always 1 inside this
                        // block.
                        GRIB2_TM_ProcessDelegate proc = new GRIB2_TM_ProcessDelegate(Write_GRIB2_DataTM);
                        int ret2 = proc(pstrOutFileName, Ido_Start, Keido_Start, Ido_End, Keido_End, COUNTS, SELECT_OUT_NOW);
                        // A nonzero writer result throws without closing the file first; the catch
                        // block closes it and returns -9999 with ERROR_CODE 9030.
                        if (ret2 != 0)
                        {
                            //エラー
                            throw new NotSupportedException("Grib2 failed to find data of record");
                        }
                        // Forces a full garbage collection after each written product, before the
                        // next product is read.
                        System.GC.Collect();
                    }


                    // pSkipCnt is an inclusive last index: with pSkipCnt 2, products 0, 1 and 2
                    // are handled and the loop leaves with COUNTS 2. A negative value never
                    // matches, so the whole file is read.
                    if (COUNTS == pSkipCnt)
                    {
                        break;
                    }

                    COUNTS += 1;
                }
                // Reached after a normal end and after both break paths, so the stream is closed
                // before the final write in every one of these cases.
                clsGrib2Control.GRIB2_CloseFile();


                // Runs once per run, even when no product was selected, with a fixed flag of 1.
                // COUNTS here is the number of products after a natural end (3 for three
                // products), pSkipCnt after the limit break, and the index of the overrunning
                // product after an overrun.
                GRIB2_TM_TIME_ProcessDelegate proc2 = new GRIB2_TM_TIME_ProcessDelegate(Write_GRIB2_DataTM_TIME);
                int ret3 = proc2(pstrOutFileName, Ido_Start, Keido_Start, Ido_End, Keido_End, COUNTS, 1);
                // A nonzero result is turned into -9999 with ERROR_CODE 9030 by the catch block
                // below.
                if (ret3 != 0)
                {
                    //エラー
                    throw new NotSupportedException("Grib2 failed to find data of record");
                }
                System.GC.Collect();


            }
            catch (Exception err)
            {
                string strBuff = err.Message;
                // Every exception from the try block ends here, including those thrown for section
                // reader failures and writer results. ERROR_CODE 9030 marks this reader, against
                // 9040 and 9050 for the other two, and the file is closed again.
                ERROR_CODE = 9030;
                clsGrib2Control.GRIB2_CloseFile();

                return -9999;
            }

            // 0 is returned only after the loop and the final write both finish without error.
            return 0;
        }

        //////////////////////////////////////////////////////////////
        // GRIB2_DataFileTMIDO
        //////////////////////////////////////////////////////////////
        public static int Read_GRIB2_DataFileTMIDOCore()
        {
            // Same walk as Read_GRIB2_DataFileTMCore, but it reads the
            // Core_Read_GRIB2_DataFileTMIDO_ fields, calls Write_GRIB2_DataTMIDO for each selected
            // product, has no write after the loop, and reports exceptions as ERROR_CODE 9040.
            string pstrInFileName = Core_Read_GRIB2_DataFileTMIDO_InFileCore;
            string pstrOutFileName = Core_Read_GRIB2_DataFileTMIDO_OutFileCore;
            int pSkipCnt = Core_Read_GRIB2_DataFileTMIDO_SkipCntCore;
            int InfoFlag = Core_Read_GRIB2_DataFileTMIDO_InfoFlagCore;
            double Ido_Start = Core_Read_GRIB2_DataFileTMIDO_Ido_Start;
            double Keido_Start = Core_Read_GRIB2_DataFileTMIDO_Keido_Start;
            double Ido_End = Core_Read_GRIB2_DataFileTMIDO_Ido_End;
            double Keido_End = Core_Read_GRIB2_DataFileTMIDO_Keido_End;
            int SELECT_OUT_NOW = 1;       // 0:除外 1:採用

            bool ret;

            try
            {
                // A new log builder is made for each run, so only this file's markers are in it.
                clsGrib2Control.GRIB2LOG_DATA = new StringBuilder();

                //ファイルパス
                ret = clsGrib2Control.GRIB2_Initialize(pstrInFileName);
                if (ret == false)
                {
                    clsGrib2Control.GRIB2_CloseFile();
                    //エラー
                    throw new ApplicationException("Grib2 data type to find end of types");
                }

                // A null raf after a successful initialization is still treated as a failure and
                // ends in -9999.
                if (clsGrib2Control.raf == null)
                {
                    clsGrib2Control.GRIB2_CloseFile();
                    //エラー
                    throw new ApplicationException("Grib2 called without file");
                }

                //ファイルポインタ移動(ファイル最後の7777まで移動）
                if (clsGrib2Control.raf.Position > 4)
                {
                    // The 4-byte step back and the section 8 read take place only when
                    // initialization left the position beyond 4.
                    clsGrib2Control.raf.Seek(clsGrib2Control.raf.Position - 4, System.IO.SeekOrigin.Begin);
                    ret = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find end of record");
                    }
                }

                int COUNTS = 0;
                long _section2pos = 0;
                // Both flags start true so that the first pass reads sections 0 to 3 of the first
                // message.
                bool section0readed = true;
                bool section2readed = true;
                clsGrib2Control.SECTION4_COUNTS = 0;

                // With a stream already at its end the loop is skipped, and the method closes the
                // file and returns 0 having written nothing.
                while (clsGrib2Control.raf.Position < clsGrib2Control.raf.Length)
                {
                    Application.DoEvents();

                    // '  セクションの取得
                    // '    セクション０：ＧＲＩＢ通報式                             　⇒　Len_SEC0
                    // '    セクション１：識別セクション                             　⇒　Sec1_SEC1
                    // '    セクション２：ローカルユース・セクション（オプション）   　⇒　Sec2_SEC2
                    // '    セクション３：格子系定義セクション                        　⇒　Sec3_SEC3
                    // '    セクション４：指示式セクション                            　⇒　Sec4_SEC4
                    // '    セクション５：資料表現セクション                          　⇒　Sec5_SEC5
                    // '    セクション６：ビットマップセクション                      　⇒　Sec6_SEC6
                    // '    セクション７：資料セクション                              　⇒　Sec7_SEC7
                    // '    セクション８：終端セクション                              　⇒　Len_SEC8

                    SELECT_OUT_NOW = 0;
                    // The selection index is SECTION4_COUNTS before this pass's increment, which
                    // equals COUNTS, so product n is selected by SELECT_OUT[n].
                    if (clsGrib2Control.GRIB2LOG_FLAG == false)
                        SELECT_OUT_NOW = clsParameterCategorys.SELECT_OUT[clsGrib2Control.SECTION4_COUNTS];

                    if (section0readed == true)
                    {
                        ret = Grib2Section0.Read_Section0(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 0 of record. error code : " + Grib2Section0.ERROR_CODE.ToString());
                        }

                        ret = Grib2Section1.Read_Section1(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 1 of record. error code : " + Grib2Section1.ERROR_CODE.ToString());
                        }
                    }
                    // Cleared in every pass; only a matched end marker or a successful section 8
                    // read below sets it again.
                    section0readed = false;

                    if (section2readed == true)
                    {
                        ret = Grib2Section2.Read_Section2(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();                           //エラー
                            throw new ApplicationException("Grib2 failed to find section 2 of record. error code : " + Grib2Section2.ERROR_CODE.ToString());
                        }

                        _section2pos = clsGrib2Control.raf.Position;
                        ret = Grib2Section3.Read_Section3(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();                           //エラー
                            throw new ApplicationException("Grib2 failed to find section 3 of record. error code : " + Grib2Section3.ERROR_CODE.ToString());
                        }
                    }

                    long _section4pos = clsGrib2Control.raf.Position;
                    ret = Grib2Section4.Read_Section4(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();                       //エラー
                        throw new ApplicationException("Grib2 failed to find section 4 of record. error code : " + Grib2Section4.ERROR_CODE.ToString());
                    }
                    // The counter is increased only after section 4 succeeds, so it stays equal to
                    // COUNTS + 1 until COUNTS is increased at the end of the pass.
                    clsGrib2Control.SECTION4_COUNTS += 1;

                    ret = Grib2Section5.Read_Section5(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 5 of record. error code : " + Grib2Section5.ERROR_CODE.ToString());
                    }

                    ret = Grib2Section6.Read_Section6(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 6 of record. error code : " + Grib2Section6.ERROR_CODE.ToString());
                    }

                    // With pSkipCnt 9999 section 7 is read with false even for a selected product,
                    // which is still sent to the writer below.
                    if (pSkipCnt == 9999)
                    {
                        ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);
                    }
                    else
                    {
                        if (SELECT_OUT_NOW == 1)
                        {
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, true);
                        }
                        else
                        {
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);
                        }
                    }
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 7 of record. error code : " + Grib2Section7.ERROR_CODE.ToString());
                    }

                    clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Record count: {0} ------------", COUNTS + 1);
                    clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                    // On an overrun the product is not written, the stream is rewound to 0 and the
                    // loop ends; since this reader has no later write, it then closes the file and
                    // returns 0.
                    if (clsGrib2Control.raf.Position > clsGrib2Control.raf.Length)
                    {
                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ ending 7777 missing ----------");
                        clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                        clsGrib2Control.raf.Seek(0, SeekOrigin.Begin);
                        break;
                    }
                    // A match with the end-marker value consumes those four bytes and starts the
                    // next pass at section 0.
                    int workA = GribNumbers.int4(clsGrib2Control.raf);
                    if ((workA == 926365495))
                    {
                        clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 8 ]");
                        clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", 7777);
                        clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                        section0readed = true;
                        section2readed = true;
                    }
                    else
                    {
                        // The extra byte is the section number; stepping back 5 bytes undoes both
                        // reads so that the reader for that section starts at its length field.
                        int workB = GribNumbers.int1(clsGrib2Control.raf);
                        clsGrib2Control.raf.Seek(clsGrib2Control.raf.Position - 5, System.IO.SeekOrigin.Begin);
                        // 3 resumes at the section 2 and 3 readers, 4 resumes at section 4, and
                        // any other value is checked as a section 8.
                        if (workB == 3)
                        {
                            section0readed = false;
                            section2readed = true;
                        }
                        else if (workB == 4)
                        {
                            section0readed = false;
                            section2readed = false;
                        }
                        else
                        {
                            // A failed section 8 read is logged before the run aborts, so the log
                            // shows where reading stopped.
                            ret = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                            if (ret == false)
                            {
                                clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Read_Section8 error ----------");
                                clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                                clsGrib2Control.GRIB2_CloseFile();
                                //エラー
                                throw new ApplicationException("Grib2 failed to find end of record");
                            }

                            section0readed = true;
                            section2readed = true;
                        }


                    }

                    if (SELECT_OUT_NOW == 1)
                    {
                        // Returns -1 without going through the catch block, so ERROR_CODE is not
                        // set to 9040.
                        if (Make_Time_Data(ref gGRIB_TimeTable) != 0)
                        {
                            //' エラー
                            clsGrib2Control.GRIB2_CloseFile();
                            return -1;
                        }

                        // ' 解析データの採用
                        Core_FileRead_GRIB2_HeaderData_SkipCnt = COUNTS - 1;
                        // The index handed on is COUNTS - 1, for example 0 for the second product;
                        // a nonzero result returns -2.
                        if (FileRead_GRIB2_HeaderDataCore() != 0)
                        {
                            //' エラー
                            clsGrib2Control.GRIB2_CloseFile();
                            return -2;
                        }

                        // '    解析データの整理
                        Write_GRIB2_Convert_DataCore2();

                        // '    データ書込み
                        if ((Ido_Start == 0) && (Ido_End == 0))
                        {
                            // Only a window of 0 to 0 is replaced, and the replacement stays in
                            // place for the later products of this run.
                            Ido_Start = gIdo_Start;
                            Ido_End = gIdo_End;
                        }

                        // '    データ書込み
                        if ((Keido_Start == 0) && (Keido_End == 0))
                        {
                            Keido_Start = gKeido_Start;
                            Keido_End = gKeido_End;
                        }

                        // The delegate wraps Write_GRIB2_DataTMIDO; it gets the same arguments as
                        // in the first reader, with the window possibly filled in from the g
                        // fields.
                        GRIB2_TM_IDO_ProcessDelegate proc = new GRIB2_TM_IDO_ProcessDelegate(Write_GRIB2_DataTMIDO);
                        int ret2 = proc(pstrOutFileName, Ido_Start, Keido_Start, Ido_End, Keido_End, COUNTS, SELECT_OUT_NOW);
                        if (ret2 != 0)
                        {
                            //エラー
                            throw new NotSupportedException("Grib2 failed to find data of record");
                        }
                        System.GC.Collect();
                    }


                    // Leaves after the product whose index equals pSkipCnt, so pSkipCnt 0 handles
                    // only the first product.
                    if (COUNTS == pSkipCnt)
                    {
                        break;
                    }

                    COUNTS += 1;
                }

                // The file is closed on every path out of the loop that does not throw or return
                // early.
                clsGrib2Control.GRIB2_CloseFile();
            }
            catch (Exception err)
            {
                string strBuff = err.Message;
                // 9040 marks a failure of this reader; a writer failure shows up here too, because
                // it is raised as an exception.
                ERROR_CODE = 9040;
                clsGrib2Control.GRIB2_CloseFile();
                return -9999;
            }

            // 0 means the loop finished and every selected product was written without error.
            return 0;

        }
        //////////////////////////////////////////////////////////////
        // GRIB2_DataFileTMKEIDO
        //////////////////////////////////////////////////////////////
        public static int Read_GRIB2_DataFileTMKEIDOCore()
        {
            // Same walk again, driven by the Core_Read_GRIB2_DataFileTMKEIDO_ fields; it calls
            // Write_GRIB2_DataTMKEIDO for each selected product, does no write after the loop, and
            // reports exceptions as ERROR_CODE 9050.
            string pstrInFileName = Core_Read_GRIB2_DataFileTMKEIDO_InFileCore;
            string pstrOutFileName = Core_Read_GRIB2_DataFileTMKEIDO_OutFileCore;
            int pSkipCnt = Core_Read_GRIB2_DataFileTMKEIDO_SkipCntCore;
            int InfoFlag = Core_Read_GRIB2_DataFileTMKEIDO_InfoFlagCore;
            double Ido_Start = Core_Read_GRIB2_DataFileTMKEIDO_Ido_Start;
            double Keido_Start = Core_Read_GRIB2_DataFileTMKEIDO_Keido_Start;
            double Ido_End = Core_Read_GRIB2_DataFileTMKEIDO_Ido_End;
            double Keido_End = Core_Read_GRIB2_DataFileTMKEIDO_Keido_End;
            int SELECT_OUT_NOW = 1;       // 0:除外 1:採用

            bool ret;

            try
            {
                // Replaces any log from an earlier run before the file is opened.
                clsGrib2Control.GRIB2LOG_DATA = new StringBuilder();

                //ファイルパス
                ret = clsGrib2Control.GRIB2_Initialize(pstrInFileName);
                if (ret == false)
                {
                    clsGrib2Control.GRIB2_CloseFile();
                    //エラー
                    throw new ApplicationException("Grib2 data type to find end of types");
                }

                // The section readers all work on raf, so a null stream stops the run before any
                // of them is called.
                if (clsGrib2Control.raf == null)
                {
                    clsGrib2Control.GRIB2_CloseFile();
                    //エラー
                    throw new ApplicationException("Grib2 called without file");
                }

                //ファイルポインタ移動(ファイル最後の7777まで移動）
                if (clsGrib2Control.raf.Position > 4)
                {
                    clsGrib2Control.raf.Seek(clsGrib2Control.raf.Position - 4, System.IO.SeekOrigin.Begin);
                    ret = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find end of record");
                    }
                }

                int COUNTS = 0;
                long _section2pos = 0;
                bool section0readed = true;
                bool section2readed = true;
                clsGrib2Control.SECTION4_COUNTS = 0;

                // The loop needs the position strictly below the length, so a file positioned at
                // its end after the section 8 read above produces no products and 0 is returned.
                while (clsGrib2Control.raf.Position < clsGrib2Control.raf.Length)
                {
                    Application.DoEvents();

                    // '  セクションの取得
                    // '    セクション０：ＧＲＩＢ通報式                             　⇒　Len_SEC0
                    // '    セクション１：識別セクション                             　⇒　Sec1_SEC1
                    // '    セクション２：ローカルユース・セクション（オプション）   　⇒　Sec2_SEC2
                    // '    セクション３：格子系定義セクション                        　⇒　Sec3_SEC3
                    // '    セクション４：指示式セクション                            　⇒　Sec4_SEC4
                    // '    セクション５：資料表現セクション                          　⇒　Sec5_SEC5
                    // '    セクション６：ビットマップセクション                      　⇒　Sec6_SEC6
                    // '    セクション７：資料セクション                              　⇒　Sec7_SEC7
                    // '    セクション８：終端セクション                              　⇒　Len_SEC8

                    SELECT_OUT_NOW = 0;
                    // When GRIB2LOG_FLAG is true the flag stays 0, so products are only logged and
                    // never written.
                    if (clsGrib2Control.GRIB2LOG_FLAG == false)
                        SELECT_OUT_NOW = clsParameterCategorys.SELECT_OUT[clsGrib2Control.SECTION4_COUNTS];

                    if (section0readed == true)
                    {
                        ret = Grib2Section0.Read_Section0(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 0 of record. error code : " + Grib2Section0.ERROR_CODE.ToString());
                        }

                        ret = Grib2Section1.Read_Section1(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 1 of record. error code : " + Grib2Section1.ERROR_CODE.ToString());
                        }
                    }
                    // From here on, sections 0 and 1 are skipped until an end of message is found.
                    section0readed = false;

                    if (section2readed == true)
                    {
                        ret = Grib2Section2.Read_Section2(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 2 of record. error code : " + Grib2Section2.ERROR_CODE.ToString());
                        }

                        _section2pos = clsGrib2Control.raf.Position;
                        ret = Grib2Section3.Read_Section3(clsGrib2Control.raf);
                        if (ret == false)
                        {
                            clsGrib2Control.GRIB2_CloseFile();
                            //エラー
                            throw new ApplicationException("Grib2 failed to find section 3 of record. error code : " + Grib2Section3.ERROR_CODE.ToString());
                        }
                    }

                    long _section4pos = clsGrib2Control.raf.Position;
                    ret = Grib2Section4.Read_Section4(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 4 of record. error code : " + Grib2Section4.ERROR_CODE.ToString());
                    }

                    // Kept in step with COUNTS, so the next pass reads SELECT_OUT at the next
                    // index.
                    clsGrib2Control.SECTION4_COUNTS += 1;

                    ret = Grib2Section5.Read_Section5(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 5 of record. error code : " + Grib2Section5.ERROR_CODE.ToString());
                    }

                    ret = Grib2Section6.Read_Section6(clsGrib2Control.raf);
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 6 of record. error code : " + Grib2Section6.ERROR_CODE.ToString());
                    }

                    // The true argument to Read_Section7 is used only when pSkipCnt is not 9999
                    // and the product is selected.
                    if (pSkipCnt == 9999)
                    {
                        ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);
                    }
                    else
                    {
                        if (SELECT_OUT_NOW == 1)
                        {
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, true);
                        }
                        else
                        {
                            ret = Grib2Section7.Read_Section7(clsGrib2Control.raf, false);
                        }
                    }
                    if (ret == false)
                    {
                        clsGrib2Control.GRIB2_CloseFile();
                        //エラー
                        throw new ApplicationException("Grib2 failed to find section 7 of record. error code : " + Grib2Section7.ERROR_CODE.ToString());
                    }

                    clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Record count: {0} ------------", COUNTS + 1);
                    clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                    // An overrun ends reading at once; the current product is neither counted
                    // further nor written.
                    if (clsGrib2Control.raf.Position > clsGrib2Control.raf.Length)
                    {
                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ ending 7777 missing ----------");
                        clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                        clsGrib2Control.raf.Seek(0, SeekOrigin.Begin);
                        break;
                    }
                    // A four-byte match with the end-marker value means the message is complete
                    // and the next pass starts at section 0.
                    int workA = GribNumbers.int4(clsGrib2Control.raf);
                    if ((workA == 926365495))
                    {
                        clsGrib2Control.GRIB2LOG_DATA.Append("[ SECTION 8 ]");
                        clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);
                        clsGrib2Control.GRIB2LOG_DATA.AppendFormat("   1 --   4: {0}", 7777);
                        clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                        section0readed = true;
                        section2readed = true;
                    }
                    else
                    {
                        // After stepping back 5 bytes, the stream is at the start of the next
                        // section header again.
                        int workB = GribNumbers.int1(clsGrib2Control.raf);
                        clsGrib2Control.raf.Seek(clsGrib2Control.raf.Position - 5, SeekOrigin.Begin);
                        if (workB == 3)
                        {
                            section0readed = false;
                            section2readed = true;
                        }
                        else if (workB == 4)
                        {
                            section0readed = false;
                            section2readed = false;
                        }
                        else
                        {
                            // A section number other than 3 or 4 must be a valid section 8 here;
                            // otherwise the run aborts with -9999.
                            ret = Grib2Section8.Read_Section8(clsGrib2Control.raf);
                            if (ret == false)
                            {
                                clsGrib2Control.GRIB2LOG_DATA.AppendFormat("------------ Read_Section8 error ----------");
                                clsGrib2Control.GRIB2LOG_DATA.Append(System.Environment.NewLine);

                                clsGrib2Control.GRIB2_CloseFile();
                                //エラー
                                throw new ApplicationException("Grib2 failed to find end of record");
                            }

                            section0readed = true;
                            section2readed = true;
                        }


                    }

                    if (SELECT_OUT_NOW == 1)
                    {
                        // -1 is returned at once on failure, leaving ERROR_CODE unchanged.
                        if (Make_Time_Data(ref gGRIB_TimeTable) != 0)
                        {
                            //' エラー
                            clsGrib2Control.GRIB2_CloseFile();
                            return -1;
                        }

                        // ' 解析データの採用
                        Core_FileRead_GRIB2_HeaderData_SkipCnt = COUNTS - 1;
                        // The index handed on is COUNTS - 1, so -1 for the first product; -2 is
                        // returned on failure.
                        if (FileRead_GRIB2_HeaderDataCore() != 0)
                        {
                            //' エラー
                            clsGrib2Control.GRIB2_CloseFile();
                            return -2;
                        }

                        // '    解析データの整理
                        Write_GRIB2_Convert_DataCore2();

                        // '    データ書込み
                        if ((Ido_Start == 0) && (Ido_End == 0))
                        {
                            // Once filled from gIdo_Start and gIdo_End, the bounds are no longer 0
                            // to 0 and are not refreshed for later products.
                            Ido_Start = gIdo_Start;
                            Ido_End = gIdo_End;
                        }

                        // '    データ書込み
                        if ((Keido_Start == 0) && (Keido_End == 0))
                        {
                            Keido_Start = gKeido_Start;
                            Keido_End = gKeido_End;
                        }

                        // The delegate wraps Write_GRIB2_DataTMKEIDO and receives COUNTS as the
                        // product index and 1 as the selection flag.
                        GRIB2_TM_KEIDO_ProcessDelegate proc = new GRIB2_TM_KEIDO_ProcessDelegate(Write_GRIB2_DataTMKEIDO);
                        int ret2 = proc(pstrOutFileName, Ido_Start, Keido_Start, Ido_End, Keido_End, COUNTS, SELECT_OUT_NOW);
                        // A writer failure is raised as an exception, so it ends in -9999 with
                        // ERROR_CODE 9050.
                        if (ret2 != 0)
                        {
                            //エラー
                            throw new NotSupportedException("Grib2 failed to find data of record");
                        }
                        System.GC.Collect();
                    }


                    // With pSkipCnt 4, the loop leaves after the fifth product, whose COUNTS is 4.
                    if (COUNTS == pSkipCnt)
                    {
                        break;
                    }

                    COUNTS += 1;
                }

                clsGrib2Control.GRIB2_CloseFile();
            }
            catch (Exception err)
            {
                string strBuff = err.Message;
                // 9050 marks this reader; the file is closed again before -9999 is returned.
                ERROR_CODE = 9050;
                clsGrib2Control.GRIB2_CloseFile();
                return -9999;
            }

            // 0 is returned after a normal end, including the overrun and pSkipCnt breaks.
            return 0;
        }
    }
}
