using System;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a channel message (type 0): kind, channel, two data bytes, their variables and the
    /// destination.
    /// </summary>
    internal partial class Controller : EditorDialog
    {
        public Controller(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public Controller(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the controls from mItem. Channel holds a whole status byte; TY's new item has 0,
        /// which is shown as Control Change on channel 1.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description;
            KindCombo.SelectedIndex = mItem.Channel < 0x80 ? 3 : Math.Min(6, (mItem.Channel >> 4) - Common.CTRL_ON);
            ChannelUpDown.Value = (mItem.Channel & 15) + 1;
            Data1UpDown.Value = Math.Min(127, (int)mItem.Param1);
            Data2UpDown.Value = Math.Min(127, (int)mItem.Param2);
            FillVariables(ChannelVar, "Channel");
            FillVariables(Data1Var, "Controller");
            FillVariables(Data2Var, "Value");
            FillDestinations(DestCombo);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            mItem.Channel = (byte)(((KindCombo.SelectedIndex + Common.CTRL_ON) << 4) + (int)ChannelUpDown.Value - 1);
            mItem.Param1 = (byte)Data1UpDown.Value;
            mItem.Param2 = (byte)Data2UpDown.Value;
            mItem.Variables["Channel"] = ChannelVar.SelectedIndex;
            mItem.Variables["Controller"] = Data1Var.SelectedIndex;
            mItem.Variables["Value"] = Data2Var.SelectedIndex;
            mItem.Trans1.Channel[0] = DestCombo.SelectedIndex + 1;
            DialogResult = DialogResult.Yes;
        }

        private void LearnBtn_Click(object sender, EventArgs e)
        {
            LearnLbl.Text = "Learning...";
            Learn(Convert.ToInt32(((Button)sender).Tag));
        }

        /// <summary>
        /// Called by the processor from the audio thread with a learned value: 1 channel, 2 data 1,
        /// 3 data 2, 101 kind (0 = Note Off ... 6 = Pitch Wheel).
        /// </summary>
        public void SetMidiLabel(int mode, int value, bool cont, int unused)
        {
            OnUI(() => {
                switch (mode)
                {
                    case 1: ChannelUpDown.Value = value + 1; break;
                    case 2: Data1UpDown.Value = value; break;
                    case 3: Data2UpDown.Value = value; break;
                    case 101: KindCombo.SelectedIndex = value; break;
                }
                if (!cont)
                    LearnLbl.Text = "";
            });
        }
    }
}
