/*
 * Prints temporary files through CreateDocument into a PreviewPrintController and counts the
 * resulting pages, so the results depend only on the default settings and the margins.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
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
			// Each line holds a number, a tab and text, so tab expansion is exercised, and 150
			// lines exceed one page.
			for( int i = 0; i < 150; i++ ) text.AppendLine( ( i + 1 ) + "\t行目" );
			Assert.True( printPreview( text.ToString(), 0 ) > 1 );
		}

		/// <summary>空のファイルは，ヘッダとフッタだけの1ページになる</summary>
		[Fact]
		public void PrintsEmptyFileOnOnePage()
		{
			Assert.Equal( 1, printPreview( "", 0 ) );
		}

		/// <summary>本文の領域に1行も入らないときは，止まらずに InvalidOperationException になる</summary>
		[Fact]
		public void NoRoomForBodyThrows()
		{
			// Running on a task with a 10-second wait keeps pagination that never ends from
			// hanging the suite; Wait wraps the thrown exception in AggregateException.
			AggregateException ex = Assert.Throws< AggregateException >( () => Task.Run( () => printPreview( "本文", 50 ) ).Wait( 10000 ) );
			Assert.IsType< InvalidOperationException >( ex.InnerException );
		}

		/// <summary>存在しないファイルは FileNotFoundException になる</summary>
		[Fact]
		public void MissingFileThrows()
		{
			Assert.Throws< FileNotFoundException >( () => new MainForm().CreateDocument( "/nonexistent/file.txt" ) );
		}

		// text を書いた一時ファイルを既定の設定でプレビューに印刷し，ページ数を返す．
		// height が 0 でなければ，余白を広げて用紙の上下の余白の間を height にする．
		private static int printPreview( string text, int height )
		{
			string path = Path.GetTempFileName();
			try
			{
				File.WriteAllText( path, text );
				PrintDocument doc = new MainForm().CreateDocument( path );
				PageSettings page = doc.DefaultPageSettings;
				// Margins are in hundredths of an inch. For example, with a paper height of 1100
				// and a bottom margin of 100, height 50 sets Top to 950, which leaves half an
				// inch.
				if( height != 0 ) page.Margins.Top = page.PaperSize.Height - page.Margins.Bottom - height;
				PreviewPrintController preview = new PreviewPrintController();
				doc.PrintController = preview;
				doc.Print();
				return preview.GetPreviewPageInfo().Length;
			}
			finally
			{
				// The temporary file is deleted even when printing throws.
				File.Delete( path );
			}
		}
	}
}
