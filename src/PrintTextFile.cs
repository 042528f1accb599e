/*
 * Prints a text file as the handler for PrintDocument's PrintPage event. On the first call, it
 * lays out header, footer and body areas inside the page margins, then reads and decodes the whole
 * file and splits it into chunks that each fill one page. Each call then draws one chunk with the
 * header and a footer that carries the page number and total, and sets HasMorePages until the
 * chunks run out. The layout, chunks and page counter are kept in fields across calls.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace TextPrint
{
	/// <summary>
	/// PrintTextFileクラスは，テキストファイルを読み込んで印刷する．<br/>
	/// 印刷の詳細はコンストラクタで渡されるPrintConfigによって決まる．
	/// </summary>
	/// <seealso cref="PrintConfig"/>
	public class PrintTextFile
	{
		private readonly string filePath;
		private PrintConfig printConfig;

		/// <summary>
		/// Set on the first PrintPage call and never cleared, so layout and chunks are computed
		/// once for each instance.
		/// </summary>
		private bool initialized;
		/// <summary>
		/// Holds one entry per page, each entry being the body text that fits mainArea.
		/// </summary>
		private readonly List< string > stringToPrint = new List< string >();

		private int currentPage;

		private Rectangle mainArea, headerArea, footerArea;
		private StringFormat sfBody, sfHeader;
		private string header;


		/// <summary>コンストラクタ</summary>
		/// <param name="pf">印刷設定</param>
		/// <param name="filePath">印刷するファイルのフルパス</param>
		/// <exception cref="FileNotFoundException">ファイルが見つからなかったとき</exception>
		public PrintTextFile( PrintConfig pf, string filePath )
		{
			printConfig = pf;
			this.filePath = filePath;

			// Only the file's existence is checked here; its contents are read later, in
			// initialize.
			if( !File.Exists( filePath ) )
			{
				throw new FileNotFoundException( "file not found", filePath );
			}
		}

		// 初期化
		private void initialize( object sender, PrintPageEventArgs e )
		{
			// 初期化済みか
			if( initialized ) return;
			initialized = true;

			// ページ数を初期化
			currentPage = 0;

			// 印刷領域
			mainArea = e.MarginBounds;

			// 印刷用StringFormat
			sfBody = StringFormat.GenericTypographic;

			// タブを設定
			float tabSize = e.Graphics.MeasureString( "a",
				printConfig.MainFont, mainArea.Size, sfBody ).Width * printConfig.TabSize;
			// The tab width is the width of "a" times TabSize. For example, TabSize 4 with "a"
			// measuring 20 units gives a tab stop every 80 units.
			sfBody.SetTabStops( 0, new[]{tabSize} );

			// Keeps the typographic settings but centres the text, and is shared by header and
			// footer.
			sfHeader = new StringFormat( StringFormat.GenericTypographic );
			sfHeader.Alignment = StringAlignment.Center;

			// ヘッダー初期化
			if( printConfig.UseHeader )
			{
				header = getFormattedString( printConfig.HeaderString, filePath, 888, 888 );
				SizeF size = e.Graphics.MeasureString( header, printConfig.HeaderFont, mainArea.Size, sfHeader );
				int sizeH = (int)System.Math.Ceiling( size.Height );

				headerArea = new Rectangle( mainArea.X, mainArea.Y, mainArea.Width, sizeH );
				// MarginBounds are in hundredths of an inch, so dividing millimetres by 0.254
				// converts them. For example, a 5 mm gap gives (int)19.68 = 19 units.
				int gap = (int)( printConfig.HeaderGap / 0.254 );
				mainArea = new Rectangle( mainArea.X, mainArea.Y + sizeH + gap, mainArea.Width, mainArea.Height - sizeH - gap );
			}
			// フッター初期化
			if( printConfig.UseFooter )
			{
				// The footer height is measured with 888 as page number and total, so the space
				// reserved comes from a three-digit sample.
				string footer = getFormattedString( printConfig.FooterString, filePath, 888, 888 );
				SizeF size = e.Graphics.MeasureString( footer, printConfig.FooterFont, mainArea.Size, sfHeader );
				int sizeH = (int)System.Math.Ceiling( size.Height );

				// The footer sits at the bottom of the area left after the header, and the body
				// shrinks from below by its height plus the gap.
				footerArea = new Rectangle( mainArea.X, mainArea.Bottom - sizeH, mainArea.Width, sizeH );
				int gap = (int)( printConfig.FooterGap / 0.254 );
				mainArea = new Rectangle( mainArea.X, mainArea.Y, mainArea.Width, mainArea.Height - sizeH - gap );
			}

			// ファイル
			byte[] data;
			using( FileStream fs = new FileStream( filePath, FileMode.Open, FileAccess.Read ) )
			{
				data = new byte[fs.Length];
				fs.Read( data, 0, data.Length );
			}

			// テキストの文字コードを調べて，デコード．
			var encoding = TextUtil.GetCode( data );
			// Decoding uses the encoding that GetCode picks from the raw bytes.
			string text = encoding.GetString( data );

			// 改行可能部分で印刷可能領域サイズに文字列を分割
			while( text.Length > 0 )
			{
				int pos = 0;
				int len = 0;
				// pos receives how many characters fit in mainArea. The first pos characters
				// become one page and the remainder is measured again for the next page.
				e.Graphics.MeasureString( text, printConfig.MainFont, mainArea.Size, sfBody, out pos, out len );
				// 1文字も入らなければ，いくらページを足しても印刷できない
				if( pos == 0 ) throw new System.InvalidOperationException( "no room to print the text between the header and the footer" );
				stringToPrint.Add( text.Substring( 0, pos ) );
				text = text.Substring( pos );
			}
			// 空のファイルも，ヘッダとフッタだけの1ページとして印刷する
			if( stringToPrint.Count == 0 ) stringToPrint.Add( "" );
		}

		private string getFormattedString( string format, string path, int pageNum, int totalPageNum )
		{
			string file = Path.GetFileName( path );
			// %% は，ほかの指定を置き換えた後で % に戻す
			format = format.Replace( "%%", "\0"        );
			format = format.Replace( "%f", file       );
			format = format.Replace( "%F", file       );
			format = format.Replace( "%p", path       );
			format = format.Replace( "%P", path       );
			format = format.Replace( "%n", pageNum       .ToString() );
			format = format.Replace( "%N", pageNum       .ToString() );
			format = format.Replace( "%t", totalPageNum  .ToString() );
			format = format.Replace( "%T", totalPageNum  .ToString() );
			format = format.Replace( "\0", "%"         );

			return format;
		}

		/// <summary>
		/// PrintDocumentインスタンスのPrintPageイベントハンドラを設定する．
		/// </summary>
		/// <param name="sender">PrintDocumentインスタンスのPrintPageイベントを飛ばしたやつ</param>
		/// <param name="e">PrintPageイベントデータ</param>
		public void PrintPage( object sender, PrintPageEventArgs e )
		{
			// 第1ページなら初期化
			if( !initialized ) initialize( sender, e );

			// 現在のページ数をインクリメント
			currentPage++;


			// ヘッダー描画
			if( printConfig.UseHeader )
			{
				e.Graphics.DrawString( header, printConfig.HeaderFont, Brushes.Black, headerArea, sfHeader );
			}

			// フッター描画
			if( printConfig.UseFooter )
			{
				// The footer is reformatted on every page with the real page number, and the total
				// is the chunk count.
				string footer = getFormattedString( printConfig.FooterString, filePath, currentPage, stringToPrint.Count );
				e.Graphics.DrawString( footer, printConfig.FooterFont, Brushes.Black, footerArea, sfHeader );
			}

			// 本文描画
			e.Graphics.DrawString( stringToPrint[ currentPage - 1 ], printConfig.MainFont,
				Brushes.Black, mainArea, sfBody );

			// もう1ページあるかどうか
			e.HasMorePages = currentPage < stringToPrint.Count;
		}
	}
}
