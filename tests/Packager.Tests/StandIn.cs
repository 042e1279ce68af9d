using System;
using System.IO;

namespace Packager.Tests
{
    // A temporary folder that a test lays a stand-in RailSim install in; deleted on Dispose.
    class StandIn : IDisposable
    {
        public readonly String Root;

        public StandIn()
        {
            Root = Path.Combine(Path.GetTempPath(), "packager-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
        }

        // Writes a file under Root from a Windows-style relative path and returns its full path.
        public String Write(String relative, String text = "")
        {
            String path = Path.Combine(Root, relative.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        // Lays RailSim.exe with both markers in a folder below Root and returns the folder.
        public String Install(String relative)
        {
            Write(relative + "\\plugins\\GameManager.rsp");
            Write(relative + "\\Content\\Routes.xml");
            return Path.GetDirectoryName(Write(relative + "\\RailSim.exe"));
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
