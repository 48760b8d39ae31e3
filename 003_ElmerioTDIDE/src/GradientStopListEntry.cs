using System.Globalization;
using System.Windows.Controls;
using System.Windows.Media;

namespace Elmerio.TD.IDE
{
    /// <summary>
    /// The entry for one gradient stop in the lbStops list: it shows the stop's offset and colour,
    /// and shows the new colour after SetColor.
    /// </summary>
    public class GradientStopListEntry : ListBoxItem
    {
        public GradientStop Gradient { get; private set; }
        public double Offset { get; private set; }

        public GradientStopListEntry(GradientStop gradient, double offset)
        {
            Gradient = gradient;
            Offset = offset;
            UpdateContent();
        }

        public void SetColor(Color color)
        {
            Gradient.Color = color;
            UpdateContent();
        }

        private void UpdateContent()
        {
            Content = Offset.ToString("0.00", CultureInfo.InvariantCulture) + "  " + Gradient.Color.ToString();
        }
    }
}
