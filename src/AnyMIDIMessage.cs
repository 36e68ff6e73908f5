using System;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Editor of a generic MIDI message (type 5): the SysEx editor for raw bytes, sent as one
    /// message or, in sequential mode, split into F0...F7 blocks and 3-byte short messages sent to a
    /// destination; it learns with modes 19-23.
    /// </summary>
    internal partial class AnyMIDIMessage : SysEx
    {
        public AnyMIDIMessage(Type owner) : base(owner)
        {
            InitializeComponent();
        }

        public AnyMIDIMessage(WindowWrapper owner) : base(owner)
        {
            InitializeComponent();
        }

        protected override int FirstLearnMode { get { return 19; } }

        protected override string HexExample { get { return "90 3C 40"; } }

        /// <summary>
        /// Fills the controls as SysEx does, plus the mode and the destination of the short messages.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SequentialBox.Checked = mItem.TwoWay;
            FillDestinations(DestCombo);
        }

        protected override bool CheckMore(byte[] data)
        {
            if (SequentialBox.Checked && !Sequential(data))
            {
                MessageBox.Show(this, "In sequential mode, bytes outside F0 ... F7 blocks must form whole 3-byte messages, and every F0 block must end with F7.", Text);
                return false;
            }
            return true;
        }

        protected override void StoreMore()
        {
            mItem.TwoWay = SequentialBox.Checked;
            mItem.Trans1.Channel[0] = DestCombo.SelectedIndex + 1;
        }

        /// <summary>
        /// Walks the data as the sequential sender does (MidiProcessorUI.Queue.cs): whether every byte
        /// outside a block is part of a whole 3-byte message and no block is left open.
        /// </summary>
        private static bool Sequential(byte[] data)
        {
            int pos = 0;
            bool inSysEx = false;
            while (pos < data.Length)
            {
                if (data[pos] == 0xF0)
                    inSysEx = true;
                else if (inSysEx && data[pos] == 0xF7)
                    inSysEx = false;
                else if (!inSysEx)
                {
                    if (pos + 3 > data.Length)
                        return false;
                    pos += 2;
                }
                pos++;
            }
            return !inSysEx;
        }
    }
}
