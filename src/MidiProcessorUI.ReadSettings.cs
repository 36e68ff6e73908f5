/*
 * Rebuilds device choices, option checkboxes, control-message numbers, variables, messages,
 * groups, triggers and link names from one binary stream. The first int picks between two layouts
 * that differ only in a per-device manufacturer string and two optional tray flags at the end.
 * Messages are read first, with their cross references kept as raw indices. Groups and triggers
 * are read next, and later passes over mList turn those indices into object references. Variables
 * are merged before messages because message bindings are looked up by name in the merged list,
 * and the UI lists are rebuilt only after all data is in place.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NAudio;
using NAudio.Midi;

namespace MidiProcessor
{
    internal partial class MidiProcessorUI : Panel
    {
        /// <summary>
        /// Restores the whole processor state from a stream written in a fixed field order. Every
        /// read must stay in the same order and width as the writer, because a single extra or
        /// missing read shifts every later field. Any exception during the restore is caught and
        /// shown as a format message, so a partly read file can leave state half replaced.
        /// </summary>
        public void ReadSettings(BinaryReader reader)
        {
            // All reads share one BinaryReader, so the position after each block is where the next
            // block starts. There is no seeking and no per-block length, so the only way out after
            // a bad field is the catch at the end. Reading past the end of the stream throws
            // EndOfStreamException, which lands in that catch too.
            try
            {
                // The first int picks the layout. The value 1000 selects the older layout without
                // device manufacturers, and any other value selects the newer one. Values above
                // 1002 also carry the tray flags at the end.
                int version = reader.ReadInt32();

                // Older layout: device entries hold only an id and a name. Apart from that, the
                // field order matches the newer branch below.
                if (version == 1000)
                {
                    // Count of saved input devices. A count of 0 skips the whole loop, so no row
                    // is unchecked and the list keeps whatever checks it had before the load.
                    int count = reader.ReadInt32();
                    for (int i = 0; i <= count - 1; i++)
                    {
                        // ReadString expects the length-prefixed form that
                        // BinaryWriter.Write(string) produces. A row is checked only if the id and
                        // name both match a present device exactly, including letter case.
                        int DeviceID = reader.ReadInt32();
                        string DeviceName = reader.ReadString();
                        // The first saved entry unchecks every other device row; each entry
                        // then checks its match, so every saved device stays checked.
                        var lb1 = (CheckedListBox)MidiInList.DropDownControl;
                        // The selection is reset before each scan. For the first entry every row
                        // is touched, so the selection ends on the last device row. For later
                        // entries it ends on the last matching row, or stays at -1 if nothing
                        // matched.
                        lb1.SelectedIndex = -1;
                        // The code treats list row j and device index j as the same device. It
                        // relies on the rows being in the same order as NAudio's device
                        // enumeration.
                        for (int j = 0; j <= (MidiIn.NumberOfDevices - 1); j++)
                        {
                            // The scan does not stop at the first match, so two present devices
                            // with the same id and name are both checked by one saved entry.
                            if ((DeviceID == MidiIn.DeviceInfo(j).ProductId) && (DeviceName == MidiIn.DeviceInfo(j).ProductName))
                            {
                                lb1.SetItemChecked(j, true);
                                lb1.SelectedIndex = j;
                            }
                            else if (i == 0)
                            {
                                // If the first saved device is absent, every real row ends
                                // unchecked after the first entry. Later entries can then only add
                                // checks back for their own matches.
                                lb1.SetItemChecked(j, false);
                                lb1.SelectedIndex = j;
                            }
                        }
                    }
                    // The virtual input sits one row past the real devices, at index
                    // NumberOfDevices. For example, with 3 hardware inputs it is row 3.
                    bool VirtInput = reader.ReadBoolean();
                    ((CheckedListBox)_plugin._pluginEditor.MidiInList.DropDownControl).SetItemChecked(MidiIn.NumberOfDevices, VirtInput);
                    ((CheckedListBox)_plugin._pluginEditor.MidiInList.DropDownControl).SelectedIndex = MidiIn.NumberOfDevices;
                    // The output count reuses count. The output block comes right after the
                    // virtual-input flag and follows the same matching rules, this time against
                    // MidiOut devices.
                    count = reader.ReadInt32();
                    for (int i = 0; i <= count - 1; i++)
                    {
                        int DeviceID = reader.ReadInt32();
                        string DeviceName = reader.ReadString();
                        // Output device rows are checked on this panel's MidiOutList. The virtual
                        // output row below is set through the editor reached via _plugin.
                        var lb2 = (CheckedListBox)MidiOutList.DropDownControl;
                        lb2.SelectedIndex = -1;
                        for (int j = 0; j <= (MidiOut.NumberOfDevices - 1); j++)
                        {
                            if ((DeviceID == MidiOut.DeviceInfo(j).ProductId) && (DeviceName == MidiOut.DeviceInfo(j).ProductName))
                            {
                                lb2.SetItemChecked(j, true);
                                lb2.SelectedIndex = j;
                            }
                            else if (i == 0)
                            {
                                lb2.SetItemChecked(j, false);
                                lb2.SelectedIndex = j;
                            }
                        }
                    }
                    // Like the input flag, this boolean is always in the stream, even when the
                    // saved output count was 0.
                    bool VirtOutput = reader.ReadBoolean();
                    ((CheckedListBox)_plugin._pluginEditor.MidiOutList.DropDownControl).SetItemChecked(MidiOut.NumberOfDevices, VirtOutput);
                    ((CheckedListBox)_plugin._pluginEditor.MidiOutList.DropDownControl).SelectedIndex = MidiOut.NumberOfDevices;
                    // Exactly 18 channel flags follow, at rows 0 to 17. The loop must read all 18
                    // even if the list shows fewer, or every later field is misaligned.
                    for (int i = 0; i <= 17; i++)
                        ((CheckedListBox)_plugin._pluginEditor.MidiOutChannelsList.DropDownControl).SetItemChecked(i, reader.ReadBoolean());
                    // Called after all 18 flags are set, so the list is refreshed from the final
                    // checked state.
                    _plugin._pluginEditor.UpdateMidiOutChannelList();
                    // Five option checkboxes in a fixed order. Setting Checked raises
                    // CheckedChanged only when the value actually changes, so any attached
                    // handlers run during the load, in this order, before the rest of the state is
                    // restored.
                    _plugin._pluginEditor.AudioThru.Checked = reader.ReadBoolean();
                    _plugin._pluginEditor.ClearQueues.Checked = reader.ReadBoolean();
                    _plugin._pluginEditor.MidiSync.Checked = reader.ReadBoolean();
                    _plugin._pluginEditor.SceneCycle.Checked = reader.ReadBoolean();
                    _plugin._pluginEditor.SendMessages.Checked = reader.ReadBoolean();
                    // Nine ints for this panel's scene controls, grouped as controllers, then
                    // channels, then statuses, each as previous, next and number. All nine are
                    // plain ints, so a swap in the writer would not fail. It would only put values
                    // into the wrong fields.
                    PrevSceneController = reader.ReadInt32();
                    NextSceneController = reader.ReadInt32();
                    SceneNoController = reader.ReadInt32();
                    PrevSceneChannel = reader.ReadInt32();
                    NextSceneChannel = reader.ReadInt32();
                    SceneNoChannel = reader.ReadInt32();
                    PrevSceneStatus = reader.ReadInt32();
                    NextSceneStatus = reader.ReadInt32();
                    SceneNoStatus = reader.ReadInt32();
                    // Eighteen ints for the editor's control messages follow. Controllers and
                    // channels for previous, next and message number come first. Then come
                    // controllers and channels for clear, send all and send enabled. The statuses
                    // for all six actions come last. Keep each assignment in its place.
                    _plugin._pluginEditor.PrevController = reader.ReadInt32();
                    _plugin._pluginEditor.NextController = reader.ReadInt32();
                    _plugin._pluginEditor.MessageNoController = reader.ReadInt32();
                    _plugin._pluginEditor.PrevChannel = reader.ReadInt32();
                    _plugin._pluginEditor.NextChannel = reader.ReadInt32();
                    _plugin._pluginEditor.MessageNoChannel = reader.ReadInt32();
                    _plugin._pluginEditor.ClearEventsController = reader.ReadInt32();
                    _plugin._pluginEditor.SendAllController = reader.ReadInt32();
                    _plugin._pluginEditor.SendEnabledController = reader.ReadInt32();
                    _plugin._pluginEditor.ClearEventsChannel = reader.ReadInt32();
                    _plugin._pluginEditor.SendAllChannel = reader.ReadInt32();
                    _plugin._pluginEditor.SendEnabledChannel = reader.ReadInt32();
                    _plugin._pluginEditor.PrevStatus = reader.ReadInt32();
                    _plugin._pluginEditor.NextStatus = reader.ReadInt32();
                    _plugin._pluginEditor.MessageNoStatus = reader.ReadInt32();
                    _plugin._pluginEditor.ClearEventsStatus = reader.ReadInt32();
                    _plugin._pluginEditor.SendAllStatus = reader.ReadInt32();
                    _plugin._pluginEditor.SendEnabledStatus = reader.ReadInt32();
                    // Four flags and then the tempo int. ManualTempo is read whatever
                    // SetTempoManually holds, so the stream must contain it in both cases.
                    _plugin._pluginEditor.SendEnabledOnly = reader.ReadBoolean();
                    _plugin._pluginEditor.Filter = reader.ReadBoolean();
                    _plugin._pluginEditor.ManualSendOnTheEnd = reader.ReadBoolean();
                    _plugin._pluginEditor.SetTempoManually = reader.ReadBoolean();
                    _plugin._pluginEditor.ManualTempo = reader.ReadInt32();
                    _plugin._pluginEditor.Channeliser.Checked = reader.ReadBoolean();
                    // The variable block is read before messages so that VarEvent names and
                    // per-message bindings are looked up in the merged list. Variables already
                    // present but absent from the file are kept, not removed.
                    int varCount = reader.ReadInt32();
                    for (int i = 0; i <= (varCount - 1); i++)
                    {
                        // All seven fields are read for every entry, whether or not the name
                        // already exists. The Up flag and the saved Value take effect only when
                        // the name is new.
                        Var member = new Var();
                        member.Description = reader.ReadString();
                        member.LBound = reader.ReadInt32();
                        member.Name = reader.ReadString();
                        member.Type = reader.ReadInt32();
                        member.UBound = reader.ReadInt32();
                        member.Up = reader.ReadBoolean();
                        member.Value = reader.ReadInt32();
                        // Variables are merged by name rather than replaced. An existing variable
                        // takes the saved bounds, type and description but keeps its current
                        // value, clamped into the new range. For example, a current value of 150
                        // with bounds 0 to 127 becomes 127. A new name is added with its saved
                        // value.
                        int indexOfExisted = _plugin._pluginEditor.variables().FindIndex(vv => vv.Name == member.Name);
                        // Name matching is exact and case-sensitive. A name repeated within the
                        // file is appended the first time, and later copies then merge into that
                        // entry and overwrite the bounds it had.
                        if (indexOfExisted >= 0)
                        {
                            // Writing through the list indexer compiles only because Var is a
                            // class, so these assignments change the stored object in place. They
                            // rely on every variables() call handing back the same list.
                            _plugin._pluginEditor.variables()[indexOfExisted].LBound = member.LBound;
                            _plugin._pluginEditor.variables()[indexOfExisted].UBound = member.UBound;
                            _plugin._pluginEditor.variables()[indexOfExisted].Type = member.Type;
                            _plugin._pluginEditor.variables()[indexOfExisted].Description = member.Description;
                            // Clamping uses the saved bounds, not the old ones. If LBound is
                            // greater than UBound, the result is UBound.
                            _plugin._pluginEditor.variables()[indexOfExisted].Value = Math.Min(member.UBound, Math.Max(member.LBound, _plugin._pluginEditor.variables()[indexOfExisted].Value));
                        }
                        else
                        {
                            // A new variable keeps its saved Value unclamped. For example, a saved
                            // Value of 200 with bounds 0 to 127 is stored as 200.
                            _plugin._pluginEditor.variables().Add(member);
                        }
                    }
                    // messageCount is kept for the second pass below. That pass must read exactly
                    // one pair of flags for each message this loop adds.
                    int messageCount = reader.ReadInt32();
                    // Messages are replaced outright, unlike variables. Indices into mList written
                    // later in the file refer to this freshly built order.
                    _plugin.mList.Clear();
                    for (int i = 0; i <= messageCount - 1; i++)
                    {
                        // Each message starts from a fresh MessageItem, so any field this loop
                        // does not read keeps the value the constructor gave it.
                        var item = new MessageItem();
                        item.BankChangeState = reader.ReadBoolean();
                        // Channel, Param1, Param2, Program and Type are one byte each. WaitTime,
                        // the counters and WaitAfter are four-byte ints, and Memory is an
                        // eight-byte double. Each width must match the writer, or every later
                        // field is misread.
                        item.Channel = reader.ReadByte();
                        item.Description = reader.ReadString();
                        item.Enabled = reader.ReadBoolean();
                        item.Name = reader.ReadString();
                        item.Param1 = reader.ReadByte();
                        item.Param2 = reader.ReadByte();
                        item.Program = reader.ReadByte();
                        item.ProgramChangeState = reader.ReadBoolean();
                        // Type is read before the per-type block below and decides which extra
                        // fields follow. A wrong byte here therefore shifts everything after it.
                        item.Type = reader.ReadByte();
                        item.WaitTime = reader.ReadInt32();
                        item.Memory = reader.ReadDouble();
                        item.TwoWay = reader.ReadBoolean();
                        item.Counter = reader.ReadInt32();
                        item.Cyclic = reader.ReadBoolean();
                        item.WithWaitAfter = reader.ReadBoolean();
                        item.WaitAfter = reader.ReadInt32();
                        item.WaitAfterCounter = reader.ReadInt32();
                        item.WithWaitAfterWholeCycle = reader.ReadBoolean();
                        // OldMem starts at -1 after load instead of being read from the file.
                        item.OldMem = -1d;
                        // The first Trans1 channel is always present in the stream, whatever the
                        // type. For type 6 this value is read and then discarded, because the list
                        // is cleared and rebuilt right after.
                        item.Trans1.Channel[0] = reader.ReadInt32();

                        // Type 6 carries full channel and status lists for Trans1 plus a
                        // single-value Trans2. Duplicates are dropped while reading, though they
                        // still consume stream bytes.
                        if (item.Type == MessageItem.MessageType.FilterTransform)
                        {
                            int c = reader.ReadInt32();
                            item.Trans1.Channel.Clear();
                            for (int ch = 0; ch <= c - 1; ch++)
                            {
                                int cc = reader.ReadInt32();

                                if (!item.Trans1.Channel.Contains(cc))
                                    item.Trans1.Channel.Add(cc);
                            }
                            // Trans1.Status is cleared and refilled from a counted list.
                            // Trans2.Status is only written at slot 0 below, so Trans1 can hold
                            // many statuses while Trans2 holds one.
                            c = reader.ReadInt32();
                            item.Trans1.Status.Clear();
                            for (int s = 0; s <= c - 1; s++)
                            {
                                int ss = reader.ReadInt32();

                                if (!item.Trans1.Status.Contains(ss))
                                    item.Trans1.Status.Add(ss);
                            }
                            // Each controller and value setting pairs an int kind with two byte
                            // values. Ints and bytes have different widths and must not be
                            // swapped.
                            item.Trans1.ControllerType = reader.ReadInt32();
                            item.Trans1.ControllerV1 = reader.ReadByte();
                            item.Trans1.ControllerV2 = reader.ReadByte();
                            item.Trans1.ValueType = reader.ReadInt32();
                            item.Trans1.ValueV1 = reader.ReadByte();
                            item.Trans1.ValueV2 = reader.ReadByte();
                            // Trans2 has no count fields, only one channel int and one status int.
                            // Both are written into slot 0 of lists that the new item must already
                            // hold. An empty list would throw here and end the load.
                            item.Trans2.Channel[0] = reader.ReadInt32();
                            item.Trans2.Status[0] = reader.ReadInt32();
                            item.Trans2.ControllerType = reader.ReadInt32();
                            item.Trans2.ControllerV1 = reader.ReadByte();
                            item.Trans2.ControllerV2 = reader.ReadByte();
                            item.Trans2.ValueType = reader.ReadInt32();
                            item.Trans2.ValueV1 = reader.ReadByte();
                            item.Trans2.ValueV2 = reader.ReadByte();
                            // Trans1.Filter is the last field of the type 6 block and is read
                            // after Trans2.
                            item.Trans1.Filter = reader.ReadBoolean();
                            
                        }
                        else if (item.Type == MessageItem.MessageType.VarEvent)
                        {
                            // VarEvent stores variable names rather than indices, and each name
                            // becomes a position in the merged variable list. A missing name
                            // becomes -1, and the duplicate check collapses several missing names
                            // into one -1 entry. The slot-0 value read earlier is cleared away
                            // here as well.
                            string variableName;
                            item.Trans1.Channel.Clear();
                            int c = reader.ReadInt32();
                            for (int ch = 0; ch <= c - 1; ch++)
                            {
                                variableName = reader.ReadString();
                                // The lambda captures variableName, but FindIndex runs at once, so
                                // each lookup sees the name read in the same iteration.
                                int cc = _plugin._pluginEditor.variables().FindIndex(v => v.Name == variableName);

                                if (!item.Trans1.Channel.Contains(cc))
                                    item.Trans1.Channel.Add(cc);
                            }
                        }
                        // Raw group numbers are kept as read. The group objects themselves are
                        // linked later, once groups exist.
                        int cntr = reader.ReadInt32();
                        for (int i1 = 0; i1 <= cntr - 1; i1++)
                            item.GroupNum.Add(reader.ReadInt32());
                        // Key and Key2 are message indices, resolved into references only after
                        // every message has been read.
                        item.Key = reader.ReadInt32();
                        item.Key2 = reader.ReadInt32();
                        // SysExWithBP is a stored flag only. The next boolean is a separate field
                        // and decides whether sysex bytes follow.
                        item.SysExWithBP = reader.ReadBoolean();
                        // A false flag means sysex bytes follow, prefixed by an int length. With a
                        // length of 0 the item gets an empty array. When the flag is true, nothing
                        // is read and SysExData stays as the constructor left it.
                        if (!reader.ReadBoolean())
                        {
                            // A negative length makes the array allocation throw, which ends the
                            // load with the format message. A length larger than what is left in
                            // the stream fails on ReadByte at the end of the stream.
                            int length = reader.ReadInt32();
                            byte[] sysExData = new byte[length];
                            for (int i1 = 0; i1 <= length - 1; i1++)
                            {
                                sysExData[i1] = reader.ReadByte();
                            }
                            item.SysExData = sysExData;
                        }
                        // Each variable binding is stored as an index plus one, so 0 means
                        // unbound. A name that is not found also gives 0, because FindIndex
                        // returns -1 and -1 + 1 = 0. Dictionary.Add throws on a repeated key,
                        // which ends the load with the format message.
                        int varsCount = reader.ReadInt32();
                        for (int i1 = 0; i1 <= (varsCount - 1); i1++)
                        {
                            string key = reader.ReadString();
                            bool isBound = reader.ReadBoolean();
                            // An unbound entry has only its key and flag in the stream. The name
                            // string is present only when the flag is true.
                            string variableName = "";
                            if (isBound)
                                variableName = reader.ReadString();

                            // For example, a name found at position 2 of the variable list is
                            // stored as 3.
                            item.Variables.Add(key, isBound ? _plugin._pluginEditor.variables().FindIndex(v => v.Name == variableName) + 1 : 0);
                        }
                        // An item is added only after all its fields are read, so mList positions
                        // follow file order. Those positions are what Key, Key2, stop lists and
                        // triggers refer to later.
                        _plugin.mList.Add(item);
                    }
                    // Groups are rebuilt from scratch. Both the data list and the list box are
                    // cleared, and they stay in step because exactly one name is added to the box
                    // for each group.
                    int groupsCount = reader.ReadInt32();
                    _plugin._pluginEditor.Groups.Clear();
                    _plugin._pluginEditor.GroupsList.Items.Clear();
                    for (int i = 0; i <= (groupsCount - 1); i++)
                    {
                        // Here the trigger count comes before the group name and description,
                        // unlike the top-level trigger list, which has no count per entry.
                        int triggersCount = reader.ReadInt32();
                        // A group holds only its name, description and triggers. Its message
                        // memberships are stored on the messages and restored in the pass below.
                        var g = new GroupItem();
                        g.Name = reader.ReadString();
                        g.Description = reader.ReadString();
                        for (int j = 0; j <= (triggersCount - 1); j++)
                        {
                            var trigger = new TriggerItem();
                            // Field order for group triggers is name, description, channel list,
                            // controller kind and values, status list, value kind and values, then
                            // the filter flag. Unlike the transform lists of messages, these
                            // channel and status lists keep duplicates.
                            trigger.Name = reader.ReadString();
                            trigger.Description = reader.ReadString();
                            int cntr = reader.ReadInt32();
                            for (int i1 = 0; i1 <= cntr - 1; i1++)
                                trigger.Channel.Add(reader.ReadInt32());
                            trigger.ControllerType = reader.ReadInt32();
                            trigger.ControllerV1 = reader.ReadByte();
                            trigger.ControllerV2 = reader.ReadByte();
                            cntr = reader.ReadInt32();
                            for (int i1 = 0; i1 <= cntr - 1; i1++)
                                trigger.Status.Add(reader.ReadInt32());
                            trigger.ValueType = reader.ReadInt32();
                            trigger.ValueV1 = reader.ReadByte();
                            trigger.ValueV2 = reader.ReadByte();
                            trigger.Filter = reader.ReadBoolean();
                            g.TriggersList.Add(trigger);
                        }

                        _plugin._pluginEditor.Groups.Add(g);
                        // Groups[i] is the group just added, since Groups was cleared before the
                        // loop and i counts from 0.
                        _plugin._pluginEditor.GroupsList.Items.Add(_plugin._pluginEditor.Groups[i].Name);
                    }

                    // Second pass over the messages, in the same order as they were read. Stop
                    // targets and group memberships point to other messages and groups by index,
                    // so both lists must be complete first. An index out of range throws and
                    // triggers the format message.
                    for (int i = 0; i <= (messageCount - 1); i++)
                    {
                        // Each message has two flags, each optionally followed by a count and
                        // indices. Both flags are always read, even when false.
                        if (reader.ReadBoolean())
                        {
                            // Each stop entry names a message by its mList index. A repeated index
                            // adds the same message twice, and an index equal to i makes the
                            // message stop itself.
                            int stopCount = reader.ReadInt32();
                            for (int i1 = 0; i1 <= (stopCount - 1); i1++)
                            {
                                int ind = reader.ReadInt32();
                                _plugin.mList[i].MessagesToStop.Add(_plugin.mList[ind]);
                            }
                        }
                        if (reader.ReadBoolean())
                        {
                            int grCount = reader.ReadInt32();
                            for (int i1 = 0; i1 <= (grCount - 1); i1++)
                            {
                                int ind = reader.ReadInt32();
                                // Group indices refer to the order in which groups were read
                                // above, which is also the GroupsList row order. GroupNum, read
                                // earlier, is left unchanged, and this pass fills Groups
                                // separately.
                                _plugin.mList[i].Groups.Add(_plugin._pluginEditor.Groups[ind]);
                            }
                        }
                    }
                    // Top-level triggers are like group triggers but also list message indices.
                    // The message list is therefore built before this step.
                    int triggersCount2 = reader.ReadInt32();
                    // TriggersList is cleared even when the file holds no triggers, so a load
                    // always removes the triggers that existed before it.
                    _plugin._pluginEditor.TriggersList.Clear();
                    for (int j = 0; j <= (triggersCount2 - 1); j++)
                    {
                        var trigger = new TriggerItem();
                        trigger.Name = reader.ReadString();
                        trigger.Description = reader.ReadString();
                        int cntr = reader.ReadInt32();
                        for (int i1 = 0; i1 <= cntr - 1; i1++)
                            trigger.Channel.Add(reader.ReadInt32());
                        trigger.ControllerType = reader.ReadInt32();
                        trigger.ControllerV1 = reader.ReadByte();
                        trigger.ControllerV2 = reader.ReadByte();
                        cntr = reader.ReadInt32();
                        for (int i1 = 0; i1 <= cntr - 1; i1++)
                            trigger.Status.Add(reader.ReadInt32());
                        trigger.ValueType = reader.ReadInt32();
                        trigger.ValueV1 = reader.ReadByte();
                        trigger.ValueV2 = reader.ReadByte();
                        trigger.Filter = reader.ReadBoolean();
                        // The trailing count lists the messages this trigger acts on. They are
                        // stored as mList indices, turned into references here, and kept with any
                        // duplicates.
                        cntr = reader.ReadInt32();
                        for (int i1 = 0; i1 <= cntr - 1; i1++)
                        {
                            int ind = reader.ReadInt32();
                            trigger.mitem.Add(_plugin.mList[ind]);
                        }
                        _plugin._pluginEditor.TriggersList.Add(trigger);
                    }
                    // Key decides Linked: 0 or more is the message at that index, -1 is none, and
                    // anything below -1 links the message to itself. Key2 of 0 or more gives Base,
                    // and any negative value clears it. LinkNum is interleaved in the stream, one
                    // per message in list order.
                    foreach (MessageItem x in _plugin.mList)
                    {
                        // For example, Key 4 links to the fifth message, Key -1 leaves Linked
                        // empty, and Key -2 makes the message its own link. A Key or Key2 equal to
                        // the message count or above throws and ends the load.
                        if (x.Key > -1)
                            x.Linked = _plugin.mList[x.Key];
                        else if (x.Key == -1)
                            x.Linked = null;
                        else
                            x.Linked = x;
                        if (x.Key2 > -1)
                            x.Base = _plugin.mList[x.Key2];
                        else
                            x.Base = null;
                        // Because LinkNum is read inside this loop, the loop must visit mList in
                        // the same order and number as the first pass. Skipping a message here
                        // would shift every later LinkNum.
                        x.LinkNum = reader.ReadInt32();
                    }
                    // The link counter is restored as saved, not recomputed from the messages.
                    _plugin._pluginEditor.linkedCounter = reader.ReadInt32();
                    // groupsCount is reused here for the number of link names, not groups.
                    groupsCount = reader.ReadInt32();
                    // Link names are plain strings added to LinksList in file order. Nothing here
                    // ties them to particular messages.
                    _plugin._pluginEditor.LinksList.Items.Clear();
                    for (int i = 0; i <= (groupsCount - 1); i++)
                    {
                        _plugin._pluginEditor.LinksList.Items.Add(reader.ReadString());
                    }
                    // The UI is rebuilt only after all data is in place, so the list reflects the
                    // loaded messages.
                    _plugin._pluginEditor.ClearCombosTexts();
                    // These calls run after every field of this layout has been read. If one of
                    // them throws, the catch still reports a format error even though the stream
                    // was fully consumed.
                    _plugin._pluginEditor.FillList(true);
                    // The selection is cleared after the rebuild, so no message is selected when
                    // loading finishes.
                    _plugin._pluginEditor.MapListVw.SelectedIndices.Clear();
                    // These run with the loaded checkbox states, so clearing queues and sending
                    // take effect right away on load.
                    if (_plugin._pluginEditor.ClearQueues.Checked)
                        ClearQueuesMethod();
                    // When both boxes are checked, this runs after ClearQueuesMethod, so the
                    // queues are cleared before SendEnabled is called.
                    if (_plugin._pluginEditor.SendMessages.Checked)
                        _plugin._pluginEditor.SendEnabled(false);
                }
                else
                {
                    // Any header other than 1000 lands here, including 1001, 1002 and any unknown
                    // number. The body follows the older branch field for field. The differences
                    // are a manufacturer string in each device entry and the tray flags that may
                    // follow at the end.
                    int midiInCount = reader.ReadInt32();
                    for (int i = 0; i <= midiInCount - 1; i++)
                    {
                        int DeviceID = reader.ReadInt32();
                        string DeviceName = reader.ReadString();
                        // The manufacturer is a third field in each device entry, between the name
                        // and the next entry. A file without it cannot be read by this branch.
                        string strDeviceManufacturer = reader.ReadString();
                        var lb1 = (CheckedListBox)MidiInList.DropDownControl;
                        lb1.SelectedIndex = -1;
                        for (int j = 0; j <= (MidiIn.NumberOfDevices - 1); j++)
                        {
                            // The manufacturer is compared by its enum name. An id with no name
                            // maps to "", so the saved text must be "" to match that device.
                            string DeviceManufacturer = Enum.GetName(typeof(Manufacturers), MidiIn.DeviceInfo(j).Manufacturer);
                            DeviceManufacturer = DeviceManufacturer == null ? "" : DeviceManufacturer;
                            // All three parts must agree. A device that now reports a different
                            // manufacturer name from when it was saved stays unchecked, even with
                            // the same id and name.
                            if ((DeviceID == MidiIn.DeviceInfo(j).ProductId) && (DeviceName == MidiIn.DeviceInfo(j).ProductName) && (strDeviceManufacturer == DeviceManufacturer))
                            {
                                lb1.SetItemChecked(j, true);
                                lb1.SelectedIndex = j;
                            }
                            else if (i == 0)
                            {
                                lb1.SetItemChecked(j, false);
                                lb1.SelectedIndex = j;
                            }
                        }
                    }
                    bool VirtInput = reader.ReadBoolean();
                    ((CheckedListBox)_plugin._pluginEditor.MidiInList.DropDownControl).SetItemChecked(MidiIn.NumberOfDevices, VirtInput);
                    ((CheckedListBox)_plugin._pluginEditor.MidiInList.DropDownControl).SelectedIndex = MidiIn.NumberOfDevices;
                    // midiInCount is reused for the output count. Output rows use the same
                    // three-part match against MidiOut devices.
                    midiInCount = reader.ReadInt32();
                    for (int i = 0; i <= midiInCount - 1; i++)
                    {
                        int DeviceID = reader.ReadInt32();
                        string DeviceName = reader.ReadString();
                        string strDeviceManufacturer = reader.ReadString();
                        var lb2 = (CheckedListBox)MidiOutList.DropDownControl;
                        lb2.SelectedIndex = -1;
                        for (int j = 0; j <= (MidiOut.NumberOfDevices - 1); j++)
                        {
                            string DeviceManufacturer = Enum.GetName(typeof(Manufacturers), MidiOut.DeviceInfo(j).Manufacturer);
                            DeviceManufacturer = DeviceManufacturer == null ? "" : DeviceManufacturer;
                            if ((DeviceID == MidiOut.DeviceInfo(j).ProductId) && (DeviceName == MidiOut.DeviceInfo(j).ProductName) && (strDeviceManufacturer == DeviceManufacturer))
                            {
                                lb2.SetItemChecked(j, true);
                                lb2.SelectedIndex = j;
                            }
                            else if (i == 0)
                            {
                                lb2.SetItemChecked(j, false);
                                lb2.SelectedIndex = j;
                            }
                        }
                    }
                    bool VirtOutput = reader.ReadBoolean();
                    ((CheckedListBox)_plugin._pluginEditor.MidiOutList.DropDownControl).SetItemChecked(MidiOut.NumberOfDevices, VirtOutput);
                    ((CheckedListBox)_plugin._pluginEditor.MidiOutList.DropDownControl).SelectedIndex = MidiOut.NumberOfDevices;
                    // The same 18 channel flags as in the older layout, at the same place right
                    // after the virtual-output flag.
                    for (int i = 0; i <= 17; i++)
                        ((CheckedListBox)_plugin._pluginEditor.MidiOutChannelsList.DropDownControl).SetItemChecked(i, reader.ReadBoolean());
                    _plugin._pluginEditor.UpdateMidiOutChannelList();
                    _plugin._pluginEditor.AudioThru.Checked = reader.ReadBoolean();
                    _plugin._pluginEditor.ClearQueues.Checked = reader.ReadBoolean();
                    _plugin._pluginEditor.MidiSync.Checked = reader.ReadBoolean();
                    _plugin._pluginEditor.SceneCycle.Checked = reader.ReadBoolean();
                    _plugin._pluginEditor.SendMessages.Checked = reader.ReadBoolean();
                    PrevSceneController = reader.ReadInt32();
                    NextSceneController = reader.ReadInt32();
                    SceneNoController = reader.ReadInt32();
                    PrevSceneChannel = reader.ReadInt32();
                    NextSceneChannel = reader.ReadInt32();
                    SceneNoChannel = reader.ReadInt32();
                    PrevSceneStatus = reader.ReadInt32();
                    NextSceneStatus = reader.ReadInt32();
                    SceneNoStatus = reader.ReadInt32();
                    _plugin._pluginEditor.PrevController = reader.ReadInt32();
                    _plugin._pluginEditor.NextController = reader.ReadInt32();
                    _plugin._pluginEditor.MessageNoController = reader.ReadInt32();
                    _plugin._pluginEditor.PrevChannel = reader.ReadInt32();
                    _plugin._pluginEditor.NextChannel = reader.ReadInt32();
                    _plugin._pluginEditor.MessageNoChannel = reader.ReadInt32();
                    _plugin._pluginEditor.ClearEventsController = reader.ReadInt32();
                    _plugin._pluginEditor.SendAllController = reader.ReadInt32();
                    _plugin._pluginEditor.SendEnabledController = reader.ReadInt32();
                    _plugin._pluginEditor.ClearEventsChannel = reader.ReadInt32();
                    _plugin._pluginEditor.SendAllChannel = reader.ReadInt32();
                    _plugin._pluginEditor.SendEnabledChannel = reader.ReadInt32();
                    _plugin._pluginEditor.PrevStatus = reader.ReadInt32();
                    _plugin._pluginEditor.NextStatus = reader.ReadInt32();
                    _plugin._pluginEditor.MessageNoStatus = reader.ReadInt32();
                    _plugin._pluginEditor.ClearEventsStatus = reader.ReadInt32();
                    _plugin._pluginEditor.SendAllStatus = reader.ReadInt32();
                    _plugin._pluginEditor.SendEnabledStatus = reader.ReadInt32();
                    _plugin._pluginEditor.SendEnabledOnly = reader.ReadBoolean();
                    _plugin._pluginEditor.Filter = reader.ReadBoolean();
                    _plugin._pluginEditor.ManualSendOnTheEnd = reader.ReadBoolean();
                    _plugin._pluginEditor.SetTempoManually = reader.ReadBoolean();
                    _plugin._pluginEditor.ManualTempo = reader.ReadInt32();
                    _plugin._pluginEditor.Channeliser.Checked = reader.ReadBoolean();
                    // The variable merge is the same as in the older layout. Bounds, type and
                    // description are replaced, Value is clamped into the saved bounds, and
                    // unknown names are appended with their saved value.
                    int varCount = reader.ReadInt32();
                    for (int i = 0; i <= (varCount - 1); i++)
                    {
                        Var member = new Var();
                        member.Description = reader.ReadString();
                        member.LBound = reader.ReadInt32();
                        member.Name = reader.ReadString();
                        member.Type = reader.ReadInt32();
                        member.UBound = reader.ReadInt32();
                        member.Up = reader.ReadBoolean();
                        member.Value = reader.ReadInt32();
                        int indexOfExisted = _plugin._pluginEditor.variables().FindIndex(vv => vv.Name == member.Name);
                        if (indexOfExisted >= 0)
                        {
                            _plugin._pluginEditor.variables()[indexOfExisted].LBound = member.LBound;
                            _plugin._pluginEditor.variables()[indexOfExisted].UBound = member.UBound;
                            _plugin._pluginEditor.variables()[indexOfExisted].Type = member.Type;
                            _plugin._pluginEditor.variables()[indexOfExisted].Description = member.Description;
                            _plugin._pluginEditor.variables()[indexOfExisted].Value = Math.Min(member.UBound, Math.Max(member.LBound, _plugin._pluginEditor.variables()[indexOfExisted].Value));
                        }
                        else
                        {
                            _plugin._pluginEditor.variables().Add(member);
                        }
                    }
                    // From here on, the message, group, trigger and link blocks have the same
                    // layout as in the older branch. A change to the read order in one branch must
                    // be copied to the other to keep both readable.
                    int messageCount = reader.ReadInt32();
                    _plugin.mList.Clear();
                    for (int i = 0; i <= messageCount - 1; i++)
                    {
                        var item = new MessageItem();
                        item.BankChangeState = reader.ReadBoolean();
                        item.Channel = reader.ReadByte();
                        item.Description = reader.ReadString();
                        item.Enabled = reader.ReadBoolean();
                        item.Name = reader.ReadString();
                        item.Param1 = reader.ReadByte();
                        item.Param2 = reader.ReadByte();
                        item.Program = reader.ReadByte();
                        item.ProgramChangeState = reader.ReadBoolean();
                        item.Type = reader.ReadByte();
                        item.WaitTime = reader.ReadInt32();
                        item.Memory = reader.ReadDouble();
                        item.TwoWay = reader.ReadBoolean();
                        item.Counter = reader.ReadInt32();
                        item.Cyclic = reader.ReadBoolean();
                        item.WithWaitAfter = reader.ReadBoolean();
                        item.WaitAfter = reader.ReadInt32();
                        item.WaitAfterCounter = reader.ReadInt32();
                        item.WithWaitAfterWholeCycle = reader.ReadBoolean();
                        item.OldMem = -1d;
                        // Slot 0 is filled for every type. FilterTransform and VarEvent then clear
                        // it, as in the older branch.
                        item.Trans1.Channel[0] = reader.ReadInt32();
                        if (item.Type == MessageItem.MessageType.FilterTransform)
                        {
                            int c = reader.ReadInt32();
                            item.Trans1.Channel.Clear();
                            for (int ch = 0; ch <= c - 1; ch++)
                            {
                                int cc = reader.ReadInt32();

                                if (!item.Trans1.Channel.Contains(cc))
                                    item.Trans1.Channel.Add(cc);
                            }
                            c = reader.ReadInt32();
                            item.Trans1.Status.Clear();
                            for (int s = 0; s <= c - 1; s++)
                            {
                                int ss = reader.ReadInt32();

                                if (!item.Trans1.Status.Contains(ss))
                                    item.Trans1.Status.Add(ss);
                            }
                            item.Trans1.ControllerType = reader.ReadInt32();
                            item.Trans1.ControllerV1 = reader.ReadByte();
                            item.Trans1.ControllerV2 = reader.ReadByte();
                            item.Trans1.ValueType = reader.ReadInt32();
                            item.Trans1.ValueV1 = reader.ReadByte();
                            item.Trans1.ValueV2 = reader.ReadByte();
                            item.Trans2.Channel[0] = reader.ReadInt32();
                            item.Trans2.Status[0] = reader.ReadInt32();
                            item.Trans2.ControllerType = reader.ReadInt32();
                            item.Trans2.ControllerV1 = reader.ReadByte();
                            item.Trans2.ControllerV2 = reader.ReadByte();
                            item.Trans2.ValueType = reader.ReadInt32();
                            item.Trans2.ValueV1 = reader.ReadByte();
                            item.Trans2.ValueV2 = reader.ReadByte();
                            item.Trans1.Filter = reader.ReadBoolean();
                            
                        }
                        else if (item.Type == MessageItem.MessageType.VarEvent)
                        {
                            string variableName;
                            item.Trans1.Channel.Clear();
                            int c = reader.ReadInt32();
                            for (int ch = 0; ch <= c - 1; ch++)
                            {
                                variableName = reader.ReadString();
                                int cc = _plugin._pluginEditor.variables().FindIndex(v => v.Name == variableName);

                                if (!item.Trans1.Channel.Contains(cc))
                                    item.Trans1.Channel.Add(cc);
                            }
                        }
                        int cntr = reader.ReadInt32();
                        for (int i1 = 0; i1 <= cntr - 1; i1++)
                            item.GroupNum.Add(reader.ReadInt32());
                        item.Key = reader.ReadInt32();
                        item.Key2 = reader.ReadInt32();
                        item.SysExWithBP = reader.ReadBoolean();
                        // Same rule as in the older layout: false means a length-prefixed byte
                        // block follows.
                        if (!reader.ReadBoolean())
                        {
                            int count = reader.ReadInt32();
                            byte[] sysExData = new byte[count];
                            for (int i1 = 0; i1 <= count - 1; i1++)
                            {
                                sysExData[i1] = reader.ReadByte();
                            }
                            item.SysExData = sysExData;
                        }
                        int varsCount = reader.ReadInt32();
                        for (int i1 = 0; i1 <= (varsCount - 1); i1++)
                        {
                            string key = reader.ReadString();
                            bool isBound = reader.ReadBoolean();
                            string variableName = "";
                            if (isBound)
                                variableName = reader.ReadString();

                            item.Variables.Add(key, isBound ? _plugin._pluginEditor.variables().FindIndex(v => v.Name == variableName) + 1 : 0);
                        }
                        _plugin.mList.Add(item);
                    }
                    int groupsCount = reader.ReadInt32();
                    _plugin._pluginEditor.Groups.Clear();
                    _plugin._pluginEditor.GroupsList.Items.Clear();
                    for (int i = 0; i <= (groupsCount - 1); i++)
                    {
                        int triggersCount = reader.ReadInt32();
                        var g = new GroupItem();
                        g.Name = reader.ReadString();
                        g.Description = reader.ReadString();
                        for (int j = 0; j <= (triggersCount - 1); j++)
                        {
                            var trigger = new TriggerItem();
                            trigger.Name = reader.ReadString();
                            trigger.Description = reader.ReadString();
                            int cntr = reader.ReadInt32();
                            for (int i1 = 0; i1 <= cntr - 1; i1++)
                                trigger.Channel.Add(reader.ReadInt32());
                            trigger.ControllerType = reader.ReadInt32();
                            trigger.ControllerV1 = reader.ReadByte();
                            trigger.ControllerV2 = reader.ReadByte();
                            cntr = reader.ReadInt32();
                            for (int i1 = 0; i1 <= cntr - 1; i1++)
                                trigger.Status.Add(reader.ReadInt32());
                            trigger.ValueType = reader.ReadInt32();
                            trigger.ValueV1 = reader.ReadByte();
                            trigger.ValueV2 = reader.ReadByte();
                            trigger.Filter = reader.ReadBoolean();
                            g.TriggersList.Add(trigger);
                        }


                        _plugin._pluginEditor.Groups.Add(g);
                        _plugin._pluginEditor.GroupsList.Items.Add(_plugin._pluginEditor.Groups[i].Name);
                    }

                    // The second pass mirrors the older branch: two flags per message in mList
                    // order, each optionally followed by a count and indices.
                    for (int i = 0; i <= (messageCount - 1); i++)
                    {
                        if (reader.ReadBoolean())
                        {
                            int stopCount = reader.ReadInt32();
                            for (int i1 = 0; i1 <= (stopCount - 1); i1++)
                            {
                                int ind = reader.ReadInt32();
                                // An index outside mList or Groups throws
                                // ArgumentOutOfRangeException. By then the earlier blocks have
                                // already replaced their lists, so the catch leaves the state
                                // partly loaded.
                                _plugin.mList[i].MessagesToStop.Add(_plugin.mList[ind]);
                            }
                        }
                        if (reader.ReadBoolean())
                        {
                            int grCount = reader.ReadInt32();
                            for (int i1 = 0; i1 <= (grCount - 1); i1++)
                            {
                                int ind = reader.ReadInt32();
                                _plugin.mList[i].Groups.Add(_plugin._pluginEditor.Groups[ind]);
                            }
                        }
                    }
                    int triggersCount2 = reader.ReadInt32();
                    _plugin._pluginEditor.TriggersList.Clear();
                    for (int j = 0; j <= (triggersCount2 - 1); j++)
                    {
                        var trigger = new TriggerItem();
                        trigger.Name = reader.ReadString();
                        trigger.Description = reader.ReadString();
                        int cntr = reader.ReadInt32();
                        for (int i1 = 0; i1 <= cntr - 1; i1++)
                            trigger.Channel.Add(reader.ReadInt32());
                        trigger.ControllerType = reader.ReadInt32();
                        trigger.ControllerV1 = reader.ReadByte();
                        trigger.ControllerV2 = reader.ReadByte();
                        cntr = reader.ReadInt32();
                        for (int i1 = 0; i1 <= cntr - 1; i1++)
                            trigger.Status.Add(reader.ReadInt32());
                        trigger.ValueType = reader.ReadInt32();
                        trigger.ValueV1 = reader.ReadByte();
                        trigger.ValueV2 = reader.ReadByte();
                        trigger.Filter = reader.ReadBoolean();
                        cntr = reader.ReadInt32();
                        for (int i1 = 0; i1 <= cntr - 1; i1++)
                        {
                            int ind = reader.ReadInt32();
                            trigger.mitem.Add(_plugin.mList[ind]);
                        }
                        _plugin._pluginEditor.TriggersList.Add(trigger);
                    }
                    // Linked, Base and LinkNum are resolved exactly as in the older branch.
                    // LinkNum is still read inside this loop, so one int is consumed per message.
                    foreach (MessageItem x in _plugin.mList)
                    {
                        if (x.Key > -1)
                            x.Linked = _plugin.mList[x.Key];
                        else if (x.Key == -1)
                            x.Linked = null;
                        else
                            x.Linked = x;
                        if (x.Key2 > -1)
                            x.Base = _plugin.mList[x.Key2];
                        else
                            x.Base = null;
                        x.LinkNum = reader.ReadInt32();
                    }
                    // linkedCounter and the link names come right after the last LinkNum, in the
                    // same order as in the older layout.
                    _plugin._pluginEditor.linkedCounter = reader.ReadInt32();
                    groupsCount = reader.ReadInt32();
                    _plugin._pluginEditor.LinksList.Items.Clear();
                    for (int i = 0; i <= (groupsCount - 1); i++)
                    {
                        _plugin._pluginEditor.LinksList.Items.Add(reader.ReadString());
                    }
                    // The UI rebuild and the queue and send actions run before the tray flags are
                    // read, so those flags are the last bytes this layout consumes.
                    _plugin._pluginEditor.ClearCombosTexts();
                    _plugin._pluginEditor.FillList(true);
                    _plugin._pluginEditor.MapListVw.SelectedIndices.Clear();
                    if (_plugin._pluginEditor.ClearQueues.Checked)
                        ClearQueuesMethod();
                    if (_plugin._pluginEditor.SendMessages.Checked)
                        _plugin._pluginEditor.SendEnabled(false);

                    // Only files with a header above 1002 carry these two flags. Reading them for
                    // a lower value would run past the end of the stream.
                    if (version > 1002)
                    {
                        // For headers 1001 and 1002 these two properties keep the values they had
                        // before the load.
                        MinimizeToTray = reader.ReadBoolean();
                        StartMinimized = reader.ReadBoolean();
                    }
                }
            }
            catch (Exception)
            {
                // This message appears for any exception, including ones thrown inside UI calls or
                // event handlers during the load, not only for malformed data. The exception
                // object is discarded, so its type and text are not shown.
                MessageBox.Show("Incorrect file format!");
            }
        }
    }
}
