using System;
using System.Drawing;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Shows the last message sent, the last remote control and the triggers. It lives as long as
    /// the panel: closing it hides it, so Show() works again.
    /// </summary>
    internal partial class TriggersState : Form
    {
        private MidiProcessorUI _form;
        // Senders on the audio thread set message.Text; the labels pass that on to the UI thread.
        public Label message = new ThreadSafeLabel();
        public Label trigger = new ThreadSafeLabel();
        public ListView table = new ListView();

        public TriggersState(MidiProcessorUI ui)
        {
            _form = ui;
            message.Location = new Point(130, 10);
            message.Size = new Size(200, 16);
            trigger.Location = new Point(130, 32);
            trigger.Size = new Size(200, 16);
            table.Location = new Point(8, 56);
            table.Size = new Size(384, 186);
            table.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            table.View = View.Details;
            table.Columns.Add("", 20);
            table.Columns.Add("Trigger", 90);
            table.Columns.Add("Messages", 170);
            table.Columns.Add("State", 90);
            Controls.AddRange(new Control[] {
                new Label { Text = "Last Message:", Location = new Point(8, 10), AutoSize = true }, message,
                new Label { Text = "Last Remote Control:", Location = new Point(8, 32), AutoSize = true }, trigger, table });
            ClientSize = new Size(400, 250);
            ShowInTaskbar = false;
            Text = "Triggers State";
        }

        /// <summary>
        /// The table is rebuilt from the panel's triggers each time the window shows, as the Trigger
        /// dialog's caller does, so a load or a deletion is not left out.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                table.Items.Clear();
                int i = 1;
                foreach (TriggerItem t in _form.TriggersList)
                {
                    var numbers = new System.Collections.Generic.List<string>();
                    foreach (MessageItem m in t.mitem)
                        numbers.Add(m.Number.ToString());
                    var row = new ListViewItem();
                    row.SubItems.Add("Trigger " + i++);
                    row.SubItems.Add(string.Join(", ", numbers));
                    row.SubItems.Add("Waiting...");
                    table.Items.Add(row);
                }
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// A label whose Text may be set from any thread: off the UI thread the change is posted to it.
        /// </summary>
        public class ThreadSafeLabel : Label
        {
            public override string Text
            {
                get { return base.Text; }
                set
                {
                    if (!InvokeRequired)
                        base.Text = value;
                    else if (IsHandleCreated && !IsDisposed)
                        BeginInvoke(new Action(() => base.Text = value));
                }
            }
        }
    }
}
