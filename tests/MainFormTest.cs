using System.Drawing.Printing;
using System.IO;
using System.Text;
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
			StringBuilder text = new StringBuilder();
			for( int i = 0; i < 150; i++ ) text.AppendLine( ( i + 1 ) + "\t行目" );
			Assert.True( printPreview( text.ToString() ) > 1 );
		}

		/// <summary>空のファイルは，ヘッダとフッタだけの1ページになる</summary>
		[Fact]
		public void PrintsEmptyFileOnOnePage()
		{
			Assert.Equal( 1, printPreview( "" ) );
		}

		/// <summary>存在しないファイルは FileNotFoundException になる</summary>
		[Fact]
		public void MissingFileThrows()
		{
			Assert.Throws< FileNotFoundException >( () => new MainForm().CreateDocument( "/nonexistent/file.txt" ) );
		}

		// text を書いた一時ファイルを既定の設定でプレビューに印刷し，ページ数を返す．
		private static int printPreview( string text )
		{
			string path = Path.GetTempFileName();
			try
			{
				File.WriteAllText( path, text );
				PrintDocument doc = new MainForm().CreateDocument( path );
				PreviewPrintController preview = new PreviewPrintController();
				doc.PrintController = preview;
				doc.Print();
				return preview.GetPreviewPageInfo().Length;
			}
			finally
			{
				File.Delete( path );
			}
		}
	}
}
