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

        // A 36-character ID, as route and scenario folders are named.
        public static String Id(String name)
        {
            return name.PadRight(36, '0');
        }

        public static readonly String R1 = Id("route1"), R2 = Id("route2"), R3 = Id("route3");
        public static readonly String S1 = Id("scen1"), S2 = Id("scen2"), S3 = Id("scen3"), S4 = Id("scen4");

        // The lines of one properties block, its DevString ID seven lines below its start.
        public static String[] Block(String tag, String id)
        {
            String[] lines = new String[11];
            lines[0] = "\t\t<" + tag + " d:id=\"" + id.Substring(0, 6) + "\">";
            for (int i = 1; i < 7; i++)
            {
                lines[i] = "\t\t\t<Line" + i + ">" + id.Substring(0, 6) + "</Line" + i + ">";
            }
            lines[7] = "\t\t\t\t\t<DevString d:type=\"cDeltaString\">" + id + "</DevString>";
            lines[8] = "\t\t\t<Name>" + id.Substring(0, 6) + "</Name>";
            lines[9] = "\t\t\t<Kind>" + tag + "</Kind>";
            lines[10] = "\t\t</" + tag + ">";
            return lines;
        }

        // A record set file as Routes.xml and Scenarios.xml are laid out, one block per ID.
        public static String RecordSet(String tag, params String[] ids)
        {
            String text = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Records xmlns:d=\"urn:railsim:records\">\n\t<Record>\n";
            foreach (String id in ids)
            {
                text += String.Join("\n", Block(tag, id)) + "\n";
            }
            return text + "\t</Record>\n</Records>\n";
        }

        // Lays an install in Root\RailSim: routes R1 (S1, S2) and R2 (S3, S4) with their Scenarios.bin,
        // R3 only in Routes.xml, a stale Scenarios.xml in R1, and the asset folders A and Brimedor.
        public String Lay()
        {
            String install = Install("RailSim");
            Write("RailSim\\Content\\Routes.xml", RecordSet("cRouteProperties", R1, R2, R3));
            String[][] routes = { new String[] { R1, S1, S2 }, new String[] { R2, S3, S4 } };
            foreach (String[] route in routes)
            {
                String folder = "RailSim\\Content\\Routes\\" + route[0];
                Write(folder + "\\route.txt", route[0]);
                Write(folder + "\\Scenarios.bin", RecordSet("cScenarioProperties", route[1], route[2]));
                Write(folder + "\\Scenarios\\" + route[1] + "\\scenario.txt", route[1]);
                Write(folder + "\\Scenarios\\" + route[2] + "\\scenario.txt", route[2]);
            }
            Write("RailSim\\Content\\Routes\\" + R1 + "\\Scenarios.xml", "stale");
            Write("RailSim\\Content\\Routes\\" + R1 + "\\Scenarios\\notes.txt");
            Write("RailSim\\Assets\\A\\a.txt");
            Write("RailSim\\Assets\\A\\sub\\b.txt");
            Write("RailSim\\Assets\\Brimedor\\c.txt");
            return install;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
