/*
 * Checks that the caption follows the font as name, a semicolon and space, and size, and that
 * assigning Text directly cannot change it.
 */
using System.Drawing;
using Xunit;

namespace TextPrint.Tests
{
	/// <summary>FontChooserButtonのテスト</summary>
	public class FontChooserButtonTest
	{
		/// <summary>Fontを変えると文字列がフォント名とサイズになり，Textへの代入は無視される</summary>
		[Fact]
		public void TextFollowsFont()
		{
			FontChooserButton button = new FontChooserButton();
			Font font = new Font( FontFamily.GenericMonospace, 12 );
			button.Font = font;
			// A 12-point font gives a caption ending in "; 12".
			Assert.Equal( font.Name + "; " + font.Size, button.Text );

			button.Text = "other";
			Assert.Equal( font.Name + "; " + font.Size, button.Text );
		}
	}
}
