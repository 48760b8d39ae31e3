// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which is not on this
// machine: only the members the setup calls. Save() writes the shortcut's fields as text to its path.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }

        class WshShortcut : IWshShortcut
        {
            readonly string caminho;

            public WshShortcut(string caminho) { this.caminho = caminho; }

            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }
            public string Description { get; set; }
            public string IconLocation { get; set; }

            public void Save()
            {
                File.WriteAllLines(caminho, new[]
                {
                    "TargetPath=" + TargetPath,
                    "WorkingDirectory=" + WorkingDirectory,
                    "Description=" + Description,
                    "IconLocation=" + IconLocation
                });
            }
        }
    }
}
