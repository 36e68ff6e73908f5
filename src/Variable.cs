using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a Variable Event (type 10): the target variables (Trans1.Channel, 0-based indices
    /// into _form.variables), the operation (Param1: set, increment, decrement) and the value
    /// (Param2: 0 the fixed WaitTime, 1 the triggering message's field WaitTime, 2 random in
    /// [WaitAfter, WaitAfterCounter)).
    /// </summary>
    internal partial class Variable : EditorDialog
    {
        public Variable(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public Variable(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description ?? "";
            for (int i = 0; i < _form.variables.Count; i++)
                targetsList.Items.Add((i + 1) + ". " + _form.variables[i].Name, mItem.Trans1.Channel.Contains(i));
            opBox.SelectedIndex = mItem.Param1;
            sourceBox.SelectedIndex = mItem.Param2;
            valueBox.Value = mItem.Param2 == 0 ? mItem.WaitTime : 0;
            fieldBox.SelectedIndex = mItem.Param2 == 1 ? mItem.WaitTime : 0;
            lowBox.Value = mItem.WaitAfter;
            highBox.Value = mItem.WaitAfterCounter;
            base.OnLoad(e);
        }

        private void sourceBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            valueBox.Enabled = sourceBox.SelectedIndex == 0;
            fieldBox.Enabled = sourceBox.SelectedIndex == 1;
            lowBox.Enabled = highBox.Enabled = sourceBox.SelectedIndex == 2;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (targetsList.CheckedIndices.Count == 0)
            {
                errLabel.Text = "Choose at least one variable.";
                return;
            }
            // The random value is drawn on every send, whatever the source, so the bounds must
            // always be in order.
            if (lowBox.Value > highBox.Value)
            {
                errLabel.Text = "The lower random bound must not exceed the upper one.";
                return;
            }
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            List<int> targets = new List<int>();
            foreach (int i in targetsList.CheckedIndices)
                targets.Add(i);
            mItem.Trans1.Channel = targets;
            mItem.Param1 = (byte)opBox.SelectedIndex;
            mItem.Param2 = (byte)sourceBox.SelectedIndex;
            mItem.WaitTime = sourceBox.SelectedIndex == 1 ? fieldBox.SelectedIndex : (int)valueBox.Value;
            mItem.WaitAfter = (int)lowBox.Value;
            mItem.WaitAfterCounter = (int)highBox.Value;
            DialogResult = DialogResult.Yes;
        }
    }
}
