using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection.CircleQueue;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI.Attributes;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Custom;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Log.Enumerate;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;

namespace UtilityLibraryExample
{
    /// <summary>The settings a caller keeps in an INI file.</summary>
    public class RigSettings
    {
        [INIKey(Section = "Rig")] public string Name;
        [INIKey(Section = "Rig")] public int Port;
        [INIKey(Section = "Rig")] public List<int> Channels;
    }

    /// <summary>
    /// Usage: UtilityLibraryExample.exe NAME PORT CHANNEL... (channels 1-based). Saves the settings to an INI
    /// file in a temp folder and reads them back, logs a line through log4net into a file there, and pushes
    /// the channels through a small circle queue.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3 || !int.TryParse(args[1], out int port) || !args.Skip(2).All(a => int.TryParse(a, out _)))
            {
                Console.WriteLine("usage: UtilityLibraryExample.exe NAME PORT CHANNEL...");
                return 2;
            }
            List<int> channels = args.Skip(2).Select(a => int.Parse(a) - 1).ToList();
            string folder = Path.Combine(Path.GetTempPath(), "UtilityLibraryExample-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // INI: write the object, read it back into a new one.
                string iniPath = Path.Combine(folder, "rig.ini");
                var ini = new CINIParser();
                ini.WriteObject(new RigSettings { Name = args[0], Port = port, Channels = channels });
                ini.Save(iniPath);
                var loaded = new CINIParser();
                loaded.Load(iniPath);
                var read = new RigSettings();
                loaded.ReadObject(read);
                Console.WriteLine("ini: name={0} port={1} {2}", read.Name, read.Port, CMessageHelper.GetChannelString(read.Channels));

                // Log: a rolling file in the temp folder, the message with its keyword and channel units.
                ILog log = CLogHelper.Setup("Example");
                var appender = CLogHelper.CreateRollingFileAppender<BelbeTecLogLayout>("example", folder + Path.DirectorySeparatorChar,
                    "'Log.'yyyy-MM-dd'.log'", layoutConversionPattern: "[%level]%Msg%n");
                CLogHelper.AddAppender(log, appender);
                new CBelbeTecLog(log).OutputLog(ELogLevel.Information, "rig " + read.Name + " on port " + read.Port,
                    EFilterMainKeywords.ProjectInit, new[] { new CBelbeTecLogUnitInfo(0, read.Channels.ToArray()) }, null, "Main");
                appender.Close();
                foreach (string file in Directory.GetFiles(folder, "Log.*"))
                    Console.WriteLine("log: {0}", File.ReadAllText(file).Trim());

                // Queue: four slots; what does not fit is refused, then everything is popped in order.
                var queue = new CCircleQueue<int>(4);
                int accepted = 0;
                foreach (int channel in read.Channels)
                {
                    if (!queue.IsFull())
                        accepted++;
                    queue.Push(channel + 1);
                }
                int[] popped = queue.Pop(queue.Size);
                Console.WriteLine("queue: accepted {0} of {1}, popped {2}", accepted, read.Channels.Count, string.Join(" ", popped));
                return 0;
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
