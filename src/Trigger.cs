/*
 * Builds the dialog that edits the panel's triggers, working on clones of the triggers in
 * ui.TriggersList. A ListEditor holds the copies and shows the fields of one selected trigger at a
 * time. Its learn buttons call the learn callback with modes 40 to 43, and the learned MIDI data
 * comes back through SetMidiLabel into Learned. On OK, Check writes the visible fields back and
 * validates every trigger. Only when all pass is a new Triggers list handed to the form. Inside
 * the editor, Store must always run before another trigger is shown, or the edits to the current
 * one are lost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Edits the panel's triggers: each one has conditions on the incoming MIDI message and the
    /// messages of mList it sends when they match. Accepted with DialogResult.OK.
    /// </summary>
    internal partial class Trigger : EditorDialog
    {
        /// <summary>
        /// Message kinds, indexed by the status nibble minus Common.CTRL_ON.
        /// </summary>
        public static readonly string[] Kinds = { "Note Off", "Note On", "Poly-Aftertouch", "Control Change", "Program Change", "Aftertouch", "Pitch Wheel Change" };
        /// <summary>
        /// Data byte tests, indexed by ControllerType and ValueType.
        /// </summary>
        public static readonly string[] Tests = { "Any", "Equal To", "Between", "Less Than Or Equal To", "Greater Than Or Equal To", "Not Equal To", "Not Between" };

        internal ListEditor editor;
        internal Label error;

        public Trigger(MidiProcessorUI ui) : base(ui)
        {
            // The callback maps the learn button index 0 to 3 onto modes 40 to 43.
            editor = new ListEditor(ui, true, mode => Learn(40 + mode));
            // The editor gets the result of each trigger's Clone rather than the form's own items.
            // The first Add selects item 0, so its fields are shown.
            foreach (TriggerItem t in ui.TriggersList)
                editor.Add((TriggerItem)t.Clone());
            Controls.Add(editor);
            // The buttons go under the editor's right and bottom edges. The returned label is kept
            // to show Check's message.
            error = AddButtons(this, editor.Right, editor.Bottom, OKBtn_Click);
            Text = "Triggers";
        }

        /// <summary>
        /// Learn modes 40 (kind and channel), 41 (controller) and 42 (value); 43 arrives as all three.
        /// </summary>
        public void SetMidiLabel(int mode, int value, bool cont, int channel, int status, int value2)
        {
            // Subtracting 40 turns modes 40, 41 and 42 into the 0, 1 and 2 that Learned handles.
            OnUI(() => editor.Learned(mode - 40, value, channel, status, value2));
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Check returns null when every trigger is valid; ?? turns that into an empty text, so
            // the length test alone decides.
            error.Text = editor.Check() ?? "";
            if (error.Text.Length > 0)
                return;
            // A new list is assigned: the audio thread may be walking the old one and its items.
            var list = new Triggers();
            list.AddRange(editor.Items);
            _form.TriggersList = list;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Puts an error line and the OK and Cancel buttons under the content (right, bottom), and
        /// sizes the dialog. OK runs the handler, which closes the dialog when the input is valid.
        /// </summary>
        internal static Label AddButtons(Form dialog, int right, int top, EventHandler ok)
        {
            // The OK and Cancel buttons are each 75 wide, at right - 160 and right - 75, which
            // leaves a gap of 10 and ends Cancel exactly at right.
            var error = new Label { Location = new Point(8, top + 8), Size = new Size(right - 8, 18), ForeColor = Color.Red, Name = "error" };
            var okBtn = new Button { Text = "OK", Name = "OKBtn", Location = new Point(right - 160, top + 30), Size = new Size(75, 23) };
            // Cancel carries DialogResult.Cancel and closes the dialog by itself. OK has none, so
            // it closes only when the handler sets DialogResult.
            var cancelBtn = new Button { Text = "Cancel", Name = "CancelBtn", DialogResult = DialogResult.Cancel, Location = new Point(right - 75, top + 30), Size = new Size(75, 23) };
            okBtn.Click += ok;
            dialog.Controls.AddRange(new Control[] { error, okBtn, cancelBtn });
            dialog.AcceptButton = okBtn;
            dialog.CancelButton = cancelBtn;
            // The buttons span top + 30 to top + 53, so top + 61 leaves an 8 pixel margin below
            // them, matching the 8 at the right.
            dialog.ClientSize = new Size(right + 8, top + 61);
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.ShowInTaskbar = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
            return error;
        }

        /// <summary>
        /// A list of triggers and the fields of the selected one, shared by the Trigger and Group
        /// dialogs. It edits its own items, which the dialog copies or clones in.
        /// </summary>
        internal class ListEditor : UserControl
        {
            /// <summary>
            /// Items runs parallel to list.Items, so index i in both is the same trigger; every add
            /// and remove changes both together.
            /// </summary>
            public readonly List<TriggerItem> Items = new List<TriggerItem>();
            private readonly MidiProcessorUI _form;
            // Triggers offer the value test "Any" and choose their messages; group triggers do
            // neither (the processor never fires a group trigger whose ValueType is 0).
            private readonly bool forTrigger;
            /// <summary>
            /// shown is the index whose fields are on screen, or -1 when none is, in which case the
            /// fields panel is disabled.
            /// </summary>
            private int shown = -1;
            /// <summary>
            /// Only the list's SelectedIndexChanged handler reads this flag. While it is set,
            /// changes made by code do not start another Store and ShowItem.
            /// </summary>
            private bool loading;

            public ListBox list;
            public TextBox name, description;
            public CheckedListBox kinds, channels, messages;
            public ComboBox controllerType, valueType;
            public NumericUpDown controller1, controller2, value1, value2;
            public CheckBox filter;
            public Button addBtn, removeBtn;
            public Button[] learnBtns;
            private Panel fields;

            public ListEditor(MidiProcessorUI form, bool forTrigger, Action<int> learn)
            {
                _form = form;
                this.forTrigger = forTrigger;
                Location = new Point(8, 8);
                // The wider trigger layout makes room for the messages column at x 336, which is
                // 124 wide, inside the fields panel.
                Size = new Size(forTrigger ? 620 : 490, 300);

                list = new ListBox { Location = new Point(0, 0), Size = new Size(150, 256), IntegralHeight = false };
                list.SelectedIndexChanged += (s, e) => { if (!loading) SelectItem(list.SelectedIndex); };
                addBtn = new Button { Text = "Add", Location = new Point(0, 264), Size = new Size(72, 23) };
                addBtn.Click += (s, e) => AddNew();
                removeBtn = new Button { Text = "Remove", Location = new Point(78, 264), Size = new Size(72, 23) };
                removeBtn.Click += (s, e) => RemoveShown();
                Controls.AddRange(new Control[] { list, addBtn, removeBtn });

                fields = new Panel { Location = new Point(160, 0), Size = new Size(Width - 160, 300), Enabled = false };
                name = new TextBox { Location = new Point(80, 0), Size = new Size(160, 20) };
                description = new TextBox { Location = new Point(80, 26), Size = new Size(160, 20) };
                kinds = new CheckedListBox { Location = new Point(0, 72), Size = new Size(140, 110), CheckOnClick = true, IntegralHeight = false };
                kinds.Items.AddRange(Kinds);
                channels = new CheckedListBox { Location = new Point(146, 72), Size = new Size(94, 110), CheckOnClick = true, IntegralHeight = false };
                for (int i = 1; i <= 16; i++)
                    channels.Items.Add("Channel " + i);
                // The controller box always starts with "Any", so its SelectedIndex equals
                // ControllerType. The value box includes "Any" only for triggers.
                controllerType = NewTest(192, true);
                controller1 = NewByte(90, 218);
                controller2 = NewByte(150, 218);
                valueType = NewTest(246, forTrigger);
                value1 = NewByte(90, 272);
                value2 = NewByte(150, 272);
                fields.Controls.AddRange(new Control[] {
                    NewLabel("Name", 0, 3), name, NewLabel("Description", 0, 29), description,
                    NewLabel("Kinds", 0, 54), NewLabel("Channels", 146, 54), kinds, channels,
                    NewLabel("Controller", 0, 195), controllerType, NewLabel("V1 / V2", 0, 221), controller1, controller2,
                    NewLabel("Value", 0, 249), valueType, NewLabel("V1 / V2", 0, 275), value1, value2 });
                learnBtns = new Button[4];
                string[] learnTexts = { "Learn Kind", "Learn Ctrl.", "Learn Value", "Learn All" };
                // "Learn All" sits at the top, beside the name field.
                int[] learnTops = { 72, 190, 244, 0 };
                for (int i = 0; i < 4; i++)
                {
                    int mode = i;
                    // Outside the fields, which are disabled while no trigger is shown: learning
                    // then adds one.
                    learnBtns[i] = new Button { Text = learnTexts[i], Location = new Point(160 + 248, learnTops[i]), Size = new Size(80, 23) };
                    // Learned ignores calls while nothing is shown, so a trigger is created first
                    // when the list is empty or nothing is selected.
                    learnBtns[i].Click += (s, e) => { if (shown < 0) AddNew(); learn(mode); };
                    Controls.Add(learnBtns[i]);
                }
                filter = new CheckBox { Text = "Filter", Location = new Point(248, 30), Size = new Size(80, 20) };
                fields.Controls.Add(filter);
                if (forTrigger)
                {
                    messages = new CheckedListBox { Location = new Point(336, 20), Size = new Size(124, 267), CheckOnClick = true, IntegralHeight = false };
                    // Entry k of messages is _form.mList[k]; Store and ShowItem both rely on this
                    // matching order.
                    foreach (MessageItem m in _form.mList)
                        messages.Items.Add(m.Number + ": " + m.Name);
                    fields.Controls.Add(NewLabel("Messages To Send", 336, 0));
                    fields.Controls.Add(messages);
                }
                Controls.Add(fields);
            }

            private static Label NewLabel(string text, int x, int y)
            {
                return new Label { Text = text, Location = new Point(x, y), AutoSize = true };
            }

            private ComboBox NewTest(int y, bool withAny)
            {
                var box = new ComboBox { Location = new Point(90, y), Size = new Size(150, 21), DropDownStyle = ComboBoxStyle.DropDownList };
                // Without "Any" the loop starts at 1, so box index 0 is "Equal To".
                for (int i = withAny ? 0 : 1; i < Tests.Length; i++)
                    box.Items.Add(Tests[i]);
                return box;
            }

            private static NumericUpDown NewByte(int x, int y)
            {
                // The range 0 to 127 covers a MIDI data byte, which is what allows the byte casts
                // in Store.
                return new NumericUpDown { Location = new Point(x, y), Size = new Size(54, 20), Maximum = 127 };
            }

            // The value test box of a group starts at "Equal To", so its index is ValueType - 1.
            private int ValueOffset { get { return forTrigger ? 0 : 1; } }

            public void Add(TriggerItem t)
            {
                Items.Add(t);
                list.Items.Add(t.Name);
                // Selecting index 0 raises the list handler, which shows the trigger just added
                // when nothing was shown before.
                if (shown < 0)
                    list.SelectedIndex = 0;
            }

            private void AddNew()
            {
                // The current trigger's edits are saved first, because the selection change below
                // shows the new trigger.
                Store();
                // The number is the count plus one: with two triggers the new one is "Trigger 3".
                // After removals, names can repeat.
                var t = new TriggerItem { Name = "Trigger " + (Items.Count + 1) };
                if (forTrigger)
                {
                    // A new trigger starts out sending the messages selected in the form's map
                    // list view.
                    foreach (ListViewItem item in _form.MapListVw.SelectedItems)
                        t.mitem.Add((MessageItem)item.Tag);
                }
                else
                {
                    // "Between 0 and 127": any value, the way a group trigger can say it.
                    t.ValueType = 2;
                    t.ValueV2 = 127;
                }
                Items.Add(t);
                list.Items.Add(t.Name);
                list.SelectedIndex = Items.Count - 1;
            }

            private void RemoveShown()
            {
                if (shown < 0)
                    return;
                int i = shown;
                // shown is cleared before the removal. Otherwise the selection change below would
                // Store the fields into the trigger that slides into index i.
                shown = -1;
                Items.RemoveAt(i);
                loading = true;
                list.Items.RemoveAt(i);
                loading = false;
                if (Items.Count > 0)
                    list.SelectedIndex = Math.Min(i, Items.Count - 1);
                else
                    ShowItem(-1);
            }

            private void SelectItem(int i)
            {
                Store();
                ShowItem(i);
            }

            /// <summary>
            /// Copies the fields into the item they show.
            /// </summary>
            private void Store()
            {
                if (shown < 0)
                    return;
                TriggerItem t = Items[shown];
                t.Name = name.Text;
                t.Description = description.Text;
                t.Status = new List<int>();
                // Indices are stored as they stand: a checked kind k is Kinds[k], and "Channel 1"
                // is stored as 0.
                foreach (int i in kinds.CheckedIndices)
                    t.Status.Add(i);
                t.Channel = new List<int>();
                foreach (int i in channels.CheckedIndices)
                    t.Channel.Add(i);
                t.ControllerType = controllerType.SelectedIndex;
                t.ControllerV1 = (byte)controller1.Value;
                t.ControllerV2 = (byte)controller2.Value;
                // An empty selection is stored as 0. For a group, box index 0 ("Equal To") becomes
                // 1, so "Between" at index 1 becomes ValueType 2.
                t.ValueType = valueType.SelectedIndex < 0 ? 0 : valueType.SelectedIndex + ValueOffset;
                t.ValueV1 = (byte)value1.Value;
                t.ValueV2 = (byte)value2.Value;
                t.Filter = filter.Checked;
                if (forTrigger)
                {
                    t.mitem = new List<MessageItem>();
                    foreach (int i in messages.CheckedIndices)
                        t.mitem.Add(_form.mList[i]);
                }
                // Any selection event raised while the entry's text is replaced is ignored.
                loading = true;
                list.Items[shown] = t.Name;
                loading = false;
            }

            private void ShowItem(int i)
            {
                shown = i;
                fields.Enabled = i >= 0;
                // With no trigger shown, a new TriggerItem supplies the values that clear the
                // fields.
                TriggerItem t = i >= 0 ? Items[i] : new TriggerItem();
                loading = true;
                name.Text = t.Name;
                description.Text = t.Description;
                for (int k = 0; k < kinds.Items.Count; k++)
                    kinds.SetItemChecked(k, t.Status.Contains(k));
                for (int k = 0; k < channels.Items.Count; k++)
                    channels.SetItemChecked(k, t.Channel.Contains(k));
                controllerType.SelectedIndex = t.ControllerType;
                controller1.Value = t.ControllerV1;
                controller2.Value = t.ControllerV2;
                // For a group with ValueType 0, this gives -1, meaning no test is selected, which
                // Check then reports.
                valueType.SelectedIndex = Math.Max(-1, t.ValueType - ValueOffset);
                value1.Value = t.ValueV1;
                value2.Value = t.ValueV2;
                filter.Checked = t.Filter;
                if (forTrigger)
                {
                    for (int k = 0; k < messages.Items.Count; k++)
                        messages.SetItemChecked(k, t.mitem.Contains(_form.mList[k]));
                }
                loading = false;
            }

            /// <summary>
            /// Fills what a learn mode learned: 0 the kind and channel, 1 the controller, 2 the value.
            /// </summary>
            public void Learned(int mode, int data1, int channel, int status, int data2)
            {
                if (shown < 0)
                    return;
                switch (mode)
                {
                    case 0:
                        // Only the kind at index status and the channel at index channel stay
                        // checked; every other box is cleared.
                        for (int k = 0; k < kinds.Items.Count; k++)
                            kinds.SetItemChecked(k, k == status);
                        for (int k = 0; k < channels.Items.Count; k++)
                            channels.SetItemChecked(k, k == channel);
                        break;
                    case 1:
                        // Index 1 is "Equal To", so the trigger matches exactly the learned
                        // controller number.
                        controllerType.SelectedIndex = 1;
                        controller1.Value = data1;
                        break;
                    case 2:
                        // This selects "Equal To" in either box: index 1 for a trigger, 0 for a
                        // group.
                        valueType.SelectedIndex = 1 - ValueOffset;
                        value1.Value = data2;
                        break;
                }
            }

            /// <summary>
            /// Stores the fields and says what keeps a trigger from working, or null when all can fire.
            /// </summary>
            public string Check()
            {
                // Storing first makes the shown trigger's unsaved edits part of the check.
                Store();
                for (int i = 0; i < Items.Count; i++)
                {
                    TriggerItem t = Items[i];
                    string problem = null;
                    // The tests run in order and only the first problem of each trigger is
                    // reported.
                    if (t.Status.Count == 0)
                        problem = "choose at least one kind.";
                    else if (t.Channel.Count == 0)
                        problem = "choose at least one channel.";
                    else if (!forTrigger && t.ValueType == 0)
                        problem = "choose a value test.";
                    else if (forTrigger && t.mitem.Count == 0)
                        problem = "choose at least one message to send.";
                    if (problem != null)
                    {
                        // The first invalid trigger is selected, which shows its fields, and
                        // checking stops there until OK is pressed again.
                        list.SelectedIndex = i;
                        return t.Name + ": " + problem;
                    }
                }
                return null;
            }
        }
    }
}
