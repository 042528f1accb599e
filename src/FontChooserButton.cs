/*
 * Opens a FontDialog when the button is clicked and shows the chosen font's name and size as the
 * button's caption. The overriding Font setter is the only path that rewrites the caption, because
 * assignments to Text are ignored.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TextPrint
{
	/// <summary>フォント変更イベントの処理関数</summary>
	public delegate void FontChangeHandler( Font font );


	/// <summary>
	/// <see cref="FontDialog"/> で，フォント変更を行うボタン．<br/>
	/// ボタンなので，ボタンが押されたときの処理を定義できる．<br/>
	/// 上書きしたいときは，<see cref="System.Windows.Forms.Control.Click"/> に
	/// 自前の処理関数を登録すればよろしい．
	/// </summary>
	public class FontChooserButton : Button
	{
		///<summary>コンストラクタ</summary>
		public FontChooserButton() : base()
		{
			this.Click += new System.EventHandler( clk );

			// Assigning Font to itself runs the overriding setter, so the caption starts out as
			// "name; size" for the inherited font.
			if( this.Font != null ) this.Font = this.Font;
			else base.Text = "null";
		}

		private void clk( object sender, System.EventArgs e )
		{
			FontDialog dlg = new FontDialog();
			dlg.Font = this.Font;
			dlg.ShowColor = false;
			// Any dialog result other than Cancel is taken as acceptance of the chosen font.
			if( dlg.ShowDialog() != DialogResult.Cancel ) this.Font = dlg.Font;
		}

		/// <summary>ボタンの文字列</summary>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			// Textをいじられたら困る
			set{}
		}

		/// <summary>ボタン上のフォント</summary>
		/// <remarks>
		/// FontのSetterを使って変更すると，
		/// ボタン内の文字列もフォントに合わせて変更してくれます．
		/// </remarks>
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;

				// テキストもフォントに合わせて変更して欲しい
				base.Text = Font.Name + "; " + Font.Size;
			}
		}
	}
}
