using System.Drawing;

namespace TextPrint
{
	/// <summary>印刷設定を将来変更するかもしれないので，小さく括ってインターフェースを作成</summary>
	public interface PrintConfig
	{
		/// <summary>
		/// ヘッダ表示（ファイル名）を使用するか
		/// <see cref="HeaderString"/>
		/// </summary>
		bool UseHeader		{ get; }
		/// <summary>
		/// フッタ表示（ページ番号）を使用するか
		/// <see cref="FooterString"/>
		/// </summary>
		bool UseFooter		{ get; }
		/// <summary>印刷のメインフォント</summary>
		Font MainFont		{ get; }
		/// <summary>ヘッダフォント</summary>
		Font HeaderFont		{ get; }
		/// <summary>フッタフォント</summary>
		Font FooterFont		{ get; }
		/// <summary>ヘッダと本文の間隔 [mm]</summary>
		float HeaderGap		{ get; }
		/// <summary>フッタと本文の間隔 [mm]</summary>
		float FooterGap		{ get; }
		/// <summary>タブサイズ</summary>
		int TabSize			{ get; }
		/// <summary>
		/// ヘッダ表示（ファイル名）で使用する文字列
		/// <list type="bullet">
		/// <item><term>%f</term> <description>ファイル名</description></item>
		/// <item><term>%p</term> <description>ファイルのフルパス文字列</description></item>
		/// <item><term>%%</term> <description>%</description></item>
		/// </list>
		/// </summary>
		string HeaderString	{ get; }
		/// <summary>
		/// フッタ表示（ページ番号）で使用する文字列
		/// <list type="bullet">
		/// <item><term>%n</term> <description>ページ番号</description></item>
		/// <item><term>%t</term> <description>総ページ数</description></item>
		/// <item><term>%%</term> <description>%</description></item>
		/// </list>
		/// </summary>
		string FooterString	{ get; }
	}
}
