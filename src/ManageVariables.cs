/*
 * Edits the host panel's variable list in a fixed dialog whose table row i always shows variable
 * i. Selecting a row loads its fields; Add and Change validate the fields in Apply, and Delete
 * first makes sure no message refers to the variable. Both paths build a replacement list and hand
 * it to Changed, which installs it on the panel and refreshes every view. Each edit takes effect
 * at once, so closing the dialog undoes nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Adds, changes and deletes the panel's variables. Each button acts at once; Close ends.
    /// </summary>
    internal partial class ManageVariables : Form
    {
        /// <summary>
        /// The position is the stored Var.Type, so the order matters: Apply treats index 2 as
        /// Bounce.
        /// </summary>
        private static readonly string[] Types = { "Saturate", "Wrap", "Bounce" };
        private MidiProcessorUI _form;
        public ListView table;
        public TextBox name, description;
        public ComboBox type;
        public NumericUpDown lower, upper, value;
        public Button addBtn, changeBtn, deleteBtn;
        public Label error;

        public ManageVariables(MidiProcessorUI ui)
        {
            _form = ui;
            // MultiSelect is off, so Selected sees at most one index.
            table = new ListView { Location = new Point(8, 8), Size = new Size(300, 210), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            table.Columns.Add("Name", 90);
            table.Columns.Add("Type", 70);
            table.Columns.Add("Value", 45);
            table.Columns.Add("Bounds", 70);
            // Also fires when Apply selects a row, which reloads the fields from the stored
            // variable.
            table.SelectedIndexChanged += (s, e) => ShowSelected();
            name = new TextBox { Location = new Point(400, 8), Size = new Size(140, 20) };
            description = new TextBox { Location = new Point(400, 34), Size = new Size(140, 20) };
            type = new ComboBox { Location = new Point(400, 60), Size = new Size(140, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            type.Items.AddRange(Types);
            type.SelectedIndex = 0;
            // With upper at 127, the defaults (0..127, value 0) already pass validation.
            lower = NewNumber(87, 0);
            upper = NewNumber(113, 127);
            value = NewNumber(139, 0);
            addBtn = NewButton("Add", 320, 170);
            addBtn.Click += (s, e) => Apply(-1);
            changeBtn = NewButton("Change", 400, 170);
            // Does nothing when no row is selected.
            changeBtn.Click += (s, e) => { if (Selected >= 0) Apply(Selected); };
            deleteBtn = NewButton("Delete", 480, 170);
            deleteBtn.Click += (s, e) => Delete();
            var closeBtn = NewButton("Close", 480, 226);
            closeBtn.Name = "CloseBtn";
            // Close and Escape only dismiss the dialog, since every change has already been
            // applied.
            closeBtn.DialogResult = DialogResult.Cancel;
            error = new Label { Location = new Point(8, 230), Size = new Size(460, 16), ForeColor = Color.Red };
            Controls.AddRange(new Control[] { table, name, description, type, lower, upper, value, error,
                NewLabel("Name", 8), NewLabel("Description", 34), NewLabel("Type", 63), NewLabel("Lower Bound", 89),
                NewLabel("Upper Bound", 115), NewLabel("Value", 141) });
            CancelButton = closeBtn;
            ClientSize = new Size(563, 257);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Manage Variables";
            Fill();
        }

        private Label NewLabel(string text, int y)
        {
            return new Label { Text = text, Location = new Point(320, y + 3), AutoSize = true };
        }

        private NumericUpDown NewNumber(int y, int start)
        {
            // Minimum keeps its default of 0, so every field holds 0 to 127.
            return new NumericUpDown { Location = new Point(400, y), Size = new Size(60, 20), Maximum = 127, Value = start };
        }

        private Button NewButton(string text, int x, int y)
        {
            var b = new Button { Text = text, Location = new Point(x, y), Size = new Size(75, 23) };
            // Adds the button to Controls itself, which is why the buttons are missing from the
            // AddRange call.
            Controls.Add(b);
            return b;
        }

        private int Selected
        {
            get { return table.SelectedIndices.Count > 0 ? table.SelectedIndices[0] : -1; }
        }

        private void Fill()
        {
            table.Items.Clear();
            foreach (Var v in _form.variables)
            {
                var row = new ListViewItem(v.Name);
                // An out-of-range type shows as its number; for example, Type 5 shows "5".
                row.SubItems.Add(v.Type >= 0 && v.Type < Types.Length ? Types[v.Type] : v.Type.ToString());
                row.SubItems.Add(v.Value.ToString());
                row.SubItems.Add(v.LBound + ".." + v.UBound);
                table.Items.Add(row);
            }
        }

        private void ShowSelected()
        {
            if (Selected < 0)
                return;
            Var v = _form.variables[Selected];
            name.Text = v.Name;
            description.Text = v.Description;
            // Clamps because NumericUpDown rejects values outside Minimum..Maximum. For example,
            // an LBound of 200 shows as 127 and a Type of -1 shows Saturate.
            type.SelectedIndex = Math.Max(0, Math.Min(Types.Length - 1, v.Type));
            lower.Value = Math.Max(0, Math.Min(127, v.LBound));
            upper.Value = Math.Max(0, Math.Min(127, v.UBound));
            value.Value = Math.Max(0, Math.Min(127, v.Value));
        }

        /// <summary>
        /// Adds a variable from the fields (at -1) or replaces variable i with them. The variable is a
        /// new object in a new list, so the audio thread never sees half a change.
        /// </summary>
        private void Apply(int i)
        {
            int l = (int)lower.Value, u = (int)upper.Value, x = (int)value.Value;
            error.Text = "";
            // The blank check trims the name, but the duplicate check compares the untrimmed text.
            // It skips index i, so a changed variable may keep its own name.
            if (name.Text.Trim().Length == 0)
                error.Text = "Give the variable a name.";
            else if (_form.variables.Where((v, k) => k != i && v.Name == name.Text).Any())
                error.Text = "A variable with this name exists.";
            else if (type.SelectedIndex == 2 ? u <= l : u < l)
                error.Text = type.SelectedIndex == 2 ? "Bounce needs the upper bound above the lower bound." : "The upper bound is below the lower bound.";
            else if (x < l || x > u)
                error.Text = "The value must lie within the bounds.";
            if (error.Text.Length > 0)
                return;
            // A new variable starts with Up true; a changed one keeps the old Up.
            var variable = new Var { Name = name.Text, Description = description.Text, Type = type.SelectedIndex, LBound = l, UBound = u, Value = x, Up = true };
            var list = new List<Var>(_form.variables);
            if (i < 0)
                list.Add(variable);
            else
            {
                variable.Up = list[i].Up;
                list[i] = variable;
            }
            Changed(list);
            // Selects the last row after an add, or the same row after a change.
            table.Items[i < 0 ? list.Count - 1 : i].Selected = true;
        }

        /// <summary>
        /// Deletes the selected variable unless a message uses it. Messages refer to variables by
        /// index, so the references past it move down by one, and the queues, whose events carry
        /// indices too, are cleared.
        /// </summary>
        private void Delete()
        {
            int i = Selected;
            if (i < 0)
                return;
            // This pass only checks, so when any message uses the variable nothing has been
            // renumbered yet.
            foreach (MessageItem m in _form.mList)
            {
                // The two checks use different bases: deleting index 2 looks for 3 in Variables
                // and for 2 in Channel.
                if (m.Variables.ContainsValue(i + 1) || (m.Type == MessageItem.MessageType.VarEvent && m.Trans1.Channel.Contains(i)))
                {
                    error.Text = "Message " + m.Number + " uses this variable.";
                    return;
                }
            }
            // Renumbering example: deleting index 1 turns a Variables value of 3 into 2 and a
            // Channel entry of 2 into 1; lower references stay as they are.
            foreach (MessageItem m in _form.mList)
            {
                // Variables holds 1-based references (0 = none).
                foreach (string key in m.Variables.Keys.ToList())
                    if (m.Variables[key] > i + 1)
                        m.Variables[key]--;
                // A variable event lists 0-based indices in Trans1.Channel.
                if (m.Type == MessageItem.MessageType.VarEvent)
                    m.Trans1.Channel = m.Trans1.Channel.Select(k => k > i ? k - 1 : k).ToList();
            }
            // Clears the queues before the shorter list is installed.
            _form.ClearQueuesMethod();
            var list = new List<Var>(_form.variables);
            list.RemoveAt(i);
            error.Text = "";
            Changed(list);
        }

        /// <summary>
        /// Assigns the panel's list first, because Fill, FillList and RefreshAll all read
        /// _form.variables.
        /// </summary>
        private void Changed(List<Var> list)
        {
            _form.variables = list;
            Fill();
            _form.FillList(false);
            _form.WVar.RefreshAll();
        }
    }
}
