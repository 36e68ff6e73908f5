using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// The editors that only choose items of the list (Cancel MIDI Filter/Transform, Stop Changing
    /// Controller, Send Group): a name, a description and a checked list, at least one item checked.
    /// A subclass offers its items and stores the checked ones.
    /// </summary>
    internal abstract partial class ChooseItemsDialog : EditorDialog
    {
        /// <summary>
        /// The offered items, in the order itemsList shows them.
        /// </summary>
        private List<object> items = new List<object>();

        /// <summary>
        /// The error shown when OK is pressed with nothing checked.
        /// </summary>
        private string noneChosen;

        protected ChooseItemsDialog(Type owner, string title, string label, string noneChosen) : base(owner)
        {
            Init(title, label, noneChosen);
        }

        protected ChooseItemsDialog(WindowWrapper owner, string title, string label, string noneChosen) : base(owner)
        {
            Init(title, label, noneChosen);
        }

        private void Init(string title, string label, string noneChosen)
        {
            InitializeComponent();
            Name = GetType().Name;
            Text = title;
            lblItems.Text = label;
            this.noneChosen = noneChosen;
        }

        /// <summary>
        /// Offers the items through Offer.
        /// </summary>
        protected abstract void Fill();

        /// <summary>
        /// Stores the checked items (Chosen) into mItem.
        /// </summary>
        protected abstract void Store();

        protected void Offer(object item, string text, bool isChecked)
        {
            items.Add(item);
            itemsList.Items.Add(text, isChecked);
        }

        /// <summary>
        /// Offers the list's messages of the given type, checked when mItem stops them.
        /// </summary>
        protected void OfferMessages(int type)
        {
            foreach (MessageItem m in _form.mList)
                if (m.Type == type)
                    Offer(m, m.Number + ". " + m.Name, mItem.MessagesToStop.Contains(m));
        }

        /// <summary>
        /// The checked items, in list order.
        /// </summary>
        protected List<T> Chosen<T>()
        {
            List<T> chosen = new List<T>();
            foreach (int i in itemsList.CheckedIndices)
                chosen.Add((T)items[i]);
            return chosen;
        }

        protected override void OnLoad(EventArgs e)
        {
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description ?? "";
            Fill();
            base.OnLoad(e);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (itemsList.CheckedIndices.Count == 0)
            {
                errLabel.Text = noneChosen;
                return;
            }
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            Store();
            DialogResult = DialogResult.Yes;
        }
    }
}
