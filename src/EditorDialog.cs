using System;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// What the message editors and the learning windows share: the panel they edit for, the item
    /// being edited, and learning from MIDI that the processor reports from the audio thread.
    /// </summary>
    internal class EditorDialog : Form
    {
        public MidiProcessorUI _form { get; protected set; }

        /// <summary>
        /// The message being edited. It is changed in place, and only when the dialog is confirmed.
        /// </summary>
        public MessageItem mItem { get; set; }

        public EditorDialog()
        {
        }

        public EditorDialog(MidiProcessorUI form)
        {
            _form = form;
        }

        public EditorDialog(Type owner) : this(owner._form)
        {
        }

        public EditorDialog(WindowWrapper owner) : this(owner._form)
        {
        }

        /// <summary>
        /// A binding choice for the variable key: 0 = none, k = _form.variables[k - 1].
        /// </summary>
        protected void FillVariables(ComboBox box, string key)
        {
            box.Items.Add("<None>");
            foreach (Var v in _form.variables)
                box.Items.Add(v.Name);
            box.SelectedIndex = Math.Min(mItem.Variables[key], _form.variables.Count);
        }

        /// <summary>
        /// The destinations 1..5 (Trans1.Channel[0]) as the panel names them; any other value shows
        /// the last one.
        /// </summary>
        protected void FillDestinations(ComboBox box)
        {
            box.Items.AddRange(_form.OutputType);
            box.SelectedIndex = mItem.Trans1.Channel[0] >= 1 && mItem.Trans1.Channel[0] <= 5 ? mItem.Trans1.Channel[0] - 1 : 4;
        }

        /// <summary>
        /// Starts learning the given mode: the processor answers through SetMidiLabel.
        /// </summary>
        protected void Learn(int mode)
        {
            _form._plugin._midiProcessor.LearnMode = mode;
        }

        /// <summary>
        /// Runs the action on the dialog's UI thread; calls that come after the dialog closed are dropped.
        /// </summary>
        protected void OnUI(Action action)
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            if (InvokeRequired)
                BeginInvoke(new Action(() => { if (!IsDisposed) action(); }));
            else
                action();
        }

        /// <summary>
        /// Learning ends when the dialog closes. The callers never dispose the dialog, so it lets go
        /// of its owner and of the message boxes it owned here: Mono's finalizer would otherwise
        /// detach them from a form that may already be gone, which aborts the process.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_form != null && _form._plugin != null && _form._plugin._midiProcessor != null)
                _form._plugin._midiProcessor.LearnMode = Common.LEARN_NOTHING;
            base.OnFormClosed(e);
            foreach (Form owned in OwnedForms)
                owned.Owner = null;
            Owner = null;
        }
    }
}
