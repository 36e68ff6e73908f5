/*
 * Handles the editing side of a MIDI processor panel: linking, grouping and trigger setup for the
 * MessageItem rows in mList, opening MIDI inputs, pushing messages into the processor's event
 * queues, a panic action and thread-safe status text. Each MessageItem carries a LinkNum and a
 * Linked reference for links, and a GroupNum list of indices into groups. These numbers double as
 * positions in LinksList and GroupsList, so handlers that remove a link or group either shift the
 * higher numbers down or call OrderLinks or OrderGroups to keep them dense. Most editing handlers
 * end with FillList(true) to redraw MapListVw from mList. The message menus hand the current row
 * position to a Type helper, and the group and trigger dialogs are registered on the processor
 * before they open, with LearnMode reset to Nothing afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;

using Jacobi.Vst.Core;
using Jacobi.Vst.Framework;
using Jacobi.Vst.Framework.Plugin;

namespace MidiProcessor
{
    internal partial class MidiProcessorUI : System.Windows.Forms.Panel
    {
        #region //LinkedMessages

        /// <summary>
        /// Removes each selected message from its link. A link is a set of items whose Linked
        /// points at one head item, and the head points at itself. Removing the head promotes
        /// another member, removing a member leaves the head in place, and a link left with a
        /// single item is dissolved entirely.
        /// </summary>
        private void UnlinkBtn_Click(object sender, EventArgs e)
        {
            if (MapListVw.SelectedItems.Count == 0) // nothing to process
                return;

            int linked = 0;
            foreach (ListViewItem lvi in MapListVw.SelectedItems)
            {

                MessageItem mes = (MessageItem)lvi.Tag;
                // Head case, for example head A with members B and C: unlinking A makes B, the
                // first other member in mList, the new head and repoints B and C at B, so counter
                // is 2 and the link survives.
                if (mes.Linked == mes) //this is linked
                {
                    LinksList.Text = "";
                    // Clearing mes.Linked first keeps mes out of both the search and the count
                    // below; if no other item points at mes, buffer is null and counter stays 0.
                    mes.Linked = null;
                    MessageItem buffer = mList.Find(delegate(MessageItem mit)
                    {
                        return mit.Linked == mes && mit != mes;
                    });
                    int counter = 0;
                    foreach (MessageItem mi in mList)
                    {
                        if (mi.Linked == mes)
                        {
                            // Repointing buffer at itself is what makes it the new head.
                            mi.Linked = buffer;
                            counter++;
                        }
                    }
                    // A counter of 1 means only the head pointed at itself, so buffer is the sole
                    // survivor and the link is dissolved; LinkNum doubles as the index into
                    // LinksList.Items.
                    if (counter == 1)
                    {
                        buffer.Linked = null;
                        linked = buffer.LinkNum;
                        LinksList.Items.RemoveAt(buffer.LinkNum);
                        foreach (MessageItem mi in mList)
                        {
                            // Higher links move down one so that LinkNum stays equal to its
                            // LinksList index; removing entry 1 of 0, 1, 2 turns link 2 into link
                            // 1.
                            if (mi.LinkNum > linked)
                                mi.LinkNum--;
                        }
                        buffer.LinkNum = -1;
                    }
                    // -1 marks a message as belonging to no link, the value OrderLinks skips.
                    mes.LinkNum = -1;
                }
                else
                {
                    // Member case: the head is reached through Linked, and the count of items
                    // still pointing at it includes the head itself, since it points at itself.
                    if (mes.Linked != null)
                    {
                        MessageItem bmes = mes.Linked;
                        // mList[0] is only a placeholder; buffer ends as the last item in mList
                        // that still points at the head.
                        MessageItem buffer = mList[0];
                        mes.Linked = null;
                        LinksList.Text = "";
                        int counter = 0;
                        foreach (MessageItem mi in mList)
                        {
                            if (mi.Linked == bmes)
                            {
                                counter++;
                                buffer = mi;
                            }
                        }
                        // A count of 1 means only the head is left, so the link is dissolved.
                        if (counter == 1)
                        {
                            buffer.Linked = null;
                            linked = buffer.LinkNum;
                            LinksList.Items.RemoveAt(buffer.LinkNum);
                            foreach (MessageItem mi in mList)
                            {
                                if (mi.LinkNum > linked)
                                    mi.LinkNum--;
                            }
                            buffer.LinkNum = -1;
                        }
                        mes.LinkNum = -1;
                    }
                }
            }
            // OrderLinks renumbers the remaining links from zero and rebuilds LinksList, so any
            // gaps left above close up.
            OrderLinks();
            // Redraws MapListVw from mList so the changed links show.
            FillList(true);
        }
        #endregion

        #region //Messages
        private void controllerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The Type helper receives the first selected row index, or Items.Count when nothing
            // is selected; the other message menus in this file follow the same pattern.
            Type cc;
            if (MapListVw.SelectedIndices.Count == 0)
                cc = new Type(this, MapListVw.Items.Count);
            else
                cc = new Type(this, MapListVw.SelectedIndices[0]);
            cc.ControllerBtn_Click(sender, e);
        }
        private void waitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Type cc;
            if (MapListVw.SelectedIndices.Count == 0)
                cc = new Type(this, MapListVw.Items.Count);
            else
                cc = new Type(this, MapListVw.SelectedIndices[0]);
            cc.WaitBtn_Click(sender, e);
        }
        private void bankProgramChangeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Type cc;
            if (MapListVw.SelectedIndices.Count == 0)
                cc = new Type(this, MapListVw.Items.Count);
            else
                cc = new Type(this, MapListVw.SelectedIndices[0]);
            cc.BankProgramChangeBtn_Click(sender, e);
        }
        private void changingControllerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Type cc;
            if (MapListVw.SelectedIndices.Count == 0)
                cc = new Type(this, MapListVw.Items.Count);
            else
                cc = new Type(this, MapListVw.SelectedIndices[0]);

            cc.ChangingControllerBtn_Click(sender, e);
        }
        private void systemExclusiveToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Type cc;
            if (MapListVw.SelectedIndices.Count == 0)
                cc = new Type(this, MapListVw.Items.Count);
            else
                cc = new Type(this, MapListVw.SelectedIndices[0]);

            cc.SysExBtn_Click(sender, e);
        }
        private void genericMIDIMessageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Type cc;
            if (MapListVw.SelectedIndices.Count == 0)
                cc = new Type(this, MapListVw.Items.Count);
            else
                cc = new Type(this, MapListVw.SelectedIndices[0]);

            cc.GenericMidiMessageBtn_Click(sender, e);
        }
        #endregion

        #region //MidiIn
        /// <summary>
        /// Opens or closes a MIDI input when its entry in the drop-down checklist is toggled.
        /// Entries below NumberOfDevices are hardware inputs, and any later entry stands for input
        /// from the host.
        /// </summary>
        private void MidiInList_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            CheckedListBox chLst = (CheckedListBox)MidiInList.DropDownControl;

            int index = chLst.SelectedIndex;

            if (index < 0)
                return;

            if (index < NAudio.Midi.MidiIn.NumberOfDevices)
            {
                if (chLst.GetItemChecked(index))
                {
                    // mins holds the device index of each open input in the same order as
                    // MidiInDevice, so a position in one list is the position in the other.
                    if (!mins.Contains(index))
                    {
                        try
                        {
                            NAudio.Midi.MidiIn midiIn = new NAudio.Midi.MidiIn(index);
                            MidiInDevice.Add(midiIn);
                            midiIn.SetProcessCallback(_plugin._midiProcessor.ProcessEventsFromMidiIn);
                            midiIn.Start();

                            if (_plugin != null && _plugin._midiProcessor != null)
                                _plugin._midiProcessor.MidiInNone = false;

                            mins.Add(index);
                        }
                        catch (NAudio.MmException ex)
                        {
                            // Every failed open is reported to the user, a device already
                            // allocated elsewhere with its own message.
                            if (ex.Result == NAudio.MmResult.AlreadyAllocated)
                            {
                                MessageBox.Show("Device " + NAudio.Midi.MidiIn.DeviceInfo(index).ProductName +
                                " has been already allocated.", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                                MessageBox.Show("Device " + NAudio.Midi.MidiIn.DeviceInfo(index).ProductName +
                                " could not be opened: " + ex.Message, "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                    if (mins.Contains(index))
                    {
                        // The position in MidiInDevice is looked up through mins before the index
                        // leaves mins, which is why mins.Remove comes last.
                        MidiInDevice[mins.FindIndex(j => j == index)].Stop();
                        MidiInDevice[mins.FindIndex(j => j == index)].Close();
                        MidiInDevice.RemoveAt
                         (mins.FindIndex(j => j == index));
                        mins.Remove(index);
                    }
            }       // end of midiIn
            else // host midi
            {
                if (_plugin != null && _plugin._midiProcessor != null)
                    _plugin._midiProcessor.FromHost = chLst.GetItemChecked(index);
            }

            // MidiInNone is true only when host input is off and no hardware input is open.
            _plugin._midiProcessor.MidiInNone = !_plugin._midiProcessor.FromHost &&
                !(MidiInDevice.Count > 0);

            MidiInList_TextChanged(sender, e);
            // Clearing the selection lets a second click on the same entry change the index and
            // raise this handler again.
            chLst.SetSelected(chLst.SelectedIndex, false);
        }

        #endregion

        #region //link_unlink
        /// <summary>
        /// Selects in MapListVw exactly the rows that belong to the chosen link and deselects all
        /// others.
        /// </summary>
        private void LinksList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LinksList.SelectedIndex >= 0) //selected link
                for (int i = 0; i < MapListVw.Items.Count; i++)
                {
                    if (((MessageItem)MapListVw.Items[i].Tag).LinkNum == LinksList.SelectedIndex)
                        MapListVw.Items[i].Selected = true;
                    else
                        MapListVw.Items[i].Selected = false;
                }
        }
        /// <summary>
        /// Breaks up the selected link by clearing LinkNum and Linked on each of its rows, then
        /// renumbers the remaining links.
        /// </summary>
        private void DissolveLinkBtn_Click(object sender, EventArgs e)
        {
            int link = LinksList.SelectedIndex;
            if (link < 0)
            {
                LinksList.Text = "";
                return;
            }

            for (int i = 0; i < MapListVw.Items.Count; i++)
            {
                if (((MessageItem)MapListVw.Items[i].Tag).LinkNum == link)
                {
                    MessageItem mes = (MessageItem)MapListVw.Items[i].Tag;
                    mes.LinkNum = -1;
                    mes.Linked = null;
                }
            }
            LinksList.Text = "";
            OrderLinks();
            FillList(true);
        }

        /// <summary>
        /// Renumbers group indices to consecutive values by rank: if messages use groups 0, 2 and
        /// 5, they become 0, 1 and 2. GroupsList is then rebuilt from the first newgroups.Count
        /// names in groups, and the name at the earlier selected index is shown again.
        /// </summary>
        public void OrderGroups()
        {
            ArrayList newgroups = new ArrayList();
            int sel = GroupsList.SelectedIndex;
            for (int i = 0; i < mList.Count; i++)
            {
                foreach (int gr in mList[i].GroupNum)
                    if (!newgroups.Contains(gr))
                        newgroups.Add(gr);
            }
            newgroups.Sort();
            for (int i = 0; i < mList.Count; i++)
            {
                for (int g = 0; g < mList[i].GroupNum.Count; g++)
                    if (newgroups.Contains(mList[i].GroupNum[g]))
                        mList[i].GroupNum[g] = newgroups.IndexOf(mList[i].GroupNum[g]);
            }

            GroupsList.Items.Clear();
            for (int i = 0; i < newgroups.Count; i++)
                GroupsList.Items.Add(groups[i].Name);
            if (sel > -1)
                GroupsList.Text = groups[sel].Name;
            else
                GroupsList.Text = "";
        }

        /// <summary>
        /// Compacts link numbers to 0..n-1 in order of first appearance in mList, not by value:
        /// LinkNums 3, -1, 1, 3 become 0, -1, 1, 0. Unlinked items keep -1.
        /// </summary>
        public void OrderLinks()
        {
            ArrayList newLinks = new ArrayList();
            int sel = LinksList.SelectedIndex;
            for (int i = 0; i < mList.Count; i++)
            {
                if (!newLinks.Contains(mList[i].LinkNum) && mList[i].LinkNum != -1)
                    newLinks.Add(mList[i].LinkNum);
            }
            for (int i = 0; i < mList.Count; i++)
            {
                if (newLinks.Contains(mList[i].LinkNum))
                    mList[i].LinkNum = newLinks.IndexOf(mList[i].LinkNum);
            }
            // linkedCounter is the number of links still in use, and LinksList gets one "Link n"
            // entry for each of them.
            linkedCounter = newLinks.Count;
            LinksList.Items.Clear();
            LinksList.Items.Add("");
            LinksList.Items.Clear();
            for (int i = 0; i < linkedCounter; i++)
                LinksList.Items.Add("Link " + (i + 1));
            // sel is an old link number, so it is looked up in newLinks to find the new label; an
            // old link 3 at position 0 shows as "Link 1".
            if (newLinks.Contains(sel))
                LinksList.Text = "Link " + (newLinks.IndexOf(sel) + 1);
            else
                LinksList.Text = "";
        }
        #endregion

        #region //groups
        /// <summary>
        /// Creates a group from the selected rows through the Group dialog. On OK the last entry of
        /// groups is taken as the new group: its index is added to each selected message and its
        /// name is appended to GroupsList. LearnMode is reset whether or not the dialog was
        /// accepted.
        /// </summary>
        private void NewGroupBtn_Click(object sender, EventArgs e)
        {
            if (MapListVw.SelectedItems.Count == 0) // nothing to process
                return;

            Group dialog = new Group(this);
            _plugin._midiProcessor.groupDialog = dialog;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                foreach (object obj in MapListVw.SelectedItems)
                {
                    ListViewItem item = (ListViewItem)obj;
                    ((MessageItem)item.Tag).GroupNum.Add(
                        groups.Count - 1
                        );
                }
                GroupsList.Items.Add(
                    groups[groups.Count - 1].Name
                    );
                GroupsList.Text = groups[groups.Count - 1].Name;
                FillList(true);
            }
            _plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        /// <summary>
        /// Deletes the selected group and keeps GroupNum aligned with positions in groups: with
        /// groups 0, 1 and 2, deleting group 1 turns a message's 0 and 2 into 0 and 1.
        /// </summary>
        private void DeleteGroupBtn_Click(object sender, EventArgs e)
        {
            if (GroupsList.SelectedIndex == -1)
                return;
            GroupItem toremove;
            int sel = GroupsList.SelectedIndex;
            toremove = groups[sel];
            foreach (MessageItem mi in mList)
            {
                if (mi.GroupNum.Contains(sel))
                    mi.GroupNum.Remove(sel);
                for (int i = 0; i < mi.GroupNum.Count; i++)
                {
                    if (mi.GroupNum[i] > sel)
                        mi.GroupNum[i]--;
                }
            }
            groups.RemoveAt(sel);
            GroupsList.Items.RemoveAt(sel);
            GroupsList.Text = "";
            foreach (MessageItem mi in mList)
            {
                // Type 9 messages refer to groups by object rather than by index; one left with no
                // groups is removed from mList and from every trigger.
                if (mi.Type == MessageItem.MessageType.SendGroup && mi.Groups.Contains(toremove))
                    mi.Groups.Remove(toremove);
            }

            for (int i = 0; i < mList.Count; i++)
            {
                if (mList[i].Type == MessageItem.MessageType.SendGroup && mList[i].Groups.Count == 0)
                {
                    RemoveFromTriggers(mList[i]);
                    mList.RemoveAt(i);
                    // Stepping i back after RemoveAt stops the next item, which has shifted into
                    // slot i, from being skipped.
                    i--;
                }
            }
            if (GroupsList.Items.Count == 0)
            {
                GroupsList.Items.Add("");
                GroupsList.Items.Clear();
            }
            FillList(true);
        }

        /// <summary>
        /// Edits the selected group through the Group dialog. The selected rows are captured as
        /// MessageItem references beforehand, so after FillList rebuilds the view the rows with the
        /// same Tag are selected again.
        /// </summary>
        private void EditGroupBtn_Click(object sender, EventArgs e)
        {
            if (GroupsList.SelectedIndex == -1)
                return;

            MessageList tmpList = new MessageList();
            if (MapListVw.SelectedItems.Count > 0)
            {
                foreach (ListViewItem obj in MapListVw.SelectedItems)
                {
                    tmpList.Add((MessageItem)obj.Tag);
                }
            }

            Group dialog = new Group(this, GroupsList.SelectedIndex);
            _plugin._midiProcessor.groupDialog = dialog;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                GroupsList.Text = groups[GroupsList.SelectedIndex].Name;
                GroupsList.Items[GroupsList.SelectedIndex] = groups[GroupsList.SelectedIndex].Name;
                FillList(true);

                for (int i = 0; i < MapListVw.Items.Count; i++)
                {
                    if (tmpList.Contains((MessageItem)MapListVw.Items[i].Tag))
                        MapListVw.Items[i].Selected = true;
                    else
                        MapListVw.Items[i].Selected = false;
                }
            }

            _plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        /// <summary>
        /// Adds the selected messages to the selected group and skips any that are already in it,
        /// so GroupNum holds no duplicates.
        /// </summary>
        private void AddToGroupBtn_Click(object sender, EventArgs e)
        {
            if (MapListVw.SelectedItems.Count == 0 || GroupsList.SelectedIndex == -1)
                return;
            foreach (object obj in MapListVw.SelectedItems)
            {
                ListViewItem item = (ListViewItem)obj;
                if (!((MessageItem)item.Tag).GroupNum.Contains(GroupsList.SelectedIndex))
                    ((MessageItem)item.Tag).GroupNum.Add(
                        GroupsList.SelectedIndex
                        );
            }
            FillList(true);
        }

        /// <summary>
        /// After confirmation, removes the selected messages from the selected group. If no message
        /// in mList still belongs to that group, the group is then deleted by the same steps as in
        /// DeleteGroupBtn_Click.
        /// </summary>
        private void RemoveFromGroupBtn_Click(object sender, EventArgs e)
        {
            if (MapListVw.SelectedItems.Count == 0)
                return;

            if (GroupsList.Text == "")
                return;

            if (MessageBox.Show(this,
                "Remove from group?",
                "Remove From Group",
                MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                int group_txt = GroupsList.SelectedIndex;
                foreach (object obj in MapListVw.SelectedItems)
                {
                    ListViewItem item = (ListViewItem)obj;
                    if (((MessageItem)item.Tag).GroupNum.Contains(GroupsList.SelectedIndex))
                        ((MessageItem)item.Tag).GroupNum.Remove(GroupsList.SelectedIndex);
                }
                // is_empty ends true when some message still lists the group, so the block below
                // runs only when the group has no members left.
                bool is_empty = false;
                foreach (MessageItem jj in mList)
                    if (jj.GroupNum.Contains(group_txt))
                        is_empty = true;
                if (!is_empty)
                {
                    GroupItem toremove = groups[group_txt];
                    groups.RemoveAt(group_txt);
                    foreach (MessageItem mi in mList)
                    {
                        if (mi.Type == MessageItem.MessageType.SendGroup && mi.Groups.Contains(toremove))
                            mi.Groups.Remove(toremove);
                    }
                    foreach (MessageItem mi in mList)
                    {
                        for (int i = 0; i < mi.GroupNum.Count; i++)
                        {
                            if (mi.GroupNum[i] > group_txt)
                                mi.GroupNum[i]--;
                        }
                    }
                    GroupsList.Items.RemoveAt(group_txt);
                    GroupsList.Text = "";

                    for (int i = 0; i < mList.Count; i++)
                    {
                        if (mList[i].Type == MessageItem.MessageType.SendGroup &&
                            mList[i].Groups.Count == 0)
                        {
                            RemoveFromTriggers(mList[i]);
                            mList.RemoveAt(i);
                            i--;
                        }
                    }
                }
                if (GroupsList.Items.Count == 0)
                {
                    GroupsList.Items.Add("");
                    GroupsList.Items.Clear();
                }
                FillList(true);
            }
        }
        /// <summary>
        /// Selects exactly the rows whose GroupNum includes the chosen group and deselects the
        /// rest.
        /// </summary>
        private void GroupsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < MapListVw.Items.Count; i++)
            {
                if (((MessageItem)MapListVw.Items[i].Tag).GroupNum.Contains(GroupsList.SelectedIndex))
                    MapListVw.Items[i].Selected = true;
                else
                    MapListVw.Items[i].Selected = false;
            }
        }

        #endregion

        #region //SendMessages
        /// <summary>
        /// Queues a raw three-byte MIDI message, padded to four bytes, while holding the lock on
        /// the processor's Events collection for both branches. Host messages go into Events, and
        /// any other place goes into eventsFromMidiIn with place as the event's second constructor
        /// argument. Nothing is queued when MidiOutDevice is null, and the return inside try still
        /// releases the lock through finally.
        /// </summary>
        internal void SendMessage(int p1, int p2, int p3, int place)
        {
            VstEventCollection events = _plugin._midiProcessor.Events;
            Monitor.Enter(events);
            try
            {
                if (MidiOutDevice == null)
                    return;
                // Each int is cast to byte, so only its low eight bits are kept: 144 stays 144 and
                // 300 becomes 44.
                byte[] midiMessage = new byte[] { (byte)p1, (byte)p2, (byte)p3, 0 };
                if (place == (int)TriggerPlace.Host)
                {
                    _plugin._midiProcessor.Events.Add(
                        new VstMidiEvent(0, 0, 0, midiMessage, 0, 0));
                }
                else
                {
                    _plugin._midiProcessor.eventsFromMidiIn.Add(
                        new VstMidiEvent(0, place, 0, midiMessage, 0, 0));
                }
            }
            finally { Monitor.Exit(events); }
        }

        /// <summary>
        /// Queues the message at position no in mList and ignores numbers that are out of range.
        /// </summary>
        public void SendMessage(int no)
        {
            if (no > -1 && no < mList.Count)
                PutMessageItemInQueue(mList[no], ManualSendOnTheEnd);
        }

        public void SendMessage(MessageItem mi)
        {
            if (mi != null)
                PutMessageItemInQueue(mi, ManualSendOnTheEnd);
        }

        /// <summary>
        /// Records the triggering event in TriggerForVar before the message is queued.
        /// </summary>
        public void SendMessage(MessageItem mi, VstMidiEvent me)
        {
            if (mi != null)
            {
                mi.TriggerForVar = me;
                PutMessageItemInQueue(mi, ManualSendOnTheEnd);
            }
        }
        #endregion

        #region //MidiOut
        /// <summary>
        /// Rebuilds the channel list whenever the typed text matches none of its entries.
        /// </summary>
        private void MidiOutChannelsList_TextChanged(object sender, EventArgs e)
        {
            if (!((CheckedListBox)MidiOutChannelsList.DropDownControl).Items.Contains(
                    MidiOutChannelsList.Text))
            {
                UpdateMidiOutChannelList();
            }
        }
        #endregion

        #region //cycles
        private void SelectAllBtn_Click(object sender, EventArgs e)
        {
            if (MapListVw.Items.Count > 0)
                for (int i = 0; i < MapListVw.Items.Count; i++)
                    MapListVw.Items[i].Selected = true;
        }
        #endregion

        #region //triger
        /// <summary>
        /// Opens the trigger dialog and, on OK, rebuilds the trigger-state table with one row per
        /// TriggerItem: a blank first column, "Trigger n" numbered from 1, the comma-separated
        /// numbers of its messages and a "Waiting..." status. For example, messages 3 and 7 give
        /// "3, 7".
        /// </summary>
        private void TriggersBtn_Click(object sender, EventArgs e)
        {
            if (mList.Count == 0)
                return;

            Trigger dialog = new Trigger(this);
            _plugin._midiProcessor.triggerDialog = dialog;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                int i = 1;
                TStates.table.Items.Clear();
                foreach (TriggerItem trigg in TriggersList)
                {
                    string strm = "";
                    int jj = 0;
                    foreach (MessageItem m in trigg.mitem)
                    {
                        if (jj > 0)
                            strm += ", ";
                        jj++;
                        strm += m.Number.ToString();
                    }
                    // A new ListViewItem already has an empty first subitem, so the added subitems
                    // fill the second to fourth columns.
                    ListViewItem itm = new ListViewItem();
                    itm.SubItems.Add("Trigger " + i.ToString());
                    itm.SubItems.Add(strm);
                    itm.SubItems.Add("Waiting...");
                    TStates.table.Items.Add(itm);
                    i++;
                }
                FillList(true);
            }
            _plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }
        #endregion

        #region //stop_messages
        private void stopChangingControllerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Type cc;
            if (MapListVw.SelectedIndices.Count == 0)
                cc = new Type(this, MapListVw.Items.Count);
            else
                cc = new Type(this, MapListVw.SelectedIndices[0]);
            cc.StopChangingControllerBtn_Click(sender, e);
        }
        private void mIDIFilterTransformMessageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Type cc;
            if (MapListVw.SelectedIndices.Count == 0)
                cc = new Type(this, MapListVw.Items.Count);
            else
                cc = new Type(this, MapListVw.SelectedIndices[0]);
            cc.FilterTransformBtn_Click(sender, e);
        }

        /// <summary>
        /// Cancels filter/transform only if mList holds at least one FilterTransform message, and
        /// calls the cancel once however many such messages there are.
        /// </summary>
        private void stopMIDIFTMessageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            foreach (MessageItem mss in mList)
            {
                if (mss.Type == MessageItem.MessageType.FilterTransform)
                {
                    Type cc;
                    if (MapListVw.SelectedIndices.Count == 0)
                        cc = new Type(this, MapListVw.Items.Count);
                    else
                        cc = new Type(this, MapListVw.SelectedIndices[0]);
                    cc.CancelFilterTransformBtn_Click(sender, e);
                    break;
                }
            }
        }
        private void TriggerStatesBtn_Click(object sender, EventArgs e)
        {
            TStates.Show();
        }
        /// <summary>
        /// For every MIDI channel checked in chListBox, queues note-offs for all 128 notes plus the
        /// two controller messages, holding the lock on MessageEvents throughout. Checklist entry i
        /// + 1 corresponds to channel i.
        /// </summary>
        private void PanicBtn_Click(object sender, EventArgs e)
        {
            VstEventCollection messageEvents = _plugin._midiProcessor.MessageEvents;
            Monitor.Enter(messageEvents);
            try
            {
                for (int i = 15; i >= 0; i--)
                {
                    if (chListBox.GetItemChecked(i + 1))
                    {
                        VstMidiEvent me;
                        for (byte note = 0; note < 128; note++)
                        {
                            // Status 128 + i is a note-off on channel i, so for i = 15 the byte is
                            // 143, which is channel 16.
                            byte[] midiMessage = new byte[] { (byte)(128 + i), note, 0, 0 };
                            me = new VstMidiEvent(0, 0, 0, midiMessage, 0, 0);
                            _plugin._midiProcessor.MessageEvents.Add(me);
                        }
                        //All sound off
                        byte[] midiMess = new byte[] { (byte)(176 + i), (byte)120, 0, 0 };
                        me = new VstMidiEvent(0, 0, 0, midiMess, 0, 0);
                        _plugin._midiProcessor.MessageEvents.Add(me);
                        //All notes off
                        midiMess = new byte[] { (byte)(176 + i), (byte)123, 0, 0 };
                        me = new VstMidiEvent(0, 0, 0, midiMess, 0, 0);
                        _plugin._midiProcessor.MessageEvents.Add(me);

                        // 130 matches the events just queued for this channel: 128 note-offs plus
                        // two controller messages.
                        _plugin._audioProcessor.mec += 130;
                    }
                }
            }
            finally { Monitor.Exit(messageEvents); }
        }
        #endregion
        #region //send_groups_and_triggers
        /// <summary>
        /// Opens the send-group editor only when at least one group exists.
        /// </summary>
        private void sendGroupsMessageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (groups.Count > 0)
            {
                Type cc;
                if (MapListVw.SelectedIndices.Count == 0)
                    cc = new Type(this, MapListVw.Items.Count);
                else
                    cc = new Type(this, MapListVw.SelectedIndices[0]);
                cc.SendGroupBtn_Click(sender, e);
            }
        }
        #endregion
        #region //set_text
        /// <summary>
        /// Sets a property by name on a control from any thread. Off the UI thread it calls itself
        /// again through Invoke, which blocks until the UI thread has run the call. On the UI
        /// thread it sets the value through reflection, so propertyName must name a settable
        /// property of the control's type.
        /// </summary>
        public void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            if (control.InvokeRequired)
            {
                Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                control.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        /// <summary>
        /// Shows CPU load and tempo only when TurnOnCPULoad is set. The load is capped at 1, so the
        /// display never exceeds 100%. With the "P" format, 0.256 shows as about 25.60%, with the
        /// exact layout depending on culture. Exceptions from each update are caught and dropped,
        /// so a failed display update never reaches the caller.
        /// </summary>
        public void SetLoad(double load)
        {
            load = Math.Min(1, load);
            if (TurnOnCPULoad)
            {
                try
                {
                    SetControlPropertyThreadSafe(CpuLoadBox, "Text", "CPU: " + load.ToString("P"));
                }
                catch (Exception) { }
                try
                {
                    // Shows ManualTempo when SetTempoManually is set, and bpm otherwise.
                    SetControlPropertyThreadSafe(BpmBox, "Text", "BPM: " + (SetTempoManually ? ManualTempo : bpm).ToString());
                }
                catch (Exception) { }
            }
        }
        #endregion
    }



}
