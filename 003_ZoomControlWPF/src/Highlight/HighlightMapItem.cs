using System.Windows.Media;

namespace ZoomControlWPF.Highlight
{
    /// <summary>
    /// One highlight: the colour shown for a grey level and the levels around it.
    /// </summary>
    public class HighlightMapItem
    {
        public HighlightMapItem(Color color, byte greyLevel)
        {
            Color = color;
            GreyLevel = greyLevel;
        }

        public Color Color { get; private set; }

        public byte GreyLevel { get; private set; }
    }
}
