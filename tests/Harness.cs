using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VstHost;

namespace MidiProcessor.Tests
{
    /// <summary>
    /// The host's UI thread: one thread with a message loop on which every control is made and used.
    /// </summary>
    static class Ui
    {
        static readonly object gate = new object();
        static Form keeper;

        /// <summary>
        /// Starts the thread on first use (not from a static constructor: the thread itself touches
        /// this class).
        /// </summary>
        static Form Keeper()
        {
            lock (gate)
            {
                if (keeper != null)
                    return keeper;
                Form made = null;
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    made = new Form();
                    made.CreateControl();
                    IntPtr handle = made.Handle;
                    ready.Set();
                    Application.Run();
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
                keeper = made;
                return keeper;
            }
        }

        /// <summary>
        /// Runs the action on the UI thread and waits for it; its exception is thrown here.
        /// </summary>
        public static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        public static T Run<T>(Func<T> func)
        {
            Form keeper = Keeper();
            if (!keeper.InvokeRequired)
                return func();
            T result = default(T);
            Exception error = null;
            keeper.Invoke(new Action(() =>
            {
                try { result = func(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null)
                throw new TargetInvocationException(error.Message, error);
            return result;
        }

        /// <summary>
        /// When a form of the given kind shows (for example a modal dialog that the next call opens),
        /// runs the action on it. Call it on the UI thread, before the call that shows the form.
        /// </summary>
        public static void WhenShown<TForm>(Action<TForm> action) where TForm : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            DateTime end = DateTime.Now.AddSeconds(20);
            timer.Tick += (s, e) =>
            {
                TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null && DateTime.Now < end)
                    return;
                timer.Stop();
                timer.Dispose();
                if (form != null)
                    action(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Lets the UI thread run what was queued to it (BeginInvoke from the audio thread).
        /// </summary>
        public static void Settle()
        {
            Run(() => Application.DoEvents());
        }
    }

    /// <summary>
    /// The plug-in loaded through its PluginCommandStub by the host stand-in, as a host loads it, with
    /// its editor open in a window. The Welcome dialog that the editor shows is closed by a timer.
    /// </summary>
    sealed class PluginFixture : IDisposable
    {
        public HostRunner Host { get; private set; }
        public PluginCommandStub Stub { get; private set; }
        public Plugin Plugin { get; private set; }
        public MidiProcessorUI UI { get; private set; }
        public Form Window { get; private set; }

        readonly List<string> output = new List<string>();

        public PluginFixture(bool openEditor = true)
        {
            Ui.Run(() =>
            {
                Ui.WhenShown<Welcome>(w => w.Close());
                Host = new HostRunner();
                Host.Output += line => { lock (output) output.Add(line); };
                Host.Load(typeof(Plugin).Assembly.Location);
                Stub = (PluginCommandStub)Host.Stub;
                Plugin = (Plugin)typeof(PluginCommandStub).GetField("p", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Stub);
                UI = Plugin._pluginEditor._uiWrapper.Instance;
                if (openEditor)
                {
                    Window = new Form();
                    Host.OpenEditor(Window);
                    Window.Show();
                }
            });
        }

        /// <summary>
        /// Host MIDI typed as hex ("90 3C 40"), passed to the plug-in with the next block.
        /// </summary>
        public void Midi(params string[] lines)
        {
            foreach (string line in lines)
                Host.HandleLine(line);
        }

        /// <summary>
        /// Runs blocks on the calling thread, as the host's audio thread does, then lets the UI catch up.
        /// </summary>
        public void Blocks(int count = 1)
        {
            for (int i = 0; i < count; i++)
                Host.ProcessBlock();
            Ui.Settle();
        }

        /// <summary>
        /// The hex lines the plug-in has sent to the host so far; Take also forgets them.
        /// </summary>
        public List<string> Sent
        {
            get { lock (output) return output.ToList(); }
        }

        public List<string> Take()
        {
            lock (output)
            {
                var lines = output.ToList();
                output.Clear();
                return lines;
            }
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                if (Window != null)
                    Host.Close();
                else
                    Host.Stub.Close();
                if (Window != null)
                    Window.Dispose();
            });
        }
    }
}
