using System;
using System.Drawing;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Lists the panel's variables and their values. It lives as long as the panel: closing it
    /// hides it, so Show() works again.
    /// </summary>
    internal partial class WatchVar : Form
    {
        private static readonly string[] Types = { "Saturate", "Wrap", "Bounce" };
        private MidiProcessorUI _form;
        public ListView table;

        public WatchVar(MidiProcessorUI ui)
        {
            _form = ui;
            table = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            table.Columns.Add("Name", 120);
            table.Columns.Add("Value", 60);
            table.Columns.Add("Type", 70);
            table.Columns.Add("Bounds", 80);
            Controls.Add(table);
            ClientSize = new Size(350, 250);
            ShowInTaskbar = false;
            Text = "Watch Variables";
        }

        /// <summary>
        /// Rebuilds every row from the panel's variables.
        /// </summary>
        public void RefreshAll()
        {
            table.Items.Clear();
            foreach (Var v in _form.variables)
            {
                var row = new ListViewItem(v.Name);
                row.SubItems.Add(v.Value.ToString());
                row.SubItems.Add(v.Type >= 0 && v.Type < Types.Length ? Types[v.Type] : v.Type.ToString());
                row.SubItems.Add(v.LBound + ".." + v.UBound);
                table.Items.Add(row);
            }
        }

        /// <summary>
        /// Shows the value of variable variableIndex; from another thread it is passed to the UI thread.
        /// </summary>
        public void Refresh(int variableIndex)
        {
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(new Action<int>(Refresh), variableIndex);
                return;
            }
            if (variableIndex < 0 || variableIndex >= table.Items.Count || variableIndex >= _form.variables.Count)
                return;
            table.Items[variableIndex].SubItems[1].Text = _form.variables[variableIndex].Value.ToString();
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
    }
}
