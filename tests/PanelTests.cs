/*
 * Tests the editor panel's own jobs: reordering, sending, deleting with its knock-on cleanup, copy
 * and paste, links, groups, panic, clearing queues, device rows, channel filtering, audio thru,
 * sync, meters and double-click editing. It calls MidiProcessorUI's private event handlers by name
 * through reflection, on items placed straight into mList with Put. Small builders make typical
 * items (Changing, Stopper) or wrap dialog flows (NewGroup, Copy). Played runs blocks until the
 * host has a given number of events and returns them. LoadWithAnotherDevice rewrites a saved host
 * state on disk and loads it back. UI work runs inside Ui.Run so controls are touched on the UI
 * thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Jacobi.Vst.Core;
using NAudio.Midi;
using Xunit;

namespace MidiProcessor.Tests
{
    using static UserActions;

    /// <summary>
    /// The editor panel's jobs, each through the panel's own handlers, on messages put in the list
    /// the way the Add menu's dialogs put them there.
    /// </summary>
    public class PanelTests
    {
        /// <summary>
        /// Runs the panel's handler of that name, as its control does.
        /// </summary>
        static void Click(MidiProcessorUI ui, string handler)
        {
            // The handlers are private, so each is found by name with the Private binding flags.
            // It is called with the panel as sender and empty event args, like a control's event
            // would. It touches controls, so callers run it inside Ui.Run.
            typeof(MidiProcessorUI).GetMethod(handler, Private).Invoke(ui, new object[] { ui, EventArgs.Empty });
        }

        static CheckedListBox List(Lanvero.Controls.CustomComboBox combo)
        {
            // The device lists are CustomComboBoxes whose drop-down control is a CheckedListBox;
            // ticks are made on that inner list.
            return (CheckedListBox)combo.DropDownControl;
        }

        static MessageItem Changing()
        {
            // A Changing Controller on channel 1 that ramps controller 1 from 0 (Param2) to 127
            // (Program) over 1000 ms, with the field layout the editor tests show.
            var m = new MessageItem { Enabled = true, Name = "Changing", Description = "", Channel = 0xB0, Param1 = 1, Param2 = 0, Program = 127, WaitTime = 1000, Type = (int)MIDIMessageType.ChangingController };
            // Items added through the editors carry 5 here, so the hand-built one does too.
            m.Trans1.Channel[0] = 5;
            return m;
        }

        static MessageItem Stopper(MIDIMessageType type, params MessageItem[] targets)
        {
            // A stop item of the given type whose MessagesToStop lists its targets; the Delete
            // tests check that these lists are pruned.
            var m = new MessageItem { Enabled = true, Name = "Stop", Description = "", Type = (byte)type };
            m.MessagesToStop.AddRange(targets);
            return m;
        }

        /// <summary>
        /// New Group on the selected rows, through the Group dialog.
        /// </summary>
        static void NewGroup(PluginFixture p, string name, params int[] rows)
        {
            // The rows are selected first, because New Group takes its members from the current
            // selection.
            Select(p, rows);
            var g = OpenFromPanel<Group>(p, "NewGroupBtn");
            // The name is typed straight into the dialog's name field on the UI thread.
            Ui.Run(() => g.name.Text = name);
            Press(g, "OKBtn");
            // The Group dialog is disposed once it has closed.
            DisposeClosed(g);
        }

        static void Copy(PluginFixture p, params int[] rows)
        {
            Ui.Run(() =>
            {
                Select(p, rows);
                // Copy only fills the clipboard. The tests paste afterwards with no row selected,
                // which appends the pasted items at the end of the list.
                Click(p.UI, "CopyBtn_Click");
            });
        }

        /// <summary>
        /// Runs blocks until the host has at least the expected number of events; returns them.
        /// </summary>
        static string[] Played(PluginFixture p, int expected)
        {
            // Up to 20 blocks run until Sent holds at least the expected number of events. With
            // expected 0 the loop is skipped.
            for (int i = 0; i < 20 && p.Sent.Count < expected; i++)
                p.Blocks();
            // One more block always runs, so an unexpected extra event also gets caught and fails
            // the equality check.
            p.Blocks();
            // Take returns the host's events and clears them, so the next call starts empty.
            return p.Take().ToArray();
        }

        /// <summary>
        /// Saves the host's state, lists one more MIDI In and MIDI Out device in it after the saved
        /// ones (one this machine lacks, as in a project from another machine) and loads it back.
        /// </summary>
        static void LoadWithAnotherDevice(PluginFixture p)
        {
            string file = Path.GetTempFileName();
            p.Host.HandleLine("save " + file);
            // The whole file is read into memory first, because File.Create below truncates the
            // same path.
            var r = new BinaryReader(new MemoryStream(File.ReadAllBytes(file)));
            using (var w = new BinaryWriter(File.Create(file)))
            {
                // The leading Int32 is copied unchanged.
                w.Write(r.ReadInt32());
                // Two device lists follow. Each is a count, then that many entries of an Int32 and
                // two strings, then a Boolean.
                for (int list = 0; list < 2; list++)
                {
                    int count = r.ReadInt32();
                    // The count is raised by one before the entries, to cover the entry appended
                    // after them.
                    w.Write(count + 1);
                    for (int i = 0; i < count; i++)
                    {
                        w.Write(r.ReadInt32());
                        w.Write(r.ReadString());
                        w.Write(r.ReadString());
                    }
                    // The extra entry, with index 99 and name "Other", goes after the saved ones
                    // and before the list's Boolean.
                    w.Write(99);
                    w.Write("Other");
                    w.Write("");
                    w.Write(r.ReadBoolean());
                }
                // The rest of the stream is copied unchanged. ReadBytes stops at the end of the
                // stream, so asking for its full length is enough.
                w.Write(r.ReadBytes((int)r.BaseStream.Length));
            }
            // The same file is loaded back through the host's command line, then deleted.
            p.Host.HandleLine("load " + file);
            File.Delete(file);
        }

        [Fact]
        public void MoveUpMoveDownAndSelectAll()
        {
            using (var p = new PluginFixture())
            {
                MessageItem a = ControlChange(1, 1), b = ControlChange(2, 2), c = ControlChange(3, 3);
                Put(p, a, b, c);
                Ui.Run(() =>
                {
                    Select(p, 1);
                    // Moving row 1 up swaps a and b.
                    Click(p.UI, "MoveUpBtn_Click");
                    Assert.Equal(new[] { b, a, c }, p.UI.mList);
                    // Number is renumbered 1-based to follow the new order.
                    Assert.Equal(new[] { 1, 2, 3 }, p.UI.mList.Select(m => m.Number));
                    // The moved row stays selected: moving up at the top does nothing.
                    Click(p.UI, "MoveUpBtn_Click");
                    Assert.Equal(new[] { b, a, c }, p.UI.mList);
                    Select(p, 0, 1);
                    // Rows 0 and 1 move down together past c and keep their order.
                    Click(p.UI, "MoveDownBtn_Click");
                    Assert.Equal(new[] { c, b, a }, p.UI.mList);
                    // Each ListView item's Tag refers to its MessageItem, and the rows are rebuilt
                    // in the new order.
                    Assert.Same(c, p.UI.MapListVw.Items[0].Tag);
                    // Select with no rows clears the selection.
                    Select(p);
                    Click(p.UI, "SelectAllBtn_Click");
                    Assert.Equal(3, p.UI.MapListVw.SelectedItems.Count);
                });
            }
        }

        [Fact]
        public void RowCheckboxAndSendSelectedAllAndEnabledToTheHost()
        {
            using (var p = new PluginFixture())
            {
                Put(p, ControlChange(1, 10), ControlChange(2, 20), ControlChange(3, 30));
                // Without an output nothing is queued.
                Ui.Run(() => { Select(p, 0); Click(p.UI, "SendBtn_Click"); });
                p.Blocks(2);
                // With no output chosen, nothing reaches the host.
                Assert.Empty(p.Take());

                Ui.Run(() =>
                {
                    ToHost(p);
                    Select(p, 1);
                    // Unticking a row's check box is what disables its item.
                    p.UI.MapListVw.Items[1].Checked = false;
                });
                Assert.False(p.UI.mList[1].Enabled);
                Assert.True(p.UI.mList[0].Enabled);
                // Moving the row up and back down rebuilds the list; it stays unticked and disabled.
                Ui.Run(() => { Click(p.UI, "MoveUpBtn_Click"); Click(p.UI, "MoveDownBtn_Click"); });
                Assert.False(p.UI.MapListVw.Items[1].Checked);
                Assert.False(p.UI.mList[1].Enabled);

                // Send Enabled skips the disabled row 1.
                Ui.Run(() => Click(p.UI, "SendEnabledBtn_Click"));
                // Values 10 and 30 go out as 0x0A and 0x1E.
                Assert.Equal(new[] { "B0 01 0A", "B0 03 1E" }, Played(p, 2));
                Ui.Run(() => Click(p.UI, "SendAllBtn_Click"));
                Assert.Equal(new[] { "B0 01 0A", "B0 02 14", "B0 03 1E" }, Played(p, 3));
                Ui.Run(() => { Select(p, 1); Click(p.UI, "SendBtn_Click"); });
                // Send sends just the selected row, whether or not it is enabled.
                Assert.Equal(new[] { "B0 02 14" }, Played(p, 1));
                // Put at the front of the queue (the default), a batch still comes out in list order.
                Ui.Run(() => { Select(p, 0, 2); Click(p.UI, "SendBtn_Click"); });
                Assert.Equal(new[] { "B0 01 0A", "B0 03 1E" }, Played(p, 2));

                // Ticking the row again re-enables its item.
                Ui.Run(() => p.UI.MapListVw.Items[1].Checked = true);
                Assert.True(p.UI.mList[1].Enabled);

                // A sequential Generic MIDI message from a saved state whose last message is short
                // of a byte (its editor asks for whole ones): the missing byte goes out as zero.
                var generic = new MessageItem { Enabled = true, Name = "Generic", Description = "", Type = (int)MIDIMessageType.GenericMIDI, TwoWay = true, SysExData = new byte[] { 0x90, 0x3C, 0x40, 0xC0, 0x05 } };
                generic.Trans1.Channel[0] = 5;
                Put(p, generic);
                Ui.Run(() => { Select(p, 3); Click(p.UI, "SendBtn_Click"); });
                // The short C0 05 is padded to C0 05 00.
                Assert.Equal(new[] { "90 3C 40", "C0 05 00" }, Played(p, 2));
            }
        }

        [Fact]
        public void DeleteTakesItsStoppersLinksAndTriggersAlong()
        {
            using (var p = new PluginFixture())
            {
                MessageItem x = Changing(), y = Changing(), a = ControlChange(7, 100);
                // onlyX stops only x; both stops x and y.
                MessageItem onlyX = Stopper(MIDIMessageType.StopChangingController, x);
                MessageItem both = Stopper(MIDIMessageType.StopChangingController, x, y);
                var t1 = new TriggerItem();
                t1.mitem.Add(x);
                var t2 = new TriggerItem();
                // t1 triggers only x; t2 triggers x and y.
                t2.mitem.AddRange(new[] { x, y });
                // Triggers are added on the UI thread because the panel's list shows them.
                Ui.Run(() => { p.UI.TriggersList.Add(t1); p.UI.TriggersList.Add(t2); });
                Put(p, x, y, onlyX, both, a);
                // a and its pasted link a2 at the end.
                Copy(p, 4);
                // Pasting with no row selected appends the linked copy a2 as row 5.
                Ui.Run(() => { Select(p); Click(p.UI, "linkToolStripMenuItem_Click"); });
                MessageItem a2 = p.UI.mList[5];
                Assert.Same(a, a2.Linked);
                // Row 0's text carries "[T]" because x is used by a trigger.
                Assert.Contains("[T]", p.UI.MapListVw.Items[0].Text);

                // Answering No to the confirmation deletes nothing.
                Answer(DialogResult.No, () => { Select(p, 0, 5); Click(p.UI, "DeleteBtn_Click"); });
                Assert.Equal(6, p.UI.mList.Count);

                Answer(DialogResult.Yes, () => { Select(p, 0, 5); Click(p.UI, "DeleteBtn_Click"); });
                // x and a2 go, and so does onlyX, whose only target was x; both stays, with y.
                Assert.Equal(new[] { y, both, a }, p.UI.mList);
                Assert.Equal(new[] { y }, both.MessagesToStop);
                // t1 is removed, since x was its only item, while t2 keeps y.
                Assert.Equal(new[] { t2 }, p.UI.TriggersList);
                Assert.Equal(new[] { y }, t2.mitem);
                // a2 was a's only partner, so the link is dissolved: a is unlinked and the links
                // list empties.
                Assert.Null(a.Linked);
                Assert.Equal(-1, a.LinkNum);
                Assert.Equal(0, p.UI.LinksList.Items.Count);
                Assert.Equal(3, p.UI.MapListVw.Items.Count);
            }
        }

        [Fact]
        public void DeleteRemovesTheGroupsLeftEmptyAndTheirSendGroupMessages()
        {
            using (var p = new PluginFixture())
            {
                MessageItem a = ControlChange(1, 1), b = ControlChange(2, 2);
                Put(p, a, b);
                NewGroup(p, "G1", 0, 1);
                NewGroup(p, "G2", 0);
                // GroupNum lists the indices of a's groups: G1 is 0 and G2 is 1.
                Assert.Equal(new[] { 0, 1 }, a.GroupNum);
                var sendG2 = new MessageItem { Enabled = true, Name = "Send", Description = "", Type = (int)MIDIMessageType.SendGroup };
                // sendG2 is a Send Group message for G2.
                sendG2.Groups.Add(p.UI.groups[1]);
                Put(p, sendG2);

                // a was in G1 too, which b keeps; G2 had only a.
                Answer(DialogResult.Yes, () => { Select(p, 0); Click(p.UI, "DeleteBtn_Click"); });
                Assert.Equal(new[] { "G1" }, p.UI.groups.Select(g => g.Name));
                Assert.Equal(new object[] { "G1" }, p.UI.GroupsList.Items.Cast<object>());
                Assert.Equal(new[] { b }, p.UI.mList);
                // G1 keeps index 0, so b's entry is unchanged.
                Assert.Equal(new[] { 0 }, b.GroupNum);

                // b alone in G1, which goes; G3 (b and e) stays and becomes group 0 for e.
                MessageItem e = ControlChange(3, 3);
                Put(p, e);
                // G3 gets b and e and starts out as group index 1.
                NewGroup(p, "G3", 0, 1);
                // Deleting b empties G1, which goes, so G3 shifts to index 0.
                Answer(DialogResult.Yes, () => { Select(p, 0); Click(p.UI, "DeleteBtn_Click"); });
                Assert.Equal(new[] { "G3" }, p.UI.groups.Select(g => g.Name));
                Assert.Equal(new[] { 0 }, e.GroupNum);

                // Both members of G3 in one Delete: G3 goes, and its Send Group message leaves the
                // list and its trigger.
                Put(p, ControlChange(4, 4));
                // G3 is chosen and row 1, the new item, is added to it, making e and that item its
                // members.
                Ui.Run(() => { p.UI.GroupsList.SelectedIndex = 0; Select(p, 1); Click(p.UI, "AddToGroupBtn_Click"); });
                var sendG3 = new MessageItem { Enabled = true, Name = "Send", Description = "", Type = (int)MIDIMessageType.SendGroup };
                sendG3.Groups.Add(p.UI.groups[0]);
                Put(p, sendG3);
                var t = new TriggerItem();
                t.mitem.Add(sendG3);
                Ui.Run(() => p.UI.TriggersList.Add(t));
                // Deleting both members empties G3. Its Send Group message leaves the list, and
                // the trigger left with no items is removed.
                Answer(DialogResult.Yes, () => { Select(p, 0, 1); Click(p.UI, "DeleteBtn_Click"); });
                Assert.Empty(p.UI.groups);
                Assert.Empty(p.UI.mList);
                Assert.Empty(p.UI.TriggersList);
            }
        }

        [Fact]
        public void DeleteAllEmptiesTheListGroupsLinksAndTriggers()
        {
            using (var p = new PluginFixture())
            {
                Put(p, ControlChange(1, 1), ControlChange(2, 2));
                NewGroup(p, "G1", 0);
                Copy(p, 1);
                Ui.Run(() => { Select(p); Click(p.UI, "linkToolStripMenuItem_Click"); });
                var t = new TriggerItem();
                t.mitem.Add(p.UI.mList[0]);
                Ui.Run(() => p.UI.TriggersList.Add(t));

                // Delete All also resets linkedCounter, so later links are numbered from the start
                // again.
                Answer(DialogResult.Yes, () => Click(p.UI, "DeleteAllBtn_Click"));
                Assert.Empty(p.UI.mList);
                Assert.Empty(p.UI.groups);
                Assert.Empty(p.UI.TriggersList);
                Assert.Equal(0, p.UI.GroupsList.Items.Count);
                Assert.Equal(0, p.UI.LinksList.Items.Count);
                Assert.Equal(0, p.UI.MapListVw.Items.Count);
                Assert.Equal(0, p.UI.linkedCounter);
            }
        }

        [Fact]
        public void PasteCloneInsertsCopiesBeforeTheSelectedRow()
        {
            using (var p = new PluginFixture())
            {
                MessageItem a = ControlChange(1, 10), b = ControlChange(2, 20), c = ControlChange(3, 30);
                Put(p, a, b, c);
                NewGroup(p, "G1", 0);
                // a is in Link 1, with its linked copy pasted before it.
                CopyAndPasteAsLink(p, 0);
                // Rows 1 and 2 are a and b.
                Copy(p, 1, 2);
                // Clone pastes independent copies before the selected row 3 (c), so the list
                // becomes: copy, a, b, a1, b1, c.
                Ui.Run(() => { Select(p, 3); Click(p.UI, "cloneToolStripMenuItem_Click"); });
                Assert.Equal(6, p.UI.mList.Count);
                Assert.Same(c, p.UI.mList[5]);
                MessageItem a1 = p.UI.mList[3], b1 = p.UI.mList[4];
                Assert.NotSame(a, a1);
                Assert.Equal(new[] { 1, 10, 2, 20 }, new int[] { a1.Param1, a1.Param2, b1.Param1, b1.Param2 });
                // Clones carry over the data but neither the group nor the link.
                Assert.Empty(a1.GroupNum);
                Assert.Null(a1.Linked);
                Assert.Equal(-1, a1.LinkNum);
                Assert.DoesNotContain("Link", p.UI.MapListVw.Items[3].Text);
                // The original a keeps its group.
                Assert.Equal(new[] { 0 }, a.GroupNum);
            }
        }

        [Fact]
        public void PasteLinkThenSelectUnlinkAndDissolveLinks()
        {
            using (var p = new PluginFixture())
            {
                MessageItem a = ControlChange(1, 10), b = ControlChange(2, 20);
                Put(p, a, b);
                Copy(p, 0);
                Ui.Run(() => { Select(p); Click(p.UI, "linkToolStripMenuItem_Click"); });
                // Two pastes with nothing selected append two linked copies, a1 and a2.
                Ui.Run(() => { Select(p); Click(p.UI, "linkToolStripMenuItem_Click"); });
                MessageItem a1 = p.UI.mList[2], a2 = p.UI.mList[3];
                // Every member, a included, points to a as Linked and holds LinkNum 0, its index
                // in LinksList.
                Assert.All(new[] { a, a1, a2 }, m => { Assert.Same(a, m.Linked); Assert.Equal(0, m.LinkNum); });
                Assert.Equal(new object[] { "Link 1" }, p.UI.LinksList.Items.Cast<object>());
                // Member rows get their link's name as a prefix.
                Assert.StartsWith("  [Link 1]", p.UI.MapListVw.Items[2].Text);

                Copy(p, 1);
                Ui.Run(() => { Select(p); Click(p.UI, "linkToolStripMenuItem_Click"); });
                MessageItem b1 = p.UI.mList[4];
                // b starts a second link, at index 1.
                Assert.Equal(1, b.LinkNum);

                // Choosing a link in the combo selects its members.
                Ui.Run(() =>
                {
                    Select(p);
                    // Choosing a link selects its member rows: a and its copies at 0, 2 and 3.
                    p.UI.LinksList.SelectedIndex = 0;
                    Assert.Equal(new[] { 0, 2, 3 }, p.UI.MapListVw.SelectedIndices.Cast<int>());
                    p.UI.LinksList.SelectedIndex = 1;
                    Assert.Equal(new[] { 1, 4 }, p.UI.MapListVw.SelectedIndices.Cast<int>());
                });

                // Unlink a2: the link keeps a and a1.
                Ui.Run(() => { Select(p, 3); Click(p.UI, "UnlinkBtn_Click"); });
                Assert.Null(a2.Linked);
                Assert.Equal(-1, a2.LinkNum);
                Assert.Same(a, a1.Linked);
                // The box still names the chosen link.
                Assert.Equal("Link 2", p.UI.LinksList.Text);
                // Unlinking the head of a two-member link dissolves it; Link 2 becomes Link 1.
                Ui.Run(() => { Select(p, 0); Click(p.UI, "UnlinkBtn_Click"); });
                Assert.Null(a.Linked);
                Assert.Null(a1.Linked);
                Assert.Equal(-1, a1.LinkNum);
                // Link 1 is removed, so b's link is renumbered from 1 to 0.
                Assert.Equal(0, b.LinkNum);
                Assert.Equal(new object[] { "Link 1" }, p.UI.LinksList.Items.Cast<object>());
                Assert.Equal("Link 1", p.UI.LinksList.Text);

                // Dissolve Link 1 (b and b1), the link the box still names.
                Ui.Run(() => Click(p.UI, "DissolveLinkBtn_Click"));
                Assert.All(new[] { b, b1 }, m => { Assert.Null(m.Linked); Assert.Equal(-1, m.LinkNum); });
                Assert.Equal(0, p.UI.LinksList.Items.Count);
                // With no links left the box text is empty.
                Assert.Equal("", p.UI.LinksList.Text);
                Assert.All(p.UI.MapListVw.Items.Cast<ListViewItem>(), i => Assert.DoesNotContain("Link", i.Text));
            }
        }

        [Fact]
        public void GroupsAreMadeFilledSelectedEmptiedAndDeleted()
        {
            using (var p = new PluginFixture())
            {
                MessageItem a = ControlChange(1, 1), b = ControlChange(2, 2), c = ControlChange(3, 3);
                Put(p, a, b, c);
                NewGroup(p, "G1", 0);
                Assert.Equal(new[] { 0 }, a.GroupNum);
                Assert.Equal("G1", p.UI.GroupsList.Text);
                // The row's third column shows how many groups the item belongs to.
                Assert.Equal("In 1 Group(s)", p.UI.MapListVw.Items[0].SubItems[2].Text);

                Ui.Run(() =>
                {
                    // Choosing the group selects its members; then add b and c to it (a is in it once).
                    p.UI.GroupsList.SelectedIndex = 0;
                    Assert.Equal(new[] { 0 }, p.UI.MapListVw.SelectedIndices.Cast<int>());
                    Select(p, 0, 1, 2);
                    // a is already in the group and is not added a second time.
                    Click(p.UI, "AddToGroupBtn_Click");
                    Assert.Equal(new[] { 0 }, a.GroupNum);
                    // Setting the index to -1 and then back to 0 makes the selection change fire
                    // again, so the selection reflects the new members.
                    p.UI.GroupsList.SelectedIndex = -1;
                    p.UI.GroupsList.SelectedIndex = 0;
                    Assert.Equal(new[] { 0, 1, 2 }, p.UI.MapListVw.SelectedIndices.Cast<int>());
                });

                // Remove From Group asks for confirmation, answered Yes here.
                Answer(DialogResult.Yes, () => { Select(p, 2); Click(p.UI, "RemoveFromGroupBtn_Click"); });
                Assert.Empty(c.GroupNum);
                Assert.Single(p.UI.groups);
                // With no groups left, c's group column is empty.
                Assert.Equal("", p.UI.MapListVw.Items[2].SubItems[2].Text);

                // A Send Group message that loses its last group leaves the list and its trigger,
                // by Delete Group and by Remove From Group of the last member.
                var send = new MessageItem { Enabled = true, Name = "Send", Description = "", Type = (int)MIDIMessageType.SendGroup };
                send.Groups.Add(p.UI.groups[0]);
                Put(p, send);
                // Added to the group it sends, it sends the other members.
                Ui.Run(() => { ToHost(p); p.UI.GroupsList.SelectedIndex = 0; Select(p, 3); Click(p.UI, "AddToGroupBtn_Click"); });
                // Sending row 3 plays a and b only: the message does not send itself, and c was
                // removed from the group above.
                Assert.Equal(new[] { "B0 01 01", "B0 02 02" }, Send(p, 2, 3));
                var t = new TriggerItem();
                t.mitem.AddRange(new[] { send, c });
                Ui.Run(() =>
                {
                    p.UI.TriggersList.Add(t);
                    p.UI.GroupsList.SelectedIndex = 0;
                    // Deleting the group also takes away its Send Group message.
                    Click(p.UI, "DeleteGroupBtn_Click");
                });
                Assert.Empty(p.UI.groups);
                Assert.Equal(0, p.UI.GroupsList.Items.Count);
                Assert.Empty(a.GroupNum);
                Assert.Empty(b.GroupNum);
                Assert.Equal(new[] { a, b, c }, p.UI.mList);
                // The trigger loses the removed Send Group message and keeps c.
                Assert.Equal(new[] { c }, t.mitem);

                NewGroup(p, "G2", 2);
                var send2 = new MessageItem { Enabled = true, Name = "Send", Description = "", Type = (int)MIDIMessageType.SendGroup };
                send2.Groups.Add(p.UI.groups[0]);
                Put(p, send2);
                Ui.Run(() => t.mitem.Add(send2));
                // c was G2's only member, so G2 goes, and send2 leaves both the list and the
                // trigger.
                Answer(DialogResult.Yes, () => { Select(p, 2); Click(p.UI, "RemoveFromGroupBtn_Click"); });
                Assert.Empty(p.UI.groups);
                Assert.Equal(new[] { a, b, c }, p.UI.mList);
                Assert.Equal(new[] { c }, t.mitem);
            }
        }

        [Fact]
        public void PanicSendsNoteOffsAndAllOffOnTheCheckedChannels()
        {
            using (var p = new PluginFixture())
            {
                Ui.Run(() =>
                {
                    ToHost(p);
                    // Index 17 is unticked, and channels 1 and 3 are ticked.
                    Pick(p.UI.chListBox, 17, false);
                    Pick(p.UI.chListBox, 1, true);
                    Pick(p.UI.chListBox, 3, true);
                    Assert.Equal("1,3", p.UI.MidiOutChannelsList.Text);
                    Click(p.UI, "PanicBtn_Click");
                });
                // 260 is 2 channels times (128 note offs plus 2 controller messages).
                string[] sent = Played(p, 260);
                // Channel 3 (0x82) comes out before channel 1 (0x80). Each gets note off for notes
                // 0 to 127 with velocity 0, then CC 120 (0x78) and CC 123 (0x7B).
                var expected = new[] { 2, 0 }.SelectMany(ch =>
                    Enumerable.Range(0, 128).Select(n => string.Format("{0:X2} {1:X2} 00", 0x80 + ch, n))
                    .Concat(new[] { string.Format("{0:X2} 78 00", 0xB0 + ch), string.Format("{0:X2} 7B 00", 0xB0 + ch) }));
                Assert.Equal(expected, sent);
            }
        }

        [Fact]
        public void ClearQueuesEmptiesEveryQueue()
        {
            using (var p = new PluginFixture())
            {
                // The 5000 ms wait keeps the items after it queued while the check runs.
                var wait = new MessageItem { Enabled = true, Name = "Wait", Description = "", Type = (int)MIDIMessageType.Wait, TwoWay = true, WaitTime = 5000, Param1 = 1, Param2 = 1, Memory = 1 };
                wait.Variables.Add("Wait", 0);
                Put(p, wait, ControlChange(1, 1), Changing());
                Ui.Run(() =>
                {
                    ToHost(p);
                    Click(p.UI, "SendAllBtn_Click");
                });
                p.Blocks(2);
                var mp = p.Plugin._midiProcessor;
                // Two blocks in, events are still waiting in the processor's queue.
                Assert.NotEmpty(mp.MessageEvents);
                Ui.Run(() => Click(p.UI, "ClearQueuesBtn_Click"));
                // Clearing the queues leaves the panel open.
                Assert.True(Ui.Run(() => p.UI.Visible));
                Assert.Empty(mp.MessageEvents);
                Assert.Empty(mp.SpecialEvents);
                Assert.Empty(mp.StopEvents);
                // The audio processor's mec counter is zeroed along with the queues.
                Assert.Equal(0, p.Plugin._audioProcessor.mec);
                p.Take();
                // After clearing, three more blocks deliver nothing.
                p.Blocks(3);
                Assert.Empty(p.Take());
            }
        }

        [Fact]
        public void MidiOutDeviceAndHostRows()
        {
            string log = Path.GetTempFileName();
            // While the test runs, messages sent to the device port show up as lines in this log
            // file, as read back below.
            Environment.SetEnvironmentVariable("MIDI_OUT_LOG", log);
            try
            {
                using (var p = new PluginFixture())
                {
                    Put(p, ControlChange(7, 100));
                    var outs = List(p.UI.MidiOutList);
                    // Ticking device 0 opens it without turning on host output.
                    Ui.Run(() => Pick(outs, 0, true));
                    Assert.Single(p.UI.MidiOutDevice);
                    Assert.False(p.Plugin._midiProcessor.ToHost);
                    // A saved state that lists another device after it keeps it open.
                    LoadWithAnotherDevice(p);
                    Assert.Single(p.UI.MidiOutDevice);
                    Ui.Run(() => { Select(p, 0); Click(p.UI, "SendBtn_Click"); });
                    p.Blocks(3);
                    // The device got the message and the host got nothing.
                    Assert.Equal(new[] { "B0 07 64" }, File.ReadAllLines(log));
                    Assert.Empty(p.Take());

                    Ui.Run(() => Pick(outs, 0, false));
                    Assert.Empty(p.UI.MidiOutDevice);
                    // The port is free again.
                    new MidiOut(0).Dispose();

                    ToHost(p);
                    Assert.True(p.Plugin._midiProcessor.ToHost);
                    Ui.Run(() => { Select(p, 0); Click(p.UI, "SendBtn_Click"); });
                    Assert.Equal(new[] { "B0 07 64" }, Played(p, 1));
                    // Unticking the Host row turns host output off.
                    TickHost(p.UI.MidiOutList, false);
                    Assert.False(p.Plugin._midiProcessor.ToHost);
                    // The log still holds only one line, so the host send did not also go to the
                    // device.
                    Assert.Single(File.ReadAllLines(log));
                }
            }
            finally
            {
                // The variable is cleared in finally so later tests do not write to a deleted
                // file.
                Environment.SetEnvironmentVariable("MIDI_OUT_LOG", null);
                File.Delete(log);
            }
        }

        [Fact]
        public void MidiInDeviceAndHostRows()
        {
            string input = Path.GetTempFileName();
            // Lines appended to this file arrive as input from device port 0 while the test runs.
            Environment.SetEnvironmentVariable("MIDI_IN_FILE", input);
            try
            {
                using (var p = new PluginFixture())
                {
                    var ins = List(p.UI.MidiInList);
                    var mp = p.Plugin._midiProcessor;
                    // With neither a device nor the Host row ticked, MidiInNone is true.
                    Assert.True(mp.MidiInNone);
                    Ui.Run(() => { ToHost(p); Pick(ins, 0, true); });
                    Assert.Single(p.UI.MidiInDevice);
                    Assert.False(mp.MidiInNone);
                    Assert.False(mp.FromHost);
                    LoadWithAnotherDevice(p);
                    Assert.Single(p.UI.MidiInDevice);

                    // A message from the device port reaches the host output.
                    File.AppendAllText(input, "90 3C 40\n");
                    string[] sent = new string[0];
                    // Device input arrives on its own schedule, so the loop polls up to 100 times
                    // at 20 ms intervals.
                    for (int i = 0; i < 100 && sent.Length == 0; i++)
                    {
                        Thread.Sleep(20);
                        sent = Played(p, 0);
                    }
                    Assert.Equal(new[] { "90 3C 40" }, sent);

                    Ui.Run(() => Pick(ins, 0, false));
                    Assert.Empty(p.UI.MidiInDevice);
                    Assert.True(mp.MidiInNone);
                    // Opening port 0 here succeeds only if unticking released it.
                    new MidiIn(0).Dispose();

                    // Host MIDI counts only with the Host row ticked.
                    p.Midi("91 3C 40");
                    // With the Host row unticked, host MIDI is ignored.
                    Assert.Empty(Played(p, 0));
                    FromHost(p);
                    Assert.True(mp.FromHost);
                    Assert.False(mp.MidiInNone);
                    p.Midi("91 3C 40");
                    Assert.Equal(new[] { "91 3C 40" }, Played(p, 1));
                    TickHost(p.UI.MidiInList, false);
                    Assert.False(mp.FromHost);
                    Assert.True(mp.MidiInNone);
                }
            }
            finally
            {
                // Cleared in finally, like MIDI_OUT_LOG above.
                Environment.SetEnvironmentVariable("MIDI_IN_FILE", null);
                File.Delete(input);
            }
        }

        [Fact]
        public void OutputChannelsWithFilterAndChanneliser()
        {
            using (var p = new PluginFixture())
            {
                Ui.Run(() =>
                {
                    ToHost(p);
                    FromHost(p);
                    // Unticking index 17 leaves no channel chosen.
                    Pick(p.UI.chListBox, 17, false);
                    Assert.Equal("<None>", p.UI.MidiOutChannelsList.Text);
                    Pick(p.UI.chListBox, 2, true);
                    Pick(p.UI.chListBox, 5, true);
                    Assert.Equal("2,5", p.UI.MidiOutChannelsList.Text);
                    Assert.False(p.UI.Channeliser.Checked);
                });
                // Filter: a note passes only on a chosen channel.
                p.Midi("91 3C 40", "90 3D 40");
                // The note on channel 2 (91) passes and the one on channel 1 (90) is dropped.
                Assert.Equal(new[] { "91 3C 40" }, Played(p, 1));
                // Channeliser: the note comes out on every chosen channel.
                Ui.Run(() => p.UI.Channeliser.Checked = true);
                p.Midi("90 3D 40");
                // The channeliser rewrites the channel-1 note onto channels 2 and 5, giving 91 and
                // 94.
                Assert.Equal(new[] { "91 3D 40", "94 3D 40" }, Played(p, 2));
                // <None> passes nothing.
                Ui.Run(() => Pick(p.UI.chListBox, 0, true));
                p.Midi("91 3C 40");
                Assert.Empty(Played(p, 0));
            }
        }

        [Fact]
        public void AudioThruPassesTheInputOnlyWhenTicked()
        {
            using (var p = new PluginFixture())
            {
                var input = new[] { new VstAudioBuffer(64), new VstAudioBuffer(64) };
                var output = new[] { new VstAudioBuffer(64), new VstAudioBuffer(64) };
                for (int i = 0; i < 64; i++)
                {
                    input[0][i] = 0.25f;
                    input[1][i] = -0.5f;
                }
                Ui.Run(() => p.UI.AudioThru.Checked = true);
                // The stub's ProcessReplacing is called directly, with no block loop.
                p.Stub.ProcessReplacing(input, output);
                Assert.All(Enumerable.Range(0, 64), i => { Assert.Equal(0.25f, output[0][i]); Assert.Equal(-0.5f, output[1][i]); });
                Ui.Run(() => p.UI.AudioThru.Checked = false);
                p.Stub.ProcessReplacing(input, output);
                // The same output buffers from the first call are reused, so zeros here prove they
                // were overwritten rather than left alone.
                Assert.All(Enumerable.Range(0, 64), i => { Assert.Equal(0f, output[0][i]); Assert.Equal(0f, output[1][i]); });
            }
        }

        [Fact]
        public void MidiSyncStartsAndStopsTheClockAtTheHostTempo()
        {
            using (var p = new PluginFixture())
            {
                p.Host.Tempo = 100;
                p.Blocks();
                var clock = p.UI.GetTimer();
                // The clock's Tempo is read after a block at a host tempo of 100.
                Assert.Equal(300000, clock.Tempo);
                Assert.False(clock.IsRunning);
                Ui.Run(() => p.UI.MidiSync.Checked = true);
                Assert.True(clock.IsRunning);
                Ui.Run(() => p.UI.MidiSync.Checked = false);
                Assert.False(clock.IsRunning);
            }
        }

        [Fact]
        public void CpuAndBpmReadoutsAndVuMetersMoveWhileBlocksRun()
        {
            using (var p = new PluginFixture())
            {
                // The six meters are private fields read by name.
                var meters = Enumerable.Range(1, 6).Select(i => Field<VU_MeterLibrary.VuMeter>(p.UI, "vuMeter" + i)).ToArray();
                var top = new int[6];
                Ui.Run(() =>
                {
                    ToHost(p);
                    FromHost(p);
                    p.UI.AudioThru.Checked = true;
                });
                p.Host.Tempo = 90;
                for (int b = 0; b < 100; b++)
                {
                    // A note arrives every tenth block so MIDI meters have something to show.
                    if (b % 10 == 0)
                        p.Midi("90 3C 40");
                    p.Blocks();
                    for (int m = 0; m < 6; m++)
                        top[m] = Math.Max(top[m], meters[m].Level);
                }
                Assert.All(top, level => Assert.True(level > 0));
                // The CPU readout only has to start with a digit; its value varies.
                Assert.Matches(@"^CPU: \d", Field<TextBox>(p.UI, "CpuLoadBox").Text);
                Assert.Equal("BPM: 90", Field<TextBox>(p.UI, "BpmBox").Text);
            }
        }

        [Fact]
        public void DoubleClickEditsTheRowHitEvenWithOtherRowsSelected()
        {
            using (var p = new PluginFixture())
            {
                var transform = new MessageItem { Enabled = true, Name = "F/T", Description = "", Type = (int)MIDIMessageType.FilterTransform, TwoWay = true, WaitTime = 1, Param1 = 1, Param2 = 1, Memory = 1, WithWaitAfterWholeCycle = true };
                transform.Trans1.Filter = true;
                transform.Variables.Add("Wait", 0);
                var send = new MessageItem { Enabled = true, Name = "Send", Description = "", Type = (int)MIDIMessageType.SendGroup };
                var variable = new MessageItem { Enabled = true, Name = "Var", Description = "", Type = (int)MIDIMessageType.VarEvent, WithWaitAfter = true, WithWaitAfterWholeCycle = true };
                // Rows 1 to 4 are items of different types, so each opens its own editor.
                Put(p, ControlChange(1, 1), transform, Stopper(MIDIMessageType.CancelFilterTransform, transform), send, variable);
                NewGroup(p, "G1", 0);
                send.Groups.Add(p.UI.groups[0]);
                p.UI.variables.Add(new Var { Name = "v", Description = "", Value = 0, LBound = 0, UBound = 127 });
                for (int row = 1; row < 5; row++)
                {
                    // Row 0 is selected before each double click, so the row hit differs from the
                    // selection.
                    Select(p, 0);
                    // EditorDialog is accepted as the base type, so whichever editor opens is
                    // caught.
                    var dialog = DoubleClick<EditorDialog>(p, row);
                    Press(dialog, "CancelBtn");
                    DisposeClosed(dialog);
                    // The editor belongs to the double-clicked row, not the selected one.
                    Assert.Same(p.UI.mList[row], dialog.mItem);
                }
            }
        }

        /// <summary>
        /// A real double click as Mono's ListView takes it from the window system: its item area
        /// gets a click and then a second press counted as two clicks, which toggles the row's
        /// check by itself before raising DoubleClick and MouseDoubleClick on the release.
        /// </summary>
        [Fact]
        public void DoubleClickLeavesTheRowCheckAsItWas()
        {
            using (var p = new PluginFixture())
            {
                Put(p, ControlChange(1, 1), ControlChange(2, 2));
                Controller dialog = null;
                Ui.Run(() =>
                {
                    ListView list = p.UI.MapListVw;
                    // item_control is a private field of the ListView: the inner control that
                    // receives item clicks.
                    var items = (Control)typeof(ListView).GetField("item_control", Private).GetValue(list);
                    var r = list.Items[1].Bounds;
                    // x lies 5 pixels past the first three columns, converted to item_control
                    // coordinates, as is y.
                    int x = r.X + list.Columns[0].Width + list.Columns[1].Width + list.Columns[2].Width + 5 - items.Left;
                    int y = r.Y + r.Height / 2 - items.Top;
                    Action<string, int> mouse = (name, clicks) => typeof(Control).GetMethod(name, Private).Invoke(items,
                        new object[] { new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0) });
                    // The Controller editor is cancelled as soon as it is shown, so the double
                    // click returns.
                    Ui.WhenShown<Controller>(d =>
                    {
                        dialog = d;
                        d.DialogResult = DialogResult.Cancel;
                    });
                    // Mono reads the pointer's position for the events it raises on the ListView.
                    Cursor.Position = list.PointToScreen(new System.Drawing.Point(x + items.Left, y + items.Top));
                    // A click and then a press with a click count of 2 make up the double click.
                    mouse("OnMouseDown", 1);
                    mouse("OnMouseUp", 1);
                    mouse("OnMouseDown", 2);
                    mouse("OnMouseUp", 2);
                    // The row is still checked after the double click.
                    Assert.True(list.Items[1].Checked);
                });
                DisposeClosed(dialog);
                Assert.Same(p.UI.mList[1], dialog.mItem);
                // The item stays enabled, so the check change the double click made on its own was
                // undone.
                Assert.True(p.UI.mList[1].Enabled);
            }
        }
    }
}
