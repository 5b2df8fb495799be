/*
 * Writes the shared decoded grid to a CSV file and defines small helpers and delegate signatures
 * for the static core. WriteCsv reads only static clsGRIBCore state: the date string, the
 * gIdo/gKeido start, spacing and count values, both axis arrays and gGrib_Data. All of it must be
 * filled before WriteCsv is called. KeidoParser fills the gKeido axis array one entry per call
 * from a split string array. ParallelFailureHandler logs an exception and resets the process
 * working directory.
 */
using System;
using System.Text;

namespace Grib2Tools
{
  public static partial class clsGRIBCore
  {
    private sealed partial class GribDataCsvWriter
    {
      public string wWriteOutFile;

      public void WriteCsv()
      {
        StringBuilder stringBuilder = new StringBuilder();
        // The date text and gWRITE_DATETIME_A are joined with no separator, forming the first
        // line.
        stringBuilder.Append(clsGRIBCore.gGrib_DateTime.Trim() + clsGRIBCore.gWRITE_DATETIME_A);
        stringBuilder.Append(Environment.NewLine);
        stringBuilder.Append("初期緯度," + string.Format("{0:###0.######0}", clsGRIBCore.gIdo_Start).Trim());
        stringBuilder.Append(Environment.NewLine);
        stringBuilder.Append("格子間隔," + string.Format("{0:###0.######0}", clsGRIBCore.gIdo_Dt).Trim());
        stringBuilder.Append(Environment.NewLine);
        stringBuilder.Append("格子数  ," + clsGRIBCore.gIdo_Cnt.ToString().Trim());
        stringBuilder.Append(Environment.NewLine);
        stringBuilder.Append("初期経度," + string.Format("{0:###0.######0}", clsGRIBCore.gKeido_Start).Trim());
        stringBuilder.Append(Environment.NewLine);
        stringBuilder.Append("格子間隔," + string.Format("{0:###0.######0}", clsGRIBCore.gKeido_Dt).Trim());
        stringBuilder.Append(Environment.NewLine);
        stringBuilder.Append("格子数  ," + clsGRIBCore.gKeido_Cnt.ToString().Trim());
        stringBuilder.Append(Environment.NewLine);
        // index always equals i. This loop writes the header row, whose leading comma leaves the
        // first cell empty above the row-label column.
        int index = 0;
        for (int i = 0; i < clsGRIBCore.gKeido_XYData.Length; i++)
        {
          stringBuilder.Append("," + string.Format("{0:###0.######0}", clsGRIBCore.gKeido_XYData[index]).Trim());
          index++;
        }
        stringBuilder.Append(Environment.NewLine);
        index = 0;
        // Each row starts with its gIdo axis value, then one gGrib_Data[row, col] cell per gKeido
        // value, so gGrib_Data must be at least that size in both dimensions. Example: 2 gIdo
        // values and 3 gKeido values give a ",k0,k1,k2" header row, then 2 rows of 4 cells.
        for (int i = 0; i < clsGRIBCore.gIdo_XYData.Length; i++)
        {
          stringBuilder.Append(string.Format("{0:###0.######0}", clsGRIBCore.gIdo_XYData[index]).Trim());
          int col = 0;
          for (int j = 0; j < clsGRIBCore.gKeido_XYData.Length; j++)
          {
            stringBuilder.Append("," + clsGRIBCore.gGrib_Data[index, col].ToString().Trim());
            col++;
          }
          stringBuilder.Append(Environment.NewLine);
          index++;
        }
        // Replaces any existing file. The bytes written for the Japanese header labels depend on
        // the platform's default encoding.
        System.IO.File.WriteAllText(this.wWriteOutFile, stringBuilder.ToString(), Encoding.Default);
      }
    }

    private sealed class ParallelFailureHandler
    {
      /// <summary>
      /// Always returns true. Both following lines set the same process-wide current directory, so
      /// GetCurrentDirectoryStr is the value left in effect.
      /// </summary>
      public bool Handle(Exception e)
      {
        Console.WriteLine("  {0}: Failed with {1}", this.label, e.GetType().ToString());
        System.Environment.CurrentDirectory = this.CurrentDirectoryStr;
        System.IO.Directory.SetCurrentDirectory(this.GetCurrentDirectoryStr);
        return true;
      }

      public string CurrentDirectoryStr;

      public string GetCurrentDirectoryStr;

      public string label;
    }

    private sealed class KeidoParser
    {
      /// <summary>
      /// ii is one-based into wAry, so ii = 1 stores wAry[1] in gKeido_XYData[0] and wAry[0] is
      /// never read. double.Parse uses the current culture and throws on text that is not a number.
      /// </summary>
      public void ParseKeido(int ii)
      {
        clsGRIBCore.gKeido_XYData[ii - 1] = double.Parse(this.wAry[ii].Trim());
      }

      public string[] wAry;
    }

    /// <summary>
    /// Every delegate below returns int. Most take an output path, a start/end gIdo/gKeido box, a
    /// skip count and an output type.
    /// </summary>
    private delegate int CSV_SELECT_ProcessDelegate(int aAppNumber, string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType);

    private delegate int GRIB2_ALL_ProcessDelegate(string aOutFile, int aOutFlag, int aSkipCnt);

    private delegate int GRIB2_MESH_ProcessDelegate(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType, int aMeshType);

    private delegate int GRIB2_SELECT_ProcessDelegate(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType);

    private delegate int GRIB2_TM_IDO_ProcessDelegate(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType);

    private delegate int GRIB2_TM_KEIDO_ProcessDelegate(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType);

    private delegate int GRIB2_TM_ProcessDelegate(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType);

    private delegate int GRIB2_TM_TIME_ProcessDelegate(string aOutFile, double aIdo_Start, double aKeido_Start, double aIdo_End, double aKeido_End, int aSkipCnt, int aOutType);

    /// <summary>
    /// Unlike most, this one takes input and output paths plus grid counts instead of a coordinate
    /// box.
    /// </summary>
    private delegate int Out_Rain_DataProcessDelegate(string aInFile, string aOutFile, int aIdo_Cnt, int aKeido_Cnt);
  }
}
