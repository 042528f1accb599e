// 外部ライブラリ Sample.TxtEnc の代わりとなる小さな置き換え．
// 文字コードの判定は NuGet パッケージ UTF.Unknown に任せる．
using System.Text;
using UtfUnknown;

namespace Sample
{
	/// <summary>バイト列からテキストの文字コードを調べる</summary>
	public class TxtEnc
	{
		/// <summary>バイト列の文字コードを判定して返す．判定できないときは <see cref="Encoding.Default"/></summary>
		/// <param name="byts">調べるバイト列</param>
		public Encoding SetFromByteArray( ref byte[] byts )
		{
			DetectionDetail detected = CharsetDetector.DetectFromBytes( byts ).Detected;
			if( detected == null || detected.Encoding == null ) return Encoding.Default;
			return detected.Encoding;
		}
	}
}
