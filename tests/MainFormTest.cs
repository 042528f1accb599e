using System.Drawing.Printing;
using System.IO;
using Xunit;

namespace TextPrint.Tests
{
	/// <summary>MainFormから作る印刷のテスト</summary>
	public class MainFormTest
	{
		/// <summary>既定の設定で，150行のファイルは複数ページに分けて印刷される</summary>
		[Fact]
		public void PrintsLongFileOnSeveralPages()
		{
			string path = Path.GetTempFileName();
			try
			{
				string[] lines = new string[150];
				for( int i = 0; i < lines.Length; i++ ) lines[i] = ( i + 1 ) + "\t行目";
				File.WriteAllLines( path, lines );

				PrintDocument doc = new MainForm().CreateDocument( path );
				PreviewPrintController preview = new PreviewPrintController();
				doc.PrintController = preview;
				doc.Print();
				Assert.True( preview.GetPreviewPageInfo().Length > 1 );
			}
			finally
			{
				File.Delete( path );
			}
		}

		/// <summary>存在しないファイルは FileNotFoundException になる</summary>
		[Fact]
		public void MissingFileThrows()
		{
			Assert.Throws< FileNotFoundException >( () => new MainForm().CreateDocument( "/nonexistent/file.txt" ) );
		}
	}
}
