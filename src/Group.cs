using System;
using System.Drawing;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Creates a group (added at the end of the panel's groups) or edits one in place: its name,
    /// description and the triggers that send its members. Accepted with DialogResult.OK.
    /// </summary>
    internal partial class Group : EditorDialog
    {
        private int index;
        internal TextBox name, description;
        internal Trigger.ListEditor editor;
        internal Label error;

        /// <summary>
        /// A new group.
        /// </summary>
        public Group(MidiProcessorUI ui) : this(ui, -1)
        {
        }

        /// <summary>
        /// Edits ui.groups[index].
        /// </summary>
        public Group(MidiProcessorUI ui, int index) : base(ui)
        {
            this.index = index;
            name = new TextBox { Location = new Point(88, 8), Size = new Size(200, 20) };
            description = new TextBox { Location = new Point(88, 34), Size = new Size(400, 20) };
            editor = new Trigger.ListEditor(ui, false, mode => Learn(44 + mode));
            editor.Location = new Point(8, 66);
            Controls.Add(editor);
            Controls.AddRange(new Control[] {
                new Label { Text = "Group Name", Location = new Point(8, 11), AutoSize = true }, name,
                new Label { Text = "Description", Location = new Point(8, 37), AutoSize = true }, description });
            if (index >= 0)
            {
                GroupItem g = ui.groups[index];
                name.Text = g.Name;
                description.Text = g.Description;
                foreach (TriggerItem t in g.TriggersList)
                    editor.Add((TriggerItem)t.Clone());
            }
            error = Trigger.AddButtons(this, editor.Right, editor.Bottom, OKBtn_Click);
            Text = index >= 0 ? "Edit Group" : "New Group";
        }

        /// <summary>
        /// Learn modes 44 (kind and channel), 45 (controller) and 46 (value); 47 arrives as all three.
        /// </summary>
        public void SetMidiLabel(int mode, int value, bool cont, int channel, int status, int value2)
        {
            OnUI(() => editor.Learned(mode - 44, value, channel, status, value2));
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            error.Text = editor.Check() ?? "";
            if (name.Text.Trim().Length == 0)
                error.Text = "Give the group a name.";
            for (int i = 0; i < _form.groups.Count; i++)
                if (i != index && _form.groups[i].Name == name.Text)
                    error.Text = "A group with this name exists.";
            if (error.Text.Length > 0)
                return;
            // The group's trigger list gets a new list: the audio thread may be walking the old one.
            var triggers = new Triggers();
            triggers.AddRange(editor.Items);
            GroupItem g = index >= 0 ? _form.groups[index] : new GroupItem();
            g.Name = name.Text;
            g.Description = description.Text;
            g.TriggersList = triggers;
            if (index < 0)
                _form.groups.Add(g);
            DialogResult = DialogResult.OK;
        }
    }
}
