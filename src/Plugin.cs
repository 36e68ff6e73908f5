/*
 * Builds the VST plugin object that the host talks to. Its constructor registers a name, a vendor
 * and a version number taken from the assembly. The framework then asks it, through the Create*
 * overrides, for its audio processor, editor, persistence, programs, MIDI processor and MIDI
 * source. The audio processor, editor and MIDI processor are built on the first request and kept
 * in properties, so the other parts reach one another through this object; persistence and
 * programs are not kept. The InvokeOnUI overloads let code on other threads post work to the
 * editor's window, and Dispose releases the MIDI ports and clock that the editor's UI holds.
 */
using System;
using Jacobi.Vst.Core;
using Jacobi.Vst.Framework;
using Jacobi.Vst.Framework.Plugin;
using System.Windows.Forms;

namespace MidiProcessor
{
    /// <summary>
    /// Implements IVstPluginMidiSource itself, which is why CreateMidiSource hands back this same
    /// object.
    /// </summary>
    class Plugin : VstPluginWithInterfaceManagerBase, IVstPluginMidiSource
    {

        /// <summary>
        /// Must be unique for every different plugin.
        /// </summary>
        const int PLUGIN_UNIQUE_ID = 942814003;

        /// <summary>
        /// Set only by CreateEditor, so it is null until the host first asks for an editor; every
        /// InvokeOnUI overload dereferences it without a null check.
        /// </summary>
        public PluginEditor _pluginEditor { private set; get; } 
        public MidiProcessor _midiProcessor { private set; get; }
        public AudioProcessor _audioProcessor { private set; get; }

        /// <summary>
        /// Packs major and minor into one number: assembly version 2.3 gives 1000*2+3 = 2003. It is
        /// static, so it already holds its value when the constructor passes it to the base class.
        /// </summary>
        static int VERSION =1000*Infos.AssemblyVersion().Major+ Infos.AssemblyVersion().Minor;

        static string NAME = Infos.AssemblyTitle();

        /// <summary>
        /// Posts the action to the editor window's thread with BeginInvoke, so the call returns at
        /// once and the action runs later. If the window handle does not exist yet, the action is
        /// dropped, not queued. The other overloads do the same for other argument types.
        /// </summary>
        public void InvokeOnUI(Action<int> action, int index)
        {
            if (this._pluginEditor._uiWrapper.Instance.IsHandleCreated)
            {
                this._pluginEditor._uiWrapper.Instance.BeginInvoke(action, new object[] { index });
            }
        }

        public void InvokeOnUI(Action<double> action, double value)
        {
            if (this._pluginEditor._uiWrapper.Instance.IsHandleCreated)
            {
                this._pluginEditor._uiWrapper.Instance.BeginInvoke(action, new object[] { value });
            }
        }

        public void InvokeOnUI(Action action)
        {
            if (this._pluginEditor._uiWrapper.Instance.IsHandleCreated)
            {
                this._pluginEditor._uiWrapper.Instance.BeginInvoke(action);
            }
        }

        public void InvokeOnUI(Action<MessageItem> action, MessageItem message) 
        {
            if (this._pluginEditor._uiWrapper.Instance.IsHandleCreated)
            {
                this._pluginEditor._uiWrapper.Instance.BeginInvoke(action, message);
            }
        }

        public void InvokeOnUI(Action<string> action, string text)
        {
            if (this._pluginEditor._uiWrapper.Instance.IsHandleCreated)
            {
                this._pluginEditor._uiWrapper.Instance.BeginInvoke(action, text);
            }
        }

        public PluginParameterFactory ParameterFactory { private set; get; }

        public Plugin()
            : base(Infos.ProductName(), new VstProductInfo(NAME, Infos.Company(), VERSION), VstPluginCategory.Synth, VstPluginCapabilities.None, 0, PLUGIN_UNIQUE_ID)
        {
            // Created here, before any editor exists, so the list outlives any editor window;
            // PluginEditor.Open hands this same list to the UI.
            mList = new MessageList();
            ParameterFactory = new PluginParameterFactory();
            
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the external MIDI ports and the internal clock, but only when called with true
        /// and the editor that holds them was created.
        /// The order is outputs first, then inputs (stopped before closed), then the timer, and
        /// last the base class's disposal.
        /// </summary>
        protected override void Dispose(bool b)
        {
            if(b && this._pluginEditor != null && this._pluginEditor.GetMidiOutDevice()!=null)
            foreach (NAudio.Midi.MidiOut MIDIout in this._pluginEditor.GetMidiOutDevice())
            {
                MIDIout.Close();
            }
            if (b && this._pluginEditor != null && this._pluginEditor.GetMidiInDevice() != null)
                foreach (NAudio.Midi.MidiIn MIDIin in this._pluginEditor.GetMidiInDevice())
                {
                    MIDIin.Stop();
                    MIDIin.Close();
                }
            if (b && this._pluginEditor != null && this._pluginEditor.GetTimer() != null)
                this._pluginEditor.GetTimer().Stop();
            base.Dispose(b);
        }

        /// <summary>
        /// Clears the flag on the audio processor when the host resumes processing; the audio
        /// processor may not have been created yet, hence the null check.
        /// </summary>
        public override void Resume()
        {
            if (this._audioProcessor != null)
                this._audioProcessor.OutAudioChannelsCleaned = false;
        }

        /// <summary>
        /// The framework passes the current instance, and only the first call (null) builds one. If
        /// construction throws FileNotFoundException, the missing file name is shown in a message
        /// box and null is returned, so _audioProcessor stays null and later null checks such as
        /// the one in Resume apply.
        /// </summary>
        protected override IVstPluginAudioProcessor CreateAudioProcessor(IVstPluginAudioProcessor instance)
        {
            try
            {
                if (instance == null)
                {
                    this._audioProcessor = new AudioProcessor(this);
                    return this._audioProcessor;
                }
            }
            catch (System.IO.FileNotFoundException f)
            {
                MessageBox.Show(f.FileName);
            }
            return instance;
        }

        /// <summary>
        /// Only the first call builds the editor, and it is kept so that InvokeOnUI, Dispose and
        /// persistence can reach the UI through it.
        /// </summary>
        protected override IVstPluginEditor CreateEditor(IVstPluginEditor instance)
        {
            if (instance == null)
            {
                this._pluginEditor = new PluginEditor(this);
                return this._pluginEditor;
            }
            
            return instance;
        }

        protected override IVstPluginPersistence CreatePersistence(IVstPluginPersistence instance)
        {
            if (instance == null)
            {
                return new PluginPersistence(this);
            }
            return instance;
        }

        protected override IVstPluginPrograms CreatePrograms(IVstPluginPrograms instance)
        {
            if (instance == null)
            {
                return new PluginPrograms(this);
            }
            return instance;
        }

        protected override IVstMidiProcessor CreateMidiProcessor(IVstMidiProcessor instance)
        {
            if (instance == null)
            {
                this._midiProcessor = new MidiProcessor(this);
                return this._midiProcessor;
            }

            return instance;
        }

        /// <summary>
        /// The plugin itself is the MIDI source, so every call yields the same object whatever
        /// instance is passed in.
        /// </summary>
        protected override IVstPluginMidiSource CreateMidiSource(IVstPluginMidiSource instance)
        {
            return this;
        }

        /// <summary>
        /// Reports 16, the number of MIDI channels, when the host can supply an IVstMidiProcessor
        /// instance, and 0 otherwise, including while Host is still null.
        /// </summary>
        public int ChannelCount
        {
            get
            {
                IVstMidiProcessor midiProcessor = null;
                if (this.Host != null)
                {
                    midiProcessor = this.Host.GetInstance<IVstMidiProcessor>();
                }
                if (midiProcessor != null)
                    return 16;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Shared message list, set in the constructor and given to the editor's UI on Open.
        /// </summary>
        public MessageList mList { get; set;}
    }
}
