using System;
using System.Globalization;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a system exclusive message (type 4): the bytes, sent whole, optionally followed
    /// (after a wait) by a bank and/or program change. AnyMIDIMessage is this editor with more.
    /// </summary>
    internal partial class SysEx : EditorDialog
    {
        public SysEx(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public SysEx(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The learn mode of the channel; bank, program, all and the message follow it (the Learn
        /// buttons' Tags count from it).
        /// </summary>
        protected virtual int FirstLearnMode { get { return 14; } }

        /// <summary>
        /// The example the hex error message gives.
        /// </summary>
        protected virtual string HexExample { get { return "F0 7E 7F 06 01 F7"; } }

        /// <summary>
        /// Checks what a subclass adds once the bytes are read; false after telling the user.
        /// </summary>
        protected virtual bool CheckMore(byte[] data)
        {
            return true;
        }

        /// <summary>
        /// Stores what a subclass adds into mItem.
        /// </summary>
        protected virtual void StoreMore()
        {
        }

        /// <summary>
        /// Fills the controls from mItem. Channel is a plain channel 0-15.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description;
            HexBox.Text = ToHex(mItem.SysExData);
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
            byte[] data = ParseHex(HexBox.Text);
            if (data == null)
            {
                MessageBox.Show(this, "Type the message as hex bytes separated by spaces, e.g. " + HexExample + ".", Text);
                return;
            }
            if (!CheckMore(data))
                return;
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            mItem.SysExData = data;
            mItem.SysExWithBP = SendBPBox.Checked;
            mItem.Cyclic = CyclicBox.Checked;
            mItem.WaitTime = (int)WaitUpDown.Value;
            mItem.Channel = (byte)(ChannelUpDown.Value - 1);
            mItem.BankChangeState = BankBox.Checked;
            mItem.Param1 = (byte)MsbUpDown.Value;
            mItem.Param2 = (byte)LsbUpDown.Value;
            mItem.ProgramChangeState = ProgramBox.Checked;
            mItem.Program = (byte)ProgramUpDown.Value;
            StoreMore();
            DialogResult = DialogResult.Yes;
        }

        private void LearnBtn_Click(object sender, EventArgs e)
        {
            LearnLbl.Text = "Learning...";
            Learn(FirstLearnMode + Convert.ToInt32(((Button)sender).Tag));
        }

        /// <summary>
        /// Called by the processor from the audio thread with a learned value, by mode from
        /// FirstLearnMode (14 here, 19 in AnyMIDIMessage): +0 channel, +1 bank (256 * MSB + LSB),
        /// +2 program, +4 the message as hex text. A bank call while the bank mode is still set and
        /// learning is not continuous found no CC0+CC32 pair: it is ignored.
        /// </summary>
        public void SetMidiLabel(int mode, int value, bool cont, string text, int unused)
        {
            if (mode == FirstLearnMode + 1 && !cont && _form._plugin._midiProcessor.LearnMode == mode)
                return;
            OnUI(() => {
                switch (mode - FirstLearnMode)
                {
                    case 0: ChannelUpDown.Value = value + 1; break;
                    case 1:
                        MsbUpDown.Value = value >> 8;
                        LsbUpDown.Value = value & 0xFF;
                        break;
                    case 2: ProgramUpDown.Value = value; break;
                    case 4: HexBox.Text = text.Trim(); break;
                }
                if (!cont)
                    LearnLbl.Text = "";
            });
        }

        /// <summary>
        /// The bytes as two-digit hex separated by spaces ("F0 7E F7").
        /// </summary>
        internal static string ToHex(byte[] data)
        {
            return data == null ? "" : BitConverter.ToString(data).Replace("-", " ");
        }

        /// <summary>
        /// Hex bytes separated by white space; null when the text is empty or a token is not a byte.
        /// </summary>
        internal static byte[] ParseHex(string text)
        {
            string[] parts = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return null;
            byte[] data = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                if (!byte.TryParse(parts[i], NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out data[i]))
                    return null;
            return data;
        }
    }
}
