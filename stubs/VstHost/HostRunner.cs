// Stands in for a VST host: loads a plug-in DLL, runs its MIDI and audio processors once per block
// (44100 Hz, 512 samples, a test tone on both inputs), passes it host MIDI and state chunks, and
// reports the MIDI events the plug-in sends to the host. Used by Program and by tests.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Jacobi.Vst.Core;
using Jacobi.Vst.Core.Plugin;
using Jacobi.Vst.Framework;

namespace VstHost
{
    public class HostRunner : IVstHost, IVstHostSequencer, IVstMidiProcessor
    {
        public const float SampleRate = 44100;
        public const int BlockSize = 512;

        readonly object _sync = new object();
        readonly List<VstEvent> _pending = new List<VstEvent>();
        VstAudioBuffer[] _inputs = { new VstAudioBuffer(BlockSize), new VstAudioBuffer(BlockSize) };
        VstAudioBuffer[] _outputs = { new VstAudioBuffer(BlockSize), new VstAudioBuffer(BlockSize) };
        long _samplePosition;
        Thread _blockThread;
        volatile bool _stopping;

        public HostRunner()
        {
            Tempo = 120;
        }

        /// <summary>
        /// The tempo GetTime reports.
        /// </summary>
        public double Tempo { get; set; }

        /// <summary>
        /// The window holding the editor. When set, chunk calls run on its thread.
        /// </summary>
        public Control Ui { get; set; }

        public IVstPluginCommandStub Stub { get; private set; }

        /// <summary>
        /// Raised for each event the plug-in sends to the host, as hex bytes ("90 3C 40").
        /// </summary>
        public event Action<string> Output;

        /// <summary>
        /// Loads the DLL, creates the plug-in through its public command stub class and prepares it
        /// for processing. Run it on the UI thread: the plug-in builds its editor here.
        /// </summary>
        public void Load(string path)
        {
            Assembly assembly = Assembly.LoadFrom(path);
            Type stubType = assembly.GetExportedTypes().First(t => !t.IsAbstract && typeof(IVstPluginCommandStub).IsAssignableFrom(t));
            Stub = (IVstPluginCommandStub)Activator.CreateInstance(stubType);
            Stub.Open(this);
            Stub.SetSampleRate(SampleRate);
            Stub.SetBlockSize(BlockSize);
            Stub.MainsChanged(true);
        }

        /// <summary>
        /// Opens the editor in the form, sized to the editor.
        /// </summary>
        public void OpenEditor(Form form)
        {
            Rectangle rect;
            if (Stub.EditorGetRect(out rect))
            {
                form.ClientSize = rect.Size;
            }
            Stub.EditorOpen(form.Handle);
            Ui = form;
        }

        /// <summary>
        /// One block: the host MIDI queued since the last block, then the audio.
        /// </summary>
        public void ProcessBlock()
        {
            lock (_sync)
            {
                VstEvent[] events;
                lock (_pending)
                {
                    events = _pending.ToArray();
                    _pending.Clear();
                }
                Stub.ProcessEvents(events);
                for (int i = 0; i < BlockSize; i++)
                {
                    float sample = (float)(0.5 * Math.Sin(2 * Math.PI * 440 * _samplePosition / SampleRate));
                    _inputs[0][i] = sample;
                    _inputs[1][i] = sample;
                    _samplePosition++;
                }
                Stub.ProcessReplacing(_inputs, _outputs);
            }
        }

        /// <summary>
        /// "save FILE" writes the plug-in's state chunk to FILE, "load FILE" gives FILE back to
        /// the plug-in; any other line is MIDI bytes in hex, passed to the plug-in on the next block.
        /// </summary>
        public void HandleLine(string line)
        {
            line = line.Trim();
            if (line.StartsWith("save "))
            {
                string file = line.Substring(5).Trim();
                lock (_sync)
                {
                    RunOnUi(() => File.WriteAllBytes(file, Stub.GetChunk()));
                }
            }
            else if (line.StartsWith("load "))
            {
                byte[] data = File.ReadAllBytes(line.Substring(5).Trim());
                lock (_sync)
                {
                    RunOnUi(() => Stub.SetChunk(data));
                }
            }
            else if (line.Length > 0)
            {
                byte[] bytes = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray();
                VstEvent ev;
                if (bytes[0] == 0xF0)
                {
                    ev = new VstMidiSysExEvent(0, bytes);
                }
                else
                {
                    byte[] data = new byte[4];
                    Array.Copy(bytes, data, Math.Min(bytes.Length, 4));
                    ev = new VstMidiEvent(0, 0, 0, data, 0, 0);
                }
                lock (_pending)
                {
                    _pending.Add(ev);
                }
            }
        }

        /// <summary>
        /// Runs blocks on a background thread at real-time pace (512 / 44100 s, about 11.6 ms).
        /// </summary>
        public void Start()
        {
            _stopping = false;
            _blockThread = new Thread(BlockLoop);
            _blockThread.IsBackground = true;
            _blockThread.Start();
        }

        /// <summary>
        /// Ends the block thread. Messages are pumped while waiting, since the plug-in may be
        /// waiting for the UI thread inside a block.
        /// </summary>
        public void Stop()
        {
            _stopping = true;
            while (_blockThread != null && !_blockThread.Join(10))
            {
                Application.DoEvents();
            }
            _blockThread = null;
        }

        public void Close()
        {
            Stub.EditorClose();
            Stub.Close();
        }

        void BlockLoop()
        {
            double blockMilliseconds = BlockSize * 1000.0 / SampleRate;
            Stopwatch clock = Stopwatch.StartNew();
            long blocks = 0;
            while (!_stopping)
            {
                ProcessBlock();
                blocks++;
                int wait = (int)(blocks * blockMilliseconds - clock.Elapsed.TotalMilliseconds);
                if (wait > 0)
                {
                    Thread.Sleep(wait);
                }
            }
        }

        void RunOnUi(Action action)
        {
            if (Ui != null && Ui.InvokeRequired)
            {
                Ui.Invoke(action);
            }
            else
            {
                action();
            }
        }

        T IExtensible.GetInstance<T>()
        {
            return this as T;
        }

        VstTimeInfo IVstHostSequencer.GetTime(VstTimeInfoFlags filterFlags)
        {
            VstTimeInfo info = new VstTimeInfo();
            info.Tempo = Tempo;
            return info;
        }

        int IVstMidiProcessor.ChannelCount
        {
            get { return 16; }
        }

        /// <summary>
        /// The plug-in's output to the host: SysEx as its whole data, other events as their first
        /// three MIDI bytes.
        /// </summary>
        void IVstMidiProcessor.Process(VstEventCollection events)
        {
            foreach (VstEvent ev in events)
            {
                VstMidiSysExEvent sysEx = ev as VstMidiSysExEvent;
                VstMidiEvent midi = ev as VstMidiEvent;
                IEnumerable<byte> bytes;
                if (sysEx != null)
                {
                    bytes = sysEx.SysExData;
                }
                else if (midi != null && midi.MidiData != null)
                {
                    bytes = midi.MidiData.Take(3);
                }
                else
                {
                    continue;
                }
                Action<string> output = Output;
                if (output != null)
                {
                    output(string.Join(" ", bytes.Select(b => b.ToString("X2"))));
                }
            }
        }
    }
}
