using System.Drawing;

namespace Rentalor.UI {
    /// <summary>
    /// The XML form of a Color, as its HTML name or #RRGGBB.
    /// </summary>
    public class XmlColorSerializer {
        public XmlColorSerializer() {
        }

        public XmlColorSerializer(Color color) {
            this.Web = ColorTranslator.ToHtml(color);
        }

        public string Web { get; set; }

        public static implicit operator Color(XmlColorSerializer serializer) {
            return ColorTranslator.FromHtml(serializer.Web);
        }

        public static implicit operator XmlColorSerializer(Color color) {
            return new XmlColorSerializer(color);
        }
    }
}
