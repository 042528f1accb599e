/*
 * Returns whatever Encoding a fresh TxtEnc yields for the given bytes.
 */
using System.Text;
using Sample;

namespace TextPrint {
	class TextUtil {
		public static Encoding GetCode(byte[] byts) {
			return new TxtEnc().SetFromByteArray(ref byts);
		}
	}
}
