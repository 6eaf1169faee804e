// Stand-in for Meziantou.WpfFontAwesome, which no package registry here serves. It shows the
// chosen icon as a plain arrow character instead of the Font Awesome glyph.
using System.Windows.Controls;

namespace Meziantou.WpfFontAwesome
{
    public enum FontAwesomeSolidIcon
    {
        AngleLeft,
        AngleRight
    }

    public class FontAwesomeIcon : TextBlock
    {
        private FontAwesomeSolidIcon solidIcon;

        public FontAwesomeSolidIcon SolidIcon
        {
            get { return solidIcon; }
            set
            {
                solidIcon = value;
                Text = value == FontAwesomeSolidIcon.AngleLeft ? "\u2039" : "\u203A";
            }
        }
    }
}
