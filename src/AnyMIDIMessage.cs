using System;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a generic MIDI message (type 5): raw bytes, sent as one message or, in sequential
    /// mode, split into F0...F7 blocks and 3-byte short messages; optionally followed (after a
    /// wait) by a bank and/or program change.
    /// </summary>
    internal partial class AnyMIDIMessage : EditorDialog
    {
        public AnyMIDIMessage(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public AnyMIDIMessage(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the controls from mItem, as SysEx does, plus the mode and the destination of the
        /// short messages.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description;
            HexBox.Text = SysEx.ToHex(mItem.SysExData);
            SequentialBox.Checked = mItem.TwoWay;
            DestCombo.Items.AddRange(_form.OutputType);
            DestCombo.SelectedIndex = mItem.Trans1.Channel[0] >= 1 && mItem.Trans1.Channel[0] <= 5 ? mItem.Trans1.Channel[0] - 1 : 4;
            SendBPBox.Checked = mItem.SysExWithBP;
            CyclicBox.Checked = mItem.Cyclic;
            WaitUpDown.Value = Math.Min(3600000, Math.Max(0, mItem.WaitTime));
            ChannelUpDown.Value = (mItem.Channel & 15) + 1;
            BankBox.Checked = mItem.BankChangeState;
            MsbUpDown.Value = Math.Min(127, (int)mItem.Param1);
            LsbUpDown.Value = Math.Min(127, (int)mItem.Param2);
            ProgramBox.Checked = mItem.ProgramChangeState;
            ProgramUpDown.Value = Math.Min(127, (int)mItem.Program);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            byte[] data = SysEx.ParseHex(HexBox.Text);
            if (data == null)
            {
                MessageBox.Show(this, "Type the message as hex bytes separated by spaces, e.g. 90 3C 40.", Text);
                return;
            }
            if (SequentialBox.Checked && !Sequential(data))
            {
                MessageBox.Show(this, "In sequential mode, bytes outside F0 ... F7 blocks must form whole 3-byte messages, and every F0 block must end with F7.", Text);
                return;
            }
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            mItem.SysExData = data;
            mItem.TwoWay = SequentialBox.Checked;
            mItem.Trans1.Channel[0] = DestCombo.SelectedIndex + 1;
            mItem.SysExWithBP = SendBPBox.Checked;
            mItem.Cyclic = CyclicBox.Checked;
            mItem.WaitTime = (int)WaitUpDown.Value;
            mItem.Channel = (byte)(ChannelUpDown.Value - 1);
            mItem.BankChangeState = BankBox.Checked;
            mItem.Param1 = (byte)MsbUpDown.Value;
            mItem.Param2 = (byte)LsbUpDown.Value;
            mItem.ProgramChangeState = ProgramBox.Checked;
            mItem.Program = (byte)ProgramUpDown.Value;
            DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Walks the data as the sequential sender does (MidiProcessorUI.3.cs): whether every byte
        /// outside a block is part of a whole 3-byte message and no block is left open.
        /// </summary>
        private static bool Sequential(byte[] data)
        {
            int pos = 0;
            bool inSysEx = false;
            while (pos < data.Length)
            {
                if (data[pos] == 0xF0)
                    inSysEx = true;
                else if (inSysEx && data[pos] == 0xF7)
                    inSysEx = false;
                else if (!inSysEx)
                {
                    if (pos + 3 > data.Length)
                        return false;
                    pos += 2;
                }
                pos++;
            }
            return !inSysEx;
        }

        private void LearnBtn_Click(object sender, EventArgs e)
        {
            LearnLbl.Text = "Learning...";
            Learn(Convert.ToInt32(((Button)sender).Tag));
        }

        /// <summary>
        /// Called by the processor from the audio thread with a learned value: 19 channel, 20 bank
        /// (256 * MSB + LSB), 21 program, 23 a whole message as hex text. A mode-20 call while mode
        /// 20 is still set and learning is not continuous found no CC0+CC32 pair: it is ignored.
        /// </summary>
        public void SetMidiLabel(int mode, int value, bool cont, string text, int unused)
        {
            if (mode == 20 && !cont && _form._plugin._midiProcessor.LearnMode == mode)
                return;
            OnUI(() => {
                switch (mode)
                {
                    case 19: ChannelUpDown.Value = value + 1; break;
                    case 20:
                        MsbUpDown.Value = value >> 8;
                        LsbUpDown.Value = value & 0xFF;
                        break;
                    case 21: ProgramUpDown.Value = value; break;
                    case 23: HexBox.Text = text.Trim(); break;
                }
                if (!cont)
                    LearnLbl.Text = "";
            });
        }
    }
}
