/*
 * Maps each FontType to an ordered list of family names and resolves it to the first one
 * installed, falling back to "MS Shell Dlg 2" when none is. The provider is created lazily on the
 * first Instance access and then shared. Its name lists are fixed at construction.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace Rentalor.Style
{
    public class FontProvider
    {
        private static FontProvider instance;
        private Dictionary<FontType, string[]> fonts;

        private FontProvider() {
            fonts = new Dictionary<FontType, string[]>();

            fonts.Add(FontType.Regular, new string[] { "Segoe UI", "Open Sans", "Verdana", "Arial" });
            fonts.Add(FontType.Semibold, new string[] { "Segoe UI Semibold", "Open Sans", "Verdana", "Arial" });
            fonts.Add(FontType.Light, new string[] { "Segoe UI Light", "Open Sans Light", "Verdana" });
            fonts.Add(FontType.MonoSpace, new string[] { "Consolas", "Courier New"});
        }

        public static FontProvider Instance
        {
            get {
                if (instance == null)
                {
                    instance = new FontProvider();
                }
                return instance;
            }
        }

        public string GetFontName(FontType type)
        {
            // Every FontType member has a list; a value outside the enum would throw
            // KeyNotFoundException here.
            foreach (string f in fonts[type])
            {
                if (IsFontInstalled(f))
                {
                    return f;
                }
            }
            return "MS Shell Dlg 2";
        }

        private bool IsFontInstalled(string fontName) {
            using (Font testFont = new Font(fontName, 12))
            {
                // GDI+ substitutes another family for an unknown name, so the requested family
                // counts as installed only when Name matches it exactly.
                return testFont.Name == fontName;
            }
        }
    }

    public enum FontType { 
        Regular,
        Semibold,
        Light,
        MonoSpace,
    }
}
