/*
 * Keeps the panel's message list view in step with mList. FillList turns each MessageItem into a
 * row with link, trigger and sequencer markers and a type-specific summary. The add, edit and
 * delete buttons change mList or its items and then call FillList to redraw. Editing opens one
 * dialog per message type and, for linked messages, copies the edited settings onto the other
 * members of the link through UpdateItems. Deleting a message also takes it out of
 * Transformations, the sequencer's MessageEvents and SpecialEvents lists (adjusting the audio
 * processor's counters), stopper messages, groups, links and triggers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


namespace MidiProcessor
{
    internal partial class MidiProcessorUI : Panel
    {
        /// <summary>
        /// Rebuilds the list view from mList, and renumbers every message before any row is built.
        /// Each row's checkbox shows its message's Enabled state.
        /// </summary>
        public void FillList(bool st)
        {
            // Nothing is drawn until the control has been created and a message list is assigned;
            // in that case the view is left as it is.
            if (!Created || mList == null) return;

            // The selection is captured as MessageItem objects, not row indexes, because Clear
            // destroys the rows; the loop at the end reselects the rows whose Tag is one of these
            // items.
            var selectedMessages = new MessageList();
            if (MapListVw.SelectedItems.Count > 0)
                foreach (var i in MapListVw.SelectedItems)
                    selectedMessages.Add((i as ListViewItem).Tag as MessageItem);

            MapListVw.Items.Clear();

            var messageNumber = 0;
            // Numbering runs as a full pass before any row is built, because stopper rows print
            // the Number of other messages, which may come later in the list and would otherwise
            // show stale values.
            foreach (var m in mList) { messageNumber++; m.Number = messageNumber; }
            messageNumber = 0;
            foreach (var m in mList)
            {
                messageNumber++;
                var itm = new ListViewItem();
                itm.Checked = m.Enabled;
                // LinkNum is zero-based, so the first link is shown as "[Link 1]"; unlinked
                // messages start with empty row text.
                if (m.Linked != null)
                    itm.Text = "  [Link " + (m.LinkNum + 1) + "]";

                bool triggerIsPresent = false;
                // A message gets one "[T]" marker if at least one trigger's mitem list holds it,
                // however many triggers do.
                foreach (var t in TriggersList)
                    if (t.mitem.Contains(m))
                    {
                        triggerIsPresent = true;
                        break;
                    }
                if (triggerIsPresent)
                    itm.Text += " [T]";

                // A message gets at most one "[R]": either it is in Transformations, or some
                // SpecialEvents entry has it as its Base.
                if (_plugin._midiProcessor.Transformations.Contains(m))
                    itm.Text += " [R]";
                else if (_plugin._midiProcessor.SpecialEvents.Find(mi => mi.Base == m) != null)
                    itm.Text += " [R]";

                // Fixed columns come in this order: number, group count, name, description, type
                // name; the switch below then adds a summary column and, for some types, a
                // variables column.
                itm.SubItems.Add(messageNumber.ToString());
                itm.SubItems.Add(m.GroupNum.Count != 0 ? "In " + m.GroupNum.Count + " Group(s)" : "");
                itm.SubItems.Add(m.Name);
                itm.SubItems.Add(m.Description);
                itm.SubItems.Add(MIDIMessageType[m.Type]);
                itm.Tag = m;
                switch (m.Type)
                {
                    case MessageItem.MessageType.Controller:
                        // Channel holds a full status byte: the high nibble minus 8 indexes
                        // ChannelMessageType and the low nibble is the channel, shown one-based.
                        // For example, 0xB3 (179) gives index 11 - 8 = 3 and channel 179 - 176 + 1
                        // = 4.
                        itm.SubItems.Add("Type " + ChannelMessageType[(m.Channel >> 4) - 8] + " Ch " + (m.Channel - ((m.Channel >> 4) << 4) + 1).ToString() + " Num " + m.Param1 + " = " + m.Param2);
                        string str1 = "";
                        // The variables column lists a short code for each field whose Variables
                        // entry is above zero, in fixed order; Channel and Value bound gives
                        // "ChV", none bound gives an empty column.
                        if (m.Variables["Channel"] > 0) str1 += "Ch";
                        if (m.Variables["Controller"] > 0) str1 += "C";
                        if (m.Variables["Value"] > 0) str1 += "V";
                        itm.SubItems.Add(str1);
                        break;
                    case MessageItem.MessageType.BankProgramChange:
                        // Bank and program parts appear only when their state flag is set. The
                        // bank is shown as 16 * Param1 + Param2 + 1, so Param1 = 2 and Param2 = 5
                        // display as "Bnk = 38".
                        string str2 = "Ch " + (m.Channel + 1);
                        if (m.BankChangeState)
                            str2 += " Bnk = " + (16 * m.Param1 + m.Param2 + 1);
                        if (m.ProgramChangeState)
                            str2 += " Prg = " + (m.Program + 1);
                        itm.SubItems.Add(str2);
                        string str3 = "";
                        if (m.Variables["Channel"] > 0) str3 += "Ch";
                        if (m.Variables["Bank MSB"] > 0) str3 += "Bm";
                        if (m.Variables["Bank LSB"] > 0) str3 += "Bl";
                        if (m.Variables["Program"] > 0) str3 += "P";
                        itm.SubItems.Add(str3);
                        break;
                    case MessageItem.MessageType.Wait:
                        // TwoWay selects a time in milliseconds from WaitTime; otherwise the wait
                        // is a beat fraction, so Param1 = 1 and Param2 = 4 show as "1/4 beat".
                        if (m.TwoWay)
                            itm.SubItems.Add(m.WaitTime + " ms");
                        else
                            itm.SubItems.Add(m.Param1 + "/" + m.Param2 + " beat");
                        // The "W" column is only added when the wait is bound to a variable, so
                        // unbound wait rows have one column fewer.
                        if (m.Variables["Wait"] > 0)
                            itm.SubItems.Add("W");
                        break;
                    case MessageItem.MessageType.ChangingController:
                        // The status byte is decoded as for Controller rows, then the range from
                        // Param2 to Program and the time in milliseconds are appended; no
                        // variables column is added.
                        itm.SubItems.Add("Type " + ChannelMessageType[(m.Channel >> 4) - 8] + " Ch " + (m.Channel - ((m.Channel >> 4) << 4) + 1).ToString() + " Num " + m.Param1 + " = " + m.Param2 + " - " + m.Program + " T = " + m.WaitTime + " ms");
                        break;
                    case MessageItem.MessageType.SysEx:
                        // The summary is the byte count of SysExData, plus the wait when the
                        // message is cyclic and a note when a bank/program change is sent with it.
                        string length1 = m.SysExData.Length + " Bytes" + (m.Cyclic ? " + Wait " + m.WaitTime + " ms" : "") + (m.SysExWithBP ? " + Bnk/Prg Change" : "");
                        itm.SubItems.Add(length1);
                        break;
                    case MessageItem.MessageType.GenericMIDI:
                        // Generic MIDI rows use the same summary layout as SysEx rows, taken from
                        // the same fields.
                        string length2 = m.SysExData.Length + " Bytes" + (m.Cyclic ? " + Wait " + m.WaitTime + " ms" : "") + (m.SysExWithBP ? " + Bnk/Prg Change" : "");
                        itm.SubItems.Add(length2);
                        break;
                    case MessageItem.MessageType.FilterTransform:
                        // Source statuses index ChannelMsgType directly, with more than one shown
                        // as "<Multi>"; a target status of 0 means "<None>" and other values index
                        // one lower. A target channel of 16 means the source channel is kept, and
                        // controller and value types are shown one-based. This line reads element
                        // 0 of the status and channel lists, so each list needs at least one
                        // entry.
                        string str4 = "Type " + (m.Trans1.Status.Count > 1 ? "<Multi>" : ChannelMsgType[m.Trans1.Status[0]]) + "->" + (m.Trans2.Status[0] == 0 ? "<None>" : ChannelMsgType[m.Trans2.Status[0] - 1]) + ", Ch " + (m.Trans1.Channel.Count <= 1 ? (m.Trans1.Channel[0] + 1).ToString() : "<Multi>") + "->" + (m.Trans2.Channel[0] != 16 ? (m.Trans2.Channel[0] + 1).ToString() : "<Equal To Source>")
                                + ", " + (m.Trans1.ControllerType + 1) + "->" + (m.Trans2.ControllerType + 1) + ", " + (m.Trans1.ValueType + 1) + "->" + (m.Trans2.ValueType + 1);
                        // A transformation row's summary gets its wait only when
                        // ProgramChangeState is set.
                        if (m.ProgramChangeState)
                        {
                            // The wait uses the same TwoWay choice as Wait rows, milliseconds or a
                            // Param1/Param2 beat fraction.
                            if (m.TwoWay)
                                str4 += " " + m.WaitTime + " ms";
                            else
                                str4 += " " + m.Param1 + "/" + m.Param2 + " beat";

                            itm.SubItems.Add(str4);
                            // As with Wait rows, the "W" column follows only when the wait is
                            // bound to a variable.
                            if (m.Variables["Wait"] > 0)
                                itm.SubItems.Add("W");
                        }
                        else
                            itm.SubItems.Add(str4);
                        break;
                    case MessageItem.MessageType.CancelFilterTransform:
                        // Lists the current Numbers of the targeted messages, comma separated, for
                        // example "Msgs. To Stop: 2, 5"; the counter keeps the separator off the
                        // first entry.
                        string str5 = "Msgs. To Stop: ";
                        int i = 0;
                        foreach (var mis in m.MessagesToStop)
                        {
                            if (i > 0) str5 += ", ";
                            i++;
                            str5 += mis.Number;
                        }
                        itm.SubItems.Add(str5);
                        break;
                    case MessageItem.MessageType.StopChangingController:
                        // Same layout as the cancel-transform row, for the controller sequences
                        // this message stops.
                        string str6 = "Msgs. To Stop: ";
                        int ic = 0;
                        foreach (var mis in m.MessagesToStop)
                        {
                            if (ic > 0) str6 += ", ";
                            ic++;
                            str6 += mis.Number;
                        }
                        itm.SubItems.Add(str6);
                        break;
                    case MessageItem.MessageType.SendGroup:
                        // Groups are shown by their one-based position in groups, so a message
                        // sending the first and third groups shows "Groups To Send: 1, 3".
                        string str7 = "Groups To Send: ";
                        int ic2 = 0;
                        foreach (var mis in m.Groups)
                        {
                            if (ic2 > 0) str7 += ", ";
                            ic2++;
                            str7 += groups.IndexOf(mis) + 1;
                        }
                        itm.SubItems.Add(str7);
                        break;
                    case MessageItem.MessageType.VarEvent:
                        // Variable indexes are kept in Trans1.Channel and shown one-based. Param1
                        // picks the operation (0 set, 1 increment, 2 decrement; other values add
                        // no text). With WithWaitAfter the operand is Param2 + 1 as a number;
                        // otherwise Param2 names a message part. For example, indexes 0 and 2,
                        // Param1 = 1, Param2 = 2 give "Variables: 1, 3, Increment: Data Byte 1".
                        string str8 = "Variables: ";
                        int ic3 = 0;
                        foreach (var mis in m.Trans1.Channel)
                        {
                            if (ic3 > 0) str8 += ", ";
                            ic3++;
                            str8 += mis + 1;
                        }
                        switch (m.Param1)
                        {
                            case 0:
                                str8 += ", Set: ";
                                break;
                            case 1:
                                str8 += ", Increment: ";
                                break;
                            case 2:
                                str8 += ", Decrement: ";
                                break;
                        }
                        if (m.WithWaitAfter)
                            str8 += m.Param2 + 1;
                        else
                            switch (m.Param2)
                            {
                                case 0:
                                    str8 += "Status";
                                    break;
                                case 1:
                                    str8 += "Channel";
                                    break;
                                case 2:
                                    str8 += "Data Byte 1";
                                    break;
                                case 3:
                                    str8 += "Data Byte 2";
                                    break;

                           }
                        itm.SubItems.Add(str8);
                        break;
                }
                // Message types not handled by the switch still get a row with only the fixed
                // columns.
                MapListVw.Items.Add(itm);
            }
            // Every row is written, so rows whose item was not selected before are explicitly
            // deselected.
            for (int i = 0; i < MapListVw.Items.Count; i++)
                MapListVw.Items[i].Selected = selectedMessages.Contains(MapListVw.Items[i].Tag as MessageItem);
        }

        private void AddBtn_Click(object sender, EventArgs e)
        {
            // Opens the add menu just below the button, with its top-left at the button's
            // bottom-left corner in the button's own coordinates.
            AddMenu.Show(AddBtn, new System.Drawing.Point(0, AddBtn.Height));
        }

        /// <summary>
        /// Replaces every entry of mList whose Linked equals mi's Linked, including mi's own slot,
        /// with a new Clone of mi, so members of a link share all settings except the ones restored
        /// below. Callers only pass items whose Linked is set; with a null Linked every unlinked
        /// message would be overwritten.
        /// </summary>
        private void UpdateItems(MessageItem mi)
        {
            for (int i = 0; i < mList.Count; i++)
                if (mList[i].Linked == mi.Linked)
                {
                    // Enabled state and group membership belong to each member, so they are saved
                    // before the entry is replaced and put back afterwards; the original GroupNum
                    // list object is reattached.
                    var enabl = mList[i].Enabled;
                    var grNum = mList[i].GroupNum;
                    mList[i] = mi.Clone() as MessageItem;
                    mList[i].Enabled = enabl;
                    mList[i].GroupNum = grNum;
                }
        }

        private void EditBtn_Click(object sender, EventArgs e)
        {
            // Only the first selected row is edited, even when several are selected.
            if (MapListVw.SelectedItems.Count > 0)
            {
                var type = (MapListVw.SelectedItems[0].Tag as MessageItem).Type;

                switch (type)
                {
                    case MessageItem.MessageType.Controller:
                        var cDlg = new Controller(new Type(this));
                        // Controller, bank, continuous controller, SysEx, generic MIDI and
                        // transform dialogs are also stored on the MIDI processor while open; the
                        // wait, cancel, stop, send-group and variable dialogs are not.
                        _plugin._midiProcessor.controllerDialog = cDlg;
                        cDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        // The dialog edits the selected MessageItem through mItem; only a Yes
                        // result spreads the change to linked messages and redraws the list.
                        if (cDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (cDlg.mItem.Linked != null) UpdateItems(cDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.BankProgramChange:
                        var bDlg = new BankProgramChange(new Type(this));
                        _plugin._midiProcessor.bankDialog = bDlg;
                        bDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (bDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (bDlg.mItem.Linked != null) UpdateItems(bDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.Wait:
                        var wDlg = new Wait(new Type(this));
                        wDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (wDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (wDlg.mItem.Linked != null) UpdateItems(wDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.ChangingController:
                        var ccDlg = new ContController(new Type(this));
                        _plugin._midiProcessor.contControllerDialog = ccDlg;
                        ccDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (ccDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (ccDlg.mItem.Linked != null) UpdateItems(ccDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.SysEx:
                        var seDlg = new SysEx(new Type(this));
                        _plugin._midiProcessor.sysexDialog = seDlg;
                        seDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (seDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (seDlg.mItem.Linked != null) UpdateItems(seDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.GenericMIDI:
                        var amDlg = new AnyMIDIMessage(new Type(this));
                        _plugin._midiProcessor.anymmDialog = amDlg;
                        amDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (amDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (amDlg.mItem.Linked != null) UpdateItems(amDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.FilterTransform:
                        var trDlg = new Transform(new Type(this));
                        _plugin._midiProcessor.transformDialog = trDlg;
                        trDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (trDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (trDlg.mItem.Linked != null) UpdateItems(trDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.CancelFilterTransform:
                        var cnDlg = new CancelTransform(new Type(this));
                        cnDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (cnDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (cnDlg.mItem.Linked != null) UpdateItems(cnDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.StopChangingController:
                        var ctDlg = new StopContController(new Type(this));
                        ctDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (ctDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (ctDlg.mItem.Linked != null) UpdateItems(ctDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.SendGroup:
                        var gDlg = new SendGroup(new Type(this));
                        gDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (gDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (gDlg.mItem.Linked != null) UpdateItems(gDlg.mItem);
                            FillList(true);
                        }
                        break;
                    case MessageItem.MessageType.VarEvent:
                        var vDlg = new Variable(new Type(this));
                        vDlg.mItem = MapListVw.SelectedItems[0].Tag as MessageItem;
                        if (vDlg.ShowDialog(this) == DialogResult.Yes)
                        {
                            if (vDlg.mItem.Linked != null) UpdateItems(vDlg.mItem);
                            FillList(true);
                        }
                        break;
                        
                }
            }
            // Learn mode is set back to Nothing whatever happens above, including when nothing was
            // selected or the dialog was closed without Yes.
            _plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        private bool Equals(MessageItem mi1, MessageItem mi2)
        {
            // Compares the two items with the == operator.
            return mi1 == mi2;
        }

        private void DeleteBtn_Click(object sender, EventArgs e)
        {
            if (MapListVw.SelectedItems.Count > 0)
            {
                // Each selected row is deleted in turn after one confirmation, and the list is
                // redrawn once at the end.
                if (MessageBox.Show(this, "Are you sure you want to delete selected items?", "Delete a message", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    foreach (ListViewItem i in MapListVw.SelectedItems)
                    {
                        var item = (i.Tag as MessageItem);

                        if (_plugin._midiProcessor.Transformations.Contains(item))
                            _plugin._midiProcessor.Transformations.Remove(item);
                        
                        // Sequencer events are found through SpecialEvents, so they must be
                        // removed before the SpecialEvents entries for this item below. For every
                        // MessageEvents entry that is the Event of an entry based on this item,
                        // the entry is removed and mec is lowered by one; k is stepped back so the
                        // element that shifts into slot k is checked, and break ends the inner
                        // search after one match.
                        lock (_plugin._midiProcessor.MessageEvents) // remove message from the sequencer
                        {
                            for (int k = 0; k < _plugin._midiProcessor.MessageEvents.Count; k++)
                                for (int j = 0; j < _plugin._midiProcessor.SpecialEvents.Count; j++)
                                    if (_plugin._midiProcessor.SpecialEvents[j].Base == item
                                        && _plugin._midiProcessor.SpecialEvents[j].Event == _plugin._midiProcessor.MessageEvents[k])
                                    {
                                        _plugin._audioProcessor.mec--;
                                        _plugin._midiProcessor.MessageEvents.RemoveAt(k);
                                        k--;
                                        break;
                                    }
                        }
                       
                        lock (_plugin._midiProcessor.SpecialEvents)
                        {
                            // Each SpecialEvents entry based on the item is removed and ctr is
                            // lowered by one per entry; j is stepped back after each removal so no
                            // entry is skipped.
                            for (int j = 0; j < _plugin._midiProcessor.SpecialEvents.Count; j++) // remove messages for sequencer
                            {
                                if (_plugin._midiProcessor.SpecialEvents[j].Base == item)
                                {
                                    _plugin._audioProcessor.ctr--;
                                    _plugin._midiProcessor.SpecialEvents.RemoveAt(j);
                                    j--;
                                }
                            }
                        }

                        if (item.Type == MessageItem.MessageType.ChangingController) // remove the controller sequence stopper if the deleted item is a controller sequence
                            for (int j = 0; j < mList.Count; j++)
                            {
                                var m = mList[j];
                                if (m.Type == MessageItem.MessageType.StopChangingController) // controller sequence stopper
                                {
                                    // A stopper that targets only this sequence is deleted
                                    // together with its sequencer events; a stopper that also
                                    // targets other sequences just drops this one from
                                    // MessagesToStop.
                                    if (m.MessagesToStop.Contains(item) && m.MessagesToStop.Count == 1)
                                    {
                                        mList.Remove(m);
                                        // The stopper sits at index j, so j is stepped back to
                                        // keep the next message from being skipped.
                                        j--;
                                        
                                        // The stopper's MessageEvents and SpecialEvents entries
                                        // are removed in the same order and with the same counter
                                        // updates as for the deleted item above.
                                        lock (_plugin._midiProcessor.MessageEvents) // remove message from the sequencer
                                        {
                                            for (int k = 0; k < _plugin._midiProcessor.MessageEvents.Count; k++)
                                                for (int n = 0; n < _plugin._midiProcessor.SpecialEvents.Count; n++)
                                                    if (_plugin._midiProcessor.SpecialEvents[n].Base == m
                                                        && _plugin._midiProcessor.SpecialEvents[n].Event == _plugin._midiProcessor.MessageEvents[k])
                                                    {
                                                        _plugin._audioProcessor.mec--;
                                                        _plugin._midiProcessor.MessageEvents.RemoveAt(k);
                                                        k--;
                                                        break;
                                                    }
                                        }
                                        lock (_plugin._midiProcessor.SpecialEvents) // remove message from the sequencer
                                        {
                                            for (int k = 0; k < _plugin._midiProcessor.SpecialEvents.Count; k++) // remove messages for sequencer
                                            {
                                                if (_plugin._midiProcessor.SpecialEvents[k].Base == m)
                                                {
                                                    _plugin._audioProcessor.ctr--;
                                                    _plugin._midiProcessor.SpecialEvents.RemoveAt(k);
                                                    k--;
                                                }
                                            }
                                        }

                                    }
                                    else if (m.MessagesToStop.Contains(item))
                                        m.MessagesToStop.Remove(item);
                                }
                            }
                        else if (item.Type == MessageItem.MessageType.FilterTransform) // remove the transformation stopper if the deleted item is a transformation
                            for (int j = 0; j < mList.Count; j++)
                            {
                                var m = mList[j];

                                if (m.Type == MessageItem.MessageType.CancelFilterTransform) // transformation stopper
                                {
                                    // Same rule as for controller sequences: a cancel message
                                    // whose only target is this transformation is deleted with its
                                    // sequencer events, otherwise the transformation is just
                                    // removed from its target list.
                                    if (m.MessagesToStop.Contains(item) && m.MessagesToStop.Count == 1)
                                    {
                                        mList.Remove(m);
                                        j--;

                                        lock (_plugin._midiProcessor.MessageEvents) // remove message from the sequencer
                                        {
                                            for (int k = 0; k < _plugin._midiProcessor.MessageEvents.Count; k++)
                                                for (int n = 0; n < _plugin._midiProcessor.SpecialEvents.Count; n++)
                                                    if (_plugin._midiProcessor.SpecialEvents[n].Base == m
                                                        && _plugin._midiProcessor.SpecialEvents[n].Event == _plugin._midiProcessor.MessageEvents[k])
                                                    {
                                                        _plugin._audioProcessor.mec--;
                                                        _plugin._midiProcessor.MessageEvents.RemoveAt(k);
                                                        k--;
                                                        break;
                                                    }
                                        }
                                        lock (_plugin._midiProcessor.SpecialEvents) // remove message from the sequencer
                                        {
                                            for (int k = 0; k < _plugin._midiProcessor.SpecialEvents.Count; k++) // remove messages for sequencer
                                            {
                                                if (_plugin._midiProcessor.SpecialEvents[k].Base == m)
                                                {
                                                    _plugin._audioProcessor.ctr--;
                                                    _plugin._midiProcessor.SpecialEvents.RemoveAt(k);
                                                    k--;
                                                }
                                            }
                                        }
                                    }
                                    else if (m.MessagesToStop.Contains(item))
                                        m.MessagesToStop.Remove(item);
                                }
                            }
                        // Removes a group entirely when this item is counted as its only member,
                        // judged by the messages still in mList. The group's entry in
                        // groups and in GroupsList are removed at the same index, and the higher
                        // group numbers of every message move down by one; the highest groups go
                        // first so the lower numbers still hold. Send-group messages (type 9) that
                        // are left with no groups are then deleted and taken out of every trigger.
                        var c = 0;
                        // The group numbers are copied because the item is still in mList and its
                        // own GroupNum is lowered by the renumbering below. For example, if the
                        // item is the sole member of groups 1 and 3, group 3 goes first, then
                        // group 1, and the old group 2 becomes 1.
                        var nums = new List<int>(item.GroupNum);
                        nums.Sort((x, y) => y.CompareTo(x));
                        foreach (var num in nums)
                        {
                            c = 0;
                            // The count includes the item itself, so a count of 1 means no other
                            // message is in this group.
                            for (int j = 0; j < mList.Count; j++)
                                if (mList[j].GroupNum.Contains(num))
                                    c++;
                            if (c == 1)
                            {
                                // The group object is read before removal so send-group messages
                                // that refer to it can be found and stripped of it.
                                var grIt = groups[num];
                                foreach (var msS in mList)
                                    if (msS.Type == MessageItem.MessageType.SendGroup && msS.Groups.Contains(grIt))
                                        msS.Groups.Remove(grIt);
                                // A send-group message left with no groups is removed from mList
                                // and from every trigger; k is stepped back after each removal.
                                for (int k = 0; k < mList.Count; k++)
                                    if (mList[k].Type == MessageItem.MessageType.SendGroup && mList[k].Groups.Count == 0)
                                    {
                                        RemoveFromTriggers(mList[k]);
                                        mList.RemoveAt(k);
                                        k--;
                                    }
                                // groups and GroupsList share indexes, so both lose the entry at
                                // the same position before the numbers above it are lowered.
                                groups.RemoveAt(num);
                                GroupsList.Items.RemoveAt(num);
                                foreach (var msG in mList)
                                    for (int g = 0; g < msG.GroupNum.Count; g++)
                                        if (msG.GroupNum[g] > num)
                                            msG.GroupNum[g]--;
                            }
                        }

                        // The item is the head of its link, since it links to itself. The first
                        // remaining member becomes the new head, and every other member is pointed
                        // at it. If exactly one member is left, the link is dissolved: its
                        // LinksList entry is removed and its LinkNum is reset to -1.
                        if (item.Linked == item)
                        {
                            // The item's own link is cleared first so the search below cannot
                            // choose the item as the new head.
                            item.Linked = null;
                            // If no other member points at the item, linkedItem is null and the
                            // count stays 0, so nothing else changes.
                            var linkedItem = mList.Find(mit => mit.Linked == item);
                            c = 0;
                            foreach (var mis in mList)
                                if (mis.Linked == item)
                                {
                                    mis.Linked = linkedItem;
                                    c++;
                                }
                            // A single remaining member cannot form a link, so its LinksList
                            // entry, found through its LinkNum, is removed.
                            if (c == 1)
                            {
                                linkedItem.Linked = null;
                                LinksList.Items.RemoveAt(linkedItem.LinkNum);
                                linkedItem.LinkNum = -1;
                            }
                        }
                        else if (item.Linked != null)
                        {
                            // The item is a plain member; its Linked is cleared before counting so
                            // only the head, which links to itself, and the other members are
                            // counted.
                            var itemN = item.Linked;
                            // mList[0] is only a starting value; when a member is found it is
                            // replaced by the last member pointing at the head.
                            var linkedItem = mList[0];
                            item.Linked = null;
                            c = 0;
                            foreach (var mis in mList)
                                if (mis.Linked == itemN)
                                {
                                    c++;
                                    linkedItem = mis;
                                }
                            // If only the head is left, the link is dissolved in the same way as
                            // above.
                            if (c == 1)
                            {
                                linkedItem.Linked = null;
                                LinksList.Items.RemoveAt(linkedItem.LinkNum);
                                linkedItem.LinkNum = -1;
                            }
                        }
                        // The item is removed from mList only after the group and link passes,
                        // which both count the item while it is still in the list.
                        mList.Remove(item);

                        // Triggers left with no messages are removed as well.
                        RemoveFromTriggers(item);
                    }
                    if (GroupsList.Items.Count == 0) { GroupsList.Items.Add(""); GroupsList.Items.Clear(); }
                    if (LinksList.Items.Count == 0) { LinksList.Items.Add(""); LinksList.Items.Clear(); }
                    // Once every selected row is handled, both list texts are cleared and the
                    // links are reordered before the view is rebuilt, so numbers, markers and
                    // group counts reflect the deletions.
                    LinksList.Text = "";
                    GroupsList.Text = "";
                    OrderLinks();
                    FillList(true);
                }
            }
        }

        /// <summary>
        /// Removes the item from every trigger's mitem list and deletes any trigger left empty; j
        /// is stepped back after a deletion so the next trigger is not skipped.
        /// </summary>
        private void RemoveFromTriggers(MessageItem item)
        {
            for (int j = 0; j < TriggersList.Count; j++)
                if (TriggersList[j].mitem.Contains(item))
                {
                    TriggersList[j].mitem.Remove(item);
                    if (TriggersList[j].mitem.Count == 0)
                    {
                        TriggersList.RemoveAt(j);
                        j--;
                    }
                }
        }
    }
}
