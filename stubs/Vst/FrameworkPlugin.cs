// Stands in for VST.NET's Jacobi.Vst.Framework.Plugin: the plug-in base class that creates its
// parts, the audio processor base and the standard command stub the host calls.
using System;
using System.Drawing;
using System.IO;
using Jacobi.Vst.Core;
using Jacobi.Vst.Core.Plugin;

namespace Jacobi.Vst.Framework.Plugin
{
    /// <summary>
    /// Holds the plug-in's parts. GetInstance finds a part by interface or by concrete type and
    /// creates it on first request through the matching Create* method.
    /// </summary>
    public abstract class VstPluginWithInterfaceManagerBase : IVstPlugin
    {
        static readonly Type[] PartTypes =
        {
            typeof(IVstMidiProcessor),
            typeof(IVstPluginAudioProcessor),
            typeof(IVstPluginPersistence),
            typeof(IVstPluginPrograms),
            typeof(IVstPluginMidiSource),
            typeof(IVstPluginEditor)
        };

        object[] _parts = new object[6];

        // Name, category, capabilities, delay and ID are what a real host would read; nothing
        // here does.
        protected VstPluginWithInterfaceManagerBase(string name, VstProductInfo productInfo, VstPluginCategory category,
            VstPluginCapabilities capabilities, int initialDelay, int pluginID)
        {
            ProductInfo = productInfo;
        }

        public IVstHost Host { get; private set; }

        public VstProductInfo ProductInfo { get; private set; }

        public virtual void Open(IVstHost host)
        {
            Host = host;
        }

        public virtual void Resume()
        {
        }

        public T GetInstance<T>() where T : class
        {
            for (int i = 0; i < _parts.Length; i++)
            {
                if (_parts[i] == null && PartTypes[i].IsAssignableFrom(typeof(T)))
                {
                    _parts[i] = CreatePart(i);
                }
                T part = _parts[i] as T;
                if (part != null)
                {
                    return part;
                }
            }
            return null;
        }

        object CreatePart(int index)
        {
            switch (index)
            {
                case 0: return CreateMidiProcessor(null);
                case 1: return CreateAudioProcessor(null);
                case 2: return CreatePersistence(null);
                case 3: return CreatePrograms(null);
                case 4: return CreateMidiSource(null);
                default: return CreateEditor(null);
            }
        }

        protected virtual IVstPluginAudioProcessor CreateAudioProcessor(IVstPluginAudioProcessor instance)
        {
            return instance;
        }

        protected virtual IVstPluginEditor CreateEditor(IVstPluginEditor instance)
        {
            return instance;
        }

        protected virtual IVstPluginPersistence CreatePersistence(IVstPluginPersistence instance)
        {
            return instance;
        }

        protected virtual IVstPluginPrograms CreatePrograms(IVstPluginPrograms instance)
        {
            return instance;
        }

        protected virtual IVstMidiProcessor CreateMidiProcessor(IVstMidiProcessor instance)
        {
            return instance;
        }

        protected virtual IVstPluginMidiSource CreateMidiSource(IVstPluginMidiSource instance)
        {
            return instance;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// Audio processor base: the host sets SampleRate and BlockSize; Process copies each input
    /// channel to the output channel of the same number.
    /// </summary>
    public abstract class VstPluginAudioProcessorBase : IVstPluginAudioProcessor
    {
        // tailSize is kept by a real framework for the host; nothing here reads it.
        protected VstPluginAudioProcessorBase(int inputCount, int outputCount, int tailSize)
        {
            InputCount = inputCount;
            OutputCount = outputCount;
        }

        public int InputCount { get; private set; }

        public int OutputCount { get; private set; }

        public float SampleRate { get; set; }

        public int BlockSize { get; set; }

        public virtual void Process(VstAudioBuffer[] inChannels, VstAudioBuffer[] outChannels)
        {
            int channels = Math.Min(inChannels.Length, outChannels.Length);
            for (int c = 0; c < channels; c++)
            {
                int count = Math.Min(inChannels[c].SampleCount, outChannels[c].SampleCount);
                for (int i = 0; i < count; i++)
                {
                    outChannels[c][i] = inChannels[c][i];
                }
            }
        }
    }

    /// <summary>
    /// The command stub the host calls. Open creates the plug-in and all its parts; the other
    /// calls hand on to the part concerned.
    /// </summary>
    public abstract class StdPluginCommandStub : IVstPluginCommandStub
    {
        IVstPlugin _plugin;

        protected abstract IVstPlugin CreatePluginInstance();

        protected static VstPluginCanDo ParsePluginCanDo(string cando)
        {
            switch (cando)
            {
                case "sendVstEvents": return VstPluginCanDo.SendVstEvents;
                case "sendVstMidiEvent": return VstPluginCanDo.SendVstMidiEvent;
                case "receiveVstEvents": return VstPluginCanDo.ReceiveVstEvents;
                case "receiveVstMidiEvent": return VstPluginCanDo.ReceiveVstMidiEvent;
                case "receiveVstTimeInfo": return VstPluginCanDo.ReceiveVstTimeInfo;
                default: return VstPluginCanDo.Unknown;
            }
        }

        /// <summary>
        /// Creates the plug-in and every part, the editor last: the audio processor reads the
        /// editor on its first block.
        /// </summary>
        public void Open(IVstHost host)
        {
            _plugin = CreatePluginInstance();
            _plugin.Open(host);
            _plugin.GetInstance<IVstMidiProcessor>();
            _plugin.GetInstance<IVstPluginAudioProcessor>();
            _plugin.GetInstance<IVstPluginPersistence>();
            _plugin.GetInstance<IVstPluginPrograms>();
            _plugin.GetInstance<IVstPluginMidiSource>();
            _plugin.GetInstance<IVstPluginEditor>();
        }

        public void SetSampleRate(float sampleRate)
        {
            _plugin.GetInstance<IVstPluginAudioProcessor>().SampleRate = sampleRate;
        }

        public void SetBlockSize(int blockSize)
        {
            _plugin.GetInstance<IVstPluginAudioProcessor>().BlockSize = blockSize;
        }

        public void MainsChanged(bool on)
        {
            if (on)
            {
                _plugin.Resume();
            }
        }

        /// <summary>
        /// The host's events go to the MIDI processor in a new collection it may change.
        /// </summary>
        public void ProcessEvents(VstEvent[] events)
        {
            VstEventCollection collection = new VstEventCollection();
            collection.AddRange(events);
            _plugin.GetInstance<IVstMidiProcessor>().Process(collection);
        }

        public void ProcessReplacing(VstAudioBuffer[] inputs, VstAudioBuffer[] outputs)
        {
            _plugin.GetInstance<IVstPluginAudioProcessor>().Process(inputs, outputs);
        }

        public bool EditorGetRect(out Rectangle rect)
        {
            IVstPluginEditor editor = _plugin.GetInstance<IVstPluginEditor>();
            rect = editor != null ? editor.Bounds : Rectangle.Empty;
            return editor != null;
        }

        public bool EditorOpen(IntPtr hWnd)
        {
            IVstPluginEditor editor = _plugin.GetInstance<IVstPluginEditor>();
            if (editor == null)
            {
                return false;
            }
            editor.Open(hWnd);
            return true;
        }

        public void EditorClose()
        {
            IVstPluginEditor editor = _plugin.GetInstance<IVstPluginEditor>();
            if (editor != null)
            {
                editor.Close();
            }
        }

        public virtual bool EditorKeyDown(byte ascii, VstVirtualKey virtualKey, VstModifierKeys modifers)
        {
            IVstPluginEditor editor = _plugin.GetInstance<IVstPluginEditor>();
            if (editor == null)
            {
                return false;
            }
            editor.KeyDown(ascii, virtualKey, modifers);
            return true;
        }

        public virtual bool EditorKeyUp(byte ascii, VstVirtualKey virtualKey, VstModifierKeys modifers)
        {
            IVstPluginEditor editor = _plugin.GetInstance<IVstPluginEditor>();
            if (editor == null)
            {
                return false;
            }
            editor.KeyUp(ascii, virtualKey, modifers);
            return true;
        }

        public virtual bool SetSpeakerArrangement(VstSpeakerArrangement saInput, VstSpeakerArrangement saOutput)
        {
            return false;
        }

        public virtual VstCanDoResult CanDo(string cando)
        {
            return VstCanDoResult.Unknown;
        }

        /// <summary>
        /// The plug-in's state, written by its persistence part into a memory stream.
        /// </summary>
        public byte[] GetChunk()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                _plugin.GetInstance<IVstPluginPersistence>().WritePrograms(stream, new VstProgramCollection());
                return stream.ToArray();
            }
        }

        public bool SetChunk(byte[] data)
        {
            IVstPluginPersistence persistence = _plugin.GetInstance<IVstPluginPersistence>();
            if (!persistence.CanLoadChunk(new VstPatchChunkInfo()))
            {
                return false;
            }
            using (MemoryStream stream = new MemoryStream(data))
            {
                persistence.ReadPrograms(stream, new VstProgramCollection());
            }
            return true;
        }

        public void Close()
        {
            _plugin.Dispose();
            _plugin = null;
        }
    }
}
