/*
 * Manages the panel's message list and its MIDI outputs. Double-clicking a row opens the edit
 * dialog for that message's type; when the dialog returns Yes, any linked items are updated and
 * the list is rebuilt. Ticking an output device opens an NAudio MidiOut port, kept in
 * MidiOutDevice with its device index at the same position in mouts, while the entry after the
 * last device switches sending to the host. The send actions pass MessageItems to
 * PutMessageItemInQueue in an order set by ManualSendOnTheEnd, and do nothing when no port is open
 * and host output is off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jacobi.Vst.Core;
using Jacobi.Vst.Framework;
using Jacobi.Vst.Framework.Common;
using NAudio.Midi;
using System.Xml.Serialization;
using Lanvero.Controls;

namespace MidiProcessor
{
    partial class MidiProcessorUI : Panel
    {
        /// <summary>
        /// Opens the dialog that matches the clicked row's MessageType and passes it the row's
        /// MessageItem through mItem. After the dialog closes, the learn mode is reset.
        /// </summary>
        private void MapListVw_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo i = MapListVw.HitTest(e.Location);
            // HitTest leaves Item null when the click lands on empty space, so no dialog opens;
            // the learn mode is still reset at the end of the method.
            if (i.Item != null)
            {
                i.Item.Selected = true;
                switch (((MessageItem)i.Item.Tag).Type)
                {
                    case MessageItem.MessageType.Controller:
                        var cd = new Controller(new WindowWrapper(this));
                        // This dialog is stored on the processor. The first seven cases store
                        // their dialog this way; the last four cases do not store one.
                        _plugin._midiProcessor.controllerDialog = cd;
                        cd.mItem = (MessageItem)i.Item.Tag;
                        // Only DialogResult.Yes counts as accepting the edit. Any other result
                        // leaves the list as it is.
                        if (cd.ShowDialog(this) == DialogResult.Yes)
                        {
                            // Only items with a Linked reference go through UpdateItems; every
                            // accepted edit then rebuilds the list with FillList(true).
                            if (cd.mItem.Linked != null)
                            {
                                UpdateItems(cd.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.BankProgramChange:
                        var mid = new BankProgramChange(new WindowWrapper(this));
                        _plugin._midiProcessor.bankDialog = mid;
                        mid.mItem = (MessageItem)i.Item.Tag;
                        if (mid.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (mid.mItem.Linked != null)
                            {
                                UpdateItems(mid.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.Wait:
                        var wd = new Wait(new WindowWrapper(this));
                        _plugin._midiProcessor.waitDialog = wd;
                        wd.mItem = (MessageItem)i.Item.Tag;
                        if (wd.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (wd.mItem.Linked != null)
                            {
                                UpdateItems(wd.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.ChangingController:
                        var cg = new ContController(new WindowWrapper(this));
                        _plugin._midiProcessor.contControllerDialog = cg;
                        cg.mItem = (MessageItem)i.Item.Tag;
                        if (cg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (cg.mItem.Linked != null)
                            {
                                UpdateItems(cg.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.SysEx:
                        var se = new SysEx(new WindowWrapper(this));
                        _plugin._midiProcessor.sysexDialog = se;
                        se.mItem = (MessageItem)i.Item.Tag;
                        if (se.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (se.mItem.Linked != null)
                            {
                                UpdateItems(se.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.GenericMIDI:
                        var am = new AnyMIDIMessage(new WindowWrapper(this));
                        _plugin._midiProcessor.anymmDialog = am;
                        am.mItem = (MessageItem)i.Item.Tag;
                        if (am.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (am.mItem.Linked != null)
                            {
                                UpdateItems(am.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.FilterTransform:
                        var trd = new Transform(new WindowWrapper(this));
                        _plugin._midiProcessor.transformDialog = trd;
                        trd.mItem = (MessageItem)i.Item.Tag;
                        if (trd.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (trd.mItem.Linked != null)
                            {
                                UpdateItems(trd.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.CancelFilterTransform:
                        var ctrd = new CancelTransform(new WindowWrapper(this));
                        ctrd.mItem = (MessageItem)i.Item.Tag;
                        if (ctrd.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (ctrd.mItem.Linked != null)
                            {
                                UpdateItems(ctrd.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.StopChangingController:
                        var scc = new StopContController(new WindowWrapper(this));
                        scc.mItem = (MessageItem)i.Item.Tag;
                        if (scc.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (scc.mItem.Linked != null)
                            {
                                UpdateItems(scc.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.SendGroup:
                        var sgd = new SendGroup(new WindowWrapper(this));
                        sgd.mItem = (MessageItem)i.Item.Tag;
                        if (sgd.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (sgd.mItem.Linked != null)
                            {
                                UpdateItems(sgd.mItem);
                            }
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.VarEvent:
                        var vard = new Variable(new WindowWrapper(this));
                        vard.mItem = (MessageItem)i.Item.Tag;
                        if (vard.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (vard.mItem.Linked != null)
                            {
                                UpdateItems(vard.mItem);
                            }
                            FillList(true);
                        }
                        break;
                }
            }
            // Reached on every double-click, whether or not a row was hit or a dialog was
            // accepted.
            _plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        private void MidiProcessorUI_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rows below MidiOut.NumberOfDevices stand for output ports, and any later row stands for
        /// the host. For example, with three devices, rows 0 to 2 open or close ports and row 3
        /// sets ToHost.
        /// </summary>
        private void MidiOutList_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckedListBox check_list = (CheckedListBox)MidiOutList.DropDownControl;

            int selectedIndex = check_list.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, which happens after the deselect at
            // the end of this method, so that case returns early.
            if (selectedIndex < 0)
            {
                return;
            }

            if (selectedIndex < MidiOut.NumberOfDevices)
            {
                if (check_list.GetItemChecked(selectedIndex) == true)
                {
                    // The mouts check keeps a device from being opened twice when its tick is set
                    // again.
                    if (mouts.Contains(selectedIndex) == false)
                    {
                        try
                        {
                            // The port is built before either list changes, so a failed open adds
                            // nothing to MidiOutDevice or mouts, and the two lists stay the same
                            // length.
                            MidiOut mo = new MidiOut(selectedIndex);
                            MidiOutDevice.Add(mo);
                            mouts.Add(selectedIndex);
                        }
                        catch (NAudio.MmException exc)
                        {
                            NAudio.MmResult rez = exc.Result;
                            switch (rez)
                            {
                                 // Every failed open is reported to the user; the item stays
                                 // checked with no port behind it.
                                 case NAudio.MmResult.AlreadyAllocated:
                                    // ProductName comes from MidiOut.DeviceInfo for the same index
                                    // that failed to open.
                                    MessageBox.Show("Device " + MidiOut.DeviceInfo(selectedIndex).ProductName + " has been already allocated.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                default:
                                    MessageBox.Show("Device " + MidiOut.DeviceInfo(selectedIndex).ProductName + " could not be opened: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    if (mouts.Contains(selectedIndex) == true)
                    {
                        // The device's position in mouts is also its port's position in
                        // MidiOutDevice. For example, with mouts [2, 0], unticking device 0 finds
                        // position 1, closes that port, removes it, and then removes 0 from mouts,
                        // leaving [2].
                        MidiOutDevice[mouts.FindIndex(delegate(int j) { return j == selectedIndex; })].Close();
                        MidiOutDevice.RemoveAt(mouts.FindIndex(delegate(int j) { return j == selectedIndex; }));
                        mouts.Remove(selectedIndex);
                    }
                }
            }
            else
            {
                //host
                if ((_plugin != null) && (_plugin._midiProcessor != null))
                {
                    // ToHost copies the host row's tick, and only when both the plugin and its
                    // processor exist.
                    _plugin._midiProcessor.ToHost = check_list.GetItemChecked(selectedIndex);
                }
            }
            // Refreshes the dropdown text after the change.
            MidiOutList_TextChanged(sender, e);
            // Clears the selection. If the list raises this event again, it arrives with index -1
            // and returns at the guard above.
            check_list.SetSelected(check_list.SelectedIndex, false);
        }

        private void SendBtn_Click(object sender, EventArgs e)
        {
            // Nothing is queued unless at least one port is open or host output is on.
            if ((MidiOutDevice.Count == 0) && (_plugin._midiProcessor.ToHost == false)) return;
            if (MapListVw.SelectedItems.Count > 0)
            {
                for (int i = 0; i < MapListVw.SelectedItems.Count; i++)
                {
                    // Selected items are queued with the current ManualSendOnTheEnd setting; put at
                    // the front, they are queued last first, so they come out in list order.
                    MessageItem item = (MessageItem)MapListVw.SelectedItems[ManualSendOnTheEnd ? i : MapListVw.SelectedItems.Count - 1 - i].Tag;
                    PutMessageItemInQueue(item, ManualSendOnTheEnd);
                }
            }
        }

        private void SendAllBtn_Click(object sender, EventArgs e)
        {
            SendAll();            
        }

        /// <summary>
        /// Queues every item in mList, enabled or not. It holds the lock on MessageEvents for the
        /// whole loop, so the batch goes in without mixing with other code that locks the same
        /// object.
        /// </summary>
        public void SendAll()
        {
            if ((MidiOutDevice.Count == 0) && (_plugin._midiProcessor.ToHost == false)) return;
            lock (_plugin._midiProcessor.MessageEvents)
            {
                // Uses the same order rule as the send button. For a list A, B, C, the flag set
                // queues A, B, C; the flag clear queues C, B, A with the front-insert mode, which
                // still leaves A, B, C in list order.
                if (ManualSendOnTheEnd)
                {
                    for (int i = 0; i < mList.Count; i++)
                    {
                        PutMessageItemInQueue(mList[i], true);
                    }
                }
                else
                {
                    for (int i = mList.Count - 1; i >= 0; i--)
                    {
                        PutMessageItemInQueue(mList[i], false);
                    }
                }
            }
        }

        private void AudioThru_CheckedChanged(object sender, EventArgs e)
        {
            // Bypass is always the opposite of the checkbox: when ticked, audio passes through the
            // processor; when unticked, it is bypassed.
            if (AudioThru.Checked)
                this._plugin._audioProcessor.Bypass = false;
            else
                this._plugin._audioProcessor.Bypass = true;

        }

        /// <summary>
        /// Rebuilds the channel dropdown text from the ticks alone. Row 0 is none, rows 1 to 16 are
        /// channels, and row 17 is omni; a ticked none wins over a ticked omni.
        /// </summary>
        public void UpdateMidiOutChannelList()
        {
            CheckedListBox CS = (CheckedListBox)MidiOutChannelsList.DropDownControl;
            if (CS.GetItemChecked(0))
            {
                MidiOutChannelsList.Text = "<None>";
            }
            else if (CS.GetItemChecked(17))
            {
                MidiOutChannelsList.Text = "Omni";
            }
            else
            {
                string ls = "";
                for (int i = 1; i < 17; i++)
                {
                    // Each ticked channel adds its number and a comma. For example, channels 1, 3
                    // and 10 give "1,3,10," before the trim.
                    if (CS.GetItemChecked(i)) ls = ls + i.ToString() + ",";
                }
                // Trims the trailing comma. With no channel ticked, the text is left empty.
                if (ls.Length > 0) ls = ls.Remove(ls.Length - 1);
                MidiOutChannelsList.Text = ls;
            }
        }

        /// <summary>
        /// Keeps the none, channel and omni rows consistent after the user clicks one row. The
        /// clicked row's new tick decides which other rows are set or cleared.
        /// </summary>
        public void MidiOutChannelsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckedListBox CS = (CheckedListBox)MidiOutChannelsList.DropDownControl;
            if (CS.SelectedIndex > -1)
            {
                // Ticking none clears every channel and omni.
                if ((CS.SelectedIndex == 0) && (CS.GetItemChecked(0)))
                {
                    for (int i = 1; i <= 17; i++)
                    {
                        CS.SetItemChecked(i, false);
                    }
                    MidiOutChannelsList.Text = "<None>";
                }
                else if ((CS.SelectedIndex == 0) && (!CS.GetItemChecked(0)))
                {
                    // Unticking none ticks it again, so none can only be turned off by ticking a
                    // channel or omni.
                    CS.SetItemChecked(0, true);
                }
                else if ((CS.SelectedIndex > 0) && (CS.SelectedIndex < 17))
                {
                    // A channel that was just ticked clears none, and the text becomes the list of
                    // ticked channels.
                    if (CS.GetItemChecked(CS.SelectedIndex))
                    {
                        CS.SetItemChecked(0, false);
                        string ls = "";
                        for (int i = 1; i < 17; i++)
                        {
                            if (CS.GetItemChecked(i)) ls = ls + i.ToString() + ",";
                        }
                        if (ls.Length > 0) ls = ls.Remove(ls.Length - 1);
                        MidiOutChannelsList.Text = ls;
                        // With none cleared and omni unticked, a count of 16 means all channels
                        // are ticked. For example, ticking 16 when 1 to 15 are already ticked also
                        // ticks omni and shows "Omni".
                        if (CS.CheckedItems.Count == 16)
                        {
                            CS.SetItemChecked(17, true);
                            MidiOutChannelsList.Text = "Omni";
                        }
                    }
                    else
                    {
                        // Unticking any channel clears omni, because the channels are no longer
                        // complete.
                        CS.SetItemChecked(17, false);
                        string ls = "";
                        for (int i = 1; i < 17; i++)
                        {
                            if (CS.GetItemChecked(i)) ls = ls + i.ToString() + ",";
                        }
                        if (ls.Length > 0) ls = ls.Remove(ls.Length - 1);
                        MidiOutChannelsList.Text = ls;
                        // If the last channel was unticked, none is ticked so the list never shows
                        // an empty selection.
                        if (CS.CheckedItems.Count == 0)
                        {
                            CS.SetItemChecked(0, true);
                            MidiOutChannelsList.Text = "<None>";
                        }
                    }
                }
                else if (CS.GetItemChecked(17))
                {
                    // A ticked omni row (or any row past 16) clears none and ticks all sixteen
                    // channels.
                    CS.SetItemChecked(0, false);
                    for (int i = 1; i <= 16; i++)
                    {
                        CS.SetItemChecked(i, true);
                    }
                    MidiOutChannelsList.Text = "Omni";
                }
                else
                {
                    // Unticking omni clears every channel and falls back to none, rather than
                    // keeping the sixteen ticks.
                    CS.SetItemChecked(0, true);
                    for (int i = 1; i <= 17; i++)
                    {
                        CS.SetItemChecked(i, false);
                    }
                    MidiOutChannelsList.Text = "<None>";
                }
                if (!CS.GetItemChecked(17) && (CS.SelectedIndex == 17))
                {
                    CS.SetItemChecked(0, true);
                    MidiOutChannelsList.Text = "<None>";
                }
                // Deselects the clicked row once the ticks are settled.
                CS.SetSelected(CS.SelectedIndex, false);
            }
        }

        private void MapListVw_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void MapListVw_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Only items already in the list change Enabled, which copies the row's tick.
            if (MapListVw.Items.Contains(e.Item))
            {
                ((MessageItem)e.Item.Tag).Enabled = e.Item.Checked;
            }
        }

        /// <summary>
        /// Toggles the tick of the single selected row, which raises ItemChecked and so updates
        /// that item's Enabled flag.
        /// </summary>
        private void MapListVw_DoubleClick(object sender, EventArgs e)
        {
            if (MapListVw.SelectedItems.Count == 1)
            {
                MapListVw.SelectedItems[0].Checked = !MapListVw.SelectedItems[0].Checked;
            }
        }

        private void SendEnabledBtn_Click(object sender, EventArgs e)
        {
            SendEnabled(false);
        }

        /// <summary>
        /// Queues only items whose Enabled flag is true, holding the MessageEvents lock for the
        /// whole batch like SendAll.
        /// </summary>
        public void SendEnabled(bool Automatic)
        {
            if ((MidiOutDevice.Count == 0) && (_plugin._midiProcessor.ToHost == false)) return;
            lock (_plugin._midiProcessor.MessageEvents)
            {
                // Automatic sends always go from first to last with the end flag true, whatever
                // ManualSendOnTheEnd is set to. Manual sends follow the same order rule as the
                // send button.
                if (Automatic || ManualSendOnTheEnd)
                {
                    for (int i = 0; i < mList.Count; i++)
                    {
                        MessageItem item = mList[i];
                        if (item.Enabled == true) PutMessageItemInQueue(item, true);
                    }
                }
                else
                {
                    for (int i = mList.Count - 1; i >= 0; i--)
                    {
                        MessageItem item = mList[i];
                        if (item.Enabled == true) PutMessageItemInQueue(item, false);
                    }
                }
            }
        }

    }
}
