using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using VstHost;
using Xunit;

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

    /// <summary>
    /// What the tests do as a user does: on the panel (select rows, tick the Host rows, send) and
    /// on the windows it opens (open, set and read fields, press buttons, answer message boxes).
    /// The test files import it with <c>using static</c>.
    /// </summary>
    static class UserActions
    {
        public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// For each window Open returned, set when the action that showed it has returned (for a
        /// modal dialog: when the panel's code after ShowDialog has run).
        /// </summary>
        static readonly ConditionalWeakTable<Form, ManualResetEvent> returned = new ConditionalWeakTable<Form, ManualResetEvent>();

        public static T Field<T>(MidiProcessorUI ui, string name)
        {
            return (T)typeof(MidiProcessorUI).GetField(name, Private).GetValue(ui);
        }

        /// <summary>
        /// The control of that name at any depth below the parent.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Waits until a visible form that matches shows, and returns it.
        /// </summary>
        public static Form WaitFor(Func<Form, bool> match)
        {
            for (int i = 0; i < 400; i++)
            {
                Form f = Ui.Run(() => Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x)));
                if (f != null)
                    return f;
                Thread.Sleep(50);
            }
            throw new TimeoutException("The form did not show");
        }

        /// <summary>
        /// Starts the open action on the UI thread without waiting for it (it may show a modal
        /// dialog) and returns the window of that kind once it shows (not one a failed test left
        /// open).
        /// </summary>
        public static T Open<T>(PluginFixture p, Action open) where T : Form
        {
            var before = Ui.Run(() => Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList());
            var done = new ManualResetEvent(false);
            Ui.Run(() => p.UI.BeginInvoke(new Action(() => { try { open(); } finally { done.Set(); } })));
            var window = (T)WaitFor(f => f is T && !before.Contains((T)f));
            returned.Remove(window);
            returned.Add(window, done);
            return window;
        }

        public static T OpenFromPanel<T>(PluginFixture p, string button) where T : Form
        {
            return Open<T>(p, () => Find<Button>(p.UI, button).PerformClick());
        }

        /// <summary>
        /// Opens the dialog from the Add menu entry with the given text; with no row selected the
        /// new message goes to the end of the list.
        /// </summary>
        public static T Add<T>(PluginFixture p, string entry) where T : Form
        {
            Select(p);
            var menu = Field<ContextMenuStrip>(p.UI, "AddMenu");
            return Open<T>(p, () => menu.Items.Cast<ToolStripItem>().First(i => i.Text == entry).PerformClick());
        }

        public static T Edit<T>(PluginFixture p, int row) where T : Form
        {
            Select(p, row);
            return OpenFromPanel<T>(p, "EditBtn");
        }

        public static T DoubleClick<T>(PluginFixture p, int row) where T : Form
        {
            return Open<T>(p, () =>
            {
                var r = p.UI.MapListVw.Items[row].Bounds;
                typeof(Control).GetMethod("OnMouseDoubleClick", Private).Invoke(p.UI.MapListVw,
                    new object[] { new MouseEventArgs(MouseButtons.Left, 2, r.X + 5, r.Y + r.Height / 2, 0) });
            });
        }

        /// <summary>
        /// Selects exactly the given rows of the panel's list.
        /// </summary>
        public static void Select(PluginFixture p, params int[] rows)
        {
            Ui.Run(() =>
            {
                p.UI.MapListVw.SelectedIndices.Clear();
                foreach (int row in rows)
                    p.UI.MapListVw.Items[row].Selected = true;
            });
        }

        public static void Set(Form d, string name, object value)
        {
            Ui.Run(() =>
            {
                Control c = d.Controls.Find(name, true)[0];
                if (c is NumericUpDown) ((NumericUpDown)c).Value = Convert.ToDecimal(value);
                else if (c is ComboBox) ((ComboBox)c).SelectedIndex = (int)value;
                else if (c is CheckBox) ((CheckBox)c).Checked = (bool)value;
                else if (c is RadioButton) ((RadioButton)c).Checked = (bool)value;
                else c.Text = (string)value;
            });
        }

        public static object Get(Form d, string name)
        {
            return Ui.Run<object>(() =>
            {
                Control c = d.Controls.Find(name, true)[0];
                if (c is NumericUpDown) return (int)((NumericUpDown)c).Value;
                if (c is ComboBox) return ((ComboBox)c).SelectedIndex;
                return c.Text;
            });
        }

        /// <summary>
        /// Presses the button; when that closes a window Open returned, waits until it is hidden
        /// and the action that opened it has returned (the panel's code after ShowDialog has run).
        /// </summary>
        public static void Press(Button button)
        {
            Form form = Ui.Run(() => button.FindForm());
            Ui.Run(() => button.PerformClick());
            ManualResetEvent done;
            if (form != null && returned.TryGetValue(form, out done) && Ui.Run(() => form.DialogResult != DialogResult.None || !form.Visible))
                Assert.True(done.WaitOne(10000));
            Ui.Settle();
        }

        public static void Press(Form d, string button)
        {
            Press(Find<Button>(d, button));
        }

        /// <summary>
        /// The message box on show (under Mono a MessageBoxForm), or null. Call it on the UI thread.
        /// </summary>
        public static Form ShownMessageBox()
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
        }

        public static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", Private).GetValue(box);
        }

        /// <summary>
        /// Runs the action on the UI thread, giving the message box it shows the answer; checks
        /// that one showed.
        /// </summary>
        public static void Answer(DialogResult answer, Action action)
        {
            Form box = null;
            Ui.Run(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    box = ShownMessageBox();
                    if (box == null)
                        return;
                    timer.Dispose();
                    box.DialogResult = answer;
                };
                timer.Start();
                action();
                timer.Dispose();
                DisposeClosed(box);
            });
            Assert.NotNull(box);
        }

        /// <summary>
        /// Disposes a closed dialog on the UI thread: left to the finalizer, a form with an owner
        /// takes the process down at exit under Mono.
        /// </summary>
        public static void DisposeClosed(Form form)
        {
            if (form != null)
                Ui.Run(() => form.Dispose());
        }

        /// <summary>
        /// Ticks or unticks a row of a drop-down check list and selects it, as a click does. Call
        /// it on the UI thread.
        /// </summary>
        public static void Pick(CheckedListBox list, int row, bool check)
        {
            list.SetItemChecked(row, check);
            list.SelectedIndex = row;
        }

        /// <summary>
        /// Ticks or unticks the Host row (the last) of the panel's MIDI In or MIDI Out list.
        /// </summary>
        public static void TickHost(Lanvero.Controls.CustomComboBox ports, bool check = true)
        {
            Ui.Run(() =>
            {
                var list = (CheckedListBox)ports.DropDownControl;
                Pick(list, list.Items.Count - 1, check);
            });
        }

        /// <summary>
        /// Ticks the Host row of MIDI Out, as the user does to play to the host.
        /// </summary>
        public static void ToHost(PluginFixture p)
        {
            TickHost(p.UI.MidiOutList);
        }

        /// <summary>
        /// Ticks the Host row of MIDI In, so the plug-in takes MIDI from the host.
        /// </summary>
        public static void FromHost(PluginFixture p)
        {
            TickHost(p.UI.MidiInList);
        }

        /// <summary>
        /// Ticks the Host rows of MIDI In and MIDI Out: the host's MIDI goes through the processor
        /// and its output goes to the host.
        /// </summary>
        public static void HostInAndOut(PluginFixture p)
        {
            FromHost(p);
            ToHost(p);
            p.Blocks();
        }

        /// <summary>
        /// A Controller message (Control Change on channel 1, output to the host) as the Add menu's
        /// Controller editor makes it.
        /// </summary>
        public static MessageItem ControlChange(int controller, int value)
        {
            var m = new MessageItem { Enabled = true, Name = "CC " + controller, Description = "", Channel = 0xB0, Param1 = (byte)controller, Param2 = (byte)value, Type = (int)MIDIMessageType.Controller };
            m.Variables.Add("Channel", 0);
            m.Variables.Add("Controller", 0);
            m.Variables.Add("Value", 0);
            m.Trans1.Channel[0] = 5;
            return m;
        }

        /// <summary>
        /// Puts the messages at the end of the list as a dialog's Yes does.
        /// </summary>
        public static void Put(PluginFixture p, params MessageItem[] items)
        {
            Ui.Run(() =>
            {
                p.UI.mList.AddRange(items);
                p.UI.FillList(true);
            });
        }

        /// <summary>
        /// Copies the row with the panel's Copy button and pastes it as a link from the Paste menu
        /// (it goes in before the selected row, the copied one).
        /// </summary>
        public static void CopyAndPasteAsLink(PluginFixture p, int row)
        {
            Ui.Run(() =>
            {
                Select(p, row);
                Find<Button>(p.UI, "CopyBtn").PerformClick();
                Field<ToolStripMenuItem>(p.UI, "linkToolStripMenuItem").PerformClick();
            });
        }

        /// <summary>
        /// Selects the rows and presses Send Selected (nothing is played until blocks run).
        /// </summary>
        public static void PressSend(PluginFixture p, params int[] rows)
        {
            p.Take();
            Select(p, rows);
            Ui.Run(() => Find<Button>(p.UI, "SendBtn").PerformClick());
        }

        /// <summary>
        /// Sends the rows and runs blocks until the host has the expected number of events;
        /// returns them.
        /// </summary>
        public static string[] Send(PluginFixture p, int expected, params int[] rows)
        {
            PressSend(p, rows);
            for (int i = 0; i < 100 && p.Sent.Count < expected; i++)
            {
                p.Blocks();
                Thread.Sleep(10);
            }
            return p.Take().ToArray();
        }
    }
}
