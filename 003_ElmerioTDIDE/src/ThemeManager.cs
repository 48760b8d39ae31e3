using System.Windows;
using System.Windows.Media;
using Elmerio.TD.ToolUI.Controls;

namespace Elmerio.TD.ToolUI
{
    public static class ThemeManager
    {
        /// <summary>
        /// Applies the theme to the running application's resources: the system colour brushes that
        /// the windows and controls take their background and text colours from. An unknown theme
        /// number keeps the system's colours.
        /// </summary>
        public static void LoadTheme(SalTheme theme)
        {
            switch (theme)
            {
                case SalTheme.Light:
                    SetColors(Colors.White, Colors.WhiteSmoke, Colors.Black);
                    break;
                case SalTheme.Dark:
                    SetColors(Color.FromRgb(0x2D, 0x2D, 0x30), Color.FromRgb(0x3F, 0x3F, 0x46), Colors.White);
                    break;
            }
        }

        private static void SetColors(Color window, Color control, Color text)
        {
            ResourceDictionary resources = Application.Current.Resources;
            resources[SystemColors.WindowBrushKey] = new SolidColorBrush(window);
            resources[SystemColors.ControlBrushKey] = new SolidColorBrush(control);
            resources[SystemColors.WindowTextBrushKey] = new SolidColorBrush(text);
            resources[SystemColors.ControlTextBrushKey] = new SolidColorBrush(text);
        }
    }
}
