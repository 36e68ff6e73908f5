/*
 * Provides a small dialog that saves, loads, exports and merges the scene held by the
 * MidiProcessorUI passed to its constructor. Saving and loading hand a binary stream to the main
 * form's WriteSettings and ReadSettings. Export reads the main form's controls and lists and
 * writes them as a labeled text report. Merge parses version 1000 or 1001 files itself, skips the
 * device and scene-flag sections, appends variables, messages, groups and triggers after what is
 * already loaded, and shifts every index in the file by counts taken before anything was appended.
 * Cross references are rebuilt in later passes, and the main form is asked to refresh at the end.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

namespace MidiProcessor
{
    /// <summary>
    /// Modal tool window whose four file buttons all work on the scene state owned by _form. OK and
    /// Cancel only set the dialog result.
    /// </summary>
    internal class SceneOptions : System.Windows.Forms.Form
    {
        #region Variables   //Zmienne
        /// <summary>
        /// Names for trigger status codes 0 to 6. Export indexes it directly with stored Status
        /// values, and with the packed channel byte's high nibble minus 8, so 0x80 maps to index 0
        /// and 0xB0 maps to index 3, "Control Change".
        /// </summary>
        public string[] StatusTable = { "Note Off", "Note On", "Poly-Aftertouch", "Control Change", "Program Change", "Aftertouch", "Pitch Wheel Change" };
        /// <summary>
        /// Destination status names for transform messages. Index 0 is "&lt;None&gt;" and index 8
        /// is "&lt;Equal To Source&gt;", so the real statuses sit one place higher than in
        /// StatusTable.
        /// </summary>
        public string[] StatusTable2 = { "<None>", "Note Off", "Note On", "Poly-Aftertouch", "Control Change", "Program Change", "Aftertouch", "Pitch Wheel Change", "<Equal To Source>" };
        /// <summary>
        /// Comparison and arithmetic mode names, indexed by the ControllerType and ValueType fields
        /// of triggers and transforms. Index 0 "Any" means no condition.
        /// </summary>
        public string[] ControllerTable = { "Any", "Equal To", "Between", "Less Then Or Equal To", "Greater Then Or Equal To", "Not Equal To", "Not Between", "Add", "Subtract", "Multiply", "Divide" };
        /// <summary>
        /// Main UI whose lists, controls and counters every file action reads and mutates. It is
        /// set only by the second constructor.
        /// </summary>
        private MidiProcessorUI _form;
        /// <summary>
        /// Scratch count shared by the merge code. It is reused for device entry counts and for
        /// SysEx byte lengths, so its value is meaningful only inside the loop that just set it.
        /// </summary>
        private int num;
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button CancelBtn;
        private Button OKBtn;
        private Button SaveBtn;
        private Button ReadBtn;
        private Button ExportBtn;
        private Button AddFromFileBtn;
        #endregion

        #region Constructors    //Konstruktory
        /// <summary>
        /// Builds the controls only. _form stays null, and each file handler dereferences _form, so
        /// file actions need the other constructor.
        /// </summary>
        public SceneOptions()
        {
            InitializeComponent();

        }

        /// <summary>
        /// _form must be assigned before SetSubFormGUI is called, because that call is made on it
        /// and passes this dialog to the main form.
        /// </summary>
        public SceneOptions(MidiProcessorUI t)
        {
            InitializeComponent();

            _form = t;
            _form.SetSubFormGUI(this);
        }
        #endregion

        #region Form stuff  //Zarządzanie okienkiem

        /// <summary>
        /// Load handler with no body; the dialog needs no setup beyond InitializeComponent.
        /// </summary>
        private void SceneOptions_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Copies the DialogResult left by OK or Cancel into a local. Nothing else changes when the
        /// dialog closes.
        /// </summary>
        private void SceneOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            DialogResult temp = this.DialogResult;
        }
        #endregion

        /// <summary>
        /// Replaces the current scene from a .sst file by handing the open stream to the main
        /// form's ReadSettings.
        /// </summary>
        private void ReadBtn_Click(object sender, EventArgs e)
        {
            #region Open scene from file

            OpenFileDialog search = new OpenFileDialog();
            search.Filter = "Scene settings file (*.sst)|*.sst";
            search.Title = "Select a file containing scene's settings";
            // A cancelled or closed dialog yields null, and the handler returns without touching
            // any file.
            string filename = (search.ShowDialog() == DialogResult.OK) ? search.FileName : null;
            if (filename == null) return;
            // Closing the BinaryReader later also closes this FileStream. The file is opened
            // read-only and must already exist.
            BinaryReader reader = new BinaryReader(new FileStream(filename, FileMode.Open, FileAccess.Read));
            // ReadSettings owns the whole binary layout. This dialog only opens and closes the
            // stream around it.
            _form.ReadSettings(reader);
            reader.Close();

            #endregion
        }

        /// <summary>
        /// Writes the current scene to a .sst file through the main form's WriteSettings.
        /// </summary>
        private void SaveBtn_Click(object sender, EventArgs e)
        {
            #region Save settings to file

            SaveFileDialog search = new SaveFileDialog();
            search.Filter = "Scene settings file (*.sst)|*.sst";
            search.Title = "Save file with the scene's settings";
            string filename = (search.ShowDialog() == DialogResult.OK) ? search.FileName : null;
            if (filename == null) return;
            // FileMode.Create truncates an existing file of the same name before anything is
            // written.
            BinaryWriter writer = new BinaryWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));

            // The layout written here is the same one the merge handler parses, which expects an
            // Int32 version of 1000 or 1001 first.
            _form.WriteSettings(writer);


            // Closing the writer flushes buffered bytes and closes the file. Until then the file
            // may be incomplete on disk.
            writer.Close();
            #endregion
        }

        /// <summary>
        /// Builds a plain-text report of the whole scene in a fixed order: devices, channels, scene
        /// flags, remote-control triggers, groups with their triggers, messages, then global
        /// triggers. The report is never read back by this code.
        /// </summary>
        private void ExportBtn_Click(object sender, EventArgs e)
        {
            #region Export to text file

            SaveFileDialog search = new SaveFileDialog();
            search.Filter = "Text file (*.txt)|*.txt";
            search.Title = "Export the scene's settings to text file";
            string filename = (search.ShowDialog() == DialogResult.OK) ? search.FileName : null;
            if (filename == null) return;
            // FileMode.Create overwrites any existing file. StreamWriter encodes text as UTF-8 by
            // default.
            StreamWriter SW = new StreamWriter(new FileStream(filename, FileMode.Create, FileAccess.Write));
            // Byte scratch that receives byte-sized fields before they are concatenated, so they
            // print as decimal numbers. It also selects the per-type block in the message loop.
            byte t;


            // MIDI DEVICES

            SW.Write("Number of available MIDI In devices: " + NAudio.Midi.MidiIn.NumberOfDevices.ToString() + Environment.NewLine);
            // The count above covers every device the system reports. Only the devices the user
            // checked in the main form's drop-down are listed below.
            SW.Write("Selected MIDI In devices: " + Environment.NewLine);

            // The drop-down's hosted control is cast to CheckedListBox. CheckedItems keeps list
            // order, and each entry is written indented by one space.
            foreach (object t2 in ((CheckedListBox)_form.MidiInList.DropDownControl).CheckedItems)
                SW.Write(" " + t2 + Environment.NewLine);

            // Same pattern as the MIDI In section, applied to output devices.
            SW.Write("Number of available MIDI Out devices: " + NAudio.Midi.MidiOut.NumberOfDevices.ToString() + Environment.NewLine);
            SW.Write("Selected MIDI Out devices: " + Environment.NewLine);

            foreach (object t2 in ((CheckedListBox)_form.MidiOutList.DropDownControl).CheckedItems)
                SW.Write(" " + t2 + Environment.NewLine);

            SW.Write(Environment.NewLine);
            // Each item of the channel drop-down is printed with its checked state.
            for (int i = 0; i < ((CheckedListBox)_form.MidiOutChannelsList.DropDownControl).Items.Count; i++)
                SW.Write(((CheckedListBox)_form.MidiOutChannelsList.DropDownControl).Items[i] + ": " + (((CheckedListBox)_form.MidiOutChannelsList.DropDownControl).GetItemChecked(i) ? "x" : "") + Environment.NewLine);

            // SCENE SETTINGS

            SW.Write("Audio Thru: " + (_form.AudioThru.Checked ? "x" : "") + Environment.NewLine);
            // Each flag line ends with "x" when set and has nothing after the colon when clear.
            // Filter/Channeliser instead prints one of its two mode names.
            SW.Write("Clear Queues: " + (_form.ClearQueues.Checked ? "x" : "") + Environment.NewLine);
            SW.Write("MIDI Sync: " + (_form.MidiSync.Checked ? "x" : "") + Environment.NewLine);
            SW.Write("Scene Cycle: " + (_form.SceneCycle.Checked ? "x" : "") + Environment.NewLine);
            SW.Write("Send Messages When Loading This Scene: " + (_form.SendMessages.Checked ? "x" : "") + Environment.NewLine);
            SW.Write("Prev And Next Only Through Enabled Messages: " + (_form.SendEnabledOnly ? "x" : "") + Environment.NewLine);
            SW.Write("Triggers Filter MIDI Messages: " + (_form.Filter ? "x" : "") + Environment.NewLine);
            SW.Write("Manually Sent Events Put On The End Of The Queue: " + (_form.ManualSendOnTheEnd ? "x" : "") + Environment.NewLine);
            SW.Write("Filter/Channeliser: " + (_form.Channeliser.Checked ? "Channeliser" : "Filter") + Environment.NewLine);
            SW.Write("Set BPM Tempo Manually: " + (_form.SetTempoManually ? "x" : "") + Environment.NewLine);
            // The manual tempo is printed even when manual tempo is off, so the value reflects the
            // stored setting, not the one in use.
            SW.Write("Manual Tempo (Beats Per Minute): " + _form.ManualTempo.ToString() + Environment.NewLine);
            SW.Write(Environment.NewLine);
            SW.Write("Previous Scene Trigger Type: " + (_form.PrevSceneStatus != -1 ? _form.PrevSceneStatus.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Previous Scene Trigger Channel: " + (_form.PrevSceneChannel != -1 ? (_form.PrevSceneChannel + 1).ToString() : "<none>") + Environment.NewLine);
            SW.Write("Previous Scene Trigger Controller: " + (_form.PrevSceneController != -1 ? _form.PrevSceneController.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Next Scene Trigger Type: " + (_form.NextSceneStatus != -1 ? _form.NextSceneStatus.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Next Scene Trigger Channel: " + (_form.NextSceneChannel != -1 ? (_form.NextSceneChannel + 1).ToString() : "<none>") + Environment.NewLine);
            SW.Write("Next Scene Trigger Controller: " + (_form.NextSceneController != -1 ? _form.NextSceneController.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Scene Number Trigger Type: " + (_form.SceneNoStatus != -1 ? _form.SceneNoStatus.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Scene Number Trigger Channel: " + (_form.SceneNoChannel != -1 ? (_form.SceneNoChannel + 1).ToString() : "<none>") + Environment.NewLine);
            SW.Write("Scene Number Trigger Controller: " + (_form.SceneNoController != -1 ? _form.SceneNoController.ToString() : "<none>") + Environment.NewLine);
            SW.Write(Environment.NewLine);
            // Same -1 and one-based channel rules as the scene triggers above, applied to message
            // navigation and sending triggers.
            SW.Write("Previous Message Trigger Type: " + (_form.PrevStatus != -1 ? _form.PrevStatus.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Previous Message Trigger Channel: " + (_form.PrevChannel != -1 ? (_form.PrevChannel + 1).ToString() : "<none>") + Environment.NewLine);
            SW.Write("Previous Message Trigger Controller: " + (_form.PrevController != -1 ? _form.PrevController.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Next Message Trigger Type: " + (_form.NextStatus != -1 ? _form.NextStatus.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Next Message Trigger Channel: " + (_form.NextChannel != -1 ? (_form.NextChannel + 1).ToString() : "<none>") + Environment.NewLine);
            SW.Write("Next Message Trigger Controller: " + (_form.NextController != -1 ? _form.NextController.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Message Number Trigger Type: " + (_form.MessageNoStatus != -1 ? _form.MessageNoStatus.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Message Number Trigger Channel: " + (_form.MessageNoChannel != -1 ? (_form.MessageNoChannel + 1).ToString() : "<none>") + Environment.NewLine);
            SW.Write("Message Number Trigger Controller: " + (_form.MessageNoController != -1 ? _form.MessageNoController.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Clear Events Trigger Type: " + (_form.ClearEventsStatus != -1 ? _form.ClearEventsStatus.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Clear Events Trigger Channel: " + (_form.ClearEventsChannel != -1 ? (_form.ClearEventsChannel + 1).ToString() : "<none>") + Environment.NewLine);
            SW.Write("Clear Events Trigger Controller: " + (_form.ClearEventsController != -1 ? _form.ClearEventsController.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Send All Messages Trigger Type: " + (_form.SendAllStatus != -1 ? _form.SendAllStatus.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Send All Messages Trigger Channel: " + (_form.SendAllChannel != -1 ? (_form.SendAllChannel + 1).ToString() : "<none>") + Environment.NewLine);
            SW.Write("Send All Messages Trigger Controller: " + (_form.SendAllController != -1 ? _form.SendAllController.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Send Enabled Only Trigger Type: " + (_form.SendEnabledStatus != -1 ? _form.SendEnabledStatus.ToString() : "<none>") + Environment.NewLine);
            SW.Write("Send Enabled Only Messages Trigger Channel: " + (_form.SendEnabledChannel != -1 ? (_form.SendEnabledChannel + 1).ToString() : "<none>") + Environment.NewLine);
            SW.Write("Send Enabled Only Trigger Controller: " + (_form.SendEnabledController != -1 ? _form.SendEnabledController.ToString() : "<none>") + Environment.NewLine);
            SW.Write(Environment.NewLine);

            // GROUPS

            int tc;

            // Each group's entries are indented only by blank lines. The group's position in this
            // list is what messages refer to as a group number.
            SW.Write("Number of groups: " + _form.groups.Count.ToString() + Environment.NewLine);
            foreach (GroupItem g in _form.groups)
            {
                SW.Write(Environment.NewLine);
                SW.Write("Group Name: " + g.Name + Environment.NewLine);
                SW.Write("Group Description: " + g.Description + Environment.NewLine);
                SW.Write(Environment.NewLine);
                // The trigger counter restarts at 1 for every group, so trigger numbers are local
                // to their group.
                tc = 1;
                SW.Write(Environment.NewLine);
                SW.Write("Number of triggers: " + g.TriggersList.Count.ToString() + Environment.NewLine);
                SW.Write(Environment.NewLine);

                foreach (TriggerItem g2 in g.TriggersList)
                {
                    SW.Write(Environment.NewLine);
                    SW.Write("Trigger " + tc.ToString() + Environment.NewLine);
                    tc++;
                    SW.Write("Trigger Name: " + g2.Name + Environment.NewLine);
                    SW.Write("Trigger Description: " + g2.Description + Environment.NewLine);
                    SW.Write("Trigger Type(s): " + Environment.NewLine);

                    // Status entries are indices into StatusTable, so each must lie in 0 to 6.
                    foreach (int t2 in g2.Status)
                        SW.Write(" " + StatusTable[t2] + Environment.NewLine);

                    SW.Write("Trigger Channel(s): " + Environment.NewLine);

                    // Channels are stored 0 to 15 and printed 1 to 16.
                    foreach (int t2 in g2.Channel)
                        SW.Write(" " + (t2 + 1) + Environment.NewLine);

                    // ControllerV1 and ControllerV2 are printed as lower and upper limits. For
                    // single-value modes only the first is meaningful.
                    SW.Write("Trigger Controller: " + ControllerTable[g2.ControllerType] + Environment.NewLine);
                    t = g2.ControllerV1;
                    SW.Write("Trigger Controller Lower Limit: " + t + Environment.NewLine);
                    t = g2.ControllerV2;
                    SW.Write("Trigger Controller Upper Limit: " + t + Environment.NewLine);
                    SW.Write("Trigger Value: " + ControllerTable[g2.ValueType] + Environment.NewLine);
                    t = g2.ValueV1;
                    SW.Write("Trigger Value Lower Limit: " + t + Environment.NewLine);
                    t = g2.ValueV2;
                    SW.Write("Trigger Value Upper Limit: " + t + Environment.NewLine);
                    SW.Write("Trigger Filters: " + (g2.Filter ? "x" : "") + Environment.NewLine);
                }
                SW.Write(Environment.NewLine);
            }
            SW.Write(Environment.NewLine);
            SW.Write(Environment.NewLine);




            // MESSAGES

            SW.Write("Number of messages: " + _form.mList.Count.ToString() + Environment.NewLine);
            SW.Write(Environment.NewLine);
            SW.Write(Environment.NewLine);
            SW.Write(Environment.NewLine);

            // Messages are numbered by their position in mList plus one. The same numbering is
            // used later for stop lists and trigger message lists.
            foreach (MessageItem m in _form.mList)
            {
                SW.Write("--------------------------------------------------------------------------------");
                SW.Write(Environment.NewLine);
                SW.Write(Environment.NewLine);
                // IndexOf searches the list, so each message's number is its first position in
                // mList plus one.
                SW.Write("Message number: " + (_form.mList.IndexOf(m) + 1).ToString() + Environment.NewLine);
                SW.Write(Environment.NewLine);
                // MessageType on the main form is a name table indexed by the numeric message
                // type.
                SW.Write("Message type: " + _form.MessageType[(int)m.Type] + Environment.NewLine);
                SW.Write(Environment.NewLine);
                SW.Write("Name: " + m.Name + Environment.NewLine);
                SW.Write("Description: " + m.Description + Environment.NewLine);
                SW.Write("Variables used: " + Environment.NewLine);

                // Each variable slot maps to a one-based index into _form.variables, with 0
                // meaning none. For example, value 3 prints variables[2].Name.
                foreach (KeyValuePair<string, int> pair in m.Variables)
                {
                    SW.Write(pair.Key + ": " + (pair.Value == 0 ? "<None>" : _form.variables[pair.Value - 1].Name) + Environment.NewLine);
                }

                SW.Write(Environment.NewLine);
                // Group numbers are stored zero-based and joined one-based with leading spaces.
                // For example, {0, 2} becomes " 1 3".
                string groupnum = "";
                foreach (int i in m.GroupNum)
                {
                    groupnum += " " + (i + 1).ToString();
                }
                // An empty group list is reported as none.
                SW.Write("Group(s):" + (m.GroupNum.Count == 0 ? " <none>" : groupnum) + Environment.NewLine);
                // Prints only whether a linked message exists, as True or False, not which message
                // it is.
                SW.Write("Linked: " + (m.Linked != null).ToString() + Environment.NewLine);
                SW.Write(Environment.NewLine);
                SW.Write(Environment.NewLine);
                SW.Write(Environment.NewLine);
                SW.Write("Enabled: " + m.Enabled.ToString() + Environment.NewLine);
                // Types 0 to 10 each have a block below. Any other type gets only the common lines
                // written above.
                t = m.Type;
                switch (t)
                {
                    case 0:
                        // Channel packs a status in its high nibble and a channel in its low
                        // nibble. Example: 0xB3 = 179; 179 >> 4 << 4 = 176; 179 - 176 = 3; plus 1
                        // prints channel 4. On the next line, 11 - 8 = 3 selects "Control Change",
                        // and Math.Max keeps high nibbles below 8 at index 0.
                        SW.Write("Channel: " + (m.Channel - (m.Channel >> 4 << 4) + 1) + Environment.NewLine);
                        SW.Write("Controller Type: " + StatusTable[Math.Max(0, (m.Channel >> 4) - 8)] + Environment.NewLine);
                        t = m.Param1;
                        SW.Write("Controller Number: " + t + Environment.NewLine);
                        t = m.Param2;
                        SW.Write("Controller Value: " + t + Environment.NewLine);
                        // The first Trans1 channel entry holds a one-based output type for this
                        // kind of message, so 1 selects OutputType[0].
                        SW.Write("Output Type: " + _form.OutputType[m.Trans1.Channel[0] - 1] + Environment.NewLine);
                        break;

                    // Bank MSB, bank LSB and program are stored zero-based and shown one-based.
                    // The two state flags tell whether each change message is sent.
                    case 1:
                        SW.Write("Channel: " + (m.Channel + 1) + Environment.NewLine);
                        SW.Write("Bank MSB: " + (m.Param1 + 1) + Environment.NewLine);
                        SW.Write("Bank LSB: " + (m.Param2 + 1) + Environment.NewLine);
                        SW.Write("Program: " + (m.Program + 1) + Environment.NewLine);
                        SW.Write("Send Bank Change Message: " + m.BankChangeState.ToString() + Environment.NewLine);
                        SW.Write("Send Program Change Message: " + m.ProgramChangeState.ToString() + Environment.NewLine);
                        SW.Write("Output Type: " + _form.OutputType[m.Trans1.Channel[0] - 1] + Environment.NewLine);
                        break;

                    case 2:
                        // TwoWay acts as the unit switch here. When true, WaitTime is in
                        // milliseconds; when false, Param1/Param2 form a beat fraction, for
                        // example 1/4 beat.
                        SW.Write("Wait Time Unit: " + (m.TwoWay ? "ms" : "beat") + Environment.NewLine);
                        if (m.TwoWay) SW.Write("Wait: " + m.WaitTime + " ms" + Environment.NewLine);
                        else SW.Write("Wait: " + m.Param1 + "/" + m.Param2 + " beat" + Environment.NewLine);

                        // The multiplier is shown only when a variable is bound to the "Wait"
                        // slot, since a slot value above zero is a one-based variable index.
                        if (m.Variables["Wait"] > 0)
                            SW.Write("Variable Multiplier: " + m.Memory + Environment.NewLine);
                        break;

                    case 3:
                        // Uses the same packed status and channel decoding as type 0. Param2 is
                        // the start value, Program the destination value, and WaitTime the ramp
                        // duration.
                        SW.Write("Channel: " + (m.Channel - (m.Channel >> 4 << 4) + 1) + Environment.NewLine);
                        SW.Write("Controller Type: " + StatusTable[Math.Max(0, (m.Channel >> 4) - 8)] + Environment.NewLine);
                        t = m.Param1;
                        SW.Write("Controller Number: " + t + Environment.NewLine);
                        t = m.Param2;
                        SW.Write("Start Value: " + t + Environment.NewLine);
                        t = m.Program;
                        SW.Write("Destiny Value: " + t + Environment.NewLine);
                        SW.Write("Change Time: " + m.WaitTime + " ms" + Environment.NewLine);
                        SW.Write("Cyclic: " + m.Cyclic.ToString() + Environment.NewLine);
                        SW.Write("Two-way Cycle: " + m.TwoWay.ToString() + Environment.NewLine);
                        SW.Write("Wait After Each Way: " + m.WithWaitAfter.ToString() + Environment.NewLine);
                        SW.Write("Wait After Whole Cycle: " + m.WithWaitAfterWholeCycle.ToString() + Environment.NewLine);
                        // The shared wait time is printed when either wait flag is set, because
                        // one WaitAfter value serves both options.
                        if (m.WithWaitAfter || m.WithWaitAfterWholeCycle) SW.Write("Wait Time: " + m.WaitAfter + " ms" + Environment.NewLine);
                        SW.Write("Output Type: " + _form.OutputType[m.Trans1.Channel[0] - 1] + Environment.NewLine);
                        break;

                    case 4:
                        // Dumps the data as two-digit uppercase hex with a space after each byte
                        // and a line break after every 10th byte. Example: 7 becomes "07 ", and
                        // after j = 9 the test (9 + 1) % 10 == 0 breaks the line.
                        string s2 = "";
                        for (int j = 0; j < m.SysExData.Length; j++)
                        {
                            t = m.SysExData[j];
                            if (t < 16) s2 += "0";
                            s2 += t.ToString("X");
                            s2 += " ";
                            if ((j + 1) % 10 == 0) s2 += Environment.NewLine;
                        }
                        SW.Write("System Exclusive Message: " + Environment.NewLine + s2);
                        SW.Write(Environment.NewLine);
                        SW.Write("Channel: " + (m.Channel + 1) + Environment.NewLine);
                        SW.Write("Bank MSB: " + (m.Param1 + 1) + Environment.NewLine);
                        SW.Write("Bank LSB: " + (m.Param2 + 1) + Environment.NewLine);
                        SW.Write("Program: " + (m.Program + 1) + Environment.NewLine);
                        SW.Write("Send Bank Change Message: " + m.BankChangeState.ToString() + Environment.NewLine);
                        SW.Write("Send Program Change Message: " + m.ProgramChangeState.ToString() + Environment.NewLine);
                        // Cyclic is reused here to mean a wait before the bank and program change.
                        if (m.Cyclic) SW.Write("Wait Before Bnk/Prg Change: " + m.WaitTime + " ms" + Environment.NewLine);
                        break;

                    case 5:
                        // Uses the same hex dump as type 4. TwoWay is reported as sequential mode
                        // for this type.
                        s2 = "";
                        for (int j = 0; j < m.SysExData.Length; j++)
                        {
                            t = m.SysExData[j];
                            if (t < 16) s2 += "0";
                            s2 += t.ToString("X");
                            s2 += " ";
                            if ((j + 1) % 10 == 0) s2 += Environment.NewLine;
                        }
                        SW.Write("Generic MIDI Message: " + Environment.NewLine + s2);
                        SW.Write(Environment.NewLine);

                        SW.Write("Channel: " + (m.Channel + 1) + Environment.NewLine);
                        SW.Write("Bank MSB: " + (m.Param1 + 1) + Environment.NewLine);
                        SW.Write("Bank LSB: " + (m.Param2 + 1) + Environment.NewLine);
                        SW.Write("Program: " + (m.Program + 1) + Environment.NewLine);
                        SW.Write("Send Bank Change Message: " + m.BankChangeState.ToString() + Environment.NewLine);
                        SW.Write("Send Program Change Message: " + m.ProgramChangeState.ToString() + Environment.NewLine);
                        if (m.Cyclic) SW.Write("Wait Before Bnk/Prg Change: " + m.WaitTime + " ms" + Environment.NewLine);
                        SW.Write("Sequential Mode: " + m.TwoWay.ToString() + Environment.NewLine);
                        SW.Write("Output Type: " + _form.OutputType[m.Trans1.Channel[0] - 1] + Environment.NewLine);
                        break;

                    case 6:
                        // Trans1 describes which incoming messages match, and its Status and
                        // Channel lists may hold several entries. Trans2 holds a single
                        // destination status and channel in entry 0.
                        SW.Write("Source Type(s): " + Environment.NewLine);

                        foreach (int t2 in m.Trans1.Status)
                            SW.Write(" " + StatusTable[t2] + Environment.NewLine);

                        SW.Write("Source Channel(s): " + Environment.NewLine);

                        foreach (int t2 in m.Trans1.Channel)
                            SW.Write(" " + (t2 + 1) + Environment.NewLine);

                        SW.Write("Source Controller Type: " + ControllerTable[m.Trans1.ControllerType] + Environment.NewLine);
                        t = m.Trans1.ControllerV1;
                        SW.Write("Source Controller Lower Limit: " + t + Environment.NewLine);
                        t = m.Trans1.ControllerV2;
                        SW.Write("Source Controller Upper Limit: " + t + Environment.NewLine);
                        SW.Write("Source Value Type: " + ControllerTable[m.Trans1.ValueType] + Environment.NewLine);
                        t = m.Trans1.ValueV1;
                        SW.Write("Source Value Lower Limit: " + t + Environment.NewLine);
                        t = m.Trans1.ValueV2;
                        SW.Write("Source Value Upper Limit: " + t + Environment.NewLine);
                        // StatusTable2 is used because the destination can also be "<None>" or
                        // "<Equal To Source>".
                        SW.Write("Destination Type: " + StatusTable2[m.Trans2.Status[0]] + Environment.NewLine);
                        // Destination channel 16 is outside the 0 to 15 range and means the source
                        // channel is kept. Other values print one-based.
                        SW.Write("Destination Channel: " + (m.Trans2.Channel[0] != 16 ? (m.Trans2.Channel[0] + 1).ToString() : "<Equal To Source>") + Environment.NewLine);
                        SW.Write("Destination Controller Type: " + ControllerTable[m.Trans2.ControllerType] + Environment.NewLine);
                        t = m.Trans2.ControllerV1;
                        SW.Write("Destination Controller Lower Limit: " + t + Environment.NewLine);
                        t = m.Trans2.ControllerV2;
                        SW.Write("Destination Controller Upper Limit: " + t + Environment.NewLine);
                        SW.Write("Destination Value Type: " + ControllerTable[m.Trans2.ValueType] + Environment.NewLine);
                        t = m.Trans2.ValueV1;
                        SW.Write("Destination Value Lower Limit: " + t + Environment.NewLine);
                        t = m.Trans2.ValueV2;
                        SW.Write("Destination Value Upper Limit: " + t + Environment.NewLine);
                        // Several general-purpose message flags carry transform options here:
                        // WithWaitAfter forwards output to the next filter, BankChangeState
                        // accepts internal messages, WithWaitAfterWholeCycle selects Pre, and
                        // ProgramChangeState activates the delay.
                        SW.Write("Filters: " + (m.Trans1.Filter ? "x" : "") + Environment.NewLine);
                        SW.Write("Output To The Next Filter Message: " + (m.WithWaitAfter ? "x" : "") + Environment.NewLine);
                        SW.Write("Receive Internal Messages: " + (m.BankChangeState ? "x" : "") + Environment.NewLine);
                        SW.Write("Pre/Post: " + (m.WithWaitAfterWholeCycle ? "Pre" : "Post") + Environment.NewLine);
                        SW.Write("Delay Active: " + (m.ProgramChangeState ? "x" : "") + Environment.NewLine);
                        // The delay uses the same unit switch as type 2: milliseconds when TwoWay
                        // is true, otherwise a Param1/Param2 beat fraction.
                        SW.Write("Wait Time Unit: " + (m.TwoWay ? "ms" : "beat") + Environment.NewLine);
                        if (m.TwoWay) SW.Write("Wait: " + m.WaitTime + " ms" + Environment.NewLine);
                        else SW.Write("Wait: " + m.Param1 + "/" + m.Param2 + " beat" + Environment.NewLine);

                        if (m.Variables["Wait"] > 0)
                            SW.Write("Variable Multiplier: " + m.Memory + Environment.NewLine);
                        break;

                    case 7:
                        SW.Write("Messages To Cancel: ");
                        // b suppresses the separator before the first entry. Messages at positions
                        // 0 and 4 print "1, 5", and a message no longer in mList prints 0.
                        bool b = false;
                        foreach (MessageItem m2 in m.MessagesToStop)
                        {
                            if (b == true) SW.Write(", ");
                            SW.Write((_form.mList.IndexOf(m2) + 1).ToString());
                            b = true;
                        }
                        SW.Write(Environment.NewLine);
                        break;

                    case 8:
                        // Type 8 reads the same MessagesToStop list as type 7 and only labels it
                        // differently.
                        SW.Write("Messages To Stop: ");
                        b = false;
                        foreach (MessageItem m2 in m.MessagesToStop)
                        {
                            if (b == true) SW.Write(", ");
                            SW.Write((_form.mList.IndexOf(m2) + 1).ToString());
                            b = true;
                        }
                        SW.Write(Environment.NewLine);
                        break;

                    case 9:
                        // Group references print as one-based positions in _form.groups, using the
                        // same separator rule.
                        SW.Write("Groups To Send: ");
                        b = false;
                        foreach (GroupItem g3 in m.Groups)
                        {
                            if (b == true) SW.Write(", ");
                            SW.Write((_form.groups.IndexOf(g3) + 1).ToString());
                            b = true;
                        }
                        SW.Write(Environment.NewLine);
                        break;

                    case 10:
                        // Param1 selects the operation: 0 sets, 1 increments, any other value
                        // decrements.
                        SW.Write("Operation type: " + (m.Param1 == 0 ? "Set" : m.Param1 == 1 ? "Increment" : "Decrement"));
                        SW.Write(Environment.NewLine);
                        // Param2 selects the operand source: 0 is the constant in WaitTime, 1 is a
                        // byte of the triggering message chosen by WaitTime (0 to 3), and 2 is a
                        // random value between WaitAfter and WaitAfterCounter.
                        SW.Write("Value: " + (m.Param2 == 0 ? m.WaitTime.ToString() : m.Param2 == 1 ? "From Trigger's " : "Random Between "));

                        if (m.Param2 == 1)
                        {
                            SW.Write(m.WaitTime == 0 ? "Status" : m.WaitTime == 1 ? "Channel" : m.WaitTime == 2 ? "Data Byte 1" : "Data Byte 2");
                        }
                        else if (m.Param2 == 2)
                        {
                            SW.Write(m.WaitAfter.ToString() + " And " + m.WaitAfterCounter.ToString());
                        }
                        SW.Write(Environment.NewLine);
                        break;
                }
            }
            #endregion

            // TRIGGERS

            tc = 1;
            SW.Write(Environment.NewLine);
            // Global triggers live in the plugin editor's list, not in the groups. The counter is
            // reset so they number from 1.
            SW.Write("Number of triggers: " + _form._plugin._pluginEditor.TriggersList.Count.ToString() + Environment.NewLine);
            SW.Write(Environment.NewLine);

            foreach (TriggerItem g2 in _form._plugin._pluginEditor.TriggersList)
            {
                SW.Write(Environment.NewLine);
                SW.Write("Trigger " + tc.ToString() + Environment.NewLine);
                tc++;
                SW.Write("Trigger Name: " + g2.Name + Environment.NewLine);
                SW.Write("Trigger Description: " + g2.Description + Environment.NewLine);
                SW.Write("Trigger Type: " + Environment.NewLine);

                foreach (int t2 in g2.Status)
                    SW.Write(" " + StatusTable[t2] + Environment.NewLine);

                SW.Write("Trigger Channel(s): " + Environment.NewLine);

                foreach (int t2 in g2.Channel)
                    SW.Write(" " + (t2 + 1) + Environment.NewLine);

                SW.Write("Trigger Controller: " + ControllerTable[g2.ControllerType] + Environment.NewLine);

                t = g2.ControllerV1;
                SW.Write("Trigger Controller Lower Limit: " + t + Environment.NewLine);

                t = g2.ControllerV2;
                SW.Write("Trigger Controller Upper Limit: " + t + Environment.NewLine);
                SW.Write("Trigger Value: " + ControllerTable[g2.ValueType] + Environment.NewLine);

                t = g2.ValueV1;
                SW.Write("Trigger Value Lower Limit: " + t + Environment.NewLine);

                t = g2.ValueV2;
                SW.Write("Trigger Value Upper Limit: " + t + Environment.NewLine);
                SW.Write("Trigger Filters: " + (g2.Filter ? "x" : "") + Environment.NewLine);
                SW.Write("Trigger Messages: ");

                bool b = false;
                // Lists the messages each trigger fires, as one-based positions in mList,
                // separated by commas.
                foreach (MessageItem m2 in g2.mitem)
                {
                    if (b == true) SW.Write(", ");
                    SW.Write((_form.mList.IndexOf(m2) + 1).ToString());
                    b = true;

                }
                SW.Write(Environment.NewLine);
                SW.Write(Environment.NewLine);
            }


            // Closing flushes the report. Nothing before this point writes to disk for certain.
            SW.Close();
        }

        /// <summary>
        /// Appends the scene stored in a .sst file to the loaded one without removing anything.
        /// Device choices and scene flags in the file are read and discarded.
        /// </summary>
        private void AddFromFileBtn_Click(object sender, EventArgs e)
        {

            #region Read old & new scenes from file

            OpenFileDialog search = new OpenFileDialog();
            search.Filter = "Scene settings file (*.sst)|*.sst";
            search.Title = "Select a file containing scene's settings";
            string filename = (search.ShowDialog() == DialogResult.OK) ? search.FileName : null;
            if (filename == null) return;

            // The reader is closed after the try block, whether the merge succeeds or ends in the
            // catch.
            BinaryReader reader = new BinaryReader(new FileStream(filename, FileMode.Open, FileAccess.Read));

            // Any exception while reading, such as running past the end of the stream or a bad
            // index, lands in the catch. Items appended before that point stay in the main form's
            // lists.
            try
            {
                #region read new file version

                // The switch handles only 1000 and 1001. Any other version reads nothing more and
                // shows no message.
                int version = reader.ReadInt32(); //version

                switch (version)
                {
                    #region Version 1001
                    case 1001:
                        {
                            // Skips the device list: a count, then per entry an Int32 and two
                            // strings in this version.
                            num = reader.ReadInt32();
                            for (int k = 0; k < num; k++)
                            {
                                reader.ReadInt32();
                                reader.ReadString();
                                reader.ReadString();
                            }

                            // Skips a boolean after each device list.
                            reader.ReadBoolean();
                            num = reader.ReadInt32();
                            for (int k = 0; k < num; k++)
                            {
                                reader.ReadInt32();
                                reader.ReadString();
                                reader.ReadString();
                            }
                            reader.ReadBoolean();

                            // Skips 18 booleans, then five more single booleans, none of which are
                            // applied.
                            for (int k = 0; k < 18; k++)
                            {
                                reader.ReadBoolean();
                            }
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            for (int k = 0; k < 9; k++) reader.ReadInt32(); // the scene remote-control ints
                            // Eighteen further Int32 values follow the nine above, then four
                            // booleans, an Int32 and a boolean. All of them are consumed only to
                            // reach the variables section.
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadInt32();
                            reader.ReadBoolean();

                            // Variables are merged by name. A new name is appended whole. An
                            // existing one takes the file's bounds, type and description but keeps
                            // its own value, clamped into the new bounds, so 150 with bounds 0 to
                            // 127 becomes 127. The file's Up and Value are dropped for existing
                            // names.
                            int numberOfVariables = reader.ReadInt32();
                            for (int v = 0; v < numberOfVariables; v++)
                            {
                                Var va = new Var();
                                va.Description = reader.ReadString();
                                va.LBound = reader.ReadInt32();
                                va.Name = reader.ReadString();
                                va.Type = reader.ReadInt32();
                                va.UBound = reader.ReadInt32();
                                va.Up = reader.ReadBoolean();
                                va.Value = reader.ReadInt32();

                                int same = _form.variables.FindIndex(vv => vv.Name == va.Name);
                                if (same >= 0)
                                {
                                    _form.variables[same].LBound = va.LBound;
                                    _form.variables[same].UBound = va.UBound;
                                    _form.variables[same].Type = va.Type;
                                    _form.variables[same].Description = va.Description;
                                    _form.variables[same].Value = Math.Max(Math.Min(_form.variables[same].Value, va.UBound), va.LBound);
                                }
                                else
                                {
                                    _form.variables.Add(va);
                                }
                            }
                            // The bases are taken before anything is appended. Example: with 5
                            // messages and 2 groups loaded, file message 0 becomes 5 and file
                            // group 1 becomes 3.
                            int numberOfMessages = reader.ReadInt32(), baseMessageNumber = _form.mList.Count, baseGroupNumber = _form.groups.Count;
                            for (int j = 0; j < numberOfMessages; j++)
                            {
                                MessageItem m = new MessageItem();
                                // Fields are read in a fixed order that must match the writer byte
                                // for byte. One misplaced read shifts every later field.
                                m.BankChangeState = reader.ReadBoolean();
                                m.Channel = reader.ReadByte();
                                m.Description = reader.ReadString();
                                m.Enabled = reader.ReadBoolean();
                                m.Name = reader.ReadString();
                                m.Param1 = reader.ReadByte();
                                m.Param2 = reader.ReadByte();
                                m.Program = reader.ReadByte();
                                m.ProgramChangeState = reader.ReadBoolean();
                                m.Type = reader.ReadByte();
                                m.WaitTime = reader.ReadInt32();
                                m.Memory = reader.ReadDouble();
                                m.TwoWay = reader.ReadBoolean();
                                m.Counter = reader.ReadInt32();
                                m.Cyclic = reader.ReadBoolean();
                                m.WithWaitAfter = reader.ReadBoolean();
                                m.WaitAfter = reader.ReadInt32();
                                m.WaitAfterCounter = reader.ReadInt32();
                                m.WithWaitAfterWholeCycle = reader.ReadBoolean();
                                // OldMem is reset to -1 for each merged message rather than read
                                // from the file.
                                m.OldMem = -1;
                                // Overwrites the first Trans1 channel entry, which for plain
                                // message types holds the one-based output type. For transforms,
                                // the list is rebuilt just below.
                                m.Trans1.Channel[0] = reader.ReadInt32();

                                if (m.Type == MessageItem.MessageType.FilterTransform)
                                {
                                    // The channel list is replaced by the file's channels with
                                    // duplicates dropped, so 0, 0, 3 becomes {0, 3}.
                                    int channelCount = reader.ReadInt32();
                                    m.Trans1.Channel.Clear();
                                    for (int o = 0; o < channelCount; o++)
                                    {
                                        int channel = reader.ReadInt32();
                                        if (!m.Trans1.Channel.Contains(channel)) m.Trans1.Channel.Add(channel);
                                    }

                                    // numberOfVariables is reused here as the status count.
                                    numberOfVariables = reader.ReadInt32();
                                    m.Trans1.Status.Clear();
                                    for (int v = 0; v < numberOfVariables; v++)
                                    {
                                        int temp2 = reader.ReadInt32();
                                        if (!m.Trans1.Status.Contains(temp2)) m.Trans1.Status.Add(temp2);
                                    }
                                    m.Trans1.ControllerType = reader.ReadInt32();
                                    m.Trans1.ControllerV1 = reader.ReadByte();
                                    m.Trans1.ControllerV2 = reader.ReadByte();
                                    m.Trans1.ValueType = reader.ReadInt32();
                                    m.Trans1.ValueV1 = reader.ReadByte();
                                    m.Trans1.ValueV2 = reader.ReadByte();
                                    // The destination keeps a single channel and status in entry 0
                                    // of each Trans2 list.
                                    m.Trans2.Channel[0] = reader.ReadInt32();
                                    m.Trans2.Status[0] = reader.ReadInt32();
                                    m.Trans2.ControllerType = reader.ReadInt32();
                                    m.Trans2.ControllerV1 = reader.ReadByte();
                                    m.Trans2.ControllerV2 = reader.ReadByte();
                                    m.Trans2.ValueType = reader.ReadInt32();
                                    m.Trans2.ValueV1 = reader.ReadByte();
                                    m.Trans2.ValueV2 = reader.ReadByte();
                                    m.Trans1.Filter = reader.ReadBoolean();
                                }
                                else if (m.Type == MessageItem.MessageType.VarEvent)
                                {
                                    // Variable names are resolved against the already merged
                                    // variable list. A name not found yields -1, and each index is
                                    // kept only once.
                                    m.Trans1.Channel.Clear();
                                    int variableCount = reader.ReadInt32();
                                    for (int k = 0; k < variableCount; k++)
                                    {
                                        string name = reader.ReadString();
                                        int temp4 = _form.variables.FindIndex(el => el.Name == name);
                                        if (!m.Trans1.Channel.Contains(temp4)) m.Trans1.Channel.Add(temp4);
                                    }
                                }
                                // Group memberships are shifted past the existing groups, matching
                                // where the file's groups are appended below.
                                numberOfVariables = reader.ReadInt32();
                                for (int v = 0; v < numberOfVariables; v++)
                                {
                                    m.GroupNum.Add(reader.ReadInt32() + baseGroupNumber);
                                }
                                // Key is shifted now, so the file's -1 becomes baseMessageNumber -
                                // 1, which the link pass tests for. Key2 stays raw and is shifted
                                // later when it is resolved.
                                m.Key = reader.ReadInt32() + baseMessageNumber;
                                m.Key2 = reader.ReadInt32();
                                m.SysExWithBP = reader.ReadBoolean();
                                // A true flag means no SysEx data follows. A false flag means a
                                // length and that many bytes follow.
                                if (!reader.ReadBoolean())
                                {
                                    num = reader.ReadInt32();
                                    byte[] b2 = new byte[num];
                                    for (int k = 0; k < num; k++)
                                    {
                                        b2[k] = reader.ReadByte();
                                    }
                                    m.SysExData = b2;
                                }
                                // Each slot name is followed by a flag and, when the flag is set,
                                // a variable name. The stored value is the variable's index plus
                                // one, and an unknown name gives -1 + 1 = 0, the same as none.
                                numberOfVariables = reader.ReadInt32();
                                for (int v = 0; v < numberOfVariables; v++)
                                {
                                    string name = reader.ReadString();
                                    bool b = reader.ReadBoolean();
                                    string name2 = "";

                                    if (b)
                                    {
                                        name2 = reader.ReadString();
                                    }
                                    m.Variables.Add(name, b == true ? _form.variables.FindIndex(vr => vr.Name == name2) + 1 : 0);
                                }
                                // Messages are appended in file order, so file index i lands at
                                // baseMessageNumber + i. The reference passes below rely on this.
                                _form.mList.Add(m);
                            }

                            int numberOfGroups = reader.ReadInt32();

                            for (int g = 0; g < numberOfGroups; g++)
                            {
                                // For groups, the trigger count is read before the group's name
                                // and description.
                                int temp = reader.ReadInt32();
                                GroupItem tempg = new GroupItem();
                                tempg.Name = reader.ReadString();
                                tempg.Description = reader.ReadString();
                                for (int go = 0; go < temp; go++)
                                {
                                    TriggerItem tempTI = new TriggerItem();
                                    tempTI.Name = reader.ReadString();
                                    tempTI.Description = reader.ReadString();
                                    int channelCount = reader.ReadInt32();
                                    for (int l = 0; l < channelCount; l++)
                                    {
                                        tempTI.Channel.Add(reader.ReadInt32());
                                    }
                                    tempTI.ControllerType = reader.ReadInt32();
                                    tempTI.ControllerV1 = reader.ReadByte();
                                    tempTI.ControllerV2 = reader.ReadByte();
                                    int statusCount = reader.ReadInt32();
                                    for (int l = 0; l < statusCount; l++)
                                    {
                                        tempTI.Status.Add(reader.ReadInt32());
                                    }
                                    tempTI.ValueType = reader.ReadInt32();
                                    tempTI.ValueV1 = reader.ReadByte();
                                    tempTI.ValueV2 = reader.ReadByte();
                                    tempTI.Filter = reader.ReadBoolean();
                                    tempg.TriggersList.Add(tempTI);
                                }
                                int kk;
                                // Renames until unique by prefixing "New ". If both "Drums" and
                                // "New Drums" exist, the merged group becomes "New New Drums".
                                kk = _form.groups.FindIndex(f => f.Name == tempg.Name);
                                while (kk >= 0)
                                {
                                    tempg.Name = "New " + tempg.Name;
                                    kk = _form.groups.FindIndex(f => f.Name == tempg.Name);
                                }
                                // The group list and the GroupsList display are appended together
                                // so their positions stay aligned.
                                _form.groups.Add(tempg);
                                _form.GroupsList.Items.Add(tempg.Name);
                            }


                            // Stop lists and group lists are resolved only after all messages and
                            // groups exist, because the file may refer forward. Each flag tells
                            // whether that list follows for message i.
                            for (int i = 0; i < numberOfMessages; i++)
                            {
                                if (reader.ReadBoolean() == true)
                                {
                                    int temp = reader.ReadInt32();
                                    for (int j = 0; j < temp; j++)
                                        _form._plugin.mList[baseMessageNumber + i].MessagesToStop.Add(_form._plugin.mList[reader.ReadInt32() + baseMessageNumber]);
                                }
                                if (reader.ReadBoolean() == true)
                                {
                                    int temp = reader.ReadInt32();
                                    for (int j = 0; j < temp; j++)
                                        _form._plugin.mList[baseMessageNumber + i].Groups.Add(_form._plugin._pluginEditor.Groups[reader.ReadInt32() + baseGroupNumber]);

                                }
                            }

                            // Global triggers follow, and numberOfVariables is reused as their
                            // count.
                            numberOfVariables = reader.ReadInt32();
                            for (int v = 0; v < numberOfVariables; v++)
                            {
                                TriggerItem temp4 = new TriggerItem();
                                temp4.Name = reader.ReadString();
                                temp4.Description = reader.ReadString();
                                int channelCount = reader.ReadInt32();
                                for (int l = 0; l < channelCount; l++)
                                {
                                    temp4.Channel.Add(reader.ReadInt32());
                                }
                                temp4.ControllerType = reader.ReadInt32();
                                temp4.ControllerV1 = reader.ReadByte();
                                temp4.ControllerV2 = reader.ReadByte();
                                int statusCount = reader.ReadInt32();
                                for (int l = 0; l < statusCount; l++)
                                {
                                    temp4.Status.Add(reader.ReadInt32());
                                }
                                temp4.ValueType = reader.ReadInt32();
                                temp4.ValueV1 = reader.ReadByte();
                                temp4.ValueV2 = reader.ReadByte();
                                temp4.Filter = reader.ReadBoolean();
                                // File message indices for triggers are shifted past the messages
                                // that were open before the merge.
                                int tt = reader.ReadInt32(), baseMessageNum = baseMessageNumber;
                                for (int i = 0; i < tt; i++)
                                {
                                    temp4.mitem.Add(_form._plugin.mList[reader.ReadInt32() + baseMessageNum]);
                                }
                                // Name clashes with existing global triggers are resolved by the
                                // same "New " prefixing as groups.
                                int kk;
                                kk = _form._plugin._pluginEditor.TriggersList.FindIndex(f => f.Name == temp4.Name);
                                while (kk >= 0)
                                {
                                    temp4.Name = "New " + temp4.Name;
                                    kk = _form._plugin._pluginEditor.TriggersList.FindIndex(f => f.Name == temp4.Name);
                                }
                                _form._plugin._pluginEditor.TriggersList.Add(temp4);
                            }

                            // Only newly appended messages are visited. With base 5: file Key 2
                            // was shifted to 7 and links to mList[7]; file -1 became 4 and means
                            // no link; file values below -1 fall below 4 and link the message to
                            // itself.
                            for (int i = baseMessageNumber; i < _form.mList.Count; i++)
                            {
                                MessageItem temp5 = _form.mList[i];
                                if (temp5.Key > -1 + baseMessageNumber)
                                    temp5.Linked = _form.mList[temp5.Key];
                                else if (temp5.Key == -1 + baseMessageNumber)
                                    temp5.Linked = null;
                                else
                                    temp5.Linked = temp5;
                                // Key2 is shifted only when it is zero or more. -1 leaves Base
                                // null.
                                if (temp5.Key2 > -1)
                                    temp5.Base = _form.mList[temp5.Key2 + baseMessageNumber];
                                else
                                    temp5.Base = null;
                                // Link numbers are read per new message. Non-negative ones are
                                // offset by the counter before it grows, so a counter of 3 turns
                                // file link 0 into 3.
                                temp5.LinkNum = reader.ReadInt32();
                                if (temp5.LinkNum != -1) temp5.LinkNum += _form.linkedCounter;
                            }


                            // The counter grows by the file's own counter, so link numbers from a
                            // later merge start above these.
                            _form.linkedCounter += reader.ReadInt32();
                            // numberOfMessages is reused as the count of link names appended to
                            // LinksList.
                            numberOfMessages = reader.ReadInt32();
                            for (int j = 0; j < numberOfMessages; j++)
                            {
                                _form.LinksList.Items.Add(reader.ReadString());
                            }
                            // The main form is refreshed only after every list has been merged and
                            // linked.
                            _form.OrderLinks();
                            _form.ClearCombosTexts();
                            _form.FillList(true);
                            break;
                        }
                    #endregion
                    #region Version 1000
                    // Same layout as version 1001 except that each device entry carries one string
                    // instead of two.
                    case 1000:
                        {

                            // Skips the device lists: a count, then per entry an Int32 and one
                            // string.
                            num = reader.ReadInt32();
                            for (int k = 0; k < num; k++)
                            {
                                reader.ReadInt32();
                                reader.ReadString();
                            }
                            reader.ReadBoolean();
                            num = reader.ReadInt32();
                            for (int k = 0; k < num; k++)
                            {
                                reader.ReadInt32();
                                reader.ReadString();
                            }
                            reader.ReadBoolean();

                            // Skips the same 18 booleans, five single booleans, 27 Int32 values
                            // and trailing flags as version 1001.
                            for (int k = 0; k < 18; k++)
                            {
                                reader.ReadBoolean();
                            }
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            for (int k = 0; k < 9; k++) reader.ReadInt32(); // the scene remote-control ints
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                            reader.ReadInt32();
                            reader.ReadBoolean();

                            // Merges variables by name exactly as in version 1001, clamping an
                            // existing variable's value into the file's bounds.
                            int numberOfVariables = reader.ReadInt32();
                            for (int v = 0; v < numberOfVariables; v++)
                            {
                                Var va = new Var();
                                va.Description = reader.ReadString();
                                va.LBound = reader.ReadInt32();
                                va.Name = reader.ReadString();
                                va.Type = reader.ReadInt32();
                                va.UBound = reader.ReadInt32();
                                va.Up = reader.ReadBoolean();
                                va.Value = reader.ReadInt32();

                                int same = _form.variables.FindIndex(vv => vv.Name == va.Name);
                                if (same >= 0)
                                {
                                    _form.variables[same].LBound = va.LBound;
                                    _form.variables[same].UBound = va.UBound;
                                    _form.variables[same].Type = va.Type;
                                    _form.variables[same].Description = va.Description;
                                    _form.variables[same].Value = Math.Max(Math.Min(_form.variables[same].Value, va.UBound), va.LBound);
                                }
                                else
                                {
                                    _form.variables.Add(va);
                                }
                            }
                            // Bases are captured before appending, as in version 1001, so file
                            // indices shift past existing messages and groups.
                            int numberOfMessages = reader.ReadInt32(), baseMessageNumber = _form.mList.Count, baseGroupNumber = _form.groups.Count;
                            for (int j = 0; j < numberOfMessages; j++)
                            {
                                MessageItem m = new MessageItem();
                                m.BankChangeState = reader.ReadBoolean();
                                m.Channel = reader.ReadByte();
                                m.Description = reader.ReadString();
                                m.Enabled = reader.ReadBoolean();
                                m.Name = reader.ReadString();
                                m.Param1 = reader.ReadByte();
                                m.Param2 = reader.ReadByte();
                                m.Program = reader.ReadByte();
                                m.ProgramChangeState = reader.ReadBoolean();
                                m.Type = reader.ReadByte();
                                m.WaitTime = reader.ReadInt32();
                                m.Memory = reader.ReadDouble();
                                m.TwoWay = reader.ReadBoolean();
                                m.Counter = reader.ReadInt32();
                                m.Cyclic = reader.ReadBoolean();
                                m.WithWaitAfter = reader.ReadBoolean();
                                m.WaitAfter = reader.ReadInt32();
                                m.WaitAfterCounter = reader.ReadInt32();
                                m.WithWaitAfterWholeCycle = reader.ReadBoolean();
                                m.OldMem = -1;
                                m.Trans1.Channel[0] = reader.ReadInt32();

                                // Transform sources are rebuilt with duplicate channels and
                                // statuses dropped.
                                if (m.Type == MessageItem.MessageType.FilterTransform)
                                {
                                    int channelCount = reader.ReadInt32();
                                    m.Trans1.Channel.Clear();
                                    for (int o = 0; o < channelCount; o++)
                                    {
                                        int channel = reader.ReadInt32();
                                        if (!m.Trans1.Channel.Contains(channel)) m.Trans1.Channel.Add(channel);
                                    }

                                    numberOfVariables = reader.ReadInt32();
                                    m.Trans1.Status.Clear();
                                    for (int v = 0; v < numberOfVariables; v++)
                                    {
                                        int temp2 = reader.ReadInt32();
                                        if (!m.Trans1.Status.Contains(temp2)) m.Trans1.Status.Add(temp2);
                                    }
                                    m.Trans1.ControllerType = reader.ReadInt32();
                                    m.Trans1.ControllerV1 = reader.ReadByte();
                                    m.Trans1.ControllerV2 = reader.ReadByte();
                                    m.Trans1.ValueType = reader.ReadInt32();
                                    m.Trans1.ValueV1 = reader.ReadByte();
                                    m.Trans1.ValueV2 = reader.ReadByte();
                                    m.Trans2.Channel[0] = reader.ReadInt32();
                                    m.Trans2.Status[0] = reader.ReadInt32();
                                    m.Trans2.ControllerType = reader.ReadInt32();
                                    m.Trans2.ControllerV1 = reader.ReadByte();
                                    m.Trans2.ControllerV2 = reader.ReadByte();
                                    m.Trans2.ValueType = reader.ReadInt32();
                                    m.Trans2.ValueV1 = reader.ReadByte();
                                    m.Trans2.ValueV2 = reader.ReadByte();
                                    m.Trans1.Filter = reader.ReadBoolean();
                                }
                                else if (m.Type == MessageItem.MessageType.VarEvent)
                                {
                                    m.Trans1.Channel.Clear();
                                    int variableCount = reader.ReadInt32();
                                    for (int k = 0; k < variableCount; k++)
                                    {
                                        string name = reader.ReadString();
                                        int temp4 = _form.variables.FindIndex(el => el.Name == name);
                                        if (!m.Trans1.Channel.Contains(temp4)) m.Trans1.Channel.Add(temp4);
                                    }
                                }
                                numberOfVariables = reader.ReadInt32();
                                for (int v = 0; v < numberOfVariables; v++)
                                {
                                    m.GroupNum.Add(reader.ReadInt32() + baseGroupNumber);
                                }
                                // Key is shifted now and Key2 later, matching the link pass at the
                                // end of this branch.
                                m.Key = reader.ReadInt32() + baseMessageNumber;
                                m.Key2 = reader.ReadInt32();
                                m.SysExWithBP = reader.ReadBoolean();
                                if (!reader.ReadBoolean())
                                {
                                    num = reader.ReadInt32();
                                    byte[] b2 = new byte[num];
                                    for (int k = 0; k < num; k++)
                                    {
                                        b2[k] = reader.ReadByte();
                                    }
                                    m.SysExData = b2;
                                }
                                numberOfVariables = reader.ReadInt32();
                                for (int v = 0; v < numberOfVariables; v++)
                                {
                                    string name = reader.ReadString();
                                    bool b = reader.ReadBoolean();
                                    string name2 = "";

                                    if (b)
                                    {
                                        name2 = reader.ReadString();
                                    }
                                    // The slot value is a one-based variable index, and 0 covers
                                    // both an unset flag and an unknown name.
                                    m.Variables.Add(name, b == true ? _form.variables.FindIndex(vr => vr.Name == name2) + 1 : 0);
                                }
                                _form.mList.Add(m);
                            }

                            int numberOfGroups = reader.ReadInt32();

                            for (int g = 0; g < numberOfGroups; g++)
                            {
                                int temp = reader.ReadInt32();
                                GroupItem tempg = new GroupItem();
                                tempg.Name = reader.ReadString();
                                tempg.Description = reader.ReadString();
                                for (int go = 0; go < temp; go++)
                                {
                                    TriggerItem tempTI = new TriggerItem();
                                    tempTI.Name = reader.ReadString();
                                    tempTI.Description = reader.ReadString();
                                    int channelCount = reader.ReadInt32();
                                    for (int l = 0; l < channelCount; l++)
                                    {
                                        tempTI.Channel.Add(reader.ReadInt32());
                                    }
                                    tempTI.ControllerType = reader.ReadInt32();
                                    tempTI.ControllerV1 = reader.ReadByte();
                                    tempTI.ControllerV2 = reader.ReadByte();
                                    int statusCount = reader.ReadInt32();
                                    for (int l = 0; l < statusCount; l++)
                                    {
                                        tempTI.Status.Add(reader.ReadInt32());
                                    }
                                    tempTI.ValueType = reader.ReadInt32();
                                    tempTI.ValueV1 = reader.ReadByte();
                                    tempTI.ValueV2 = reader.ReadByte();
                                    tempTI.Filter = reader.ReadBoolean();
                                    tempg.TriggersList.Add(tempTI);
                                }
                                int kk;
                                // Group names get "New " prefixes until they no longer match an
                                // existing group.
                                kk = _form.groups.FindIndex(f => f.Name == tempg.Name);
                                while (kk >= 0)
                                {
                                    tempg.Name = "New " + tempg.Name;
                                    kk = _form.groups.FindIndex(f => f.Name == tempg.Name);
                                }
                                _form.groups.Add(tempg);
                                _form.GroupsList.Items.Add(tempg.Name);
                            }


                            // Second pass for stop and group references, run after all messages
                            // and groups exist.
                            for (int i = 0; i < numberOfMessages; i++)
                            {
                                if (reader.ReadBoolean() == true)
                                {
                                    int temp = reader.ReadInt32();
                                    for (int j = 0; j < temp; j++)
                                        _form._plugin.mList[baseMessageNumber + i].MessagesToStop.Add(_form._plugin.mList[reader.ReadInt32() + baseMessageNumber]);
                                }
                                if (reader.ReadBoolean() == true)
                                {
                                    int temp = reader.ReadInt32();
                                    for (int j = 0; j < temp; j++)
                                        _form._plugin.mList[baseMessageNumber + i].Groups.Add(_form._plugin._pluginEditor.Groups[reader.ReadInt32() + baseGroupNumber]);

                                }
                            }

                            numberOfVariables = reader.ReadInt32();
                            for (int v = 0; v < numberOfVariables; v++)
                            {
                                TriggerItem temp4 = new TriggerItem();
                                temp4.Name = reader.ReadString();
                                temp4.Description = reader.ReadString();
                                int channelCount = reader.ReadInt32();
                                for (int l = 0; l < channelCount; l++)
                                {
                                    temp4.Channel.Add(reader.ReadInt32());
                                }
                                temp4.ControllerType = reader.ReadInt32();
                                temp4.ControllerV1 = reader.ReadByte();
                                temp4.ControllerV2 = reader.ReadByte();
                                int statusCount = reader.ReadInt32();
                                for (int l = 0; l < statusCount; l++)
                                {
                                    temp4.Status.Add(reader.ReadInt32());
                                }
                                temp4.ValueType = reader.ReadInt32();
                                temp4.ValueV1 = reader.ReadByte();
                                temp4.ValueV2 = reader.ReadByte();
                                temp4.Filter = reader.ReadBoolean();
                                // Trigger message indices are shifted past the messages that were
                                // loaded before the merge.
                                int tt = reader.ReadInt32(), baseMessageNum = baseMessageNumber;
                                for (int i = 0; i < tt; i++)
                                {
                                    temp4.mitem.Add(_form._plugin.mList[reader.ReadInt32() + baseMessageNum]);
                                }

                                int kk;
                                // Global trigger names are made unique the same way as group
                                // names.
                                kk = _form._plugin._pluginEditor.TriggersList.FindIndex(f => f.Name == temp4.Name);
                                while (kk >= 0)
                                {
                                    temp4.Name = "New " + temp4.Name;
                                    kk = _form._plugin._pluginEditor.TriggersList.FindIndex(f => f.Name == temp4.Name);
                                }
                                _form._plugin._pluginEditor.TriggersList.Add(temp4);
                            }

                            // Resolves Linked and Base for the new messages, using the same
                            // thresholds as version 1001.
                            for (int i = baseMessageNumber; i < _form.mList.Count; i++)
                            {
                                MessageItem temp5 = _form.mList[i];
                                if (temp5.Key > -1 + baseMessageNumber)
                                    temp5.Linked = _form.mList[temp5.Key];
                                else if (temp5.Key == -1 + baseMessageNumber)
                                    temp5.Linked = null;
                                else
                                    temp5.Linked = temp5;
                                if (temp5.Key2 > -1)
                                    temp5.Base = _form.mList[temp5.Key2 + baseMessageNumber];
                                else
                                    temp5.Base = null;
                                temp5.LinkNum = reader.ReadInt32();
                                if (temp5.LinkNum != -1) temp5.LinkNum += _form.linkedCounter;
                            }


                            // Link numbers were offset by the old counter, and the counter now
                            // grows by the file's counter.
                            _form.linkedCounter += reader.ReadInt32();
                            numberOfMessages = reader.ReadInt32();
                            for (int j = 0; j < numberOfMessages; j++)
                            {
                                _form.LinksList.Items.Add(reader.ReadString());
                            }
                            _form.OrderLinks();
                            _form.ClearCombosTexts();
                            _form.FillList(true);
                        }
                        break;
                    #endregion
                }


                #endregion
            }
            catch (Exception)
            {
                #region catch block

                // One message covers every read failure, including an unexpected end of file and
                // out-of-range indices.
                MessageBox.Show("Incorrect file format!");
                #endregion
            }
            // Reached both after success and after the catch, so the file handle is released in
            // either case.
            reader.Close();
            #endregion


        }

        /// <summary>
        /// Releases the designer container when disposing, then lets Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel set DialogResult, so clicking either closes a modal dialog with that
        /// result and needs no handler. The four file buttons are stacked at the same left edge in
        /// the order Save, Read, Add, Export, and the fixed tool window opens centered on its
        /// parent.
        /// </summary>
        private void InitializeComponent()
        {
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.ReadBtn = new System.Windows.Forms.Button();
            this.ExportBtn = new System.Windows.Forms.Button();
            this.AddFromFileBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.CancelBtn.CausesValidation = false;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(205, 171);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 18;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = false;
            // 
            // OKBtn
            // 
            this.OKBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(124, 171);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 17;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = false;
            // 
            // SaveBtn
            // 
            this.SaveBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.SaveBtn.CausesValidation = false;
            this.SaveBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SaveBtn.Location = new System.Drawing.Point(12, 12);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(268, 23);
            this.SaveBtn.TabIndex = 19;
            this.SaveBtn.Text = "Save Scene Settings To File";
            this.SaveBtn.UseVisualStyleBackColor = false;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // ReadBtn
            // 
            this.ReadBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ReadBtn.CausesValidation = false;
            this.ReadBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReadBtn.Location = new System.Drawing.Point(12, 50);
            this.ReadBtn.Name = "ReadBtn";
            this.ReadBtn.Size = new System.Drawing.Size(268, 23);
            this.ReadBtn.TabIndex = 20;
            this.ReadBtn.Text = "Read Scene Settings From File";
            this.ReadBtn.UseVisualStyleBackColor = false;
            this.ReadBtn.Click += new System.EventHandler(this.ReadBtn_Click);
            // 
            // ExportBtn
            // 
            this.ExportBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ExportBtn.CausesValidation = false;
            this.ExportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExportBtn.Location = new System.Drawing.Point(12, 126);
            this.ExportBtn.Name = "ExportBtn";
            this.ExportBtn.Size = new System.Drawing.Size(268, 23);
            this.ExportBtn.TabIndex = 21;
            this.ExportBtn.Text = "Export Scene Settings To Text File";
            this.ExportBtn.UseVisualStyleBackColor = false;
            this.ExportBtn.Click += new System.EventHandler(this.ExportBtn_Click);
            // 
            // AddFromFileBtn
            // 
            this.AddFromFileBtn.BackColor = System.Drawing.Color.LightSteelBlue;
            this.AddFromFileBtn.CausesValidation = false;
            this.AddFromFileBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddFromFileBtn.Location = new System.Drawing.Point(12, 88);
            this.AddFromFileBtn.Name = "AddFromFileBtn";
            this.AddFromFileBtn.Size = new System.Drawing.Size(268, 23);
            this.AddFromFileBtn.TabIndex = 22;
            this.AddFromFileBtn.Text = "Add Scene Settings From File";
            this.AddFromFileBtn.UseVisualStyleBackColor = false;
            this.AddFromFileBtn.Click += new System.EventHandler(this.AddFromFileBtn_Click);
            // 
            // SceneOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(302, 206);
            this.Controls.Add(this.AddFromFileBtn);
            this.Controls.Add(this.ExportBtn);
            this.Controls.Add(this.ReadBtn);
            this.Controls.Add(this.SaveBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SceneOptions";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scene Transfer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SceneOptions_FormClosed);
            this.Load += new System.EventHandler(this.SceneOptions_Load);
            this.ResumeLayout(false);

        }
    }
}
