// Stand-in for Lanvero.Controls.CustomComboBox: a combo box that drops down a control of its
// own (a CheckedListBox in the plug-in) instead of its item list. The text stays settable, so
// the plug-in can show a summary of what is checked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvero.Controls
{
    public class CustomComboBox : ComboBox
    {
        private readonly ToolStripDropDown popup;
        private ToolStripControlHost host;
        private Control dropDownControl;

        public CustomComboBox()
        {
            popup = new ToolStripDropDown();
            popup.Padding = Padding.Empty;
            // The combo's own list is empty; the popup below takes its place.
            DropDownHeight = 1;
        }

        public Control DropDownControl
        {
            get
            {
                return dropDownControl;
            }
            set
            {
                if (dropDownControl == value)
                    return;
                popup.Items.Clear();
                if (host != null)
                    host.Dispose();
                host = null;
                dropDownControl = value;
                if (value != null)
                {
                    host = new ToolStripControlHost(value);
                    host.Margin = Padding.Empty;
                    host.Padding = Padding.Empty;
                    host.AutoSize = false;
                    popup.Items.Add(host);
                }
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (host == null)
                return;
            // The combo's own (empty) list is closed once it has opened, and the control is shown
            // under the combo in its place.
            BeginInvoke(new Action(ShowDropDownControl));
        }

        private void ShowDropDownControl()
        {
            DroppedDown = false;
            host.Size = new Size(Math.Max(Width, dropDownControl.Width), dropDownControl.Height);
            popup.Show(this, new Point(0, Height));
            dropDownControl.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                popup.Dispose();
            base.Dispose(disposing);
        }
    }
}
