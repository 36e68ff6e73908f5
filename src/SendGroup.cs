using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a Send Group message (type 9): which groups it sends (Groups, at least one). A
    /// group this message belongs to is not offered, since sending it would send itself again.
    /// </summary>
    internal partial class SendGroup : EditorDialog
    {
        /// <summary>
        /// The offered groups, in the order itemsList shows them.
        /// </summary>
        private List<GroupItem> items = new List<GroupItem>();

        public SendGroup(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public SendGroup(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            NameBox.Text = mItem.Name;
            DescBox.Text = mItem.Description ?? "";
            for (int i = 0; i < _form.groups.Count; i++)
                if (!mItem.GroupNum.Contains(i))
                {
                    items.Add(_form.groups[i]);
                    itemsList.Items.Add((i + 1) + ". " + _form.groups[i].Name, mItem.Groups.Contains(_form.groups[i]));
                }
            base.OnLoad(e);
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (itemsList.CheckedIndices.Count == 0)
            {
                errLabel.Text = "Choose at least one group.";
                return;
            }
            mItem.Name = NameBox.Text;
            mItem.Description = DescBox.Text;
            List<GroupItem> groups = new List<GroupItem>();
            foreach (int i in itemsList.CheckedIndices)
                groups.Add(items[i]);
            mItem.Groups = groups;
            DialogResult = DialogResult.Yes;
        }
    }
}
