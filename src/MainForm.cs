/*
 * Collects print settings in its controls and serves as the PrintConfig itself, with each property
 * reading the live value of its control. The constructor lays every control out through addRow in
 * a three-column table. The print button goes through printClick, which gets a new PrintDocument
 * from CreateDocument, lets the print dialog adjust it, and then prints. CreateDocument wraps this
 * form in DefaultPrintConfig, passes it to PrintTextFile, and hooks that object's PrintPage
 * handler to the document. A missing file and an InvalidOperationException during printing are
 * both reported in a message box.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace TextPrint
{
	/// <summary>
	/// 印刷設定を入力して，テキストファイルを印刷するウィンドウ．<br/>
	/// 各設定はそれぞれのコントロールから読み出すので，このウィンドウ自体が <see cref="PrintConfig"/> となる．
	/// </summary>
	public class MainForm : Form, PrintConfig
	{
		/// <summary>
		/// Holds the path to print; it can be typed in or filled by the browse button, and it is
		/// read only when printing starts.
		/// </summary>
		private readonly TextBox fileBox = new TextBox();
		private readonly FontChooserButton mainFontButton = new FontChooserButton();
		private readonly FontChooserButton headerFontButton = new FontChooserButton();
		private readonly FontChooserButton footerFontButton = new FontChooserButton();
		/// <summary>
		/// The tab size is read back through a cast to int, which is exact because no decimal
		/// places are set on this box.
		/// </summary>
		private readonly NumericUpDown tabSizeBox = new NumericUpDown();
		private readonly CheckBox useHeaderBox = new CheckBox();
		private readonly TextBox headerStringBox = new TextBox();
		private readonly NumericUpDown headerGapBox = new NumericUpDown();
		private readonly CheckBox useFooterBox = new CheckBox();
		private readonly TextBox footerStringBox = new TextBox();
		private readonly NumericUpDown footerGapBox = new NumericUpDown();
		/// <summary>
		/// Controls fill this table cell by cell, so every row must add exactly three controls or
		/// the later rows shift out of their columns.
		/// </summary>
		private readonly TableLayoutPanel table = new TableLayoutPanel();

		///<summary>コンストラクタ</summary>
		public MainForm()
		{
			Text = "TextPrint";
			AutoSize = true;
			// The window is resized to fit the table in both directions, so no fixed form size is
			// needed.
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			table.AutoSize = true;
			// Only the column count is set, so each three controls that are added wrap onto a new
			// row.
			table.ColumnCount = 3;
			Controls.Add( table );

			Button browseButton = new Button();
			browseButton.Text = "...";
			browseButton.Click += new EventHandler( browseClick );
			// The browse button takes the third cell of the file row.
			addRow( "ファイル", fileBox, browseButton );

			addRow( "本文フォント", mainFontButton, null );
			addRow( "ヘッダフォント", headerFontButton, null );
			addRow( "フッタフォント", footerFontButton, null );

			tabSizeBox.Value = 4;
			addRow( "タブサイズ", tabSizeBox, null );

			// The header and footer rows start with different default format strings, and both
			// parts start enabled.
			addPartRows( "ヘッダ", useHeaderBox, headerStringBox, "%f", headerGapBox );
			addPartRows( "フッタ", useFooterBox, footerStringBox, "%n / %t", footerGapBox );

			Button printButton = new Button();
			printButton.Text = "印刷";
			printButton.Click += new EventHandler( printClick );
			// The empty label keeps the print button in the middle column, under the other inputs.
			addRow( "", printButton, null );
		}

		// 見出しとコントロールを1行に並べる
		private void addRow( string text, Control control, Control extra )
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			// Every middle-column control gets the same width, which lines up the inputs.
			control.Width = 250;
			table.Controls.Add( label );
			table.Controls.Add( control );
			// When there is no extra control, a blank label fills the third cell so the next row
			// still starts in the first column.
			table.Controls.Add( extra ?? new Label() );
		}

		// ヘッダまたはフッタの設定を，書式の行と間隔の行に並べる
		private void addPartRows( string name, CheckBox use, TextBox format, string text, NumericUpDown gap )
		{
			use.Text = "使用";
			use.Checked = true;
			format.Text = text;
			addRow( name, format, use );
			// One decimal place allows gaps such as 5.5 mm; the default gap is 5 mm.
			gap.DecimalPlaces = 1;
			gap.Value = 5;
			addRow( name + "間隔 [mm]", gap, null );
		}

		private void browseClick( object sender, EventArgs e )
		{
			using( OpenFileDialog dlg = new OpenFileDialog() )
			{
				// The path is replaced only on OK, so cancelling keeps the current path.
				if( dlg.ShowDialog( this ) == DialogResult.OK ) fileBox.Text = dlg.FileName;
			}
		}

		private void printClick( object sender, EventArgs e )
		{
			PrintDocument doc;
			try
			{
				// A new document is built on every click, so a second print starts from fresh
				// pagination.
				doc = CreateDocument( fileBox.Text );
			}
			catch( FileNotFoundException ex )
			{
				// The missing file's name is appended to the message, and the box is titled with
				// the form's caption.
				MessageBox.Show( this, ex.Message + ": " + ex.FileName, Text );
				return;
			}
			using( PrintDialog dlg = new PrintDialog() )
			{
				dlg.Document = doc;
				// Cancelling here leaves the document unprinted and discards it.
				if( dlg.ShowDialog( this ) != DialogResult.OK ) return;
				try
				{
					// Print calls the PrintPage handler once per page. The tests expect
					// InvalidOperationException when the body area holds no line, and that case is
					// caught here.
					doc.Print();
				}
				catch( InvalidOperationException ex )
				{
					MessageBox.Show( this, ex.Message, Text );
				}
			}
		}

		/// <summary>
		/// 現在の設定を写し取って，ファイルを印刷する <see cref="PrintDocument"/> を作る．<br/>
		/// <see cref="PrintTextFile"/> はページ分割を一度しか行わないので，印刷ごとに新しく作る．
		/// </summary>
		/// <param name="path">印刷するファイルのフルパス</param>
		/// <exception cref="FileNotFoundException">ファイルが見つからなかったとき</exception>
		internal PrintDocument CreateDocument( string path )
		{
			// Any FileNotFoundException comes out of this constructor call and reaches printClick
			// before a document exists.
			PrintTextFile printer = new PrintTextFile( new DefaultPrintConfig( this ), path );
			PrintDocument doc = new PrintDocument();
			// Only the file name is kept, so a path such as C:\docs\a.txt shows as a.txt.
			doc.DocumentName = Path.GetFileName( path );
			doc.PrintPage += new PrintPageEventHandler( printer.PrintPage );
			return doc;
		}

		/// <summary>ヘッダ表示を使用するか</summary>
		public bool UseHeader		{ get { return useHeaderBox.Checked; } }
		/// <summary>フッタ表示を使用するか</summary>
		public bool UseFooter		{ get { return useFooterBox.Checked; } }
		/// <summary>印刷のメインフォント</summary>
		public Font MainFont		{ get { return mainFontButton.Font; } }
		/// <summary>ヘッダフォント</summary>
		public Font HeaderFont		{ get { return headerFontButton.Font; } }
		/// <summary>フッタフォント</summary>
		public Font FooterFont		{ get { return footerFontButton.Font; } }
		/// <summary>ヘッダと本文の間隔 [mm]</summary>
		public float HeaderGap		{ get { return (float)headerGapBox.Value; } }
		/// <summary>フッタと本文の間隔 [mm]</summary>
		public float FooterGap		{ get { return (float)footerGapBox.Value; } }
		/// <summary>タブサイズ</summary>
		public int TabSize			{ get { return (int)tabSizeBox.Value; } }
		/// <summary>ヘッダ表示で使用する文字列</summary>
		public string HeaderString	{ get { return headerStringBox.Text; } }
		/// <summary>フッタ表示で使用する文字列</summary>
		public string FooterString	{ get { return footerStringBox.Text; } }
	}
}
