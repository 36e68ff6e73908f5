using System;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Owner window for the message editors opened from the panel itself: it exposes the panel as
    /// _form, as Type does.
    /// </summary>
    internal class WindowWrapper : IWin32Window
    {
        public MidiProcessorUI _form { get; private set; }

        public WindowWrapper(MidiProcessorUI form)
        {
            _form = form;
        }

        public IntPtr Handle
        {
            get { return _form.Handle; }
        }
    }
}
