using System;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a bank and/or program change (type 1): a plain channel 0-15, bank MSB (CC 0) and
    /// LSB (CC 32), program, their variables and the destination.
    /// </summary>
    internal partial class BankProgramChange : EditorDialog
    {
        public BankProgramChange(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public BankProgramChange(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description;
            ChannelUpDown.Value = (mItem.Channel & 15) + 1;
            BankCheck.Checked = mItem.BankChangeState;
            MsbUpDown.Value = Math.Min(127, (int)mItem.Param1);
            LsbUpDown.Value = Math.Min(127, (int)mItem.Param2);
            ProgramCheck.Checked = mItem.ProgramChangeState;
            ProgramUpDown.Value = Math.Min(127, (int)mItem.Program);
            FillVariables(ChannelVar, "Channel");
            FillVariables(MsbVar, "Bank MSB");
            FillVariables(LsbVar, "Bank LSB");
            FillVariables(ProgramVar, "Program");
            FillDestinations(DestCombo);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            mItem.Channel = (byte)(ChannelUpDown.Value - 1);
            mItem.BankChangeState = BankCheck.Checked;
            mItem.Param1 = (byte)MsbUpDown.Value;
            mItem.Param2 = (byte)LsbUpDown.Value;
            mItem.ProgramChangeState = ProgramCheck.Checked;
            mItem.Program = (byte)ProgramUpDown.Value;
            mItem.Variables["Channel"] = ChannelVar.SelectedIndex;
            mItem.Variables["Bank MSB"] = MsbVar.SelectedIndex;
            mItem.Variables["Bank LSB"] = LsbVar.SelectedIndex;
            mItem.Variables["Program"] = ProgramVar.SelectedIndex;
            mItem.Trans1.Channel[0] = DestCombo.SelectedIndex + 1;
            DialogResult = DialogResult.Yes;
        }

        private void LearnBtn_Click(object sender, EventArgs e)
        {
            LearnLbl.Text = "Learning...";
            Learn(Convert.ToInt32(((Button)sender).Tag));
        }

        /// <summary>
        /// Called by the processor from the audio thread with a learned value: 5 channel,
        /// 6 bank as 256 * MSB + LSB, 7 program. For mode 6 without a CC 0 + CC 32 pair the
        /// processor calls with the old value and learning still on: such calls are ignored.
        /// </summary>
        public void SetMidiLabel(int mode, int value, bool cont, int unused)
        {
            if (!cont && _form._plugin._midiProcessor.LearnMode == mode)
                return;
            OnUI(() => {
                switch (mode)
                {
                    case 5: ChannelUpDown.Value = value + 1; break;
                    case 6: MsbUpDown.Value = value >> 8; LsbUpDown.Value = value & 0xFF; break;
                    case 7: ProgramUpDown.Value = value; break;
                }
                if (!cont)
                    LearnLbl.Text = "";
            });
        }
    }
}
