/*
 * Checks that a fully built scene survives saving and loading, merging into another open scene,
 * text export, and the host's save and load, by comparing snapshots taken before and after. Build
 * fills one plugin's panel with a message of every kind, a group, triggers, variables, a link,
 * devices, output channels, options and remote controls. Describe and Settings turn that state
 * into lists of strings, and they write object references as indices and variables as names, so
 * two separate plugins can be compared with Assert.Equal. Through opens Scene Options from the
 * panel and uses PressAndChooseFile to drive the file dialog. Each test instance writes into its
 * own temporary folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MidiProcessor.Tests
{
    using static UserActions;

    /// <summary>
    /// Scene files through the panel's Scene Options dialog (save, load, merge, export) and the
    /// host's saved state through the host stand-in's save/load lines.
    /// </summary>
    public class SceneTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh folder; the "N"
        /// format gives 32 hex digits with no dashes, which keeps the name free of separators.
        /// </summary>
        readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "scenetests-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            // The delete is recursive, so every scene, chunk and report a test wrote is removed
            // along with the folder.
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// Clicks a Scene Options button, types the file into the file dialog it shows (under Mono
        /// a CommonDialog+DialogForm) and confirms, then waits for the handler to return (an
        /// exception it throws fails the test). A message box shown meanwhile is closed; its text
        /// is returned (null if none showed).
        /// </summary>
        static string PressAndChooseFile(SceneOptions so, string button, string file)
        {
            // The UI thread writes done and error, and this thread reads them only through Ui.Run,
            // so the reads also happen on the UI thread.
            bool done = false;
            Exception error = null;
            // BeginInvoke only queues the click. The handler shows a modal file dialog, and a
            // direct click inside Ui.Run would block here until that dialog closed, so this thread
            // could never fill it in.
            Ui.Run(() => so.BeginInvoke(new Action(() =>
            {
                try { ((Button)so.Controls[button]).PerformClick(); }
                catch (Exception e) { error = e; }
                done = true;
            })));
            // The dialog is matched by its runtime type name rather than by a type reference.
            Form d = WaitFor(f => f.GetType().Name == "DialogForm");
            Ui.Run(() =>
            {
                // Only an editable combo box accepts typed text, so the DropDownList one (the file
                // type filter) is skipped and the other one is taken as the file name field.
                d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                // "Save" covers the save and export dialogs and "Open" covers load and merge;
                // First throws if neither button exists, and that fails the test.
                d.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
            string message = null;
            // The loop polls at most 400 times with 50 ms waits, about 20 seconds in all, and
            // stops as soon as the handler has finished. Each round closes any message box the
            // handler is waiting on, so the handler can return.
            for (int i = 0; i < 400 && !Ui.Run(() => done); i++)
            {
                Ui.Run(() =>
                {
                    Form box = ShownMessageBox();
                    if (box == null)
                        return;
                    // If several boxes show, each overwrites message, so only the text of the last
                    // one is returned.
                    message = MessageText(box);
                    box.Close();
                });
                Thread.Sleep(50);
            }
            // This fails when the handler is still running after the polling time has run out, for
            // example when a box never closed.
            Assert.True(Ui.Run(() => done));
            Assert.Null(error);
            return message;
        }

        /// <summary>
        /// The finally block closes Scene Options even when PressAndChooseFile fails an assertion,
        /// so a later call never finds a dialog from an earlier one still open.
        /// </summary>
        static string Through(PluginFixture p, string button, string file)
        {
            SceneOptions so = OpenFromPanel<SceneOptions>(p, "SceneOptionsBtn");
            try
            {
                return PressAndChooseFile(so, button, file);
            }
            finally
            {
                Ui.Run(() => so.Close());
            }
        }

        string Temp(string name)
        {
            return Path.Combine(Dir, name);
        }

        /// <summary>
        /// The description is derived from the name, so Describe's "name / description" column
        /// shows both fields round-tripping separately.
        /// </summary>
        static MessageItem Item(MIDIMessageType type, string name)
        {
            return new MessageItem { Enabled = true, Type = (byte)type, Name = name, Description = name + " notes" };
        }

        static TriggerItem Trigger(string name, int channel, int status, int controller)
        {
            // Channel and Status are lists, and each trigger here gets exactly one entry in each.
            var t = new TriggerItem { Name = name, Description = name + " notes", ControllerType = 1, ControllerV1 = (byte)controller, ValueType = 4, ValueV1 = 1, Filter = true };
            t.Channel.Add(channel);
            t.Status.Add(status);
            return t;
        }

        /// <summary>
        /// A scene with a message of every kind, built as src/Type.cs's buttons and the editors
        /// build them, a group with a trigger, a top-level trigger, two variables (bound by a
        /// Controller, a Wait and a Variable event), a link made with the panel's Copy and Link
        /// commands, an output device, the host input and output, output channels, options and remote controls.
        /// </summary>
        static void Build(PluginFixture p)
        {
            Ui.Run(() =>
            {
                MidiProcessorUI ui = p.UI;
                // Messages refer to variables by 1-based position, with 0 meaning unbound (see
                // Describe), so Vol is variable 1 and Step is variable 2.
                ui.variables.Add(new Var { Name = "Vol", Description = "volume", LBound = 0, UBound = 127, Value = 64 });
                ui.variables.Add(new Var { Name = "Step", Description = "step", LBound = 1, UBound = 16, Value = 3, Type = 1, Up = true });
                var drums = new GroupItem { Name = "Drums", Description = "drum kit" };
                drums.TriggersList.Add(Trigger("Kick", 9, 1, 36));
                // ui.groups and the GroupsList control are filled separately. Settings prints
                // both, so a load that restores one without the other shows up as a difference.
                ui.groups.Add(drums);
                ui.GroupsList.Items.Add(drums.Name);

                var cc = Item(MIDIMessageType.Controller, "Volume");
                cc.Channel = 0xB2; cc.Param1 = 7; cc.Param2 = 100; cc.Trans1.Channel[0] = 5;
                // Only Value is bound here, to variable 1 (Vol); the Channel and Controller
                // entries exist but stay unbound.
                cc.Variables.Add("Channel", 0); cc.Variables.Add("Controller", 0); cc.Variables.Add("Value", 1);
                // GroupNum holds indices into ui.groups, so 0 is Drums; the merge test shifts
                // these by the open scene's group count.
                cc.GroupNum.Add(0);
                var bank = Item(MIDIMessageType.BankProgramChange, "Piano");
                bank.Channel = 3; bank.Param1 = 1; bank.Param2 = 2; bank.Program = 5; bank.BankChangeState = true; bank.ProgramChangeState = true; bank.Trans1.Channel[0] = 4;
                foreach (string k in new[] { "Channel", "Bank MSB", "Bank LSB", "Program" }) bank.Variables.Add(k, 0);
                bank.GroupNum.Add(0);
                var wait = Item(MIDIMessageType.Wait, "Pause");
                wait.TwoWay = true; wait.WaitTime = 250; wait.Param1 = 1; wait.Param2 = 4; wait.Memory = 1.5;
                // Wait is bound to variable 2, Step.
                wait.Variables.Add("Wait", 2);
                var ramp = Item(MIDIMessageType.ChangingController, "Sweep");
                ramp.Channel = 0xB1; ramp.Param1 = 74; ramp.Param2 = 10; ramp.Program = 120; ramp.WaitTime = 800; ramp.Cyclic = true; ramp.TwoWay = true;
                ramp.WithWaitAfter = true; ramp.WaitAfter = 40; ramp.Trans1.Channel[0] = 3;
                var sysex = Item(MIDIMessageType.SysEx, "Reset");
                sysex.SysExData = new byte[] { 0xF0, 0x7E, 0x7F, 0x09, 0x01, 0xF7 }; sysex.SysExWithBP = true; sysex.Channel = 1; sysex.Program = 9; sysex.ProgramChangeState = true; sysex.Cyclic = true; sysex.WaitTime = 30;
                var generic = Item(MIDIMessageType.GenericMIDI, "Note");
                generic.SysExData = new byte[] { 0x90, 0x3C, 0x40 }; generic.SysExWithBP = true; generic.Trans1.Channel[0] = 5;
                var transform = Item(MIDIMessageType.FilterTransform, "Split");
                transform.Trans1.Channel.Clear(); transform.Trans1.Channel.AddRange(new[] { 0, 9 });
                transform.Trans1.Status.Clear(); transform.Trans1.Status.AddRange(new[] { 1, 3 });
                transform.Trans1.ControllerType = 2; transform.Trans1.ControllerV1 = 10; transform.Trans1.ControllerV2 = 20;
                transform.Trans1.ValueType = 4; transform.Trans1.ValueV1 = 64; transform.Trans1.Filter = true;
                transform.Trans2.Channel[0] = 16; transform.Trans2.Status[0] = 8; transform.Trans2.ValueType = 7; transform.Trans2.ValueV1 = 5;
                transform.WithWaitAfterWholeCycle = true; transform.TwoWay = true; transform.WaitTime = 1; transform.Param1 = 1; transform.Param2 = 1; transform.Memory = 1;
                // The entry exists but holds 0, so Describe prints it as "Wait=-".
                transform.Variables.Add("Wait", 0);
                var cancel = Item(MIDIMessageType.CancelFilterTransform, "Unsplit");
                // MessagesToStop holds the target object itself, not an index. Describe writes it
                // as a position, and the load test checks that the reference points at the loaded
                // object.
                cancel.MessagesToStop.Add(transform);
                var stop = Item(MIDIMessageType.StopChangingController, "Stop sweep");
                stop.MessagesToStop.Add(ramp);
                var send = Item(MIDIMessageType.SendGroup, "Play drums");
                // Groups also holds the GroupItem object, which Describe resolves through
                // ui.groups.IndexOf.
                send.Groups.Add(drums);
                var set = Item(MIDIMessageType.VarEvent, "Randomize");
                set.Trans1.Channel.Clear(); set.Trans1.Channel.AddRange(new[] { 1, 0 });
                set.Param1 = 0; set.Param2 = 2; set.WithWaitAfter = true; set.WithWaitAfterWholeCycle = true; set.WaitAfter = 3; set.WaitAfterCounter = 9;
                ui.mList.AddRange(new[] { cc, bank, wait, ramp, sysex, generic, transform, cancel, stop, send, set });
                ui.FillList(true);

                // This leaves 12 messages. The tests below expect the original Volume at index 1,
                // because trigger T1's first message is mList[1] after a load and the export lists
                // it as message 2; every later message also sits one place further on, so the
                // cancel is at 8 and Send Group is at 10.
                CopyAndPasteAsLink(p, 0);

                var top = Trigger("T1", 0, 1, 60);
                top.mitem.Add(cc);
                top.mitem.Add(set);
                ui.TriggersList.Add(top);

                // Row 0 of the output device list is checked, which gives the one output device
                // that the load test expects with Assert.Single.
                Pick((CheckedListBox)ui.MidiOutList.DropDownControl, 0, true);
                FromHost(p);
                ToHost(p);
                var channels = (CheckedListBox)ui.MidiOutChannelsList.DropDownControl;
                // Of the 18 rows, only 2 and 10 are checked; the export test looks for "x" on
                // exactly those rows.
                for (int i = 0; i < 18; i++)
                    channels.SetItemChecked(i, i == 2 || i == 10);
                ui.UpdateMidiOutChannelList();
                ui.AudioThru.Checked = true;
                ui.SceneCycle.Checked = true;
                ui.Channeliser.Checked = true;
                ui.SendEnabledOnly = true;
                ui.Filter = true;
                ui.ManualSendOnTheEnd = true;
                ui.SetTempoManually = true;
                ui.ManualTempo = 90;
                int n = 0;
                foreach (string s in RemoteControls)
                    typeof(MidiProcessorUI).GetProperty(s, Private).SetValue(ui, n++ % 16);
                ui.FillList(true);
            });
        }

        /// <summary>
        /// Nine actions times three fields gives 27 names, such as PrevController, PrevChannel and
        /// PrevStatus, and Settings reads them all back.
        /// </summary>
        static readonly string[] RemoteControls = (from a in new[] { "Prev", "Next", "MessageNo", "ClearEvents", "SendAll", "SendEnabled", "PrevScene", "NextScene", "SceneNo" }
                                                    from b in new[] { "Controller", "Channel", "Status" }
                                                    select a + b).ToArray();

        static string Join<T>(IEnumerable<T> items)
        {
            // An empty sequence gives "[]", so empty lists still leave a visible mark in the
            // snapshot.
            return "[" + string.Join(",", items) + "]";
        }

        /// <summary>
        /// Message references are positions minus from, so a merged copy describes the same as its
        /// original. When variables is true, the channel entries are 0-based indices into
        /// ui.variables and are printed as names.
        /// </summary>
        static string Describe(TriggerItem t, MidiProcessorUI ui, int from, bool variables = false)
        {
            return t.Description + " ch" + Join(t.Channel.Select(c => variables ? ui.variables[c].Name : c.ToString())) + " st" + Join(t.Status) + " c" + t.ControllerType + ":" + t.ControllerV1 + "-" + t.ControllerV2
                + " v" + t.ValueType + ":" + t.ValueV1 + "-" + t.ValueV2 + " f" + t.Filter + " m" + Join(t.mitem.Select(m => ui.mList.IndexOf(m) - from));
        }

        /// <summary>
        /// Every saved field of the messages from index <paramref name="from"/> on, with references
        /// to messages and groups as indices counted from <paramref name="from"/> and
        /// <paramref name="groupFrom"/>, and variables by name; then the groups from groupFrom on
        /// and the top-level triggers that refer to those messages (names left out: merging may
        /// prefix them).
        /// </summary>
        static List<string> Describe(MidiProcessorUI ui, int from = 0, int groupFrom = 0)
        {
            // A null reference prints as -1, so an unset Linked or Base shows as -1 rather than
            // throwing.
            Func<MessageItem, int> index = m => m == null ? -1 : ui.mList.IndexOf(m) - from;
            var lines = new List<string>();
            foreach (MessageItem m in ui.mList.Skip(from))
            {
                // SysEx bytes are printed as dash-separated hex. Variables are printed by name,
                // because a merge may renumber them. A message linked to itself prints "self"
                // rather than its own position.
                lines.Add(m.Type + " " + m.Name + " / " + m.Description + " en" + m.Enabled + " ch" + m.Channel + " p" + m.Param1 + "," + m.Param2 + "," + m.Program
                    + " bp" + m.BankChangeState + m.ProgramChangeState + " w" + m.WaitTime + " mem" + m.Memory + " two" + m.TwoWay + " cnt" + m.Counter + " cyc" + m.Cyclic
                    + " wa" + m.WithWaitAfter + m.WaitAfter + "," + m.WaitAfterCounter + m.WithWaitAfterWholeCycle
                    + " t1 " + Describe(m.Trans1, ui, from, m.Type == 10) + " t2 " + Describe(m.Trans2, ui, from)
                    + " sx" + (m.SysExData == null ? "-" : BitConverter.ToString(m.SysExData)) + m.SysExWithBP
                    + " gn" + Join(m.GroupNum.Select(g => g - groupFrom))
                    + " vars" + Join(m.Variables.Select(v => v.Key + "=" + (v.Value == 0 ? "-" : ui.variables[v.Value - 1].Name)))
                    + " stop" + Join(m.MessagesToStop.Select(index)) + " groups" + Join(m.Groups.Select(g => ui.groups.IndexOf(g) - groupFrom))
                    + " linked" + (m.Linked == m ? "self" : index(m.Linked).ToString()) + " base" + index(m.Base));
            }
            // Groups are printed by description, not name, because a merge may rename them by
            // adding "New ".
            foreach (GroupItem g in ui.groups.Skip(groupFrom))
                lines.Add("group " + g.Description + " " + Join(g.TriggersList.Select(t => t.Name + " " + Describe(t, ui, from))));
            // A trigger is kept only if all its messages lie at or after from, which leaves out
            // the open scene's triggers during a merge; a trigger with no messages passes, because
            // All is true on an empty list.
            foreach (TriggerItem t in ui.TriggersList.Where(t => t.mitem.All(m => ui.mList.IndexOf(m) >= from)))
                lines.Add("trigger " + Describe(t, ui, from));
            return lines;
        }

        /// <summary>
        /// Devices, output channels, options, remote controls, variables, group, trigger and link
        /// names.
        /// </summary>
        static List<string> Settings(MidiProcessorUI ui)
        {
            var channels = (CheckedListBox)ui.MidiOutChannelsList.DropDownControl;
            var lines = new List<string>
            {
                "out " + ui.MidiOutDevice.Count + " in " + ui.MidiInDevice.Count
                    + " host in " + ((CheckedListBox)ui.MidiInList.DropDownControl).GetItemChecked(NAudio.Midi.MidiIn.NumberOfDevices)
                    + " host out " + ((CheckedListBox)ui.MidiOutList.DropDownControl).GetItemChecked(NAudio.Midi.MidiOut.NumberOfDevices)
                    + " from " + ui._plugin._midiProcessor.FromHost + " to " + ui._plugin._midiProcessor.ToHost + " " + ui.MidiInList.Text + " / " + ui.MidiOutList.Text,
                "channels " + Join(Enumerable.Range(0, 18).Where(channels.GetItemChecked)) + " " + ui.MidiOutChannelsList.Text,
                "options " + ui.AudioThru.Checked + ui.ClearQueues.Checked + ui.MidiSync.Checked + ui.SceneCycle.Checked + ui.SendMessages.Checked + ui.Channeliser.Checked
                    + ui.SendEnabledOnly + ui.Filter + ui.ManualSendOnTheEnd + ui.SetTempoManually + ui.ManualTempo,
                "remote " + Join(RemoteControls.Select(s => typeof(MidiProcessorUI).GetProperty(s, Private).GetValue(ui))),
                "groups " + Join(ui.groups.Select(g => g.Name)) + " " + Join(ui.GroupsList.Items.Cast<object>()),
                "triggers " + Join(ui.TriggersList.Select(t => t.Name)),
                "links " + ui.linkedCounter + " " + Join(ui.LinksList.Items.Cast<object>()) + " " + Join(ui.mList.Select(m => m.LinkNum)),
                "rows " + ui.MapListVw.Items.Count,
            };
            // Each variable is printed in full, including its current Value, so a load must
            // restore bounds, direction and value.
            lines.AddRange(ui.variables.Select(v => "var " + v.Name + " " + v.Description + " " + v.Type + " " + v.LBound + ".." + v.UBound + " " + v.Up + " " + v.Value));
            return lines;
        }

        [Fact]
        public void SaveThenLoadInAFreshPluginGivesTheSameScene()
        {
            string file = Temp("whole.sst");
            List<string> messages, settings;
            using (var p = new PluginFixture())
            {
                Build(p);
                messages = Ui.Run(() => Describe(p.UI));
                settings = Ui.Run(() => Settings(p.UI));
                // Null means the save showed no message box.
                Assert.Null(Through(p, "SaveBtn", file));
            }
            // The eleven messages built directly plus the linked copy make twelve; the remaining
            // lines are groups and triggers.
            Assert.Equal(12, messages.Count(l => !l.StartsWith("group") && !l.StartsWith("trigger")));
            using (var p = new PluginFixture())
            {
                Assert.Null(Through(p, "ReadBtn", file));
                Assert.Equal(messages, Ui.Run(() => Describe(p.UI)));
                Assert.Equal(settings, Ui.Run(() => Settings(p.UI)));
                // Loading checks exactly one output device, not one in addition to an existing
                // one.
                Assert.Single(p.UI.MidiOutDevice);
                // References are to the loaded objects themselves.
                Assert.Same(p.UI.groups[0], p.UI.mList[10].Groups[0]);
                Assert.Same(p.UI.mList[7], p.UI.mList[8].MessagesToStop[0]);
                // The copy at 0 points at the original at 1.
                Assert.Same(p.UI.mList[1], p.UI.mList[0].Linked);
                Assert.Same(p.UI.mList[1], p.UI.TriggersList[0].mitem[0]);
            }
        }

        [Fact]
        public void MergeAppendsTheSceneAfterTheOpenOne()
        {
            string file = Temp("merge.sst");
            List<string> messages;
            using (var p = new PluginFixture())
            {
                Build(p);
                messages = Ui.Run(() => Describe(p.UI));
                Through(p, "SaveBtn", file);
            }
            using (var p = new PluginFixture())
            {
                Ui.Run(() =>
                {
                    MidiProcessorUI ui = p.UI;
                    // The open scene already has a Vol, with its own description, bounds and
                    // value, at position 2 rather than 1, so the merge has to match variables by
                    // name.
                    ui.variables.Add(new Var { Name = "Other", Description = "", LBound = 0, UBound = 10, Value = 1 });
                    ui.variables.Add(new Var { Name = "Vol", Description = "old", LBound = 0, UBound = 200, Value = 100 });
                    var g = new GroupItem { Name = "Drums", Description = "mine" };
                    ui.groups.Add(g);
                    ui.GroupsList.Items.Add(g.Name);
                    var a = Item(MIDIMessageType.Controller, "Mine");
                    a.Channel = 0xB0; a.Trans1.Channel[0] = 5;
                    // Value is bound to variable 2, the open scene's Vol.
                    a.Variables.Add("Channel", 0); a.Variables.Add("Controller", 0); a.Variables.Add("Value", 2);
                    a.GroupNum.Add(0);
                    var b = Item(MIDIMessageType.Wait, "Mine too");
                    b.Variables.Add("Wait", 1);
                    ui.mList.AddRange(new[] { a, b });
                    ui.FillList(true);
                    // The copy makes three open messages, which is why the file's messages are
                    // compared from index 3 and its group from index 1.
                    CopyAndPasteAsLink(p, 0);
                    var t = Trigger("T1", 1, 1, 1);
                    t.mitem.Add(b);
                    ui.TriggersList.Add(t);
                });
                List<string> before = Ui.Run(() => Describe(p.UI));

                // AddFromFileBtn merges the saved scene into this open one.
                Assert.Null(Through(p, "AddFromFileBtn", file));

                MidiProcessorUI u = p.UI;
                // The three open messages plus the file's twelve give fifteen.
                Assert.Equal(15, u.mList.Count);
                // The file's messages follow the open three, their references shifted past the
                // open messages and group, variables matched by name.
                Assert.Equal(messages, Ui.Run(() => Describe(u, 3, 1)));
                // The open scene's own three messages must come through unchanged.
                Assert.Equal(before.Take(3), Ui.Run(() => Describe(u)).Take(3));
                // The file's Vol is matched to the existing one by name, and Step, which has no
                // match, is appended.
                Assert.Equal(new[] { "Other", "Vol", "Step" }, u.variables.Select(v => v.Name));
                // The matched variable keeps the open scene's value of 100 but takes the file's
                // upper bound of 127.
                Assert.Equal(100, u.variables[1].Value);
                Assert.Equal(127, u.variables[1].UBound);
                // The file's Drums clashes with the open Drums, so it is added as "New Drums" in
                // both the list and the control.
                Assert.Equal(new[] { "Drums", "New Drums" }, u.groups.Select(g => g.Name));
                Assert.Equal(new object[] { "Drums", "New Drums" }, u.GroupsList.Items.Cast<object>());
                Assert.Equal(new[] { "T1", "New T1" }, u.TriggersList.Select(t => t.Name));
                // b is at index 2 because the open scene's link copy is at index 0 and a is at
                // index 1.
                Assert.Same(u.mList[2], u.TriggersList[0].mitem[0]);
                // Two links, each with its own number.
                Assert.Equal(2, u.linkedCounter);
                // The open copy and a share link 0, b is unlinked (-1), and the file's copy and
                // its original get the next number, 1.
                Assert.Equal(new[] { 0, 0, -1, 1, 1 }, u.mList.Take(5).Select(m => m.LinkNum));
                // The list view has one row per message.
                Assert.Equal(15, u.MapListVw.Items.Count);
            }
        }

        [Fact]
        public void ExportWritesEveryMessage()
        {
            string file = Temp("report.txt");
            using (var p = new PluginFixture())
            {
                Build(p);
                Assert.Null(Through(p, "ExportBtn", file));
                string report = File.ReadAllText(file);
                string[] lines = File.ReadAllLines(file);
                var channels = (CheckedListBox)p.UI.MidiOutChannelsList.DropDownControl;
                for (int i = 0; i < 18; i++)
                    Assert.Contains(channels.Items[i] + ": " + (i == 2 || i == 10 ? "x" : ""), lines);
                Assert.Contains("Number of messages: 12", lines);
                for (int i = 0; i < p.UI.mList.Count; i++)
                {
                    MessageItem m = p.UI.mList[i];
                    // Message numbers are 1-based. The trailing newline keeps "Message number: 1"
                    // from matching inside "Message number: 10".
                    int at = report.IndexOf("Message number: " + (i + 1) + Environment.NewLine);
                    Assert.True(at >= 0, m.Name);
                    string part = report.Substring(at);
                    // The header layout is the number, a blank line, the type name from
                    // MessageType, another blank line, then the name and the description.
                    Assert.StartsWith("Message number: " + (i + 1) + Environment.NewLine + Environment.NewLine + "Message type: " + p.UI.MessageType[m.Type]
                        + Environment.NewLine + Environment.NewLine + "Name: " + m.Name + Environment.NewLine + "Description: " + m.Description, part);
                }
                // The first line is skipped; the devices follow, each entry on its own line with a
                // leading space.
                Assert.Equal(new[] { "Selected MIDI In devices: ", " Host", "Number of available MIDI Out devices: 1", "Selected MIDI Out devices: ", " MIDI Out stand-in" }, lines.Skip(1).Take(5));
                // The heading appears once for each of the 12 messages.
                Assert.Equal(12, lines.Count(l => l == "Variables used: "));
                Assert.Equal(new[] { "Group(s): <none>", "Group(s): 1" }, lines.Where(l => l.StartsWith("Group(s):")).Distinct());
                Assert.Equal(new[] { "Source Channel(s): ", " 1", " 10" }, lines.SkipWhile(l => l != "Source Channel(s): ").Take(3));
                // The Randomize message stores the range in WaitAfter (3) and WaitAfterCounter
                // (9).
                Assert.Contains("Value: Random Between 3 And 9", lines);
                Assert.Contains("Value: Vol", lines);
                // The transform at index 7 is printed 1-based as 8.
                Assert.Contains("Messages To Cancel: 8", lines);
                Assert.Contains("Groups To Send: 1", lines);
                Assert.Contains("Group Name: Drums", lines);
                Assert.Contains("Trigger Name: Kick", lines);
                Assert.Contains("Trigger Name: T1", lines);
                // T1's messages are Volume at index 1 and Randomize at index 11, printed 1-based.
                Assert.Contains("Trigger Messages: 2, 12", lines);
            }
        }

        [Fact]
        public void TheHostSavesAndRestoresTheSameState()
        {
            string scene = Temp("host.sst"), chunk = Temp("host.chunk");
            List<string> messages, settings;
            using (var p = new PluginFixture())
            {
                Build(p);
                messages = Ui.Run(() => Describe(p.UI));
                settings = Ui.Run(() => Settings(p.UI));
                // The host's save line writes its saved state to chunk before the dialog writes
                // the scene file.
                p.Host.HandleLine("save " + chunk);
                Through(p, "SaveBtn", scene);
            }
            // The host chunk and the scene file must be byte for byte identical.
            Assert.Equal(File.ReadAllBytes(scene), File.ReadAllBytes(chunk));
            using (var p = new PluginFixture())
            {
                // Only the host load line runs here; no dialog is used.
                p.Host.HandleLine("load " + chunk);
                Assert.Equal(messages, Ui.Run(() => Describe(p.UI)));
                Assert.Equal(settings, Ui.Run(() => Settings(p.UI)));
            }
        }

        [Fact]
        public void AFileThatIsNotASceneGivesIncorrectFileFormat()
        {
            string text = Temp("notes.sst"), cut = Temp("cut.sst");
            File.WriteAllText(text, "just some text, not a scene");
            using (var p = new PluginFixture())
            {
                Build(p);
                p.Host.HandleLine("save " + cut);
                // Keeping only the first 300 bytes gives a file that starts like a scene but ends
                // early.
                File.WriteAllBytes(cut, File.ReadAllBytes(cut).Take(300).ToArray());
                // The text file is loaded through ReadBtn; the message box text is what Through
                // returns.
                Assert.Equal("Incorrect file format!", Through(p, "ReadBtn", text));
                // Merge shows it for a scene file cut short.
                Assert.Equal("Incorrect file format!", Through(p, "AddFromFileBtn", cut));
            }
        }
    }
}
