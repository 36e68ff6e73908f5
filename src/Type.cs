using System;
using System.Windows.Forms;

namespace MidiProcessor {
    /// <summary>
    /// Select type of new MIDI message that will be inserted.
    /// </summary>
    internal partial class Type : Form {
        public MidiProcessorUI _form { get; private set; }
        private int index;

        /// <summary>
        /// Used by .NET constructor.
        /// </summary>
        public Type() {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for form, which shows dialog for selecting new MIDI message.
        /// </summary>
        /// <param name="form">Form General User Interfaces.</param>
        public Type(MidiProcessorUI form) {
            // Also called by the other constructors; controls must exist before the parent form is
            // given this dialog.
            InitializeComponent();
            _form = form;
            // Registers this dialog with the parent form before any button can open an editor from
            // it.
            _form.SetSubFormGUI(this);

            // Without an explicit position, new messages go to the top of the list.
            index = 0;
        }

        /// <summary>
        /// Constructor for form, which shows dialog for selecting new MIDI message.
        /// </summary>
        /// <param name="form">Form General User Interfaces.</param>
        /// <param name="index">Position in the list where the new message is inserted.</param>
        public Type(MidiProcessorUI form, int index) {
            InitializeComponent();
            _form = form;
            _form.SetSubFormGUI(this);

            // Passed unchanged to List.Insert, so it must lie between 0 and the list's Count, or
            // the insert throws ArgumentOutOfRangeException.
            this.index = index;
        }

        /// <summary>
        /// Shows dialog for controller message.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void ControllerBtn_Click(object sender, EventArgs e) {
            // The editor is stored on the processor before it is shown, so the processor can reach
            // the open dialog while it is modal.
            Controller _Controller = new Controller(this);
            _form._plugin._midiProcessor.controllerDialog = _Controller;

            _Controller.mItem = new MessageItem() {
                Enabled = true,
                Name = "New Channel Msg.",
                Channel = 0,
                Type = (int)MIDIMessageType.Controller
            };
            // These keys must be unique: Dictionary.Add throws if an editor or later code adds the
            // same name again.
            _Controller.mItem.Variables.Add("Channel", 0);
            _Controller.mItem.Variables.Add("Controller", 0);
            _Controller.mItem.Variables.Add("Value", 0);
            // Index 0 exists only because the MessageItem constructor seeds one channel entry;
            // without that seed this assignment would throw.
            _Controller.mItem.Trans1.Channel[0] = 5;

            // Only a Yes result inserts the item; any other result drops the prepared item.
            if (_Controller.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _Controller.mItem);
                // The list view is rebuilt after the insert so it shows the new item at its
                // position.
                _form.FillList(true);
            }

            // Runs whether the editor was confirmed or cancelled, so learn mode never stays active
            // after this editor closes.
            _form._plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        /// <summary>
        /// Shows dialog for wait message.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void WaitBtn_Click(object sender, EventArgs e) {
            Wait _Wait = new Wait(this);
            _form._plugin._midiProcessor.waitDialog = _Wait;

            // The wait defaults start at 1 rather than 0, so a new wait event has a non-zero time
            // and memory from the start.
            _Wait.mItem = new MessageItem() {
                Enabled = true,
                Name = "New Wait Event",
                Type = (int)MIDIMessageType.Wait,
                Param1 = 1,
                Param2 = 1,
                TwoWay = true,
                WaitTime = 1,
                Memory = 1
            };
            _Wait.mItem.Variables.Add("Wait", 0);

            // Unlike the channel editors, the wait path leaves LearnMode unchanged.
            if (_Wait.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _Wait.mItem);
                _form.FillList(true);
            }
        }

        /// <summary>
        /// Shows dialog for bank/program change message.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void BankProgramChangeBtn_Click(object sender, EventArgs e) {
            BankProgramChange _BankProgramChange = new BankProgramChange(this);
            _form._plugin._midiProcessor.bankDialog = _BankProgramChange;

            // Only program change is switched on by default; bank change starts off.
            _BankProgramChange.mItem = new MessageItem() {
                Enabled = true,
                Name = "New Bank/Program Change Msg.",
                Channel = 0,
                BankChangeState = false,
                ProgramChangeState = true,
                Type = (int)MIDIMessageType.BankProgramChange
            };
            _BankProgramChange.mItem.Variables.Add("Channel", 0);
            _BankProgramChange.mItem.Variables.Add("Bank MSB", 0);
            _BankProgramChange.mItem.Variables.Add("Bank LSB", 0);
            _BankProgramChange.mItem.Variables.Add("Program", 0);
            // Same seeded index 0 as in the controller case; this needs the constructor's single
            // channel entry.
            _BankProgramChange.mItem.Trans1.Channel[0] = 5;

            if (_BankProgramChange.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _BankProgramChange.mItem);
                _form.FillList(true);
            }

            _form._plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        /// <summary>
        /// Shows dialog for Conditional Control message.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void ChangingControllerBtn_Click(object sender, EventArgs e) {
            ContController _ContController = new ContController(this);
            _form._plugin._midiProcessor.contControllerDialog = _ContController;

            // This type gets no Variables entries, unlike the controller and bank/program
            // defaults.
            _ContController.mItem = new MessageItem() {
                Enabled = true,
                Name = "New Changing Channel Msg.",
                Channel = 0,
                Type = (int)MIDIMessageType.ChangingController,
                Cyclic = false,
                TwoWay = false
            };
            _ContController.mItem.Trans1.Channel[0] = 5;

            if (_ContController.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _ContController.mItem);
                _form.FillList(true);
            }

            _form._plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        /// <summary>
        /// Shows dialog for SysEx mesage.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void SysExBtn_Click(object sender, EventArgs e) {
            SysEx _SysEx = new SysEx(this);
            _form._plugin._midiProcessor.sysexDialog = _SysEx;

            // 0xF0 and 0xF7 are the start and end bytes of a system-exclusive message, so the
            // editor opens with a frame that has no payload.
            byte[] byte_data = new byte[] { 240, 247 }; // Empty data
            // No Trans1 channel is preset here, so the trigger keeps the constructor's seeded 0.
            _SysEx.mItem = new MessageItem() {
                Channel = 0,
                Enabled = true,
                Name = "New System Exclusive Msg.",
                SysExWithBP = true,
                BankChangeState = false,
                ProgramChangeState = true,
                SysExData = byte_data,
                Type = (int)MIDIMessageType.SysEx
            };

            if (_SysEx.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _SysEx.mItem);
                _form.FillList(true);
            }

            _form._plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        /// <summary>
        /// Shows dialog for generic MIDI mesage.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void GenericMidiMessageBtn_Click(object sender, EventArgs e) {
            AnyMIDIMessage _anyMIDIMessage = new AnyMIDIMessage(this);
            _form._plugin._midiProcessor.anymmDialog = _anyMIDIMessage;

            // Only the status byte 0xF0 is seeded; the editor is expected to fill in the rest of
            // the message.
            byte[] byte_data = new byte[] { 0xF0 }; // Empty data
            _anyMIDIMessage.mItem = new MessageItem() {
                Channel = 0,
                Enabled = true,
                Name = "New Generic MIDI Msg.",
                SysExWithBP = true,
                BankChangeState = false,
                ProgramChangeState = true,
                SysExData = byte_data,
                TwoWay = false,
                Type = (int)MIDIMessageType.GenericMIDI
            };
            _anyMIDIMessage.mItem.Trans1.Channel[0] = 5;

            if (_anyMIDIMessage.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _anyMIDIMessage.mItem);
                _form.FillList(true);
            }

            _form._plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        /// <summary>
        /// Shows dialog for stop ConCH message.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void StopChangingControllerBtn_Click(object sender, EventArgs e) {
            // Counts the ChangingController entries shown in the list view, because a stop message
            // needs at least one of them to refer to.
            int num = 0;
            for (int i = 0; i < _form.MapListVw.Items.Count; i++) {
                // Every list view item's Tag must hold a MessageItem, or this cast throws.
                if (((MessageItem)_form.MapListVw.Items[i].Tag).Type == (int)MIDIMessageType.ChangingController)
                    num++;
            }

            // With nothing to stop, no dialog is opened at all.
            if ((num == 0) || (_form.MapListVw.Items.Count == 0))
                return;

            StopContController _StopContCont = new StopContController(this);
            _StopContCont.mItem = new MessageItem() {
                Enabled = true,
                Name = "New Stop Changing Ch. Msg.",
                Type = (int)MIDIMessageType.StopChangingController
            };

            if (_StopContCont.ShowDialog(this) == DialogResult.Yes) {
                // A confirmed stop message is inserted only if it names at least one message;
                // otherwise it is discarded.
                if (_StopContCont.mItem.MessagesToStop.Count > 0) {
                    _form.mList.Insert(index, _StopContCont.mItem);
                    _form.FillList(true);
                } else {
                    _StopContCont.mItem.MessagesToStop = null;
                }
            }
        }

        /// <summary>
        /// Shows dialog for Transformer message.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void FilterTransformBtn_Click(object sender, EventArgs e) {
            Transform _Transform = new Transform(this);
            _form._plugin._midiProcessor.transformDialog = _Transform;

            // Filter/transform defaults: wait after the whole cycle and not after each message,
            // both bank and program change off.
            _Transform.mItem = new MessageItem() {
                Enabled = true,
                Name = "New MIDI Filter/Transform Message",
                Type = (int)MIDIMessageType.FilterTransform,
                WithWaitAfter = false,
                WithWaitAfterWholeCycle = true,
                BankChangeState = false,
                ProgramChangeState = false,
                TwoWay = true,
                WaitTime = 1,
                Param1 = 1,
                Param2 = 1,
                Memory = 1
            };
            // New transforms start with their first trigger set to block matching messages.
            _Transform.mItem.Trans1.Filter = true;
            _Transform.mItem.Variables.Add("Wait", 0);

            if (_Transform.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _Transform.mItem);
                _form.FillList(true);
            }
        }

        /// <summary>
        /// Shows dialog for Cancel Transform message.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void CancelFilterTransformBtn_Click(object sender, EventArgs e) {
            // This editor is not registered on the processor, unlike the ones with learn support.
            CancelTransform _CancelTransform = new CancelTransform(this);
            _CancelTransform.mItem = new MessageItem() {
                Enabled = true,
                Name = "New Cancel MIDI F/T Message",
                Type = (int)MIDIMessageType.CancelFilterTransform
            };

            if (_CancelTransform.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _CancelTransform.mItem);
                _form.FillList(true);
            }
        }

        /// <summary>
        /// Shows dialog for Send Group Message message.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void SendGroupBtn_Click(object sender, EventArgs e) {
            SendGroup _sendGroup = new SendGroup(this);
            _sendGroup.mItem = new MessageItem() {
                Enabled = true,
                Name = "New Send Group Message",
                Type = (int)MIDIMessageType.SendGroup
            };

            if (_sendGroup.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _sendGroup.mItem);
                _form.FillList(true);
            }
        }

        /// <summary>
        /// Shows dialog for Variable Event message.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        public void VariableBtn_Click(object sender, EventArgs e) {
            Variable _Variable = new Variable(this);
            _form._plugin._midiProcessor.variableDialog = _Variable;

            // Variable events start with Param1 and Param2 at 0 and wait after each message and
            // after the whole cycle.
            _Variable.mItem = new MessageItem() {
                Enabled = true,
                Name = "New Variable Event",
                WithWaitAfter = true,
                Param1 = 0,
                Param2 = 0,
                WithWaitAfterWholeCycle = true,
                Type = (int)MIDIMessageType.VarEvent,
            };

            if (_Variable.ShowDialog(this) == DialogResult.Yes) {
                _form.mList.Insert(index, _Variable.mItem);
                _form.FillList(true);
            }
        }
    }
}
