/*
 * Runs the settings form as the application's main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace TextPrint
{
	/// <summary>プログラムの開始点</summary>
	static class Program
	{
		/// <summary>印刷設定ウィンドウを開く</summary>
		[STAThread]
		static void Main()
		{
			Application.Run( new MainForm() );
		}
	}
}
