/*
 * Enables visual styles, then runs frm000_main as the application's message loop until that form
 * closes.
 */
using System;
using System.Windows.Forms;

namespace GRIB2AppTools
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new frm000_main());
		}
	}
}
