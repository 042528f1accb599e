/*
 * Holds a fixed snapshot of print settings: the constructor reads ten settings from another
 * PrintConfig once into readonly fields, and every getter returns the stored value, so later
 * changes to the source never show here.
 */
using System.Drawing;

namespace TextPrint {
    public class DefaultPrintConfig : PrintConfig {
        private readonly bool useHeader;
        private readonly bool useFooter;
        private readonly Font mainFont;
        private readonly Font headerFont;
        private readonly Font footerFont;
        /// <summary>
        /// Gap values are copied as given, with no range check here.
        /// </summary>
        private readonly float headerGap;
        private readonly float footerGap;
        private readonly int tabSize;
        private readonly string headerString;
        private readonly string footerString;

        /// <summary>
        /// A null source throws NullReferenceException on the first read; the Font fields keep
        /// references to the source's Font objects rather than copies, so disposing those fonts
        /// elsewhere also affects this instance.
        /// </summary>
        public DefaultPrintConfig(PrintConfig source) {
            useHeader = source.UseHeader;
            useFooter = source.UseFooter;
            mainFont = source.MainFont;
            headerFont = source.HeaderFont;
            footerFont = source.FooterFont;
            headerGap = source.HeaderGap;
            footerGap = source.FooterGap;
            tabSize = source.TabSize;
            headerString = source.HeaderString;
            footerString = source.FooterString;
        }

        public bool UseHeader {
            get { return useHeader; }
        }

        public bool UseFooter {
            get { return useFooter; }
        }

        public Font MainFont {
            get { return mainFont; }
        }

        public Font HeaderFont {
            get { return headerFont; }
        }

        public Font FooterFont {
            get { return footerFont; }
        }

        public float HeaderGap {
            get { return headerGap; }
        }

        public float FooterGap {
            get { return footerGap; }
        }

        public int TabSize {
            get { return tabSize; }
        }

        public string HeaderString {
            get { return headerString; }
        }

        public string FooterString {
            get { return footerString; }
        }
    }
}
