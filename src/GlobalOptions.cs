/*
 * Shows and edits the panel's six remote controls and its global options, with every control built
 * in code. The constructor copies the panel's stored values into the rows through ShowRow, and
 * each row's Learn button starts learn mode 24 plus the row index. The processor reports learned
 * MIDI through SetMidiLabel, which is marshalled to the UI thread and refills the row that
 * learned. OK reads each row back through ReadRow and writes it, with the options, to the panel.
 * Continuous learning is the exception: it is written to the processor as soon as its box changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// The remote controls (MIDI messages that step, send or clear the message list) and the global
    /// options. OK writes them to the panel; Cancel leaves them as they were.
    /// </summary>
    internal partial class GlobalOptions : EditorDialog
    {
        /// <summary>
        /// The remote controls in learn-mode order: row r learns with mode 24 + r.
        /// </summary>
        public static readonly string[] Remotes = { "Previous Message", "Next Message", "Message Number", "Clear Events", "Send All", "Send Enabled" };

        // Per row: kind (0 = none, k = kind k - 1), channel (0..15), controller (0..127).
        public ComboBox[] kind = new ComboBox[6], channel = new ComboBox[6];
        public NumericUpDown[] controller = new NumericUpDown[6];
        public Button[] learn = new Button[6];
        public CheckBox learnCont, enabledOnly, filter, sendOnTheEnd, tempoManually;
        public NumericUpDown tempo;

        public GlobalOptions(MidiProcessorUI ui) : base(ui)
        {
            // Rows are in the same order as Remotes and as the learn modes, so rows[r, …] belongs
            // to Remotes[r].
            int[,] rows = {
                { ui.PrevStatus, ui.PrevChannel, ui.PrevController },
                { ui.NextStatus, ui.NextChannel, ui.NextController },
                { ui.MessageNoStatus, ui.MessageNoChannel, ui.MessageNoController },
                { ui.ClearEventsStatus, ui.ClearEventsChannel, ui.ClearEventsController },
                { ui.SendAllStatus, ui.SendAllChannel, ui.SendAllController },
                { ui.SendEnabledStatus, ui.SendEnabledChannel, ui.SendEnabledController } };
            Controls.Add(new Label { Text = "Remote Control / Kind / Channel / Controller", Location = new Point(8, 8), AutoSize = true });
            for (int r = 0; r < 6; r++)
            {
                // row is a copy made on each pass because a C# for loop shares one variable r
                // across passes. A handler capturing r would see 6 after the loop and learn mode
                // 30.
                int y = 32 + r * 28, row = r;
                kind[r] = new ComboBox { Location = new Point(120, y), Size = new Size(140, 21), DropDownStyle = ComboBoxStyle.DropDownList };
                kind[r].Items.Add("<None>");
                // Index 0 is <None>, so Trigger.Kinds[k] sits at index k + 1.
                kind[r].Items.AddRange(Trigger.Kinds);
                channel[r] = new ComboBox { Location = new Point(266, y), Size = new Size(50, 21), DropDownStyle = ComboBoxStyle.DropDownList };
                for (int c = 1; c <= 16; c++)
                    channel[r].Items.Add(c.ToString());
                controller[r] = new NumericUpDown { Location = new Point(322, y), Size = new Size(54, 20), Maximum = 127 };
                learn[r] = new Button { Text = "Learn", Location = new Point(382, y - 1), Size = new Size(60, 23) };
                // Row 0 learns mode 24 and row 5 learns mode 29, which matches the mode - 24 in
                // SetMidiLabel.
                learn[r].Click += (s, e) => Learn(24 + row);
                Controls.AddRange(new Control[] { new Label { Text = Remotes[r], Location = new Point(8, y + 3), AutoSize = true }, kind[r], channel[r], controller[r], learn[r] });
                ShowRow(r, rows[r, 0], rows[r, 1], rows[r, 2]);
            }
            learnCont = NewCheck("Continuous Learning", 208, _form._plugin._midiProcessor.GlobalOptionLearnCont);
            // Continuous learning is a mode of learning, not a stored setting: it applies at once,
            // also to the Learn buttons of this dialog.
            learnCont.CheckedChanged += (s, e) => _form._plugin._midiProcessor.GlobalOptionLearnCont = learnCont.Checked;
            enabledOnly = NewCheck("Prev And Next Only Through Enabled Messages", 232, ui.SendEnabledOnly);
            filter = NewCheck("Remote-Control Messages Are Filtered Out", 256, ui.Filter);
            sendOnTheEnd = NewCheck("Manually Sent Events Put On The End Of The Queue", 280, ui.ManualSendOnTheEnd);
            tempoManually = NewCheck("Set BPM Tempo Manually", 304, ui.SetTempoManually);
            // The stored tempo is clamped first, because setting a NumericUpDown value outside
            // 1..999 throws. For example, a stored 0 shows as 1 and 1500 shows as 999.
            tempo = new NumericUpDown { Location = new Point(322, 304), Size = new Size(54, 20), Minimum = 1, Maximum = 999 };
            tempo.Value = Math.Max(1, Math.Min(999, ui.ManualTempo));
            Controls.Add(tempo);
            Trigger.AddButtons(this, 442, 330, OKBtn_Click);
            Text = "Global Options";
        }

        private CheckBox NewCheck(string text, int y, bool value)
        {
            var box = new CheckBox { Text = text, Location = new Point(8, y), Size = new Size(310, 20), Checked = value };
            Controls.Add(box);
            return box;
        }

        private void ShowRow(int r, int status, int ch, int ctrl)
        {
            // A status outside Trigger.Kinds, such as the -1 that ReadRow stores for an unset row,
            // shows <None> with channel and controller at 0. For example, status 2, ch 9 and ctrl
            // 64 show kind index 3, channel "10" and controller 64.
            bool set = status >= 0 && status < Trigger.Kinds.Length;
            kind[r].SelectedIndex = set ? status + 1 : 0;
            channel[r].SelectedIndex = set && ch >= 0 && ch < 16 ? ch : 0;
            controller[r].Value = set && ctrl >= 0 && ctrl < 128 ? ctrl : 0;
        }

        /// <summary>
        /// A row's remote control; all -1 when its kind is &lt;None&gt;.
        /// </summary>
        private void ReadRow(int r, out int status, out int ch, out int ctrl)
        {
            // This is the inverse of ShowRow, except that an unset row returns -1 for all three
            // values instead of the zeros it displays.
            bool set = kind[r].SelectedIndex > 0;
            status = set ? kind[r].SelectedIndex - 1 : -1;
            ch = set ? channel[r].SelectedIndex : -1;
            ctrl = set ? (int)controller[r].Value : -1;
        }

        /// <summary>
        /// Learn modes 24..29 fill the row of the remote control that learned.
        /// </summary>
        public void SetMidiLabel(int mode, int value, bool cont, int channel, int status)
        {
            // Inside this method the channel parameter hides the channel field array. The learned
            // status picks the kind, the channel picks the channel, and value becomes the
            // controller.
            OnUI(() => ShowRow(mode - 24, status, channel, value));
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            int s, c, n;
            // The out variables are reused for each row, in the same row order as the
            // constructor's table.
            ReadRow(0, out s, out c, out n); _form.PrevStatus = s; _form.PrevChannel = c; _form.PrevController = n;
            ReadRow(1, out s, out c, out n); _form.NextStatus = s; _form.NextChannel = c; _form.NextController = n;
            ReadRow(2, out s, out c, out n); _form.MessageNoStatus = s; _form.MessageNoChannel = c; _form.MessageNoController = n;
            ReadRow(3, out s, out c, out n); _form.ClearEventsStatus = s; _form.ClearEventsChannel = c; _form.ClearEventsController = n;
            ReadRow(4, out s, out c, out n); _form.SendAllStatus = s; _form.SendAllChannel = c; _form.SendAllController = n;
            ReadRow(5, out s, out c, out n); _form.SendEnabledStatus = s; _form.SendEnabledChannel = c; _form.SendEnabledController = n;
            _form.SendEnabledOnly = enabledOnly.Checked;
            _form.Filter = filter.Checked;
            _form.ManualSendOnTheEnd = sendOnTheEnd.Checked;
            // tempo.Value is already limited to 1..999 by the control's Minimum and Maximum.
            _form.ManualTempo = (int)tempo.Value;
            _form.SetTempoManually = tempoManually.Checked;
            // Setting DialogResult closes the form when it is shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
