/*
 * Edits the filter/transform item held in mItem. OnLoad copies its source match, destination,
 * timing and wait-variable fields into the controls. The learn buttons call Learn with a mode
 * number, and SetMidiLabel writes a learned message's status, channel or data values into the
 * controls for that mode. OKBtn_Click checks the input, writes every field back into mItem and
 * sets DialogResult to Yes. The destination operation combos map between their positions and the
 * stored codes through Ops, on load and on save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a MIDI Filter/Transform message (type 6): which incoming messages it matches
    /// (Trans1), what it turns them into (Trans2), and when and where the result goes.
    /// </summary>
    internal partial class Transform : EditorDialog
    {
        /// <summary>
        /// Trans2 data-byte operation codes, in the order the destination combo boxes show them.
        /// Codes 5 and 6 ("outside range") are not offered: the processor does not finish them.
        /// </summary>
        private static readonly int[] Ops = { 0, 1, 2, 3, 4, 7, 8, 9, 10 };

        public Transform(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public Transform(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the controls from mItem, which the caller sets after construction.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description ?? "";

            // The checklist index is the stored code itself, so item i is checked when
            // Trans1.Status holds i; the item order must match the codes.
            for (int i = 0; i < srcKinds.Items.Count; i++)
                srcKinds.SetItemChecked(i, mItem.Trans1.Status.Contains(i));
            for (int i = 0; i < srcChannels.Items.Count; i++)
                srcChannels.SetItemChecked(i, mItem.Trans1.Channel.Contains(i));
            srcCtrlType.SelectedIndex = mItem.Trans1.ControllerType;
            srcCtrlV1.Value = mItem.Trans1.ControllerV1;
            srcCtrlV2.Value = mItem.Trans1.ControllerV2;
            srcValType.SelectedIndex = mItem.Trans1.ValueType;
            srcValV1.Value = mItem.Trans1.ValueV1;
            srcValV2.Value = mItem.Trans1.ValueV2;
            filterBox.Checked = mItem.Trans1.Filter;

            // Trans2 keeps its single destination kind and channel in element 0; OKBtn_Click
            // writes back to the same element, so both lists need at least one entry.
            dstKind.SelectedIndex = mItem.Trans2.Status[0];
            dstChannel.SelectedIndex = mItem.Trans2.Channel[0];
            // Array.IndexOf gives -1 for a code missing from Ops, and Math.Max turns that into
            // position 0 (code 0). For example, code 7 shows at position 5, while code 6 falls
            // back to 0.
            dstCtrlType.SelectedIndex = Math.Max(0, Array.IndexOf(Ops, mItem.Trans2.ControllerType));
            dstCtrlV1.Value = mItem.Trans2.ControllerV1;
            dstCtrlV2.Value = mItem.Trans2.ControllerV2;
            dstValType.SelectedIndex = Math.Max(0, Array.IndexOf(Ops, mItem.Trans2.ValueType));
            dstValV1.Value = mItem.Trans2.ValueV1;
            dstValV2.Value = mItem.Trans2.ValueV2;

            // Each radio pair is set from one flag and its negation, so exactly one radio of the
            // pair starts checked.
            preRadio.Checked = mItem.WithWaitAfterWholeCycle;
            postRadio.Checked = !mItem.WithWaitAfterWholeCycle;
            nextFilterBox.Checked = mItem.WithWaitAfter;
            internalBox.Checked = mItem.BankChangeState;
            delayBox.Checked = mItem.ProgramChangeState;
            msRadio.Checked = mItem.TwoWay;
            beatRadio.Checked = !mItem.TwoWay;
            // A stored 0 wait time or beat denominator is loaded as 1.
            waitTime.Value = Math.Max(1, mItem.WaitTime);
            beatNum.Value = mItem.Param1;
            beatDen.Value = Math.Max((byte)1, mItem.Param2);
            multiplier.Value = (decimal)mItem.Memory;

            // Index 0 is no variable; k is _form.variables[k - 1].
            waitVar.Items.Add("<None>");
            foreach (Var v in _form.variables)
                waitVar.Items.Add(v.Name);
            // A missing "Wait" key means no variable. A stored index past the list, such as 5 when
            // there are three variables (four items), also resets to 0.
            int wv = mItem.Variables.ContainsKey("Wait") ? mItem.Variables["Wait"] : 0;
            waitVar.SelectedIndex = wv < waitVar.Items.Count ? wv : 0;

            base.OnLoad(e);
        }

        /// <summary>
        /// Learned fields: 48-50 fill the source, 52-54 the destination; the whole message comes
        /// with each call. Only channel messages (kinds 0-6) are taken.
        /// </summary>
        public void SetMidiLabel(int mode, int value, bool cont, int channel, int status, int value2)
        {
            // A non-continuous call is ignored while the processor's LearnMode still equals this
            // mode.
            if (!cont && _form._plugin._midiProcessor.LearnMode == mode)
                return;
            // Statuses outside 0-6 are dropped before any control changes.
            if (status < 0 || status > 6)
                return;
            OnUI(() =>
            {
                switch (mode)
                {
                    case 48:
                        // Learning the source kind leaves exactly one kind and one channel
                        // checked; all the others are cleared.
                        for (int i = 0; i < srcKinds.Items.Count; i++)
                            srcKinds.SetItemChecked(i, i == status);
                        for (int i = 0; i < srcChannels.Items.Count; i++)
                            srcChannels.SetItemChecked(i, i == channel);
                        break;
                    case 49:
                        // Only V1 is set from the learned data; V2 keeps its previous value.
                        srcCtrlType.SelectedIndex = 1;
                        srcCtrlV1.Value = value;
                        break;
                    case 50:
                        srcValType.SelectedIndex = 1;
                        srcValV1.Value = value2;
                        break;
                    case 52:
                        // The destination kind combo is one position ahead of the source kinds, so
                        // learned status 2 selects index 3. That index is stored unchanged in
                        // Status[0].
                        dstKind.SelectedIndex = status + 1;
                        dstChannel.SelectedIndex = channel;
                        break;
                    case 53:
                        dstCtrlType.SelectedIndex = 1;
                        dstCtrlV1.Value = value;
                        break;
                    case 54:
                        dstValType.SelectedIndex = 1;
                        dstValV1.Value = value2;
                        break;
                }
            });
        }

        private void learnSrcKind_Click(object sender, EventArgs e) { Learn(48); }
        private void learnSrcCtrl_Click(object sender, EventArgs e) { Learn(49); }
        private void learnSrcVal_Click(object sender, EventArgs e) { Learn(50); }
        /// <summary>
        /// SetMidiLabel has no case for 51 or 55, so calls with those modes change no control here.
        /// </summary>
        private void learnSrc_Click(object sender, EventArgs e) { Learn(51); }
        private void learnDstKind_Click(object sender, EventArgs e) { Learn(52); }
        private void learnDstCtrl_Click(object sender, EventArgs e) { Learn(53); }
        private void learnDstVal_Click(object sender, EventArgs e) { Learn(54); }
        private void learnDst_Click(object sender, EventArgs e) { Learn(55); }

        /// <summary>
        /// Returns a new list of the checked positions in ascending order; these positions are the
        /// codes OnLoad reads back.
        /// </summary>
        private static List<int> Checked(CheckedListBox box)
        {
            List<int> list = new List<int>();
            foreach (int i in box.CheckedIndices)
                list.Add(i);
            return list;
        }

        /// <summary>
        /// Checks the input and, when it is valid, copies it into mItem and closes with Yes.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            // On an error the method returns without setting DialogResult, so the dialog stays
            // open with the message shown.
            if (srcKinds.CheckedIndices.Count == 0 || srcChannels.CheckedIndices.Count == 0)
            {
                errLabel.Text = "Choose at least one source type and one source channel.";
                return;
            }
            // Code 10 is the divide operation, and a V1 of 0 is rejected for either the controller
            // or the value byte.
            if ((Ops[dstCtrlType.SelectedIndex] == 10 && dstCtrlV1.Value < 1) ||
                (Ops[dstValType.SelectedIndex] == 10 && dstValV1.Value < 1))
                {
                errLabel.Text = "Divide needs a value of 1 or more.";
                return;
            }

            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;

            // New lists replace the old ones, so the processor never sees a half-filled list.
            mItem.Trans1.Status = Checked(srcKinds);
            mItem.Trans1.Channel = Checked(srcChannels);
            mItem.Trans1.ControllerType = srcCtrlType.SelectedIndex;
            // An explicit decimal-to-byte conversion throws OverflowException if a control holds a
            // value outside 0-255.
            mItem.Trans1.ControllerV1 = (byte)srcCtrlV1.Value;
            mItem.Trans1.ControllerV2 = (byte)srcCtrlV2.Value;
            mItem.Trans1.ValueType = srcValType.SelectedIndex;
            mItem.Trans1.ValueV1 = (byte)srcValV1.Value;
            mItem.Trans1.ValueV2 = (byte)srcValV2.Value;
            mItem.Trans1.Filter = filterBox.Checked;

            mItem.Trans2.Status[0] = dstKind.SelectedIndex;
            mItem.Trans2.Channel[0] = dstChannel.SelectedIndex;
            // Ops turns the combo position back into the stored code, reversing the IndexOf lookup
            // in OnLoad.
            mItem.Trans2.ControllerType = Ops[dstCtrlType.SelectedIndex];
            mItem.Trans2.ControllerV1 = (byte)dstCtrlV1.Value;
            mItem.Trans2.ControllerV2 = (byte)dstCtrlV2.Value;
            mItem.Trans2.ValueType = Ops[dstValType.SelectedIndex];
            mItem.Trans2.ValueV1 = (byte)dstValV1.Value;
            mItem.Trans2.ValueV2 = (byte)dstValV2.Value;

            mItem.WithWaitAfterWholeCycle = preRadio.Checked;
            mItem.WithWaitAfter = nextFilterBox.Checked;
            mItem.BankChangeState = internalBox.Checked;
            mItem.ProgramChangeState = delayBox.Checked;
            mItem.TwoWay = msRadio.Checked;
            mItem.WaitTime = (int)waitTime.Value;
            mItem.Param1 = (byte)beatNum.Value;
            mItem.Param2 = (byte)beatDen.Value;
            // The combo index is stored as is: 0 means no variable, and k means _form.variables[k
            // - 1].
            mItem.Variables["Wait"] = waitVar.SelectedIndex;
            mItem.Memory = (double)multiplier.Value;

            // Setting DialogResult on a modal form closes it, and the caller receives Yes.
            DialogResult = DialogResult.Yes;
        }
    }
}
