using System;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a wait (type 2): milliseconds (TwoWay, WaitTime, plus a variable times Memory ms)
    /// or a beat fraction Param1/Param2. WaitTime and Param2 stay at least 1 in both modes.
    /// </summary>
    internal partial class Wait : EditorDialog
    {
        public Wait(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public Wait(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description;
            // Clamped to the box's range, since setting Value outside it throws.
            WaitUpDown.Value = Math.Max(1, Math.Min(3600000, mItem.WaitTime));
            FillVariables(WaitVar, "Wait");
            MemoryUpDown.Value = (decimal)Math.Max(0, Math.Min(60000, mItem.Memory));
            NumUpDown.Value = Math.Min(127, (int)mItem.Param1);
            // A denominator of 0 loads as 1, the box's minimum.
            DenUpDown.Value = Math.Max(1, (int)mItem.Param2);
            MsRadio.Checked = mItem.TwoWay;
            BeatRadio.Checked = !mItem.TwoWay;
            // Called directly so the enable states match even when no Checked value changes.
            UnitRadio_CheckedChanged(null, null);
        }

        private void UnitRadio_CheckedChanged(object sender, EventArgs e)
        {
            WaitUpDown.Enabled = WaitVar.Enabled = MemoryUpDown.Enabled = MsRadio.Checked;
            NumUpDown.Enabled = DenUpDown.Enabled = BeatRadio.Checked;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            // Both modes' values are saved whatever the mode, so switching back keeps them.
            mItem.TwoWay = MsRadio.Checked;
            mItem.WaitTime = (int)WaitUpDown.Value;
            // -1 is stored when no variable is selected.
            mItem.Variables["Wait"] = WaitVar.SelectedIndex;
            mItem.Memory = (double)MemoryUpDown.Value;
            mItem.Param1 = (byte)NumUpDown.Value;
            mItem.Param2 = (byte)DenUpDown.Value;
            DialogResult = DialogResult.Yes;
        }
    }
}
