using System;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a changing controller (type 3): a channel message whose data 2 ramps from a start
    /// value to a destiny value over a time, once or cyclic, with optional pauses, and its
    /// destination.
    /// </summary>
    internal partial class ContController : EditorDialog
    {
        public ContController(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public ContController(WindowWrapper owner) : base(owner)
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
            StartUpDown.Value = Math.Min(127, (int)mItem.Param2);
            EndUpDown.Value = Math.Min(127, (int)mItem.Program);
            TimeUpDown.Value = Math.Min(3600000, Math.Max(1, mItem.WaitTime));
            CyclicBox.Checked = mItem.Cyclic;
            TwoWayBox.Checked = mItem.TwoWay;
            WaitEachBox.Checked = mItem.WithWaitAfter;
            WaitCycleBox.Checked = mItem.WithWaitAfterWholeCycle;
            WaitAfterUpDown.Value = Math.Min(3600000, Math.Max(0, mItem.WaitAfter));
            FillDestinations(DestCombo);
        }

        /// <summary>
        /// The ramp's running value starts from the start value (as ClearQueues and load set it).
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            mItem.Channel = (byte)(((KindCombo.SelectedIndex + Common.CTRL_ON) << 4) + (int)ChannelUpDown.Value - 1);
            mItem.Param1 = (byte)Data1UpDown.Value;
            mItem.Param2 = (byte)StartUpDown.Value;
            mItem.Program = (byte)EndUpDown.Value;
            mItem.WaitTime = (int)TimeUpDown.Value;
            mItem.Cyclic = CyclicBox.Checked;
            mItem.TwoWay = TwoWayBox.Checked;
            mItem.WithWaitAfter = WaitEachBox.Checked;
            mItem.WithWaitAfterWholeCycle = WaitCycleBox.Checked;
            mItem.WaitAfter = (int)WaitAfterUpDown.Value;
            mItem.Trans1.Channel[0] = DestCombo.SelectedIndex + 1;
            mItem.Memory = mItem.Param2;
            mItem.OldMem = -1;
            DialogResult = DialogResult.Yes;
        }

        private void LearnBtn_Click(object sender, EventArgs e)
        {
            LearnLbl.Text = "Learning...";
            Learn(Convert.ToInt32(((Button)sender).Tag));
        }

        /// <summary>
        /// Called by the processor from the audio thread with a learned value: 9 channel, 10 data 1,
        /// 11 start value, 12 destiny value, 102 kind (0 = Note Off ... 6 = Pitch Wheel).
        /// </summary>
        public void SetMidiLabel(int mode, int value, bool cont, int unused)
        {
            OnUI(() => {
                switch (mode)
                {
                    case 9: ChannelUpDown.Value = value + 1; break;
                    case 10: Data1UpDown.Value = value; break;
                    case 11: StartUpDown.Value = value; break;
                    case 12: EndUpDown.Value = value; break;
                    case 102: KindCombo.SelectedIndex = value; break;
                }
                if (!cont)
                    LearnLbl.Text = "";
            });
        }
    }
}
