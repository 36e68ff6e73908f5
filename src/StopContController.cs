using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a Stop Changing Controller message (type 8): which Changing Controller messages
    /// of the list it stops (MessagesToStop, at least one).
    /// </summary>
    internal partial class StopContController : EditorDialog
    {
        /// <summary>
        /// The list's Changing Controller messages, in the order itemsList shows them.
        /// </summary>
        private List<MessageItem> items = new List<MessageItem>();

        public StopContController(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public StopContController(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description ?? "";
            foreach (MessageItem m in _form.mList)
                if (m.Type == MessageItem.MessageType.SwitchBanks)
                {
                    items.Add(m);
                    itemsList.Items.Add(m.Number + ". " + m.Name, mItem.MessagesToStop.Contains(m));
                }
            base.OnLoad(e);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (itemsList.CheckedIndices.Count == 0)
            {
                errLabel.Text = "Choose at least one Changing Controller message.";
                return;
            }
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            List<MessageItem> stop = new List<MessageItem>();
            foreach (int i in itemsList.CheckedIndices)
                stop.Add(items[i]);
            mItem.MessagesToStop = stop;
            DialogResult = DialogResult.Yes;
        }
    }
}
