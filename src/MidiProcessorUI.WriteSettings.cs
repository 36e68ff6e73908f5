/*
 * Serializes the plugin's whole configuration to a BinaryWriter in one fixed order. The order is:
 * version, MIDI input and output device identities, the channel flags and editor toggles, scene
 * and message controller settings, then variables, message items, groups with their triggers,
 * cross-references between message items, standalone triggers, link data and tray options. Object
 * references are written as indices into mList, Groups or variables(), or as names, or as -1/-2
 * markers, so they only mean something once those lists are rebuilt in the same order. For that
 * reason MessagesToStop and group membership are written in a second pass after all groups. The
 * same partial class also holds small UI handlers: setting the internal clock's tempo, summarising
 * checked devices in the drop-down text, opening dialogs, and closing devices when the form
 * closes.
 */
using System;
using System.Windows.Forms;
using Sanford.Multimedia.Midi;
using NAudio;
using NAudio.Midi;
using System.Timers;
using System.IO;
using VU_MeterLibrary;
using Lanvero.Controls;

namespace MidiProcessor
{
    internal partial class MidiProcessorUI : Panel
    {
        public void WriteSettings(BinaryWriter writer)
        {
            // The version goes first, before any other field.
            writer.Write(_plugin.ProductInfo.Version);
            // InputCounter is reused as the index for most loops below and is reset to 0 before
            // each one.
            int InputCounter = 0;
            // Each device count is written before its records; with a count of 0 no device records
            // follow.
            writer.Write(MidiInDevice.Count);
            if (MidiInDevice.Count > 0)
            {
                // The loop variable is not read; device details come from mins[InputCounter], so
                // mins needs at least MidiInDevice.Count entries in the same order.
                foreach (MidiIn midiInDevice in MidiInDevice)
                {
                    // Each input device is stored as three fields: product id, product name, then
                    // manufacturer name.
                    writer.Write(MidiIn.DeviceInfo(mins[InputCounter]).ProductId);
                    writer.Write(MidiIn.DeviceInfo(mins[InputCounter]).ProductName);
                    // Enum.GetName returns null when the Manufacturer value is not a named member
                    // of Manufacturers, and BinaryWriter.Write(string) throws on null, so an empty
                    // string is written instead.
                    writer.Write(Enum.GetName(typeof(Manufacturers), MidiIn.DeviceInfo(mins[InputCounter]).Manufacturer) == null ? "" : Enum.GetName(typeof(Manufacturers), MidiIn.DeviceInfo(mins[InputCounter]).Manufacturer));
                    InputCounter++;
                }
            }

            // The item at index MidiIn.NumberOfDevices sits one past the last device index, for
            // example item 3 when there are 3 devices, so the list holds one extra entry after the
            // devices and its checked state is saved here.
            writer.Write((MidiInList.DropDownControl as CheckedListBox).GetItemChecked(MidiIn.NumberOfDevices));

            InputCounter = 0;
            writer.Write(MidiOutDevice.Count);
            if (MidiOutDevice.Count > 0)
            {
                foreach (MidiOut midiInDevice in MidiOutDevice)
                {
                    // The output ProductId is cast to int, so it is always written with the int
                    // overload.
                    writer.Write(((int)MidiOut.DeviceInfo(mouts[InputCounter]).ProductId));
                    writer.Write(MidiOut.DeviceInfo(mouts[InputCounter]).ProductName);
                    writer.Write(Enum.GetName(typeof(Manufacturers), MidiOut.DeviceInfo(mouts[InputCounter]).Manufacturer) == null ? "" : Enum.GetName(typeof(Manufacturers), MidiOut.DeviceInfo(mouts[InputCounter]).Manufacturer));
                    InputCounter++;
                }
            }
            // As with inputs, this saves the extra item that sits after the last output device.
            writer.Write((MidiOutList.DropDownControl as CheckedListBox).GetItemChecked(MidiOut.NumberOfDevices));
            InputCounter = 0;
            // Exactly 18 channel flags are written with no count in front, so the channel list
            // must hold at least 18 items and a reader must expect exactly 18.
            for (; InputCounter < 18; InputCounter++)
            {
                writer.Write(((CheckedListBox)_plugin._pluginEditor.MidiOutChannelsList.DropDownControl).GetItemChecked(InputCounter));
            }
            // These five toggles are plain booleans written in a fixed order.
            writer.Write(_plugin._pluginEditor.AudioThru.Checked);
            writer.Write(_plugin._pluginEditor.ClearQueues.Checked);
            writer.Write(_plugin._pluginEditor.MidiSync.Checked);
            writer.Write(_plugin._pluginEditor.SceneCycle.Checked);
            writer.Write(_plugin._pluginEditor.SendMessages.Checked);

            // The scene settings are grouped by kind (controllers, then channels, then statuses)
            // rather than by action. The BinaryWriter overload follows each field's declared type,
            // so changing a field's type changes how many bytes it writes.
            writer.Write(PrevSceneController);
            writer.Write(NextSceneController);
            writer.Write(SceneNoController);

            writer.Write(PrevSceneChannel);
            writer.Write(NextSceneChannel);
            writer.Write(SceneNoChannel);

            writer.Write(PrevSceneStatus);
            writer.Write(NextSceneStatus);
            writer.Write(SceneNoStatus);

            writer.Write(_plugin._pluginEditor.PrevController);
            writer.Write(_plugin._pluginEditor.NextController);
            writer.Write(_plugin._pluginEditor.MessageNoController);

            writer.Write(_plugin._pluginEditor.PrevChannel);
            writer.Write(_plugin._pluginEditor.NextChannel);
            writer.Write(_plugin._pluginEditor.MessageNoChannel);
            writer.Write(_plugin._pluginEditor.ClearEventsController);
            writer.Write(_plugin._pluginEditor.SendAllController);
            writer.Write(_plugin._pluginEditor.SendEnabledController);

            writer.Write(_plugin._pluginEditor.ClearEventsChannel);
            writer.Write(_plugin._pluginEditor.SendAllChannel);
            writer.Write(_plugin._pluginEditor.SendEnabledChannel);

            writer.Write(_plugin._pluginEditor.PrevStatus);
            writer.Write(_plugin._pluginEditor.NextStatus);
            writer.Write(_plugin._pluginEditor.MessageNoStatus);

            writer.Write(_plugin._pluginEditor.ClearEventsStatus);
            writer.Write(_plugin._pluginEditor.SendAllStatus);
            writer.Write(_plugin._pluginEditor.SendEnabledStatus);

            writer.Write(_plugin._pluginEditor.SendEnabledOnly);

            writer.Write(_plugin._pluginEditor.Filter);

            writer.Write(_plugin._pluginEditor.ManualSendOnTheEnd);


            writer.Write(_plugin._pluginEditor.SetTempoManually);

            writer.Write(_plugin._pluginEditor.ManualTempo);

            writer.Write(_plugin._pluginEditor.Channeliser.Checked);

            // variables() is called again for each use; the count comes first, then seven fields
            // per variable in declaration order.
            writer.Write(_plugin._pluginEditor.variables().Count);

            foreach (Var v in _plugin._pluginEditor.variables())
            {
                writer.Write(v.Description);
                writer.Write(v.LBound);
                writer.Write(v.Name);
                writer.Write(v.Type);
                writer.Write(v.UBound);
                writer.Write(v.Up);
                writer.Write(v.Value);
            }

            writer.Write(_plugin.mList.Count);
            var m1 = new Triggers();

            foreach (MessageItem item in _plugin.mList)
            {

                writer.Write(item.BankChangeState); ;
                writer.Write(item.Channel); ;
                writer.Write(item.Description);
                writer.Write(item.Enabled);
                writer.Write(item.Name);
                writer.Write(item.Param1);
                writer.Write(item.Param2);
                writer.Write(item.Program);
                writer.Write(item.ProgramChangeState);
                writer.Write(item.Type);
                writer.Write(item.WaitTime);
                writer.Write(item.Memory);
                writer.Write(item.TwoWay);
                writer.Write(item.Counter);

                writer.Write(item.Cyclic);
                writer.Write(item.WithWaitAfter);
                writer.Write(item.WaitAfter);
                writer.Write(item.WaitAfterCounter);
                writer.Write(item.WithWaitAfterWholeCycle);


                // The first Trans1 channel is written for every message type, so every item needs
                // at least one Trans1 channel. For FilterTransform items the same value is written
                // again as part of the full list below.
                writer.Write(item.Trans1.Channel[0]);
                if (item.Type == MessageItem.MessageType.FilterTransform)
                {
                    // FilterTransform items store the full Trans1 channel and status lists, each
                    // with its count, but only the first channel and status of Trans2.
                    writer.Write(item.Trans1.Channel.Count);
                    for (int i = 0; i < item.Trans1.Channel.Count; i++)
                    {
                        writer.Write(item.Trans1.Channel[i]);
                    }

                    writer.Write(item.Trans1.Status.Count);
                    for (int i = 0; i < item.Trans1.Status.Count; i++)
                    {
                        writer.Write(item.Trans1.Status[i]);
                    }

                    writer.Write(item.Trans1.ControllerType);
                    writer.Write(item.Trans1.ControllerV1);
                    writer.Write(item.Trans1.ControllerV2);

                    writer.Write(item.Trans1.ValueType);
                    writer.Write(item.Trans1.ValueV1);
                    writer.Write(item.Trans1.ValueV2);

                    writer.Write(item.Trans2.Channel[0]);
                    writer.Write(item.Trans2.Status[0]);
                    writer.Write(item.Trans2.ControllerType);
                    writer.Write(item.Trans2.ControllerV1);
                    writer.Write(item.Trans2.ControllerV2);

                    writer.Write(item.Trans2.ValueType);
                    writer.Write(item.Trans2.ValueV1);
                    writer.Write(item.Trans2.ValueV2);


                    writer.Write(item.Trans1.Filter);
                }
                else if (item.Type == MessageItem.MessageType.VarEvent)
                {
                    // For VarEvent items, Trans1.Channel holds indices into variables(), and the
                    // variable names are written instead of those indices. For example, a channel
                    // entry of 2 writes variables()[2].Name.
                    writer.Write(item.Trans1.Channel.Count);
                    for (int i = 0; i < item.Trans1.Channel.Count; i++)
                    {
                        writer.Write(_plugin._pluginEditor.variables()[item.Trans1.Channel[i]].Name);
                    }

                }



                writer.Write(item.GroupNum.Count);
                InputCounter = 0;
                for (; InputCounter < item.GroupNum.Count; InputCounter++)
                {
                    writer.Write(item.GroupNum[InputCounter]);
                }
                // Linked is encoded as an int: the index of another item in mList, -1 when there
                // is no link, and -2 when the item is linked to itself.
                if (item.Linked != null && item.Linked != item)
                {
                    writer.Write(_plugin.mList.FindIndex(mit => mit == item.Linked));
                }
                else
                    if (item.Linked == null)
                    {
                        writer.Write(-1);
                    }
                    else
                    {
                        writer.Write(-2);
                    }

                // Base is written as its index in mList, or -1 when there is no base.
                if (item.Base != null)
                {
                    writer.Write(_plugin.mList.FindIndex(mit => mit == item.Base));
                }
                else
                {
                    writer.Write(-1);
                }

                writer.Write(item.SysExWithBP);

                // This flag is true when SysExData is null, the reverse of the presence flags
                // written for MessagesToStop and Groups further down; the length and bytes follow
                // only when it is false.
                writer.Write(item.SysExData == null);
                if (item.SysExData != null)
                {
                    writer.Write(item.SysExData.Length);

                    InputCounter = 0;
                    for (; InputCounter < item.SysExData.Length; InputCounter++)
                        writer.Write(item.SysExData[InputCounter]);

                }

                // Each Variables entry writes its key and then whether its value is positive. A
                // positive value is a 1-based variable index, so a value of 3 writes
                // variables()[2].Name, while 0 or less writes only the false flag.
                writer.Write(item.Variables.Count);
                foreach (var pair in item.Variables)
                {
                    writer.Write(pair.Key);
                    writer.Write(pair.Value > 0);

                    if (pair.Value > 0)
                    {
                        writer.Write(_plugin._pluginEditor.variables()[pair.Value - 1].Name);
                    }

                }



            }
            // For each group, the trigger count comes before the name and description, and the
            // triggers follow with list counts in front of their channels and statuses.
            writer.Write(_plugin._pluginEditor.Groups.Count);
            InputCounter = 0;
            for (; InputCounter < _plugin._pluginEditor.Groups.Count; InputCounter++)
            {
                writer.Write(_plugin._pluginEditor.Groups[InputCounter].TriggersList.Count);
                writer.Write(_plugin._pluginEditor.Groups[InputCounter].Name);
                writer.Write(_plugin._pluginEditor.Groups[InputCounter].Description);
                foreach (TriggerItem item in _plugin._pluginEditor.Groups[InputCounter].TriggersList)
                {
                    writer.Write(item.Name);
                    writer.Write(item.Description);

                    writer.Write(item.Channel.Count);
                    for (int i = 0; i < item.Channel.Count; i++)
                    {
                        writer.Write(item.Channel[i]);
                    }
                    writer.Write(item.ControllerType); ;
                    writer.Write(item.ControllerV1); ;
                    writer.Write(item.ControllerV2); ;

                    writer.Write(item.Status.Count);
                    for (int i = 0; i < item.Status.Count; i++)
                    {
                        writer.Write(item.Status[i]);
                    }

                    writer.Write(item.ValueType);
                    writer.Write(item.ValueV1);
                    writer.Write(item.ValueV2);
                    writer.Write(item.Filter);

                }
            }



            // This second pass over mList runs after all groups are written. MessagesToStop
            // entries become indices into mList via IndexOf, and group references become indices
            // into the editor's Groups. Each list gets a presence flag first, so null is kept
            // apart from empty.
            for (int j = 0; j < _plugin.mList.Count; j++)
            {
                writer.Write(_plugin.mList[j].MessagesToStop != null);
                if (_plugin.mList[j].MessagesToStop != null)
                {
                    writer.Write(_plugin.mList[j].MessagesToStop.Count);
                    InputCounter = 0;
                    for (; InputCounter < _plugin.mList[j].MessagesToStop.Count; InputCounter++)
                        writer.Write(_plugin.mList.IndexOf(_plugin.mList[j].MessagesToStop[InputCounter]));
                }
                writer.Write(_plugin.mList[j].Groups != null);
                if (_plugin.mList[j].Groups != null)
                {
                    writer.Write(_plugin.mList[j].Groups.Count);
                    InputCounter = 0;
                    for (; InputCounter < _plugin.mList[j].Groups.Count; InputCounter++)
                    {
                        writer.Write(_plugin._pluginEditor.Groups.IndexOf(_plugin.mList[j].Groups[InputCounter]));
                    }
                }

            }
            // Standalone triggers use the same field layout as group triggers, plus the mitem list
            // written as indices into mList.
            writer.Write(_plugin._pluginEditor.TriggersList.Count);
            InputCounter = 0;
            for (; InputCounter < _plugin._pluginEditor.TriggersList.Count; InputCounter++)
            {
                var item = _plugin._pluginEditor.TriggersList[InputCounter];
                writer.Write(item.Name);
                writer.Write(item.Description);
                writer.Write(item.Channel.Count);
                for (int i = 0; i < item.Channel.Count; i++)
                {
                    writer.Write(item.Channel[i]);
                }

                writer.Write(item.ControllerType); ;
                writer.Write(item.ControllerV1); ;
                writer.Write(item.ControllerV2); ;
                writer.Write(item.Status.Count);
                for (int i = 0; i < item.Status.Count; i++)
                {
                    writer.Write(item.Status[i]);
                }
                writer.Write(item.ValueType);
                writer.Write(item.ValueV1);
                writer.Write(item.ValueV2);
                writer.Write(item.Filter);
                writer.Write(item.mitem.Count);

                for (int i = 0; i < item.mitem.Count; i++)
                {
                    writer.Write(_plugin.mList.IndexOf(item.mitem[i]));
                }
            }

            // LinkNum gets its own pass, in mList order, after all triggers.
            foreach (MessageItem item in _plugin.mList)
            {
                writer.Write(item.LinkNum);
            }

            // The LinksList items are cast directly to string, so any item that is not a string
            // throws InvalidCastException.
            writer.Write(_plugin._pluginEditor.linkedCounter);
            writer.Write(_plugin._pluginEditor.LinksList.Items.Count);
            InputCounter = 0;
            for (; InputCounter < _plugin._pluginEditor.LinksList.Items.Count; InputCounter++)
            {
                writer.Write((string)_plugin._pluginEditor.LinksList.Items[InputCounter]);
            }
            // The tray options are the last two fields in the stream.
            writer.Write(MinimizeToTray);
            writer.Write(StartMinimized);

        }

        /// <summary>
        /// Stores bpm and sets the clock's Tempo to 30,000,000 divided by bpm, truncated to int.
        /// For example, 120 bpm gives 250000.
        /// </summary>
        public void SetTempo(double bpm)
        {
            this.bpm = bpm;
            hrTimer.Tempo = (int)(30000000 / (bpm));
        }
        /// <summary>
        /// Returns the same clock instance that SetTempo updates.
        /// </summary>
        public MidiInternalClock GetTimer()
        {
            return hrTimer;
        }
        /// <summary>
        /// Checks indices 0 through NumberOfDevices inclusive, so the extra item after the devices
        /// is counted too. j counts the checked items and k keeps the last checked index; the text
        /// becomes "&lt;None&gt;", that single item's text, or "&lt;Multiple&gt;".
        /// </summary>
        private void MidiInList_TextChanged(object sender, EventArgs e)
        {
            int j = 0;
            int k = 0;
            for (int i = 0; i <= MidiIn.NumberOfDevices; i++)
            {
                if ((MidiInList.DropDownControl as CheckedListBox).GetItemChecked(i))
                {
                    j++;
                    k = i;
                }
            }
            if (j == 0)
            {
                MidiInList.Text = "<None>";

            }
            else
                if (j == 1)
                {
                    MidiInList.Text = (MidiInList.DropDownControl as CheckedListBox).Items[k].ToString();
                }
                else MidiInList.Text = "<Multiple>";


        }

        /// <summary>
        /// Works the same way as the input handler, but for the output device list.
        /// </summary>
        private void MidiOutList_TextChanged(object sender, EventArgs e)
        {
            int j = 0;
            int k = 0;
            for (int i = 0; i <= MidiOut.NumberOfDevices; i++)
            {
                if ((MidiOutList.DropDownControl as CheckedListBox).GetItemChecked(i))
                {
                    j++;
                    k = i;
                }
            }
            if (j == 0)
            {
                MidiOutList.Text = "<None>";

            }
            else
                if (j == 1)
                {
                    MidiOutList.Text = (MidiOutList.DropDownControl as CheckedListBox).Items[k].ToString();
                }
                else MidiOutList.Text = "<Multiple>";

        }

        /// <summary>
        /// Opens the variable manager modally, with this panel as its owner argument.
        /// </summary>
        private void ManageVariablesBtn_Click(object sender, EventArgs e)
        {
            var mv = new ManageVariables(this);
            mv.ShowDialog();
        }

        /// <summary>
        /// Does nothing while no variables exist. Otherwise it builds a Type for the selected row,
        /// or for index Items.Count when nothing is selected, and forwards the click to its
        /// VariableBtn_Click.
        /// </summary>
        private void variableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (variables.Count == 0)
            {
                return;
            }
            Type t;
            if (MapListVw.SelectedIndices.Count == 0)
            {
                t = new Type(this, MapListVw.Items.Count);
            }
            else
            {
                t = new Type(this, MapListVw.SelectedIndices[0]);
            }
            t.VariableBtn_Click(sender, e);

        }

        /// <summary>
        /// The values are refreshed before the window is shown, and Activate brings it to the front
        /// if it was already open.
        /// </summary>
        private void WatchVariablesBtn_Click(object sender, EventArgs e)
        {
            WVar.RefreshAll();
            WVar.Show();
            WVar.Activate();

        }

        /// <summary>
        /// Opens the Welcome dialog modally on each mouse click.
        /// </summary>
        private void panel6_MouseClick(object sender, MouseEventArgs e)
        {
            var w = new Welcome(this);
            w.ShowDialog();
        }

        public void SetMode(bool m)
        {
            Mode = m;
        }


        /// <summary>
        /// Null entries are skipped. Input devices are stopped before they are closed, while output
        /// devices are only closed.
        /// </summary>
        private void MidiProcessorUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (var inDevice in MidiInDevice)
            {
                if (inDevice != null)
                {
                    inDevice.Stop();
                    inDevice.Close();
                }
            }

            foreach (var outDevice in MidiOutDevice)
            {
                if (outDevice != null)
                {
                    outDevice.Close();
                }
            }




        }

        private void MidiProcessorUI_VisibleChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Follows the standard dispose pattern: components are disposed only when disposing is
        /// true, then the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
