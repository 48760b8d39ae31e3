/*
 * Reads up to three optional startup arguments, in order: an integer handle, a theme number passed
 * to ThemeManager, and a brush string, all kept in static fields.
 */
using System.Linq;
using System.Windows;
using Elmerio.TD.ToolUI;
using Elmerio.TD.ToolUI.Controls;
using System;

namespace Elmerio.TD.IDE
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static string BrushValue = "";
        public static int IdeHandle = 0;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args.Count() > 0)
            {
                try
                {
                    // Any parse failure jumps to the catch, so later arguments are skipped and
                    // unset fields keep their defaults.
                    IdeHandle = Int32.Parse(e.Args[0]);

                    if (e.Args.Count() > 1)
                    {
                        // The integer is cast straight to SalTheme, with no range check.
                        ThemeManager.LoadTheme((SalTheme)Int32.Parse(e.Args[1]));
                    }
                    
                    if (e.Args.Count() > 2)
                    {
                        BrushValue = e.Args[2];
                    }
                }
                catch (Exception)
                {

                }
            }
        }
    }
}
