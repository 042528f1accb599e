using System.Text;
using Sample;

namespace TextPrint {
	/// <summary>
	/// Works out which text encoding a file's bytes use; holds no state.
	/// </summary>
	class TextUtil {
		public static Encoding GetCode(byte[] byts) {
			Sample.TxtEnc d = new Sample.TxtEnc();
			return d.SetFromByteArray(ref byts);
		}
	}
}
