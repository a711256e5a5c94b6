// A stand-in for the updater helper dcuhelper.exe, which NetLaunch --update starts as
// dcuhelper.exe -ri "<ProductName>" "<folder>" "Updater". It only reports what it was given and the
// Label and Version of the .dcupdate file in that folder; it downloads and replaces nothing.
using System;
using System.IO;
using System.Xml;

namespace DcuHelper
{
    static class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("dcuhelper stand-in, arguments: " + string.Join(" ", args));
            string folder = args.Length > 2 ? args[2] : ".";
            foreach (string file in Directory.GetFiles(folder, "*.dcupdate"))
            {
                XmlDocument update = new XmlDocument();
                update.Load(file);
                Console.WriteLine(file + ": Label " + update.SelectSingleNode("/Local/Label").InnerText + ", Version " + update.SelectSingleNode("/Local/Version").InnerText);
            }
        }
    }
}
