/*
 * Encodes one Japanese text in each of four encodings and checks that the encoding chosen by
 * TextUtil.GetCode decodes those bytes back to the same string.
 */
using System.Text;
using Xunit;

namespace TextPrint.Tests
{
	/// <summary>文字コード判定のテスト</summary>
	public class TextUtilTest
	{
		/// <summary>
		/// The text mixes kanji, hiragana, katakana, punctuation, a tab and newlines, which gives
		/// detection enough to work with.
		/// </summary>
		private const string text = "日本語のテキストを印刷します。\n\tタブで字下げした行です。\n漢字とひらがな、カタカナが混ざった文章です。\n";

		/// <summary>各文字コードで書いたテキストが，判定した文字コードで元の文字列に戻る</summary>
		[Theory]
		[InlineData( "shift_jis" )]
		[InlineData( "euc-jp" )]
		[InlineData( "iso-2022-jp" )]
		[InlineData( "utf-8" )]
		public void DecodesJapaneseText( string name )
		{
			byte[] data = Encoding.GetEncoding( name ).GetBytes( text );
			Assert.Equal( text, TextUtil.GetCode( data ).GetString( data ) );
		}
	}
}
