// Stand-in for serz.exe, the RailSim install's converter that writes X.xml beside X.bin.
// Here a .bin file holds the XML text itself; the binary format is not rebuilt.
using System;
using System.IO;

namespace Serz
{
    static class Program
    {
        static int Main(String[] args)
        {
            if (args.Length != 1 || !File.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: serz <file.bin>");
                return 1;
            }
            String xmlPath = Path.ChangeExtension(args[0], ".xml");
            File.Copy(args[0], xmlPath, true);
            Console.WriteLine("Written " + xmlPath);
            return 0;
        }
    }
}
