/*
 * xUnit tests that drive the plug-in's dialog windows the way a user would, through a
 * PluginFixture and the UserActions helpers, and check both the settings stored on p.UI and the
 * MIDI the plug-in sends when host MIDI arrives. Each test builds its own fixture in a using
 * block, routes host MIDI in and out, adds control-change messages, then opens a window from a
 * panel button, edits it on the UI thread through Ui.Run and closes it. Play, Idle and Close are
 * the shared steps: host input goes to the processor, and blocks keep running with short sleeps
 * because work handed to the UI thread finishes later. Learn tests press a learn button, check the
 * processor's LearnMode, send one message and wait until learning has filled the editor's
 * controls.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MidiProcessor.Tests
{
    using static UserActions;

    /// <summary>
    /// The Group, Trigger, Global Options, Manage Variables, Watch Variables and Triggers State
    /// windows, opened from the panel's buttons, and what host MIDI then makes the plug-in send.
    /// </summary>
    public class WindowsTests
    {
        /// <summary>
        /// Presses the button that closes the modal dialog (Press waits for the panel's code after
        /// ShowDialog) and checks that it closed.
        /// </summary>
        static void Close(Form d, string name)
        {
            // Press returns only after the panel's code that follows ShowDialog has run, so
            // reading Visible right afterwards shows whether the dialog really closed.
            Press(d, name);
            // Visible is read through Ui.Run because the form belongs to the UI thread.
            Assert.False(Ui.Run(() => d.Visible));
        }

        /// <summary>
        /// Passes host MIDI to the plug-in and runs blocks until the host has had the expected number
        /// of events from it (for none, a few blocks); returns them. The host's own message is left
        /// out (the host row of MIDI Out also gets the input).
        /// </summary>
        static string[] Play(PluginFixture p, string midi, int expected)
        {
            // Drains lines sent earlier so that only output caused by this input is counted and
            // returned.
            p.Take();
            p.Midi(midi);
            // With nothing expected, the loop below would stop at once, so ten blocks are run
            // first to give a late message time to appear.
            if (expected == 0)
                Idle(p);
            // At most 100 single blocks, each followed by a 10 ms sleep, so a missing event ends
            // in a failed assertion rather than a hang; the echoed input line is not counted.
            for (int i = 0; i < 100 && p.Sent.Count(l => l != midi) < expected; i++)
                Idle(p, 1);
            // Take both returns and clears the sent lines, which leaves the next Play starting
            // empty.
            return p.Take().Where(l => l != midi).ToArray();
        }

        /// <summary>
        /// Runs blocks for a while: what the processor passes to the UI thread is done some time later.
        /// </summary>
        static void Idle(PluginFixture p, int blocks = 10)
        {
            // Each block is followed by a short sleep so the UI thread can run what the processor
            // queued during that block.
            for (int i = 0; i < blocks; i++)
            {
                p.Blocks();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Sets up the trigger the editor shows: one kind, one channel (0-based), controller Equal To
        /// the given number.
        /// </summary>
        static void Condition(Trigger.ListEditor e, int kind, int channel, int controller)
        {
            // The editor's controls belong to the UI thread, so all four settings are made inside
            // one Ui.Run.
            Ui.Run(() =>
            {
                e.kinds.SetItemChecked(kind, true);
                e.channels.SetItemChecked(channel, true);
                // Index 1 of controllerType is the Equal To entry, so only the single number set
                // in controller1 matches.
                e.controllerType.SelectedIndex = 1;
                e.controller1.Value = controller;
            });
        }

        /// <summary>
        /// A group's trigger is a note on channel 1 with controller 60 (0x3C); the selected rows 0
        /// and 1 become its members, and row 2 stays out.
        /// </summary>
        [Fact]
        public void GroupIsCreatedEditedAndDeletedAndAMatchingHostMessageSendsItsMembers()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                // ControlChange(7, 100) is sent as "B0 07 64" and ControlChange(10, 64) as "B0 0A
                // 40"; the third message is not selected and must never be sent by the group.
                Put(p, ControlChange(7, 100), ControlChange(10, 64), ControlChange(11, 32));

                // The rows selected when New Group is pressed become the group's members, as the
                // GroupNum checks below show.
                Select(p, 0, 1);
                var g = OpenFromPanel<Group>(p, "NewGroupBtn");
                Ui.Run(() => g.name.Text = "Pads");
                Press(g.editor.addBtn);
                Condition(g.editor, 1, 0, 60);
                Close(g, "OKBtn");
                Assert.Equal("Pads", p.UI.groups.Single().Name);
                Assert.NotNull(p.UI.groups[0].Description);
                Assert.Equal(new[] { 0 }, p.UI.mList[0].GroupNum);
                Assert.Empty(p.UI.mList[2].GroupNum);
                // Note 0x3C on channel 1 matches, so both members are sent in list order.
                Assert.Equal(new[] { "B0 07 64", "B0 0A 40" }, Play(p, "90 3C 40", 2));
                // Note 0x3D differs in the controller number, and status 0x91 below differs in the
                // channel, so neither sends anything.
                Assert.Empty(Play(p, "90 3D 40", 0));
                Assert.Empty(Play(p, "91 3C 40", 0));

                // Edit: Cancel changes nothing; OK renames it and moves its trigger to note 61.
                Ui.Run(() => p.UI.GroupsList.SelectedIndex = 0);
                // Edit Group opens the group selected in GroupsList, with its name already in the
                // dialog.
                g = OpenFromPanel<Group>(p, "EditGroupBtn");
                Assert.Equal("Pads", g.name.Text);
                Ui.Run(() => { g.name.Text = "X"; g.editor.controller1.Value = 61; });
                Close(g, "CancelBtn");
                Assert.Equal("Pads", p.UI.groups[0].Name);
                // After Cancel, the stored trigger still holds 60, so the edit never reached the
                // group.
                Assert.Equal(60, p.UI.groups[0].TriggersList[0].ControllerV1);

                g = OpenFromPanel<Group>(p, "EditGroupBtn");
                Ui.Run(() => { g.name.Text = "Strings"; g.editor.controller1.Value = 61; });
                Close(g, "OKBtn");
                Assert.Equal("Strings", p.UI.GroupsList.Text);
                // After OK the trigger matches note 0x3D (61) and no longer note 0x3C.
                Assert.Empty(Play(p, "90 3C 40", 0));
                Assert.Equal(new[] { "B0 07 64", "B0 0A 40" }, Play(p, "90 3D 40", 2));

                Ui.Run(() => p.UI.GroupsList.SelectedIndex = 0);
                // Delete takes effect at once, with no dialog, and also clears the group number
                // from its member messages.
                Press(Find<Button>(p.UI, "DeleteGroupBtn"));
                Assert.Empty(p.UI.groups);
                Assert.Empty(p.UI.mList[0].GroupNum);
                Assert.Empty(Play(p, "90 3D 40", 0));
            }
        }

        /// <summary>
        /// Learning fills the group editor's trigger from a live message, and OK is refused while
        /// the name is empty, a channel is missing or the name is already taken.
        /// </summary>
        [Fact]
        public void GroupTriggerIsLearnedAndBadInputKeepsTheDialogOpen()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                Put(p, ControlChange(7, 100));
                Select(p, 0);
                var g = OpenFromPanel<Group>(p, "NewGroupBtn");
                // Learn button 3 learns every field of the trigger; the mode value it sets on the
                // processor is checked as it stands.
                Press(g.editor.learnBtns[3]);
                Assert.Equal(47, p.Plugin._midiProcessor.LearnMode);
                // Note on, channel 4 (0x93), controller 0x15, value 0x33: it fills kind index 1,
                // channel index 3, controller 0x15 and an Equal To value of 0x33.
                p.Midi("93 15 33");
                Idle(p);
                // LearnMode returns to 0 after one message, because continuous learning is off
                // here.
                Assert.Equal(0, p.Plugin._midiProcessor.LearnMode);
                Ui.Run(() =>
                {
                    Assert.Equal(new[] { 1 }, g.editor.kinds.CheckedIndices.Cast<int>());
                    Assert.Equal(new[] { 3 }, g.editor.channels.CheckedIndices.Cast<int>());
                    Assert.Equal(0x15, (int)g.editor.controller1.Value);
                    Assert.Equal("Equal To", g.editor.valueType.Text);
                    Assert.Equal(0x33, (int)g.editor.value1.Value);
                });

                // Learn the controller alone from another message.
                Press(g.editor.learnBtns[1]);
                // Learn button 1 changes only the controller; the kind stays at note on although
                // this is a control change, as the stored Status of 1 below shows.
                p.Midi("B0 16 00");
                Idle(p);
                Assert.Equal(0x16, Ui.Run(() => (int)g.editor.controller1.Value));

                // No name: the dialog stays open and nothing is added.
                Press(g, "OKBtn");
                Assert.True(g.Visible);
                // The error label is filled, and the group list stays empty until OK succeeds.
                Assert.NotEqual("", g.error.Text);
                Assert.Empty(p.UI.groups);
                // No channel: the same.
                Ui.Run(() => { g.name.Text = "G"; g.editor.channels.SetItemChecked(3, false); });
                Press(g, "OKBtn");
                Assert.True(g.Visible);
                Assert.Contains("channel", g.error.Text);
                Ui.Run(() => g.editor.channels.SetItemChecked(3, true));
                Close(g, "OKBtn");
                Assert.False(g.Visible);
                TriggerItem t = p.UI.groups.Single().TriggersList.Single();
                Assert.Equal(new[] { 1 }, t.Status);
                Assert.Equal(new[] { 3 }, t.Channel);
                Assert.Equal(0x16, t.ControllerV1);
                // Controller 0x16 and value 0x33 must both match, so the message with value 0x34
                // below sends nothing.
                Assert.Equal(new[] { "B0 07 64" }, Play(p, "93 16 33", 1));
                Assert.Empty(Play(p, "93 16 34", 0));

                // A second group may not take the same name.
                Select(p, 0);
                g = OpenFromPanel<Group>(p, "NewGroupBtn");
                Ui.Run(() => g.name.Text = "G");
                Press(g, "OKBtn");
                Assert.Contains("name", g.error.Text);
                Close(g, "CancelBtn");
                // Cancel after the refused OK adds nothing, so the first group is still the only
                // one.
                Assert.Single(p.UI.groups);
            }
        }

        /// <summary>
        /// A trigger made in the Triggers window starts with the panel's selected message, matches
        /// control change 20 (0x14) on channel 1 with any value, and is replaced as a new object
        /// when it is edited.
        /// </summary>
        [Fact]
        public void TriggerSendsItsMessagesOnAMatchingHostMessageOnly()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                Put(p, ControlChange(7, 100), ControlChange(10, 64));

                Select(p, 1);
                var t = OpenFromPanel<Trigger>(p, "TriggersBtn");
                Press(t.editor.addBtn);
                // The new trigger starts with the panel's selected message.
                Assert.Equal(new[] { 1 }, Ui.Run(() => t.editor.messages.CheckedIndices.Cast<int>().ToArray()));
                Condition(t.editor, 3, 0, 20);
                Close(t, "OKBtn");
                TriggerItem item = p.UI.TriggersList.Single();
                // The trigger holds the same MessageItem instance as the list, not a copy of it.
                Assert.Same(p.UI.mList[1], item.mitem.Single());
                Assert.Contains("[T]", p.UI.MapListVw.Items[1].Text);
                // The Triggers State table lists the new trigger under its default name, "Trigger
                // 1".
                Assert.Equal("Trigger 1", p.UI.TStates.table.Items[0].SubItems[1].Text);

                // "Any" value: every value of controller 20 on channel 1 sends it.
                Assert.Equal(new[] { "B0 0A 40" }, Play(p, "B0 14 05", 1));
                Assert.Equal(new[] { "B0 0A 40" }, Play(p, "B0 14 7F", 1));
                // Wrong controller, wrong channel (0xB1) and wrong kind (0x90 note on) each send
                // nothing.
                Assert.Empty(Play(p, "B0 15 05", 0));
                Assert.Empty(Play(p, "B1 14 05", 0));
                Assert.Empty(Play(p, "90 14 05", 0));
                // Triggers State shows message index 1 as "2".
                Assert.Equal("2", p.UI.TStates.message.Text);

                // Edit it: value Equal To 9 and also the first message.
                t = OpenFromPanel<Trigger>(p, "TriggersBtn");
                Ui.Run(() =>
                {
                    // valueType index 1 switches the value test from any value to Equal To value1.
                    t.editor.valueType.SelectedIndex = 1;
                    t.editor.value1.Value = 9;
                    t.editor.messages.SetItemChecked(0, true);
                });
                Close(t, "OKBtn");
                // OK builds new TriggerItem objects, so the reference taken before the edit is no
                // longer the one in the list.
                Assert.NotSame(item, p.UI.TriggersList.Single());
                Assert.Empty(Play(p, "B0 14 05", 0));
                // Both checked messages are sent in list order when the value is 9.
                Assert.Equal(new[] { "B0 07 64", "B0 0A 40" }, Play(p, "B0 14 09", 2));
            }
        }

        /// <summary>
        /// Learning in the Triggers window creates a trigger when none exists; OK needs at least
        /// one message, and Cancel leaves the trigger list empty and learning off.
        /// </summary>
        [Fact]
        public void TriggerIsLearnedNeedsAMessageAndCancelKeepsTheOldTriggers()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                Put(p, ControlChange(7, 100));
                // Nothing is selected, so the trigger has no message and OK must fail.
                Select(p);
                var t = OpenFromPanel<Trigger>(p, "TriggersBtn");
                // Learn All makes a trigger when there is none.
                Press(t.editor.learnBtns[3]);
                Assert.Equal(43, p.Plugin._midiProcessor.LearnMode);
                // Pitch bend on channel 3 (0xE2) gives kind index 6, channel index 2, controller 1
                // and value 2.
                p.Midi("E2 01 02");
                Idle(p);
                Ui.Run(() =>
                {
                    Assert.Equal(new[] { 6 }, t.editor.kinds.CheckedIndices.Cast<int>());
                    Assert.Equal(new[] { 2 }, t.editor.channels.CheckedIndices.Cast<int>());
                    Assert.Equal(1, (int)t.editor.controller1.Value);
                    Assert.Equal(2, (int)t.editor.value1.Value);
                });
                // Learn button 0 relearns only the kind: the note on (0x95) switches the kind to
                // index 1.
                Press(t.editor.learnBtns[0]);
                Assert.Equal(40, p.Plugin._midiProcessor.LearnMode);
                p.Midi("95 01 02");
                Idle(p);
                Assert.Equal(new[] { 1 }, Ui.Run(() => t.editor.kinds.CheckedIndices.Cast<int>().ToArray()));

                Press(t, "OKBtn");
                Assert.True(t.Visible);
                Assert.Contains("message", t.error.Text);
                Close(t, "CancelBtn");
                Assert.Empty(p.UI.TriggersList);
                // After Cancel the processor is not left in a learn mode.
                Assert.Equal(0, p.Plugin._midiProcessor.LearnMode);
            }
        }

        /// <summary>
        /// Sets row r of the Global Options to Control Change on channel 1 with the controller.
        /// </summary>
        static void Remote(GlobalOptions d, int r, int controller)
        {
            Ui.Run(() =>
            {
                // Kind index 4 is Control Change and channel index 0 is channel 1.
                d.kind[r].SelectedIndex = 4;
                d.channel[r].SelectedIndex = 0;
                d.controller[r].Value = controller;
            });
        }

        /// <summary>
        /// The six rows are set to controllers 101 to 106 (0x65 to 0x6A); the tests show row 0
        /// stepping back, row 1 stepping forward, row 2 loading message 0, row 3 clearing events,
        /// row 4 sending all and row 5 sending only the enabled messages.
        /// </summary>
        [Fact]
        public void RemoteControlsSetByHandStepSendClearSendAllAndSendEnabled()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                // -1 is the unset value of a remote-control field before Global Options has been
                // saved.
                Assert.Equal(-1, p.UI.PrevController);
                // The three messages differ only in their value, 1, 2 and 3, so each output line
                // shows which message was sent.
                Put(p, ControlChange(7, 1), ControlChange(7, 2), ControlChange(7, 3));
                var d = OpenFromPanel<GlobalOptions>(p, "GlobalOptionsBtn");
                for (int r = 0; r < 6; r++)
                    Remote(d, r, 101 + r);
                Ui.Run(() => { d.filter.Checked = true; d.sendOnTheEnd.Checked = true; });
                Close(d, "OKBtn");
                // Combo index 4 is stored as status 3 for Control Change.
                Assert.Equal(3, p.UI.PrevStatus);
                Assert.Equal(0, p.UI.SendEnabledChannel);
                Assert.Equal(106, p.UI.SendEnabledController);
                Assert.True(p.UI.Filter);

                // Filter is on, so the remote-control messages themselves do not reach the host.
                Ui.Run(() => p.UI.CurrentMessage = 0);
                p.Take();
                p.Midi("B0 66 00");
                Idle(p);
                // With Filter on, Take holds only the stepped message and not the echoed "B0 66
                // 00".
                Assert.Equal(new[] { "B0 07 02" }, p.Take());
                Assert.Equal("Next Msg.", p.UI.TStates.trigger.Text);
                Assert.Equal(new[] { "B0 07 03" }, Play(p, "B0 66 00", 1));
                // 0x65 steps back from message 2 to message 1.
                Assert.Equal(new[] { "B0 07 02" }, Play(p, "B0 65 00", 1));
                Assert.Equal(new[] { "B0 07 01" }, Play(p, "B0 67 00", 1));
                Assert.Equal("Load Msg 0", p.UI.TStates.trigger.Text);
                // Send All sends every message in list order.
                Assert.Equal(new[] { "B0 07 01", "B0 07 02", "B0 07 03" }, Play(p, "B0 69 00", 3));
                // Disabling message 1 makes Send Enabled below skip "B0 07 02".
                p.UI.mList[1].Enabled = false;
                Assert.Equal(new[] { "B0 07 01", "B0 07 03" }, Play(p, "B0 6A 00", 2));

                // Clear Events drops what is still queued: here a long wait and the message after it.
                var wait = new MessageItem { Enabled = true, Name = "W", Description = "", Type = 2, WaitTime = 100000, TwoWay = true };
                wait.Variables.Add("Wait", 0);
                // The item is put at the top of the list and the list view is refilled so that row
                // 0 is the wait.
                Ui.Run(() => { p.UI.mList.Insert(0, wait); p.UI.FillList(false); });
                PressSend(p, 0, 1);
                Idle(p);
                // The queue is not empty before 0x68 arrives, which makes the emptiness check
                // after it meaningful.
                Assert.NotEmpty(p.Plugin._midiProcessor.MessageEvents);
                Assert.Empty(Play(p, "B0 68 00", 0));
                Assert.Equal("Clear Events", p.UI.TStates.trigger.Text);
                Assert.Empty(p.Plugin._midiProcessor.MessageEvents);

                // Back to <None>: the row is unset (-1) and the message passes to the host.
                d = OpenFromPanel<GlobalOptions>(p, "GlobalOptionsBtn");
                // Setting row 1 to index 0 (<None>) and turning Filter off lets "B0 66 00" reach
                // the host untouched.
                Ui.Run(() => { d.kind[1].SelectedIndex = 0; d.filter.Checked = false; });
                Close(d, "OKBtn");
                Assert.Equal(-1, p.UI.NextStatus);
                Assert.Equal(-1, p.UI.NextChannel);
                Assert.Equal(-1, p.UI.NextController);
                p.Take();
                p.Midi("B0 66 00");
                Idle(p);
                // Only the echo is sent, which shows that 0x66 no longer steps to the next
                // message.
                Assert.Equal(new[] { "B0 66 00" }, p.Take());
            }
        }

        /// <summary>
        /// Remote controls are learned from live messages, Global Options are stored only on OK,
        /// and the tempo control cannot go below 1.
        /// </summary>
        [Fact]
        public void RemoteControlsAreLearnedOptionsAreSavedOnOkOnlyAndTheTempoIsAtLeastOne()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                Put(p, ControlChange(7, 1), ControlChange(7, 2));
                var d = OpenFromPanel<GlobalOptions>(p, "GlobalOptionsBtn");
                Assert.Equal(1, Ui.Run(() => (int)d.tempo.Minimum));
                Press(d.learn[1]);
                // Learning for row 1 puts the processor into its own learn mode, which drops back
                // to 0 after one message.
                Assert.Equal(25, p.Plugin._midiProcessor.LearnMode);
                // Program change 5 on channel 4 (0xC3) gives kind Program Change, channel index 3
                // and controller 5.
                p.Midi("C3 05 00");
                Idle(p);
                Assert.Equal(0, p.Plugin._midiProcessor.LearnMode);
                Ui.Run(() =>
                {
                    Assert.Equal("Program Change", d.kind[1].Text);
                    Assert.Equal(3, d.channel[1].SelectedIndex);
                    Assert.Equal(5, (int)d.controller[1].Value);
                });
                // Continuous learning keeps the mode and takes every message.
                Ui.Run(() => d.learnCont.Checked = true);
                Press(d.learn[0]);
                p.Midi("B1 10 00");
                Idle(p);
                p.Midi("B1 11 00");
                Idle(p);
                Assert.Equal(24, p.Plugin._midiProcessor.LearnMode);
                Assert.Equal(0x11, Ui.Run(() => (int)d.controller[0].Value));
                // sendOnTheEnd is set to the opposite of the stored value, so the check after OK
                // shows that the new value was saved.
                Ui.Run(() => { d.tempoManually.Checked = true; d.tempo.Value = 90; d.sendOnTheEnd.Checked = !p.UI.ManualSendOnTheEnd; });
                bool onTheEnd = Ui.Run(() => d.sendOnTheEnd.Checked);
                Close(d, "OKBtn");
                // OK ends learning even while continuous learning is still checked.
                Assert.Equal(0, p.Plugin._midiProcessor.LearnMode);
                // Program Change is stored as status 4, channel 4 as 3, and the controller as the
                // program number 5.
                Assert.Equal(4, p.UI.NextStatus);
                Assert.Equal(3, p.UI.NextChannel);
                Assert.Equal(5, p.UI.NextController);
                Assert.Equal(0x11, p.UI.PrevController);
                Assert.Equal(1, p.UI.PrevChannel);
                Assert.True(p.UI.SetTempoManually);
                Assert.Equal(90, p.UI.ManualTempo);
                Assert.Equal(onTheEnd, p.UI.ManualSendOnTheEnd);
                Ui.Run(() => p.Plugin._midiProcessor.GlobalOptionLearnCont = false);

                // The learned remote control works: program change 5 on channel 4 steps next.
                Ui.Run(() => p.UI.CurrentMessage = 0);
                // The learned program change steps from message 0 to message 1.
                Assert.Equal(new[] { "B0 07 02" }, Play(p, "C3 05 00", 1));

                // Cancel leaves everything as it was.
                d = OpenFromPanel<GlobalOptions>(p, "GlobalOptionsBtn");
                // Row 1 is cleared and the tempo is changed and turned off, but Cancel must keep
                // the earlier values.
                Ui.Run(() => { d.kind[1].SelectedIndex = 0; d.tempo.Value = 10; d.tempoManually.Checked = false; });
                Close(d, "CancelBtn");
                Assert.Equal(4, p.UI.NextStatus);
                Assert.Equal(90, p.UI.ManualTempo);
                Assert.True(p.UI.SetTempoManually);
            }
        }

        /// <summary>
        /// Variables are added, checked, changed and deleted in Manage Variables, and a variable
        /// event changes a value shown in Watch Variables and used by a control change.
        /// </summary>
        [Fact]
        public void VariablesAreManagedAndAVariableEventShowsInWatchVariables()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                var d = OpenFromPanel<ManageVariables>(p, "ManageVariablesBtn");
                // Fills name, type index, lower bound, upper bound and value on the UI thread
                // before each button press.
                Action<string, int, int, int, int> fill = (name, type, l, u, v) => Ui.Run(() =>
                {
                    d.name.Text = name;
                    d.type.SelectedIndex = type;
                    d.lower.Value = l;
                    d.upper.Value = u;
                    d.value.Value = v;
                });
                fill("a", 0, 0, 127, 0);
                Press(d.addBtn);
                fill("b", 0, 0, 10, 3);
                Press(d.addBtn);
                Assert.Equal(new[] { "a", "b" }, p.UI.variables.Select(v => v.Name));

                // Refused: a name in use, a bounce without room, a value outside the bounds.
                fill("b", 0, 0, 10, 3);
                Press(d.addBtn);
                Assert.Contains("name", d.error.Text);
                // Type 2 is the bounce type; with lower and upper both 5 it has no room to move,
                // so it is refused.
                fill("c", 2, 5, 5, 5);
                Press(d.addBtn);
                Assert.Contains("Bounce", d.error.Text);
                // Type 1 with bounds 5 to 9 refuses the value 10.
                fill("c", 1, 5, 9, 10);
                Press(d.addBtn);
                Assert.Contains("value", d.error.Text);
                Assert.Equal(2, p.UI.variables.Count);

                // Change b (the selected row after its add): wrap 0..10, value 3 stays.
                Ui.Run(() => d.table.Items[1].Selected = true);
                fill("b", 1, 0, 10, 3);
                Press(d.changeBtn);
                Assert.Equal(1, p.UI.variables[1].Type);

                // b is used by a controller's value and by a variable event (increment by 9).
                MessageItem m = ControlChange(7, 0);
                Put(p, m);
                // Both kinds of reference to b drop by one when a, listed before it, is deleted:
                // this one from 2 to 1, and the channel slot below from 1 to 0.
                m.Variables["Value"] = 2;
                // A type 10 item whose WaitTime of 9 is the step the test adds to b when the item
                // is sent.
                var ev = new MessageItem { Enabled = true, Name = "Inc", Description = "", Type = 10, Param1 = 1, Param2 = 0, WaitTime = 9 };
                ev.Trans1.Channel[0] = 1;
                Ui.Run(() => { p.UI.mList.Add(ev); p.UI.FillList(false); });

                // Deleting a, which nothing uses, moves the references to b down by one.
                Ui.Run(() => d.table.Items[0].Selected = true);
                Press(d.deleteBtn);
                Assert.Equal("b", p.UI.variables.Single().Name);
                Assert.Equal(1, m.Variables["Value"]);
                Assert.Equal(new[] { 0 }, ev.Trans1.Channel);
                // b is in use: it stays.
                Ui.Run(() => d.table.Items[0].Selected = true);
                Press(d.deleteBtn);
                // Deleting a variable still in use is refused, and the error names that it is in
                // use.
                Assert.Contains("uses", d.error.Text);
                Assert.Single(p.UI.variables);
                Close(d, "CloseBtn");
                Assert.False(d.Visible);

                var w = OpenFromPanel<WatchVar>(p, "WatchVariablesBtn");
                // Watch Variables shows b's value of 3 in its second column.
                Assert.Equal("3", w.table.Items[0].SubItems[1].Text);
                // Row 1 is the variable event, so sending it changes b.
                PressSend(p, 1);
                Idle(p);
                // Wrap in 0..10: 3 + 9 gives 1.
                Assert.Equal(1, p.UI.variables[0].Value);
                Assert.Equal("1", w.table.Items[0].SubItems[1].Text);
                // The control change takes its value from b, so it now carries 1.
                Assert.Equal(new[] { "B0 07 01" }, Send(p, 1, 0));

                // Closed by the user it is only hidden, and shows again.
                Ui.Run(() => w.Close());
                Assert.False(w.IsDisposed);
                Assert.False(w.Visible);
                Assert.Same(w, OpenFromPanel<WatchVar>(p, "WatchVariablesBtn"));
                Ui.Run(() => w.Close());
            }
        }

        /// <summary>
        /// Triggers State shows the trigger's message, the last message sent and the last
        /// remote-control action, and closing it hides the same window.
        /// </summary>
        [Fact]
        public void TriggersStateShowsTheLastMessageAndRemoteControlAndIsHiddenOnClose()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                Put(p, ControlChange(7, 1), ControlChange(7, 2));
                // The trigger is built by hand: kind index 1 (note on), channel 1, sending message
                // 1.
                var trigger = new TriggerItem { Name = "T" };
                trigger.Status.Add(1);
                trigger.Channel.Add(0);
                trigger.mitem.Add(p.UI.mList[1]);
                p.UI.TriggersList.Add(trigger);
                // Next is set by hand to control change, channel 1, controller 1, which "B0 01 00"
                // below matches.
                p.UI.NextStatus = 3;
                p.UI.NextChannel = 0;
                p.UI.NextController = 1;

                var s = OpenFromPanel<TriggersState>(p, "TriggerStatesBtn");
                // The panel opens its own TStates instance and not a new window.
                Assert.Same(p.UI.TStates, s);
                // The trigger's row shows its message as "2", the display number of index 1.
                Assert.Equal("2", s.table.Items[0].SubItems[2].Text);

                // Sent from the host's thread: by the trigger, then by the remote control.
                Play(p, "90 01 01", 1);
                Assert.Equal("2", s.message.Text);
                Ui.Run(() => p.UI.CurrentMessage = 1);
                Play(p, "B0 01 00", 1);
                Assert.Equal("Next Msg.", s.trigger.Text);
                // A message sent from the panel also updates the message shown in the window.
                Send(p, 1, 0);
                Assert.Equal("1", s.message.Text);

                Ui.Run(() => s.Close());
                Assert.False(s.IsDisposed);
                Assert.False(s.Visible);
                // After the hide, the button shows the same form again.
                Assert.Same(s, OpenFromPanel<TriggersState>(p, "TriggerStatesBtn"));
                Ui.Run(() => s.Close());
            }
        }
    }
}
