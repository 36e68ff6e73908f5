// The host stand-in's entry point: VstHost [--tempo N] PLUGIN.dll
// Opens the plug-in's editor in a window, runs blocks in the background, reads host MIDI and
// save/load commands from stdin and prints the plug-in's MIDI to the host on stdout.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace VstHost
{
    /// <summary>
    /// Parses --tempo and plug-in path, loads it into a HostRunner with its editor in a form, runs
    /// blocks in the background, feeds stdin lines to HandleLine and prints the plug-in's host MIDI
    /// to stdout.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string path = null;
            double tempo = 120;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--tempo" && i + 1 < args.Length)
                {
                    tempo = double.Parse(args[++i], CultureInfo.InvariantCulture);
                }
                else
                {
                    path = args[i];
                }
            }
            if (path == null)
            {
                Console.Error.WriteLine("usage: VstHost [--tempo N] PLUGIN.dll");
                return 1;
            }

            HostRunner runner = new HostRunner();
            runner.Tempo = tempo;
            runner.Output += line =>
            {
                Console.Out.WriteLine(line);
                Console.Out.Flush();
            };
            runner.Load(Path.GetFullPath(path));

            Form form = new Form();
            form.Text = "VstHost - " + Path.GetFileName(path);
            runner.OpenEditor(form);
            form.FormClosing += (sender, e) =>
            {
                runner.Stop();
                runner.Close();
            };
            runner.Start();

            Thread input = new Thread(() => ReadInput(runner));
            input.IsBackground = true;
            input.Start();

            Application.Run(form);
            return 0;
        }

        static void ReadInput(HostRunner runner)
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                try
                {
                    runner.HandleLine(line);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }
        }
    }
}
