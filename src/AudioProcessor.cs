/*
 * Runs once per host audio block and does the plugin's timing work. It feeds pending MIDI input to
 * MidiProcessor and sends the resulting Events either to the host or to every MIDI output device.
 * It then steps the shared SpecialEvents and MessageEvents lists under their locks. SpecialEvents
 * entries of Type 3 ramp a controller value over a number of samples and queue each new value;
 * MessageEvents is drained in order, with negative DeltaFrames values selecting control actions
 * and positive ones pausing the queue for a number of samples. Released events go back to
 * MidiProcessor.Events or eventsFromMidiIn and so are handled on a later call. The block ends by
 * passing or silencing audio, updating editor meters through InvokeOnUI, and periodically
 * reporting load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Jacobi.Vst.Core;
using Jacobi.Vst.Framework;
using Jacobi.Vst.Framework.Plugin;

using System.Linq;
using NAudio.Midi;

using System.Diagnostics;




namespace MidiProcessor
{
    /// <summary>
    /// State kept in the fields carries across Process calls, so counters such as ctr, mec and
    /// Waiting must stay in step with the lists they describe.
    /// </summary>
    class AudioProcessor : VstPluginAudioProcessorBase
    {
        Plugin _plugin;
        MidiProcessor _midiProcessor;
        /// <summary>
        /// Fetched from the host on first use when sending to the host, then reused.
        /// </summary>
        public IVstMidiProcessor _hostProcessor;

        /// <summary>
        /// Looked up again on every Process call.
        /// </summary>
        IVstHostSequencer _hostSeq;

        public double bpm;
        /// <summary>
        /// Counts blocks with nothing to send while MidiSync is unchecked; once it passes maxEmpty,
        /// meter 3 is cleared and the count restarts.
        /// </summary>
        public int empty = 0;

        float in1 = 0.0f, in2 = 0.0f, out1 = 0.0f, out2 = 0.0f;
        /// <summary>
        /// Stopwatch timestamps: start of this call, start of the previous call, and end of the
        /// measured call, used for the load figure.
        /// </summary>
        long obtime = 0, btime = 0, etime = 0;
        /// <summary>
        /// Number of blocks in about 35 ms at the current rate and block size; it is also copied to
        /// MidiProcessor and used to pace meter updates.
        /// </summary>
        int maxEmpty;
        /// <summary>
        /// Cycles from 0 to 2 * maxEmpty; meters are refreshed when it reaches the top.
        /// </summary>
        int audioCounter = 0;
        double rest1 = 0, rest2 = 0;
        /// <summary>
        /// Number of pending MessageEvents entries as tracked here; every add or remove on that
        /// list in this class is paired with a change to mec, and the drain loops use it as their
        /// bound.
        /// </summary>
        public int mec = 0;

        /// <summary>
        /// Current queue entry, shared by the drain and wait loops.
        /// </summary>
        VstEvent evt;
        /// <summary>
        /// Samples left before the MessageEvents queue is drained again; while positive, only ramp
        /// values are forwarded.
        /// </summary>
        int Waiting = 0;

        double Step;
        double phase;

        NAudio.Dsp.Generator.Oscillator osc1;
        NAudio.Dsp.Generator.Oscillator osc2;
        NAudio.Dsp.Generator.Oscillator osc3;

        /// <summary>
        /// maxticks is the number of blocks in about one second; ticks counts up to it to pace load
        /// reporting.
        /// </summary>
        int maxticks, ticks = 0;

        /// <summary>
        /// Starts true in the constructor; while true, the audio path is skipped and the outputs
        /// are zeroed once.
        /// </summary>
        public bool Bypass { get; set; }
        double OldStep = -1;

        /// <summary>
        /// Number of entries at the front of SpecialEvents that the per-block loop steps;
        /// activation markers raise it, and finished or stopped entries lower it.
        /// </summary>
        public int ctr { get; set; }

        public int LongStep { get; private set; }

        /// <summary>
        /// Passed to MidiProcessor.Process each time input is pending.
        /// </summary>
        VstEventCollection vec;

        /// <summary>
        /// Set after the outputs are zeroed in bypass so that later bypassed blocks skip the
        /// zeroing; cleared whenever audio is processed.
        /// </summary>
        public bool OutAudioChannelsCleaned { get; set; }

        /// <summary>
        /// Construction time; once the editor's Mode is true and 15 minutes have passed since then,
        /// MIDI processing and the event queues are skipped.
        /// </summary>
        DateTime rt;

        /// <summary>
        /// Remainder that is never negative for a positive divisor, unlike %: for MyMod(-3, 10), -3
        /// % 10 is -3, and -3 + 10 gives 7.
        /// </summary>
        public int MyMod(int d1, int d2)
        {
            int r = d1 % d2;
            return r < 0 ? r + d2 : r;
        }

        /// <summary>
        /// Uses two input and two output channels and takes the shared MidiProcessor instance from
        /// the plugin; Bypass starts on, so no audio passes until it is set false.
        /// </summary>
        public AudioProcessor(Plugin plugin)
            : base(2, 2, 0)
        {
            this._plugin = plugin;
            if (this._midiProcessor == null)
            {
                this._midiProcessor = plugin.GetInstance<MidiProcessor>();
                vec = new VstEventCollection();
            }
            ctr = 0;
            OutAudioChannelsCleaned = false;
            LongStep = 0;
            osc1 = new NAudio.Dsp.Generator.Oscillator(NAudio.Dsp.Generator.Oscillator.OscillatorType.Saw);
            osc2 = new NAudio.Dsp.Generator.Oscillator(NAudio.Dsp.Generator.Oscillator.OscillatorType.Sine);
            osc3 = new NAudio.Dsp.Generator.Oscillator(NAudio.Dsp.Generator.Oscillator.OscillatorType.Square);
            Bypass = true;
            rt = DateTime.Now;
        }

        public override void Process(VstAudioBuffer[] inChannels, VstAudioBuffer[] outChannels) {
            // Start timestamp for this call; it also becomes obtime for the next one.
            btime = Stopwatch.GetTimestamp();

            // Skipped when the editor's Mode is true and 15 minutes have passed since
            // construction; otherwise MidiProcessor runs only when eventsFromMidiIn holds
            // something.
            if (!(_plugin._pluginEditor.Mode && (DateTime.Now - rt).TotalMinutes >= 15)) {
                if (_midiProcessor.eventsFromMidiIn.Count > 0) this._midiProcessor.Process(vec);
            }

            // Example: 44100 Hz with 512-sample blocks gives 86.13 blocks per second; times 0.035
            // that is 3.01, so maxEmpty is 3. At 2048-sample blocks it is 0.
            maxEmpty = (int)(SampleRate / BlockSize * 0.035);
            _midiProcessor.maxEmpty = maxEmpty;

            // Blocks per second, truncated: 86 in the example above.
            maxticks = (int)(SampleRate / BlockSize);

            // Meter 3 jumps to 60 only when there are Events and somewhere to send them.
            if (this._midiProcessor.Events.Count > 0 && (_plugin._pluginEditor.GetMidiOutDevice().Count > 0 || this._midiProcessor.ToHost)) {
                    this._plugin.InvokeOnUI(() => this._plugin._pluginEditor.SetVUMeter(3, 60));
                    empty = 0;
            } else if (!_plugin._pluginEditor.MidiSync.Checked) {
                // Meter 3 is cleared once more than maxEmpty blocks in a row had nothing to send,
                // about 35 ms.
                if (empty > maxEmpty)
                {
                    this._plugin.InvokeOnUI(() => this._plugin._pluginEditor.SetVUMeter(3, 0));
                    empty = 0;
                }
                empty++;
            }

            _hostSeq = this._plugin.Host.GetInstance<IVstHostSequencer>();

            VstTimeInfo timeInfo = _hostSeq.GetTime(VstTimeInfoFlags.TempoValid);

            // The editor shows the manual tempo when SetTempoManually is on, otherwise the host
            // tempo; beat-based waits below take their tempo from the editor's GetBPM, not from
            // timeInfo.
            _plugin.InvokeOnUI(index => _plugin._pluginEditor.SetBPM(index), _plugin._pluginEditor.SetTempoManually ?
                _plugin._pluginEditor.ManualTempo : timeInfo.Tempo);

            // Same time gate as above; when it blocks, Events are neither sent nor cleared and
            // both queues are left as they are.
            if (!(_plugin._pluginEditor.Mode && (DateTime.Now - rt).TotalMinutes >= 15))
            {
            // With ToHost, the whole Events collection is handed to the host; otherwise each event
            // goes to every MIDI output device from the editor.
            if (this._midiProcessor.ToHost)
            {
                if (_hostProcessor == null) _hostProcessor = this._plugin.Host.GetInstance<IVstMidiProcessor>();
                // Events is locked so other code taking the same lock cannot change it during the
                // send.
                lock (this._midiProcessor.Events) {
                    if (_midiProcessor != null && this._hostProcessor != null && this._midiProcessor.Events.Count > 0) {
                        this._hostProcessor.Process(this._midiProcessor.Events);
                    }
                }
            }
            else
            {
                lock (this._midiProcessor.Events) {
                    if (_midiProcessor != null && this._midiProcessor.Events.Count > 0 && _plugin._pluginEditor.GetMidiOutDevice().Count > 0) {
                        // MIDI events send their three data bytes as a short message, and SysEx
                        // events send their full byte array; other event types are ignored.
                        foreach (var evt in this._midiProcessor.Events) {
                            switch (evt.EventType) {
                                case VstEventTypes.MidiEvent:
                                    VstMidiEvent mEvent = (VstMidiEvent)evt;
                                    foreach (MidiOut mod in _plugin._pluginEditor.GetMidiOutDevice()) {
                                        mod.Send(mEvent.MidiData[0], mEvent.MidiData[1], mEvent.MidiData[2]);
                                    }
                                    break;
                                case VstEventTypes.MidiSysExEvent:
                                    VstMidiSysExEvent sEvent = (VstMidiSysExEvent)evt;
                                    foreach (MidiOut mod in _plugin._pluginEditor.GetMidiOutDevice()) {
                                        mod.SendLongMessage(sEvent.SysExData);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            // Cleared whether or not anything was sent, so events with no destination are dropped
            // rather than held.
            this._midiProcessor.Events.Clear();

            // Both lists are locked in this order for the rest of the queue work; other code that
            // takes both locks should take them in the same order, or the threads can deadlock.
            lock (_midiProcessor.MessageEvents) {
            lock (_midiProcessor.SpecialEvents) {
                // Only the first ctr entries run; removing one also lowers ctr and x, so the next
                // entry, which shifts into slot x, is not skipped.
                for (int x = 0; x < ctr; x++) {
                    MessageItem j = _midiProcessor.SpecialEvents[x];

                    // Type 3 ramps a controller value and Type 6 restarts its Base in
                    // Transformations; other types are left untouched here.
                    switch (j.Type) {
            // A ramp first sits in its wait phase while WaitAfterCounter is below WaitAfter. A
            // counter at or below zero is reset to WaitAfter with OldMem set to -1, so the first
            // value after the wait is always sent; otherwise the counter counts down by the block
            // size.
            case 3:                 j.Trans2.Filter = true;
                                if (j.WaitAfterCounter < j.WaitAfter) {
                                    if (j.WaitAfterCounter <= 0) {
                                        j.WaitAfterCounter = j.WaitAfter;
                                        j.OldMem = -1;
                                    } else j.WaitAfterCounter -= outChannels[0].SampleCount;
                                } else {
                                    // Per-block increment, so a pass goes from Param2 to Program
                                    // in WaitTime samples. Example: Param2 0, Program 127,
                                    // WaitTime 44100 and 441-sample blocks give 127 * 441 / 44100
                                    // = 1.27 per block, about 100 blocks per pass.
                                    Step = (j.Program - j.Param2) * outChannels[0].SampleCount * 1.0 / j.WaitTime;

                                    j.Memory += Step;
                                    // The value stops at the end value, and the last send of a pass is the end value.
                                    if (j.Counter <= 0 || (Step > 0 ? j.Memory > j.Program : j.Memory < j.Program)) j.Memory = j.Program;

                                    // Four-byte message: Channel as status byte, Param1 as first
                                    // data byte and the ramp value as second, with negative values
                                    // sent as 0.
                                    byte[] msg = new byte[4];
                                    msg[0] = j.Channel;
                                    msg[1] = j.Param1;
                                    msg[2] = j.Memory > 0 ? (byte)j.Memory : (byte)0;
                                    msg[3] = 0;

                                    // Pass finished: the end value is sent if it differs from the
                                    // last one, then the ramp restarts from Param2 or is removed.
                                    if (j.Counter <= 0) {
                                        // Taking one block off WaitAfterCounter drops it below
                                        // WaitAfter, which puts the next block into the wait phase
                                        // when a wait is configured.
                                        if (j.WithWaitAfter || j.WithWaitAfterWholeCycle) j.WaitAfterCounter -= outChannels[0].SampleCount;

                                        // OldMem holds the last integer value sent, so a value is
                                        // queued only when it changes; DeltaFrames -10 is what
                                        // lets the wait branch below forward these values even
                                        // while the queue is paused.
                                        if (j.OldMem != (int)j.Memory) {
                                            VstMidiEvent e = new VstMidiEvent(-10, j.Trans1.Channel[0], 0, msg, 0, 0);
                                            _midiProcessor.MessageEvents.Add(e);
                                            mec++;
                                            j.OldMem = (int)j.Memory;
                                        }

                                        j.Counter = j.WaitTime;
                                        j.Memory = j.Param2;

                                        // A one-shot ramp strips its ' [R]' tag from the editor
                                        // list and removes its own entry.
                                        if (!j.Cyclic) {
                                            _plugin.InvokeOnUI(baseItem => {
                                                _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(baseItem)].Text =
                                                _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(baseItem)].Text.Replace(" [R]", "");
                                            }, j.Base);
                                            _midiProcessor.SpecialEvents.Remove(j);
                                            ctr--;
                                            x--;
                                        } else if (j.TwoWay) {
                                            if (j.WithWaitAfterWholeCycle) {
                                                j.WaitAfterCounter = j.WaitTime;
                                                j.OldMem = -1;
                                            }
                                            byte p = j.Param2;
                                            j.Param2 = j.Program;
                                            j.Program = p;
                                        }
                                        // Memory restarts from the new Param2, which after a swap
                                        // is the previous end value.
                                        j.Memory = j.Param2;
                                        // For one-way cycles, OldMem is cleared so the jump back
                                        // to the start value is sent. Two-way cycles keep it, so
                                        // the shared turning value is not sent twice.
                                        if (!j.TwoWay)
                                            j.OldMem = -1;
                                    } else {
                                        if (j.OldMem != (int)j.Memory) {
                                            VstMidiEvent e = new VstMidiEvent(-10, j.Trans1.Channel[0], 0, msg, 0, 0);
                                            _midiProcessor.MessageEvents.Add(e);
                                            mec++;
                                            j.OldMem = (int)j.Memory;
                                        }
                                        // Counter counts down the samples left in the pass; once
                                        // it reaches zero or below, the next block ends the pass.
                                        j.Counter -= outChannels[0].SampleCount;
                                    }
                                }
                                break;
            // Type 6 moves its Base to the end of Transformations and tags its list row with '
            // [R]'. When the Base was already present, its old tag is stripped before the new one
            // is added. The entry itself is consumed.
            case 6:             if (_plugin._midiProcessor.Transformations.Contains(j.Base)) {
                                    _plugin._midiProcessor.Transformations.Remove(j.Base);
                                    _plugin.InvokeOnUI(msg => {
                                        _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text =
                                        _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text.Replace(" [R]", "");
                                    }, j.Base);
                                }
                                _plugin._midiProcessor.Transformations.Add(j.Base);
                                _plugin.InvokeOnUI(msg => {
                                    _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text =
                                        _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text + " [R]";
                                }, j.Base);
                                _midiProcessor.SpecialEvents.Remove(j);
                                x--;
                                ctr--;
                                break;
                    }
                }
                // The queue is drained only when no wait is running. Each pass takes the head
                // entry, and every branch removes it and lowers both mec and i, so i stays at 0;
                // the loop ends when mec reaches 0 or a wait starts.
                if (Waiting <= 0) {
                    for (int i = 0; i < mec; i++) {
                        evt = _midiProcessor.MessageEvents[0];

                        // DeltaFrames -1 activates the SpecialEvents entry that owns this event.
                        // The entry is dropped if one with the same Base already has Trans1.Filter
                        // set; otherwise it is marked, counted in ctr, and its row tagged ' [R]'
                        // once.
                        if (evt.DeltaFrames == -1) {
                            MessageItem item = null;
                            foreach (MessageItem j in _midiProcessor.SpecialEvents) {
                                if (j.Event == evt) {
                                    item = j;
                                    break;
                                }
                            }
                            _midiProcessor.MessageEvents.Remove(evt);
                            mec--;
                            i--;

                            if (_midiProcessor.SpecialEvents.Find(m => m.Base == item.Base && m.Trans1.Filter) != null)
                                _midiProcessor.SpecialEvents.Remove(item);
                            else {
                                item.Trans1.Filter = true;
                                ctr++;
                                _plugin.InvokeOnUI(msg => {
                                    if (!_plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text.Contains(" [R]"))
                                        _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text =
                                            _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text + " [R]";
                                }, item.Base);
                            }
                        } else if (evt.DeltaFrames > 0) {
                            VstMidiEvent e = (VstMidiEvent)evt;
                            // Sample wait used when NoteOffset is 1: DeltaFrames alone when
                            // NoteLength is 0, otherwise DeltaFrames plus the value of variable
                            // NoteLength-1 times Param milliseconds, at least 1. Example:
                            // DeltaFrames 100, variable value 5 and Param 10 at 48000 Hz give 100
                            // + 5 * 10 * 48 = 2500 samples.
                            int d = (int)(e.NoteLength == 0 ? Math.Max(1, evt.DeltaFrames) : Math.Max(1d, evt.DeltaFrames + _plugin._pluginEditor.variables()[e.NoteLength - 1].Value * e.Param * SampleRate / 1000.0));
                            // A beat-based wait is Detune / NoteOffVelocity beats converted to
                            // samples at the current tempo. At 120 bpm with 1/4 this is 125 ms.
                            // The fraction is carried in rest2 so repeated waits do not drift.
                            double tempw = e.Detune * 1.0 / e.NoteOffVelocity / _plugin._pluginEditor.GetBPM() * 60000 * SampleRate / 1000.0 + rest2;
                            rest2 = tempw - (int)tempw;
                            // NoteOffset selects between the sample wait d and the beat-based
                            // wait; rest2 is updated either way.
                            Waiting = e.NoteOffset == 1 ? d : (int)tempw;
                            _midiProcessor.MessageEvents.Remove(evt);
                            mec--;
                            i--;
                            // The loop breaks here so nothing after the wait is released in this
                            // block; a wait of zero samples holds nothing and the loop goes on.
                            if (Waiting > 0) break;
                        } else if (evt.DeltaFrames == -2) {
                            // DeltaFrames -2 extends the active range by one and marks the entry
                            // that now ends it as Cyclic.
                            ctr++;
                            _midiProcessor.MessageEvents.Remove(evt);
                            mec--;
                            i--;

                            _midiProcessor.SpecialEvents[ctr - 1].Cyclic = true;
                        } else if (evt.DeltaFrames == -3) {
                            // DeltaFrames -3 removes its own entry, then stops each of
                            // Base.MessagesToStop. A target in Transformations is removed and
                            // untagged; otherwise, the first cyclic SpecialEvents entry with that
                            // Base is removed and ctr is lowered.
                            MessageItem item = null;
                            foreach (MessageItem j in _midiProcessor.SpecialEvents) {
                                if (j.Event == evt) {
                                    item = j;
                                    break;
                                }
                            }
                            _midiProcessor.SpecialEvents.Remove(item);

                            foreach (MessageItem n in item.Base.MessagesToStop) {
                                if (_plugin._midiProcessor.Transformations.Contains(n)) {
                                    _plugin._midiProcessor.Transformations.Remove(n);
                                    _plugin.InvokeOnUI(msg => {_plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text =
                                        _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text.Replace(" [R]", "");}, n);
                                } else {
                                    for (int v = 0; v < _midiProcessor.SpecialEvents.Count; v++) {
                                        if (_midiProcessor.SpecialEvents[v].Base == n && _midiProcessor.SpecialEvents[v].Cyclic) {
                                            _midiProcessor.SpecialEvents.RemoveAt(v);
                                            ctr--;
                                            break;
                                        }
                                    }
                                }
                            }
                            _midiProcessor.MessageEvents.Remove(evt);
                            mec--;
                            i--;
                        } else if (evt.DeltaFrames == -4) {
                            // DeltaFrames -4 removes its own entry, then for each target removes
                            // the first entry with that Base whose Trans1.Filter is set. Its
                            // pending event is also taken out of MessageEvents so it is not
                            // released later, and its row is untagged.
                            MessageItem item = null;
                            foreach (MessageItem j in _midiProcessor.SpecialEvents) {
                                if (j.Event == evt) {
                                    item = j;
                                    break;
                                }
                            }
                            _midiProcessor.SpecialEvents.Remove(item);

                            foreach (MessageItem n in item.Base.MessagesToStop) {
                                for (int v = 0; v < _plugin._midiProcessor.SpecialEvents.Count; v++) {
                                    if (_plugin._midiProcessor.SpecialEvents[v].Base == n && _plugin._midiProcessor.SpecialEvents[v].Trans1.Filter) {
                                        // mec is lowered only when that event was still queued,
                                        // which keeps the count equal to the queue length.
                                        if(_plugin._midiProcessor.MessageEvents.Contains(_plugin._midiProcessor.SpecialEvents[v].Event)) {
                                            _plugin._midiProcessor.MessageEvents.Remove(_plugin._midiProcessor.SpecialEvents[v].Event);
                                            mec--;
                                        }
                                        _midiProcessor.SpecialEvents.RemoveAt(v);
                                        ctr--;
                                        
                                        _plugin.InvokeOnUI(msg => {
                                            _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text =
                                                _plugin._pluginEditor.MapListVw.Items[_plugin._pluginEditor.mList.IndexOf(msg)].Text.Replace(" [R]", "");
                                        }, n);
                                        break;
                                    }
                                }
                            }
                            _midiProcessor.MessageEvents.Remove(evt);
                            mec--;
                            i--;
                        } else if (evt.DeltaFrames == -5) {
                            _midiProcessor.MessageEvents.Remove(evt);
                            mec--;
                            i--;
                            VstMidiEvent e = (VstMidiEvent)evt;
                            // DeltaFrames -5 changes editor variables: MidiDataEx holds NoteLength
                            // variable indices followed by the operand, and NoteOffset picks set
                            // (0), add (1) or subtract (2).
                            int operand = e.MidiDataEx[e.NoteLength];
                            for (int j = 0; j < e.NoteLength; j++) {
                                var variable = _plugin._pluginEditor.variables()[e.MidiDataEx[j]];
                                switch (e.NoteOffset) {
                                    case 0:
                                        // Set clamps the operand into the range LBound to UBound.
                                        if (operand >= variable.UBound)
                                            variable.Value = variable.UBound;
                                        else if (operand <= variable.LBound)
                                            variable.Value = variable.LBound;
                                        else
                                            variable.Value = operand;
                                        break;
                                    case 1:
                                        // Type 0 saturates at UBound, Type 1 wraps within the
                                        // range, and Type 2 moves back and forth between the
                                        // bounds.
                                        switch (variable.Type) {
                                            case 0:
                                                variable.Value = Math.Min(variable.Value + operand, variable.UBound);
                                                break;
                                            case 1:
                                                // Wrap example: LBound 0, UBound 9 and value 8 plus
                                                // 5 give (8 + 5) % 10 = 3.
                                                variable.Value = (variable.Value + operand - variable.LBound) % (variable.UBound - variable.LBound + 1) + variable.LBound;
                                                break;
                                            case 2:
                                                int temp = variable.Value;
                                                // mod is one full up-and-down trip, and the formula
                                                // folds the target into that triangle shape.
                                                // Example: LBound 0, UBound 10, value 8 going up,
                                                // operand 5: mod is 20 and ff is 13; 13 - 20 *
                                                // floor(1.15) = -7, so the value becomes 10 * |0.1 *
                                                // -7| = 7.
                                                int mod = 2 * (variable.UBound - variable.LBound);
                                                operand = operand % mod;
                                                int direction = variable.Up ? 1 : -1;
                                                int ff = variable.Value + direction * operand - variable.LBound;
                                                variable.Value = (int)(variable.LBound + mod / 2 * Math.Abs(2.0 / mod * (ff - mod * Math.Floor(ff * 1.0 / mod + 0.5))));
                                                // Direction flips when the raw target crossed a
                                                // bound but stayed within one reflection: 8 + 5 = 13
                                                // is at least 10 and below 20, so Up becomes false.
                                                if (temp + direction * operand >= variable.UBound && temp + direction * operand < 2 * variable.UBound - variable.LBound)
                                                    variable.Up = false;
                                                else if (temp + direction * operand <= variable.LBound && temp + direction * operand > 2 * variable.LBound - variable.UBound)
                                                    variable.Up = true;
                                                break;
                                        }
                                        break;
                                    case 2:
                                        switch (variable.Type) {
                                            case 0:
                                                // Saturates at LBound.
                                                variable.Value = Math.Max(variable.Value - operand, variable.LBound);
                                                break;
                                            case 1:
                                                // MyMod keeps the wrap correct below LBound: value 2
                                                // minus 5 in the range 0 to 9 gives MyMod(-3, 10) =
                                                // 7.
                                                variable.Value = Math.Abs(MyMod(variable.Value - operand - variable.LBound, variable.UBound - variable.LBound + 1)) + variable.LBound;
                                                break;
                                            case 2:
                                                // For Type 2, subtract moves in the current
                                                // direction just as add does; a NoteOffVelocity of 1
                                                // first forces the direction down.
                                                if (e.NoteOffVelocity == 1) variable.Up = false;
                                                int temp2 = variable.Value;
                                                int mod2 = 2 * (variable.UBound - variable.LBound);
                                                operand = operand % mod2;
                                                int direction2 = variable.Up ? 1 : -1;
                                                int ff2 = variable.Value + direction2 * operand - variable.LBound;
                                                variable.Value = (int)(variable.LBound + mod2 / 2 * Math.Abs(2.0 / mod2 * (ff2 - mod2 * Math.Floor(ff2 * 1.0 / mod2 + 0.5))));
                                                if (temp2 + direction2 * operand >= variable.UBound && temp2 + direction2 * operand < 2 * variable.UBound - variable.LBound)
                                                    variable.Up = false;
                                                else if (temp2 + direction2 * operand <= variable.LBound && temp2 + direction2 * operand > 2 * variable.LBound - variable.UBound)
                                                    variable.Up = true;
                                                break;
                                        }
                                        break;
                                }
                                // Each changed variable's editor view is refreshed on the UI
                                // thread by its index.
                                _plugin.InvokeOnUI(index => _plugin._pluginEditor.WVar.Refresh(e.MidiDataEx[index]), j);
                            }
                        } else {
                            // Any other entry is released; entries with DeltaFrames -20 and -21
                            // first rebuild MidiData from MidiDataEx.
                            if ((evt.EventType == VstEventTypes.MidiEvent && ((VstMidiEvent)evt).MidiData != null) || (((VstMidiEvent)evt).MidiDataEx != null || evt.EventType != VstEventTypes.MidiEvent)) {
                                // NoteOffset is a bit set: bits 4, 2 and 1 say which bytes come
                                // from a variable plus an offset instead of the literal byte in
                                // MidiDataEx. Example with t = 5: bit 4 is handled and t becomes
                                // 1, bit 2 is not set, and bit 1 is.
                                int t = ((VstMidiEvent)evt).NoteOffset;
                                // For -20, bit 4 drives data byte 2 and bit 2 drives data byte 1;
                                // -21 swaps the two.
                                if (evt.DeltaFrames == -20) {
                                    if (t / 4 > 0) {
                                        ((VstMidiEvent)evt).MidiData[2] = (byte)(_plugin._pluginEditor.variables()[((VstMidiEvent)evt).MidiDataEx[2]].Value + ((VstMidiEvent)evt).MidiDataEx[6]);
                                        t %= 4;
                                    } else ((VstMidiEvent)evt).MidiData[2] = (byte)((VstMidiEvent)evt).MidiDataEx[2];
                                    if (t / 2 > 0) {
                                        ((VstMidiEvent)evt).MidiData[1] = (byte)(_plugin._pluginEditor.variables()[((VstMidiEvent)evt).MidiDataEx[1]].Value + ((VstMidiEvent)evt).MidiDataEx[5]);
                                        t %= 2;
                                    } else ((VstMidiEvent)evt).MidiData[1] = (byte)((VstMidiEvent)evt).MidiDataEx[1];
                                    if (t > 0) {
                                        // The status byte is a channel taken from a variable plus
                                        // offset, capped at 15, with high nibble 8 +
                                        // NoteOffVelocity; for example, a NoteOffVelocity of 1 and
                                        // channel 2 give 0x92.
                                        int n = Math.Max(0, (int)((VstMidiEvent)evt).NoteOffVelocity);
                                        ((VstMidiEvent)evt).MidiData[0] = (byte)(Math.Min(15, (_plugin._pluginEditor.variables()[((VstMidiEvent)evt).MidiDataEx[0]].Value + ((VstMidiEvent)evt).MidiDataEx[4])) + ((n + 8) << 4));
                                    } else ((VstMidiEvent)evt).MidiData[0] = (byte)((VstMidiEvent)evt).MidiDataEx[0];
                                } else if (evt.DeltaFrames == -21) {
                                    if (t / 4 > 0) {
                                        ((VstMidiEvent)evt).MidiData[1] = (byte)(_plugin._pluginEditor.variables()[((VstMidiEvent)evt).MidiDataEx[1]].Value + ((VstMidiEvent)evt).MidiDataEx[5]);
                                        t %= 4;
                                    } else ((VstMidiEvent)evt).MidiData[1] = (byte)((VstMidiEvent)evt).MidiDataEx[1];
                                    if (t / 2 > 0) {
                                        ((VstMidiEvent)evt).MidiData[2] = (byte)(_plugin._pluginEditor.variables()[((VstMidiEvent)evt).MidiDataEx[2]].Value + ((VstMidiEvent)evt).MidiDataEx[6]);
                                        t %= 2;
                                    } else ((VstMidiEvent)evt).MidiData[2] = (byte)((VstMidiEvent)evt).MidiDataEx[2];
                                    if (t > 0) {
                                        int n = Math.Max(0, (int)((VstMidiEvent)evt).NoteOffVelocity);
                                        ((VstMidiEvent)evt).MidiData[0] = (byte)(Math.Min(15, (_plugin._pluginEditor.variables()[((VstMidiEvent)evt).MidiDataEx[0]].Value + ((VstMidiEvent)evt).MidiDataEx[4])) + ((n + 8) << 4));
                                    } else ((VstMidiEvent)evt).MidiData[0] = (byte)((VstMidiEvent)evt).MidiDataEx[0];
                                }

                                // NoteLength 0 or 5 puts the event in Events for the next call's
                                // send step; any other value feeds it back through MidiProcessor
                                // as input.
                                if (((VstMidiEvent)evt).NoteLength==5 || ((VstMidiEvent)evt).NoteLength==0) 
                                    _midiProcessor.Events.Add(evt); 
                                else
                                    _midiProcessor.eventsFromMidiIn.Add(evt);
                            }
                            
                            _midiProcessor.MessageEvents.Remove(evt);
                            mec--;
                            i--;
                        }
                    }
                }
                // During a wait, the block size is taken off Waiting first, so the block that set
                // the wait counts toward it. Example: 2500 samples with 512-sample blocks reaches
                // -60 on the fifth block, and the queue drains again on the sixth.
                if (Waiting > 0) {
                    Waiting -= outChannels[0].SampleCount;
                    // Only ramp values (DeltaFrames -10) are released while waiting, so ramps keep
                    // sounding; everything else stays queued in order.
                    for (int x = 0; x < mec; x++) {
                        evt = _midiProcessor.MessageEvents[x];
                        if (evt.DeltaFrames == -10) {
                            if ((evt.EventType == VstEventTypes.MidiEvent && ((VstMidiEvent)evt).MidiData != null) || evt.EventType != VstEventTypes.MidiEvent){
                                if (((VstMidiEvent)evt).NoteLength == 5 || ((VstMidiEvent)evt).NoteLength == 0)
                                    _midiProcessor.Events.Add(evt);
                                else
                                    _midiProcessor.eventsFromMidiIn.Add(evt);
                            }
                            _midiProcessor.MessageEvents.Remove(evt);
                            mec--;
                            x--;
                        }
                    }
                }
                else {
                    // Reached only when the drain finished without starting a wait; SendEnabled is
                    // called on every such block while SceneCycle is checked.
                    _midiProcessor.MessageEvents.Clear();
                    if (_plugin._pluginEditor.SceneCycle.Checked)
                        _plugin._pluginEditor.SendEnabled();
                }
            }
            }
            }

            // Meters read only the first sample of each buffer, scaled to 0 to 127, about once
            // every 2 * maxEmpty + 1 blocks.
            if (audioCounter >= 2 * maxEmpty) {
                this._plugin.InvokeOnUI(index => this._plugin._pluginEditor.SetVUMeter(0, index), (int)((127f * Math.Abs(inChannels[0][0]))));
                this._plugin.InvokeOnUI(index => this._plugin._pluginEditor.SetVUMeter(1, index), (int)((127f * Math.Abs(inChannels[1][0]))));

                // In bypass, the output meters are zeroed instead of read.
                if (Bypass) {
                    this._plugin.InvokeOnUI(() => this._plugin._pluginEditor.SetVUMeter(5, 0));
                    this._plugin.InvokeOnUI(() => this._plugin._pluginEditor.SetVUMeter(4, 0));
                    audioCounter = 0;
                }
            }

            if (!Bypass) {
                base.Process(inChannels, outChannels);

                if (audioCounter >= 2 * maxEmpty) {
                    this._plugin.InvokeOnUI(index => this._plugin._pluginEditor.SetVUMeter(5, index), (int)((127f * Math.Abs(outChannels[0][0]))));
                    this._plugin.InvokeOnUI(index => this._plugin._pluginEditor.SetVUMeter(4, index), (int)((127f * Math.Abs(outChannels[1][0]))));
                    audioCounter = 0;
                }
                OutAudioChannelsCleaned = false;
            }
            else if (!OutAudioChannelsCleaned) {
                // Outputs are zeroed only on the first bypassed block after processing; later
                // bypassed blocks leave the buffers untouched.
                for (int i = 0; i < outChannels[0].SampleCount; i++) {
                    outChannels[0][i] = 0;
                    outChannels[1][i] = 0;
                    OutAudioChannelsCleaned = true;
                }
            }

            // Wraps at 2 * maxEmpty + 1; with maxEmpty 0 it stays 0, so meters update on every
            // block.
            audioCounter++;
            audioCounter %= (2 * maxEmpty + 1);

            // Post-increment compare: load is measured once every maxticks + 1 blocks, roughly
            // once a second.
            if (this.ticks++ == this.maxticks) {
                this.etime = Stopwatch.GetTimestamp();

                // Time spent in this call plus MidiProcessor's own btime-to-etime span, divided by
                // the time since the previous call started. Example: 0.5 ms of work with calls
                // 11.6 ms apart gives about 0.043.
                double load = (double)(etime - btime + this._midiProcessor.etime - this._midiProcessor.btime) / (btime - this.obtime);
                _plugin.InvokeOnUI(index => _plugin._pluginEditor.SetLoad(index), load);
                this.ticks = 0;
            }
            // Updated on every block so the next measurement's interval is one block long.
            this.obtime = btime;
            _midiProcessor.counted = false;
        }
    }
}
