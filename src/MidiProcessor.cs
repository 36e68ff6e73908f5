/*
 * Routes and reshapes MIDI for a VST plug-in: each block, Process passes host events and queued
 * MIDI-in events to ProcessChosen, which either captures bytes for the editor's learn dialogs or
 * runs events through staged processing. An event's NoteLength records its stage: fresh input
 * meets the editor's control bindings, then flagged transformations, triggers and groups, the
 * other transformations, and finally channel routing into Events. Transformed copies are inserted
 * after their source or parked in DelayedMessages, and carry a DeltaFrames marker that names the
 * transformation allowed to take them next. ProcessEventsFromMidiIn fills eventsFromMidiIn under
 * the same lock Process takes to drain it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using NAudio.Midi;
using Jacobi.Vst.Core;
using Jacobi.Vst.Framework;
using Jacobi.Vst.Framework.Plugin;
using System.Diagnostics;

namespace MidiProcessor
{
    /// <summary>
    /// Decoding state lives in instance fields (current, status, type, value2, channel) that the
    /// learn and dispatch paths share, so one walk's values stay in place until the next event
    /// overwrites them. Process calls ProcessChosen for one collection after another.
    /// </summary>
    class MidiProcessor : IVstMidiProcessor
	{

		#region Field

		/// <summary>
		/// Link to the owning plug-in. Through it the pipeline reaches the editor (bindings,
		/// triggers, groups, output choices), the audio processor's BlockSize and SampleRate, the
		/// message list mList, and InvokeOnUI for label changes.
		/// </summary>
		private Plugin _plugin;

        /// <summary>
        /// Transformed events waiting to be emitted, each paired with the number of samples still
        /// to wait. ProcessChosen subtracts BlockSize from every entry once per block and moves an
        /// entry into the collection being walked as soon as its count reaches zero or below.
        /// Released entries keep the NoteLength they were created with, and that value decides the
        /// stage where they resume.
        /// </summary>
        public List<DMStruct<VstMidiEvent, int>> DelayedMessages;

		#endregion


		/// <summary>
		/// Starts with every queue empty, learning off and both host flags false. Process therefore
		/// ignores host events at first, and until the editor lists a MIDI output device, dispatch
		/// ends after triggers and groups.
		/// </summary>
		public MidiProcessor(Plugin plugin)
		{
			_plugin = plugin;
            // The private setters are used only here, so each collection object stays the same for
            // the object's lifetime and may be held by reference elsewhere.
            Events = new VstEventCollection();
            MessageEvents = new VstEventCollection();
            SpecialEvents = new List<MessageItem>();
            StopEvents = new List<MessageItem>();
            Transformations = new List<MessageItem>();
            Continuous = new List<MessageItem>();
            DelayedMessages = new List<DMStruct<VstMidiEvent, int>>();
            ToHost = false;
            FromHost = false;
            MidiInNone = true;
            // Starting at Common.LEARN_NOTHING sends the first calls down the dispatch path rather
            // than the learn path.
            LearnMode = Common.LEARN_NOTHING;
            eventsFromMidiIn = new VstEventCollection();
            rand = new Random();
            state = false;

			rnd = new Random(); // for creating random data
		}
        /// <summary>
        /// When false and the editor lists no MIDI output device, dispatch returns before the
        /// second transformation pass and channel routing, and no event reaches Events.
        /// </summary>
        public bool ToHost { get; set; }
        /// <summary>
        /// Process passes host events to ProcessChosen only while this is true. Otherwise they are
        /// left untouched, and only MIDI-in events and delayed messages are handled.
        /// </summary>
        public bool FromHost { get; set; }
        public bool MidiInNone { get; set; }
        /// <summary>
        /// Value captured by the last learn step, such as a channel, a controller number or a
        /// combined bank number. The shared dialog update after the learn switch passes it on to
        /// the dialog that owns the mode.
        /// </summary>
        public int LearnEffect { get; private set; }
        /// <summary>
        /// Selects learning when above Common.LEARN_NOTHING. The number decides which kind of event
        /// the scan accepts, which bytes are captured and which dialog label is updated.
        /// ProcessChosen sets it to 0 after a capture unless GlobalOptionLearnCont is set.
        /// </summary>
        public int LearnMode { get; set; }
        /// <summary>
        /// Learn targets. ProcessChosen calls each dialog directly for its own range of learn
        /// modes, so a dialog must be assigned before a mode in its range is set.
        /// </summary>
        public Controller controllerDialog { get; set; }
        public BankProgramChange bankDialog { get; set; }
        public ContController contControllerDialog { get; set; }
        public SysEx sysexDialog { get; set; }
        public AnyMIDIMessage anymmDialog { get; set; }
        public GlobalOptions globalDialog { get; set; }
        public Wait waitDialog { get; set; }
        public Group groupDialog { get; set; }
        public Trigger triggerDialog { get; set; }
        public Transform transformDialog { get; set; }
        public Variable variableDialog { get; set; }
        /// <summary>
        /// Final output of dispatch. Routed events are appended here and this class never clears
        /// it. ProcessChosen holds its lock for the whole dispatch walk.
        /// </summary>
        public VstEventCollection Events { get; private set; }
        public VstEventCollection MessageEvents { get; private set; }
        public List<MessageItem> SpecialEvents { get; private set; }
        public List<MessageItem> StopEvents { get; private set; }
        /// <summary>
        /// Read twice per event in list order: items with WithWaitAfterWholeCycle act in the first
        /// pass, and the rest act in the second. An item's index doubles as the marker that its
        /// generated events carry in DeltaFrames.
        /// </summary>
        public List<MessageItem> Transformations { get; private set; }
        public List<MessageItem> Continuous { get; private set; }
        /// <summary>
        /// Queue between ProcessEventsFromMidiIn and Process. The first adds under its lock, and
        /// the second walks and clears it under the same lock.
        /// </summary>
        public VstEventCollection eventsFromMidiIn { get; private set; }
        /// <summary>
        /// Mode in force when the current event was picked. The learn switch may reset LearnMode,
        /// but the event filter and the dialog update must still see the mode that chose the event.
        /// </summary>
        int oldLearnMode;
        VstEventCollection coll = new VstEventCollection();
        /// <summary>
        /// When true, a capture leaves LearnMode unchanged so the next matching event is captured
        /// too, and ProcessChosen returns after one capture per call. The flag is also passed to
        /// every SetMidiLabel call.
        /// </summary>
        public bool GlobalOptionLearnCont=false;
        int empty = 0;
        /// <summary>
        /// Count of consecutive blocks without input, and the limit after which Process clears the
        /// activity meter. Process gives the exact timing.
        /// </summary>
        public int maxEmpty;
        /// <summary>
        /// Scratch shared across methods. a, b and c split a packed MIDI-in message. current
        /// indexes the collection that ProcessChosen walks. channel, type, value2 and status hold
        /// the decoded bytes of the event in hand and feed the learn dialogs.
        /// </summary>
        int a, b, c, current, channel, type, value2, status;
        /// <summary>
        /// Set whenever input arrives, by ProcessEventsFromMidiIn or by Process for host events,
        /// and cleared by Process once it has lit the meter.
        /// </summary>
        bool state;
        /// <summary>
        /// Set once the pending delayed messages have counted down in this audio block; the audio
        /// processor clears it at the end of the block.
        /// </summary>
        public bool counted;
        Random rnd, rand;
        /// <summary>
        /// Stopwatch timestamps taken at the start and end of Process. Their difference is the time
        /// the last call took, in Stopwatch ticks.
        /// </summary>
        public long btime = 0;
        public long etime = 0;
        /// <summary>
        /// Wraps one incoming message as a VST event for the next block. A non-null SysEx message
        /// wins; otherwise mmsg must be non-null. New events carry DeltaFrames 0 and NoteLength 0,
        /// which mark them as fresh input for ProcessChosen.
        /// </summary>
        public void ProcessEventsFromMidiIn(SysExMessage smsg, MidiMessage mmsg)
        {
            lock(eventsFromMidiIn)
            {
                state = true;
                if (smsg != null)
                {
                    // The SysEx bytes are wrapped as received. Dispatch handles only MIDI events,
                    // so such an event matters only to learn modes 18 and 23.
                    eventsFromMidiIn.Add(new VstMidiSysExEvent(0, smsg.GetBytes()));
                }
                else
                {
                    // RawData packs the status in the low byte, the first data byte above it and
                    // the second data byte above that. For a note-on packed as 0x7F3C90: a = 0x7F
                    // (127), b = 0x3C (60) and c = 0x90 (144).
                    a = mmsg.RawData / 65536; b = (mmsg.RawData - a * 65536) / 256; c = (mmsg.RawData - a * 65536 - b * 256);
                    byte[] tab = new byte[4];
                    // VST MIDI data puts the status byte first, so the bytes go in the reverse
                    // order of the packed integer: {0x90, 0x3C, 0x7F, 0}.
                    tab[0] = (byte)c;
                    tab[1] = (byte)b;
                    tab[2] = (byte)a;
                    tab[3] = 0;
                    eventsFromMidiIn.Add(new VstMidiEvent(0, 0, 0, tab, 0, 0));
                }
            }
        }
        /// <summary>
        /// Passes the plug-in's channel count through unchanged.
        /// </summary>
        public int ChannelCount
        {
            get
            {
                return _plugin.ChannelCount;
            }
        }

        /// <summary>
        /// Handles one collection of events. In learn mode it scans for the first event the mode
        /// accepts, extracts bytes and hands them to the matching dialog. Otherwise it first counts
        /// down DelayedMessages, then walks the collection. Each MIDI event moves through the
        /// stages its NoteLength names, transformations may insert new events right after it, and
        /// the survivors are copied into Events.
        /// </summary>
        public void ProcessChosen(VstEventCollection events)
        {
            // current is an instance field, so both branches below share it, and each call starts
            // from the first event.
            current = 0;
            if (LearnMode > Common.LEARN_NOTHING)
            { // LEARNING
                // Each pass of this loop handles events[current]. The MIDI branch advances current
                // itself through its scan and its end check, while SysEx and other events step by
                // one.
                while (events.Count > 0 && current < events.Count)
                {
                    oldLearnMode = LearnMode;
                    switch (events[current].EventType)
                    {
                        case VstEventTypes.MidiEvent:
                            {
                                VstMidiEvent ev = null;
                                // Steps current forward to the first event this mode accepts,
                                // judged by the high nibble of the status byte: 8 to 14 are the
                                // MIDI channel voice messages, 11 is Control Change and 12 is
                                // Program Change.
                                while (current < events.Count)
                                {
                                    ev = (VstMidiEvent)events[current];
                                    // When MidiLearnOnIntMsgs is off, events the plug-in produced
                                    // itself (NoteLength 1 or more) are stepped over, so learning
                                    // takes only new input.
                                    if (ev.NoteLength >= 1 && !_plugin._pluginEditor.MidiLearnOnIntMsgs.Checked)
                                    {
                                        current++;
                                        continue;
                                    }
                                    // Modes up to 4, and mode 101, take any channel voice message.
                                    // A timing clock, 0xF8, has nibble 15 and is passed over.
                                    if (oldLearnMode <= 4 || oldLearnMode == 101)
                                    {
                                        if ((ev.MidiData[0] >> 4) < 8 || (ev.MidiData[0] >> 4) > 14) { current++; continue; }
                                    }
                                    // Modes 5 and 6 take only Control Change, because bank select
                                    // arrives as controllers 0 and 32.
                                    if (oldLearnMode > 4 && oldLearnMode <= 6 && (ev.MidiData[0] >> 4) != 11)
                                    {
                                        current++;
                                        continue;
                                    }
                                    // Mode 7 takes only Program Change.
                                    if (oldLearnMode == 7 && (ev.MidiData[0] >> 4) != 12)
                                    {
                                        current++;
                                        continue;
                                    }
                                    // Mode 8 starts on a Control Change. Its case then checks that
                                    // the next two events complete the bank-and-program sequence.
                                    if (oldLearnMode == 8 && (ev.MidiData[0] >> 4) != 11)
                                    {
                                        current++;
                                        continue;
                                    }
                                    // Modes 9 to 13, and mode 102, use the same channel-voice
                                    // filter as modes 1 to 4.
                                    if (oldLearnMode > 8 && oldLearnMode <= 13 || oldLearnMode == 102)
                                    {
                                        if ((ev.MidiData[0] >> 4) < 8 || (ev.MidiData[0] >> 4) > 14) { current++; continue; }
                                    }
                                    // Modes 14 to 17 repeat the filters of modes 5 to 8: Control
                                    // Change, Control Change, Program Change, then Control Change.
                                    if (oldLearnMode > 13 && oldLearnMode <= 15 && (ev.MidiData[0] >> 4) != 11)
                                    {
                                        current++;
                                        continue;
                                    }
                                    if (oldLearnMode == 16 && (ev.MidiData[0] >> 4) != 12)
                                    {
                                        current++;
                                        continue;
                                    }
                                    if (oldLearnMode == 17 && (ev.MidiData[0] >> 4) != 11)
                                    {
                                        current++;
                                        continue;
                                    }
                                    // Modes 19 to 22 repeat the same four filters. Modes 18 and 23
                                    // have no filter here, so any MIDI event passes the scan for
                                    // them.
                                    if (oldLearnMode > 18 && oldLearnMode <= 20 && (ev.MidiData[0] >> 4) != 11)
                                    {
                                        current++;
                                        continue;
                                    }
                                    if (oldLearnMode == 21 && (ev.MidiData[0] >> 4) != 12)
                                    {
                                        current++;
                                        continue;
                                    }
                                    if (oldLearnMode == 22 && (ev.MidiData[0] >> 4) != 11)
                                    {
                                        current++;
                                        continue;
                                    }
                                    // Modes 24 to 29, and modes 40 to 47 below, take any channel
                                    // voice message. Modes 48 to 55 have no filter and accept any
                                    // MIDI event.
                                    if (oldLearnMode > 23 && oldLearnMode < 30)
                                    {
                                        if ((ev.MidiData[0] >> 4) < 8 || (ev.MidiData[0] >> 4) > 14) { current++; continue; }
                                    }
                                    if (oldLearnMode >= 40 && oldLearnMode <= 47)
                                    {
                                        if ((ev.MidiData[0] >> 4) < 8 || (ev.MidiData[0] >> 4) > 14) { current++; continue; }
                                    }
                                    // Leaves the scan with ev holding the accepted event at
                                    // events[current].
                                    break;
                                }
                                // Running off the end means nothing in this collection fits the
                                // mode. Learning then waits for a later call, with the mode
                                // unchanged.
                                if (current == events.Count || ev == null) return;
                                // LearnMode equals oldLearnMode here. Each case stores what it
                                // captured and then applies the reset rule.
                                switch (LearnMode)
                                {
                                    case 1: // CONTROLLER - status
                                        // The low nibble is the zero-based channel: status 0xB5
                                        // gives 5.
                                        LearnEffect = ev.MidiData[0] % 16;
                                        // The reset multiplies the mode by 1 or 0. With continuous
                                        // learning the mode stays, so the next matching event is
                                        // captured too; otherwise the mode becomes 0.
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 2: // CONTROLLER - number
                                        LearnEffect = ev.MidiData[1];
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 3: // CONTROLLER - value
                                        LearnEffect = ev.MidiData[2];
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 4: // CONTROLLER - general
                                        // The general mode fills all four controller labels from
                                        // one event: channel, controller number, value, and under
                                        // 101 the message kind, which is the status nibble minus
                                        // Common.CTRL_ON.
                                        controllerDialog.SetMidiLabel(1, ev.MidiData[0] % 16, GlobalOptionLearnCont, 0);
                                        controllerDialog.SetMidiLabel(2, ev.MidiData[1], GlobalOptionLearnCont, 0);
                                        controllerDialog.SetMidiLabel(3, ev.MidiData[2], GlobalOptionLearnCont, 0);
                                        controllerDialog.SetMidiLabel(101, (ev.MidiData[0] >> 4) - Common.CTRL_ON, GlobalOptionLearnCont, 0);
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 5: // BANK - status
                                        LearnEffect = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 6: // BANK - value
                                        // Needs the next event in the same collection. When the
                                        // pair is split across blocks, LearnEffect keeps its old
                                        // value, the mode stays set and the scan moves on.
                                        if (events.Count - current > 1)
                                        {
                                            VstMidiEvent ev2 = (VstMidiEvent)events[current + 1];
                                            // Bank select must be controller 0 followed by
                                            // controller 32. The second event is checked only by
                                            // its controller number.
                                            if (ev.MidiData[1] == 0 && ev2.MidiData[1] == 32)
                                            {
                                                // The two halves combine with a factor of 256: first
                                                // value 1 and second value 5 give 261.
                                                LearnEffect = ev.MidiData[2] * 256 + ev2.MidiData[2];
                                                LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                            }
                                        }
                                        break;
                                    case 7: // PROGRAM CHANGE - program value
                                        ev = (VstMidiEvent)events[current];
                                        if ((ev.MidiData[0] >> 4) == 12)
                                        {
                                            LearnEffect = ev.MidiData[1];
                                            LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        }
                                        break;
                                    case 8: // BANK - general
                                        // The general bank mode needs three events in order:
                                        // controller 0, controller 32, then Program Change. For B0
                                        // 00 01, B0 20 05, C0 0A it shows channel 0, bank 261 and
                                        // program 10.
                                        if (events.Count - current > 2)
                                        {
                                            VstMidiEvent ev1 = (VstMidiEvent)events[current];
                                            VstMidiEvent ev2 = (VstMidiEvent)events[current + 1];
                                            VstMidiEvent ev3 = (VstMidiEvent)events[current + 2];
                                            if (ev1.MidiData[1] == 0 && ev2.MidiData[1] == 32 && (ev3.MidiData[0] >> 4) == 12)
                                            {
                                                // The label numbers match the learn modes that would
                                                // capture each field one at a time.
                                                bankDialog.SetMidiLabel(5, ev1.MidiData[0] % 16, GlobalOptionLearnCont, 0);
                                                bankDialog.SetMidiLabel(6, 256 * ev1.MidiData[2] + ev2.MidiData[2], GlobalOptionLearnCont, 0);
                                                bankDialog.SetMidiLabel(7, ev3.MidiData[1], GlobalOptionLearnCont, 0);
                                                LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                            }
                                        }
                                        break;
                                    case 9: // CC ONLY - status
                                        LearnEffect = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 10: // CC ONLY - controller
                                        LearnEffect = ev.MidiData[1];
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 11: // CC ONLY - value
                                        LearnEffect = ev.MidiData[2];
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    // Modes 11 and 12 capture the same byte, the second data byte.
                                    case 12: // CC ONLY - value
                                        LearnEffect = ev.MidiData[2];
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 13: // CC ONLY - general
                                        // Labels 11 and 12 both receive the second data byte.
                                        // Label 102 gets the message kind, as 101 does for the
                                        // controller dialog.
                                        contControllerDialog.SetMidiLabel(9, ev.MidiData[0] % 16, GlobalOptionLearnCont, 0);
                                        contControllerDialog.SetMidiLabel(10, ev.MidiData[1], GlobalOptionLearnCont, 0);
                                        contControllerDialog.SetMidiLabel(11, ev.MidiData[2], GlobalOptionLearnCont, 0);
                                        contControllerDialog.SetMidiLabel(12, ev.MidiData[2], GlobalOptionLearnCont, 0);
                                        contControllerDialog.SetMidiLabel(102, (ev.MidiData[0] >> 4) - Common.CTRL_ON, GlobalOptionLearnCont, 0);
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    // Modes 14 to 17 read the same bytes as modes 5 to 8 and feed
                                    // the SysEx dialog. That dialog's SetMidiLabel takes an extra
                                    // text argument, passed as null when no hex text applies.
                                    case 14: // SYSEX - controller
                                        LearnEffect = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 15: // SYSEX - value 1
                                        if (events.Count - current > 1)
                                        {
                                            VstMidiEvent ev2 = (VstMidiEvent)events[current + 1];
                                            if (ev.MidiData[1] == 0 && ev2.MidiData[1] == 32)
                                            {
                                                LearnEffect = ev.MidiData[2] * 256 + ev2.MidiData[2];
                                                LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                            }
                                        }
                                        break;
                                    case 16: // SYSEX - value 2
                                        ev = (VstMidiEvent)events[current];
                                        if ((ev.MidiData[0] >> 4) == 12)
                                        {
                                            LearnEffect = ev.MidiData[1];
                                            LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        }
                                        break;
                                    case 17: // SYSEX - general
                                        if (events.Count - current > 2)
                                        {
                                            VstMidiEvent ev1 = (VstMidiEvent)events[current];
                                            VstMidiEvent ev2 = (VstMidiEvent)events[current + 1];
                                            VstMidiEvent ev3 = (VstMidiEvent)events[current + 2];
                                            if (ev1.MidiData[1] == 0 && ev2.MidiData[1] == 32 && (ev3.MidiData[0] >> 4) == 12)
                                            {
                                                sysexDialog.SetMidiLabel(14, ev1.MidiData[0] % 16, GlobalOptionLearnCont, null, 0);
                                                sysexDialog.SetMidiLabel(15, 256 * ev1.MidiData[2] + ev2.MidiData[2], GlobalOptionLearnCont, null, 0);
                                                sysexDialog.SetMidiLabel(16, ev3.MidiData[1], GlobalOptionLearnCont, null, 0);
                                                LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                            }
                                        }
                                        break;
                                    // Modes 19 to 22 read the same bytes again, this time for the
                                    // any-message dialog.
                                    case 19: // ANY MIDI MESSAGE - controller
                                        LearnEffect = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 20: // ANY MIDI MESSAGE - value 1
                                        if (events.Count - current > 1)
                                        {
                                            VstMidiEvent ev2 = (VstMidiEvent)events[current + 1];
                                            if (ev.MidiData[1] == 0 && ev2.MidiData[1] == 32)
                                            {
                                                LearnEffect = ev.MidiData[2] * 256 + ev2.MidiData[2];
                                                LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                            }
                                        }
                                        break;
                                    case 21: // ANY MIDI MESSAGE - value 2
                                        ev = (VstMidiEvent)events[current];
                                        if ((ev.MidiData[0] >> 4) == 12)
                                        {
                                            LearnEffect = ev.MidiData[1];
                                            LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        }
                                        break;
                                    case 22: // ANY MIDI MESSAGE - general
                                        if (events.Count - current > 2)
                                        {
                                            VstMidiEvent ev1 = (VstMidiEvent)events[current];
                                            VstMidiEvent ev2 = (VstMidiEvent)events[current + 1];
                                            VstMidiEvent ev3 = (VstMidiEvent)events[current + 2];
                                            if (ev1.MidiData[1] == 0 && ev2.MidiData[1] == 32 && (ev3.MidiData[0] >> 4) == 12)
                                            {
                                                anymmDialog.SetMidiLabel(19, ev1.MidiData[0] % 16, GlobalOptionLearnCont, null, 0);
                                                anymmDialog.SetMidiLabel(20, 256 * ev1.MidiData[2] + ev2.MidiData[2], GlobalOptionLearnCont, null, 0);
                                                anymmDialog.SetMidiLabel(21, ev3.MidiData[1], GlobalOptionLearnCont, null, 0);
                                                LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                            }
                                        }
                                        break;
                                    case 23: // ANY MIDI MESSAGE - all
                                        byte a = 0;
                                        String o = "";
                                        // Mode 23 captures all three bytes as two-digit uppercase
                                        // hex, each followed by a space, so 90 3C 7F becomes "90
                                        // 3C 7F ". A byte below 16 gets a leading zero, so 0x0A
                                        // gives "0A".
                                        for (int i = 0; i < 3; i++)
                                        {
                                            a = ev.MidiData[i];
                                            if (a < 16) o += "0";
                                            o += a.ToString("X");
                                            o += " ";
                                        }
                                        if (Char.IsLetterOrDigit(o[o.Length - 1]) && Char.IsLetterOrDigit(o[o.Length - 2]))
                                            o += " ";
                                        else if (Char.IsLetterOrDigit(o[o.Length - 1]) && o[o.Length - 2] == ' ')
                                            o += "0 ";
                                        // The label gets the text, with 3 in the place where the
                                        // SysEx path passes the byte count.
                                        anymmDialog.SetMidiLabel(oldLearnMode, 3, GlobalOptionLearnCont, o, 0);
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    // Modes 24 to 29 keep the controller number in LearnEffect and
                                    // the kind and channel in the shared status and channel
                                    // fields. The global dialog update after the switch reads all
                                    // three.
                                    case 24: // GLOBAL - Controller
                                        LearnEffect = ev.MidiData[1];
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        channel = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 25: // GLOBAL - Controller
                                        LearnEffect = ev.MidiData[1];
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        channel = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 26: // GLOBAL - Controller
                                        LearnEffect = ev.MidiData[1];
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        channel = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 27: // GLOBAL - Controller
                                        LearnEffect = ev.MidiData[1];
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        channel = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 28: // GLOBAL - Controller
                                        LearnEffect = ev.MidiData[1];
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        channel = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 29: // GLOBAL - Controller
                                        LearnEffect = ev.MidiData[1];
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        channel = ev.MidiData[0] % 16;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    // Trigger modes also keep the second data byte in value2. Mode
                                    // 43 captures once and fills labels 40, 41 and 42 together,
                                    // while modes 40 to 42 each update their own label after the
                                    // switch.
                                    case 40: // TRIGGER - Controller
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 41://trigger
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 42://trigger
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 43://trigger
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        triggerDialog.SetMidiLabel(40, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        triggerDialog.SetMidiLabel(41, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        triggerDialog.SetMidiLabel(42, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        break;
                                    // Group modes 44 to 47 mirror the trigger modes, and mode 47
                                    // fills labels 44, 45 and 46.
                                    case 44://group
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 45://group
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 46://group
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 47://group
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        groupDialog.SetMidiLabel(44, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        groupDialog.SetMidiLabel(45, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        groupDialog.SetMidiLabel(46, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        break;
                                    // Transform modes come in two sets, 48 to 51 and 52 to 55.
                                    // Each set has a general mode (51 and 55) that fills the set's
                                    // three labels at once.
                                    case 48://transform
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 49://transform
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 50://transform
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 51://transform
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        transformDialog.SetMidiLabel(48, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        transformDialog.SetMidiLabel(49, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        transformDialog.SetMidiLabel(50, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        break;
                                    case 52://transform
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 53://transform
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 54://transform
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 55://transform
                                        LearnEffect = ev.MidiData[1];
                                        value2 = ev.MidiData[2];
                                        channel = ev.MidiData[0] % 16;
                                        status = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        transformDialog.SetMidiLabel(52, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        transformDialog.SetMidiLabel(53, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        transformDialog.SetMidiLabel(54, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                        break;
                                    // Modes 101 and 102 capture only the message kind: the status
                                    // nibble minus Common.CTRL_ON. A note-on, nibble 9, gives 9
                                    // minus CTRL_ON.
                                    case 101:
                                        LearnEffect = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                    case 102:
                                        LearnEffect = (ev.MidiData[0] >> 4) - Common.CTRL_ON;
                                        LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                        break;
                                }
                                // Routes the single captured value to the dialog that owns
                                // oldLearnMode's range. General modes 4, 8, 13, 17, 22, 43, 47, 51
                                // and 55, and mode 23, fall outside every range because they set
                                // their labels inside their own cases.
                                if (oldLearnMode < 4 || oldLearnMode == 101)
                                    controllerDialog.SetMidiLabel(oldLearnMode, LearnEffect, GlobalOptionLearnCont, 0);
                                else if (oldLearnMode > 4 && oldLearnMode < 8)
                                    bankDialog.SetMidiLabel(oldLearnMode, LearnEffect, GlobalOptionLearnCont, 0);
                                else if ((oldLearnMode > 8 && oldLearnMode < 13) || oldLearnMode == 102)
                                    contControllerDialog.SetMidiLabel(oldLearnMode, LearnEffect, GlobalOptionLearnCont, 0);
                                else if (oldLearnMode > 13 && oldLearnMode < 17)
                                    sysexDialog.SetMidiLabel(oldLearnMode, LearnEffect, GlobalOptionLearnCont, null, 0);
                                else if (oldLearnMode > 18 && oldLearnMode < 22)
                                    anymmDialog.SetMidiLabel(oldLearnMode, LearnEffect, GlobalOptionLearnCont, null, 0);
                                else if (oldLearnMode > 23 && oldLearnMode < 30)
                                    globalDialog.SetMidiLabel(oldLearnMode, LearnEffect, GlobalOptionLearnCont, channel, status);
                                
                                //TRIGGERS
                                if (oldLearnMode > 39 && oldLearnMode < 43)
                                    triggerDialog.SetMidiLabel(oldLearnMode, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                //GROUPS
                                if (oldLearnMode > 43 && oldLearnMode < 47)
                                    groupDialog.SetMidiLabel(oldLearnMode, LearnEffect, GlobalOptionLearnCont, channel, status, value2);
                                //TRANSFORMS
                                if (oldLearnMode > 47 && oldLearnMode < 51 || (oldLearnMode > 51 && oldLearnMode < 55))
                                    transformDialog.SetMidiLabel(oldLearnMode, LearnEffect, GlobalOptionLearnCont, channel, status, value2);

                                // While LearnMode differs from Common.LEARN_NOTHING and learning
                                // is one-shot, the scan moves to the next event, as when a bank
                                // mode still lacks its pair. Otherwise, including continuous
                                // learning, the call ends after this event.
                                if (LearnMode != Common.LEARN_NOTHING && !GlobalOptionLearnCont)
                                    current++;
                                else
                                    return;
                            }
                            break;
                        case VstEventTypes.MidiSysExEvent:
                            {
                                // SysEx events are learned only in modes 18 and 23, where their
                                // whole data is turned into hex text for the label.
                                VstMidiSysExEvent sysEx = (VstMidiSysExEvent)events[current];
                                if (LearnMode == 18 || LearnMode == 23)
                                {
                                    byte sysExByte = 0;
                                    String hexText = "";
                                    for (int i = 0; i < sysEx.SysExData.Length; i++)
                                    {
                                        sysExByte = sysEx.SysExData[i];
                                        if (sysExByte < 16) hexText += "0";
                                        hexText += sysExByte.ToString("X");
                                        hexText += " ";
                                    }
                                    // Empty SysEx data gives no text, so nothing is learned from
                                    // it and the call ends.
                                    if (hexText.Length < 2) return;
                                    if (Char.IsLetterOrDigit(hexText[hexText.Length - 1]) && Char.IsLetterOrDigit(hexText[hexText.Length - 2]))
                                        hexText += " ";
                                    else if (Char.IsLetterOrDigit(hexText[hexText.Length - 1]) && hexText[hexText.Length - 2] == ' ')
                                        hexText += "0 ";
                                    // Mode 18 feeds the SysEx dialog and mode 23 the any-message
                                    // dialog, each with the byte count and the text. Data F0 01 02
                                    // F7 gives a count of 4 and the text "F0 01 02 F7 ".
                                    if (LearnMode == 18)
                                        sysexDialog.SetMidiLabel(oldLearnMode, sysEx.SysExData.Length, GlobalOptionLearnCont, hexText, 0);
                                    else
                                        anymmDialog.SetMidiLabel(oldLearnMode, sysEx.SysExData.Length, GlobalOptionLearnCont, hexText, 0);
                                    LearnMode = (GlobalOptionLearnCont ? 1 : 0) * LearnMode;
                                }
                                // While one-shot learning is still waiting, a SysEx event ends the
                                // call here. With continuous learning, or once LearnMode equals
                                // Common.LEARN_NOTHING, the loop steps to the next event.
                                if (LearnMode != Common.LEARN_NOTHING && !GlobalOptionLearnCont)
                                    return;
                            }
                            current++;
                            break;
                        // Other event kinds are stepped over while learning.
                        default:
                            current++;
                            break;
                    }
                }
            }
            else
            {
                // Dispatch path. value holds the channel of the event in hand, and the other
                // decoded bytes go to the shared fields.
                VstMidiEvent eve = null;
                int value;
                // The lock on Events covers the delay countdown, every stage and the routing.
                // Another caller that takes the same lock therefore cannot change Events or
                // DelayedMessages partway through a walk.
                lock (Events)
                {
                    // counted is cleared once per audio block, so when this runs for the host events,
                    // for the MIDI-in events and again from the audio processor, the countdown runs
                    // only once.
                    for (int i = 0; !counted && i < DelayedMessages.Count; i++)
                    {
                        // Example: a wait of 12000 samples with BlockSize 512 drops to 224 after
                        // 23 blocks and to -288 in the 24th, which releases the event.
                        DelayedMessages[i].Time -= _plugin._audioProcessor.BlockSize;
                        if (DelayedMessages[i].Time <= 0)
                        {
                            // The released event joins the end of this collection, so the walk
                            // below reaches it in this same call and resumes it at the stage its
                            // NoteLength names.
                            events.Add(DelayedMessages[i].Event);
                            DelayedMessages.RemoveAt(i);
                            // Stepping i back keeps the entry that slid into the removed slot from
                            // being skipped.
                            i--;
                        }
                    }
                    counted = true;
                    bool itsfilter = false;
                    bool matched = false;
                    // current starts before the first event and is raised at the top of each pass.
                    // Every continue below therefore moves on to the next event, and an event
                    // inserted at current + 1 is handled next.
                    current = -1;
                    // Count is read on every pass, so events inserted or released during the walk
                    // extend it.
                    while (events.Count > 0 && current < events.Count - 1)
                    {
                        itsfilter = false;
                        current++;
                        VstEvent currentEvent = events[current];
                        if (currentEvent.EventType == VstEventTypes.MidiEvent)
                        {
                            eve = (VstMidiEvent)currentEvent;
                            // Only channel messages whose status nibble lies from Common.CTRL_ON
                            // to 14 take the first stages. Other MIDI events go straight to the
                            // later NoteLength checks.
                            if ((eve.MidiData[0] >> 4) >= Common.CTRL_ON && (eve.MidiData[0] >> 4) <= 14)
                            {
                                // Decoded once here for the stages below. For 93 40 64, value is
                                // 3, status is 9 minus CTRL_ON, type is 64 and value2 is 100.
                                value = eve.MidiData[0] % 16;
                                status = (eve.MidiData[0] >> 4) - Common.CTRL_ON;
                                type = eve.MidiData[1];
                                value2 = eve.MidiData[2];
                                // Stage 0 runs only for fresh input, where the editor's control
                                // bindings are matched.
                                if (eve.NoteLength == 0)
                                {
                                    // NoteLength jumps from 0 to 6. Fresh input then walks stages
                                    // 6 to 9, while events made by transformations use 1 to 4,
                                    // which lets later stages tell the two apart.
                                    eve.NoteLength += 5;
                                    eve.NoteLength++;
                                    // The previous-message binding matches on controller number,
                                    // channel and kind together. More than one binding can match
                                    // the same event, and each one that does acts.
                                    if (type == _plugin._pluginEditor.PrevController &&
                                        _plugin._pluginEditor.PrevChannel == value &&
                                        status == _plugin._pluginEditor.PrevStatus)
                                    {
                                        // Example: with CurrentMessage 3, message 2 disabled and
                                        // message 1 enabled, SendEnabledOnly steps to 2, then to
                                        // 1, and sends 1. If it reaches 0 and that message is
                                        // disabled, it stays there and sends nothing.
                                        if (_plugin._pluginEditor.CurrentMessage > 0)
                                        {
                                            _plugin._pluginEditor.CurrentMessage--;
                                            if (_plugin._pluginEditor.SendEnabledOnly)
                                            {
                                                while (!_plugin.mList[_plugin._pluginEditor.CurrentMessage].Enabled &&
                                                    _plugin._pluginEditor.CurrentMessage > 0)
                                                    _plugin._pluginEditor.CurrentMessage--;
                                                if (_plugin.mList[_plugin._pluginEditor.CurrentMessage].Enabled)
                                                    _plugin._pluginEditor.SendMessage(_plugin._pluginEditor.CurrentMessage);
                                            }
                                            else _plugin._pluginEditor.SendMessage(_plugin._pluginEditor.CurrentMessage);
                                        }
                                        // With the editor's Filter on, an event that hit a binding
                                        // is consumed and never reaches Events.
                                        if (_plugin._pluginEditor.Filter)
                                            itsfilter = true;
                                        // The status text is set through InvokeOnUI instead of
                                        // directly.
                                        _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.TStates.trigger.Text = "Previous Msg."; }));
                                    }
                                    if (type == _plugin._pluginEditor.NextController &&
                                        _plugin._pluginEditor.NextChannel == value &&
                                        status == _plugin._pluginEditor.NextStatus)
                                    {
                                        // Mirrors the previous-message binding upward and stops at
                                        // the last message in mList.
                                        if (_plugin._pluginEditor.CurrentMessage < _plugin.mList.Count - 1)
                                        {
                                            _plugin._pluginEditor.CurrentMessage++;
                                            if (_plugin._pluginEditor.SendEnabledOnly)
                                            {
                                                while (!_plugin.mList[_plugin._pluginEditor.CurrentMessage].Enabled &&
                                                    _plugin._pluginEditor.CurrentMessage < _plugin.mList.Count - 1)
                                                    _plugin._pluginEditor.CurrentMessage++;
                                                if (_plugin.mList[_plugin._pluginEditor.CurrentMessage].Enabled)
                                                    _plugin._pluginEditor.SendMessage(_plugin._pluginEditor.CurrentMessage);
                                            }
                                            else _plugin._pluginEditor.SendMessage(_plugin._pluginEditor.CurrentMessage);
                                        }
                                        if (_plugin._pluginEditor.Filter)
                                            itsfilter = true;
                                        _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.TStates.trigger.Text = "Next Msg."; }));
                                    }
                                    // The second data byte picks the message index: value 5 sends
                                    // message 5 when the list holds at least six messages. The
                                    // label still shows the number when it is out of range.
                                    if (type == _plugin._pluginEditor.MessageNoController &&
                                        _plugin._pluginEditor.MessageNoChannel == value &&
                                        status == _plugin._pluginEditor.MessageNoStatus)
                                    {
                                        if (eve.MidiData[2] < _plugin.mList.Count)
                                            _plugin._pluginEditor.SendMessage((int)eve.MidiData[2]);
                                        if (_plugin._pluginEditor.Filter)
                                            itsfilter = true;
                                        _plugin.InvokeOnUI(new Action<string>(delegate(string text) { _plugin._pluginEditor.TStates.trigger.Text = "Load Msg " + text; }), eve.MidiData[2].ToString());
                                    }
                                    if (type == _plugin._pluginEditor.ClearEventsController &&
                                        _plugin._pluginEditor.ClearEventsChannel == value &&
                                        status == _plugin._pluginEditor.ClearEventsStatus)
                                    {
                                        // Clearing, sending all and sending enabled are handed to
                                        // InvokeOnUI rather than run within this walk.
                                        _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.ClearQueuesMethod(); }));
                                        if (_plugin._pluginEditor.Filter)
                                            itsfilter = true;
                                        _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.TStates.trigger.Text = "Clear Events"; }));
                                    }
                                    if (type == _plugin._pluginEditor.SendAllController &&
                                        _plugin._pluginEditor.SendAllChannel == value &&
                                        status == _plugin._pluginEditor.SendAllStatus)
                                    {
                                        _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.SendAll(); }));
                                        if (_plugin._pluginEditor.Filter)
                                            itsfilter = true;
                                        _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.TStates.trigger.Text = "Send All"; }));
                                    }
                                    if (type == _plugin._pluginEditor.SendEnabledController &&
                                        _plugin._pluginEditor.SendEnabledChannel == value &&
                                        status == _plugin._pluginEditor.SendEnabledStatus)
                                    {
                                        _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.SendEnabled(false); }));
                                        if (_plugin._pluginEditor.Filter)
                                            itsfilter = true;
                                        _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.TStates.trigger.Text = "Send Enabled"; }));
                                    }
                                    // A consumed event skips all later stages. Otherwise the
                                    // fields are refreshed from the same bytes.
                                    if (itsfilter) continue;
                                    itsfilter = false;
                                    value = eve.MidiData[0] % 16;
                                    status = (eve.MidiData[0] >> 4) - Common.CTRL_ON;
                                    type = eve.MidiData[1];
                                    value2 = eve.MidiData[2];
                                }
                                // Stage 1/6: the first transformation pass, over items with
                                // WithWaitAfterWholeCycle.
                                if (eve.NoteLength == 1 || eve.NoteLength == 6)
                                {
                                    eve.NoteLength++;
                                    // Items are tried in list order. A continue inside any switch
                                    // below moves on to the next item, not the next event.
                                    for (int i = 0; i < Transformations.Count; i++)
                                    {
                                        matched = false;
                                        MessageItem mi = Transformations[i];
                                        // NoteLength is 2 here only for an event that a
                                        // transformation created with 1. Such an event is
                                        // transformed again only by items with BankChangeState,
                                        // while fresh input (now at 7) meets every item.
                                        if (mi.BankChangeState || eve.NoteLength != 2)
                                        {
                                            // Items this pass does not handle push a nonzero
                                            // marker that is at or past their index up by one, so
                                            // the marker points at a later item. A marker of 1 met
                                            // at item 1, which lacks the flag, becomes 2 and can
                                            // then be matched by item 2.
                                            if (!mi.WithWaitAfterWholeCycle && eve.DeltaFrames >= i)
                                                if (eve.DeltaFrames != 0) eve.DeltaFrames++;
                                            // The item's source channel list and kind list must
                                            // both contain the event's values.
                                            if (mi.Trans1.Channel.Contains(value) && //canales
                                                mi.Trans1.Status.Contains(status) && 
                                                mi.WithWaitAfterWholeCycle)
                                            {
                                                // A DeltaFrames of 0, as MIDI-in events carry,
                                                // matches every item. Any other marker matches only
                                                // the item with that index, and -1 matches none.
                                                if (currentEvent.DeltaFrames == 0 || currentEvent.DeltaFrames == i)
                                                {
                                                    // The copy leaves the source bytes unchanged, so the
                                                    // original can still travel on.
                                                    byte[] data1 = new byte[] { ((VstMidiEvent)currentEvent).MidiData[0],
                                                        ((VstMidiEvent)currentEvent).MidiData[1],
                                                        ((VstMidiEvent)currentEvent).MidiData[2],
                                                        ((VstMidiEvent)currentEvent).MidiData[3] };
                                                    // min and max describe the accepted source range,
                                                    // and min2 and max2 the target range. All four
                                                    // default to the full range of 0 to 127.
                                                    int min = 0, max = 127, min2 = 0, max2 = 127;
                                                    // Controller tests: 1 equals V1; 2 lies between V1
                                                    // and V2 in either order; 3 is at most V1 (range 0
                                                    // to V1); 4 is at least V1 (range V1 to 127); 5
                                                    // differs from V1; 6 lies outside the band from V1
                                                    // to V2. Type 0 accepts any controller.
                                                    switch (mi.Trans1.ControllerType)
                                                    {
                                                        case 1://=
                                                            if (mi.Trans1.ControllerV1 != type) continue;
                                                            min = max = mi.Trans1.ControllerV1;
                                                            break;
                                                        case 2://zawiera sie
                                                            if ((mi.Trans1.ControllerV1 > type && mi.Trans1.ControllerV2 > type) ||
                                                                    (mi.Trans1.ControllerV1 < type && mi.Trans1.ControllerV2 < type))
                                                                continue;
                                                            min = mi.Trans1.ControllerV1;
                                                            max = mi.Trans1.ControllerV2;
                                                            break;
                                                        case 3://wieksze
                                                            if (mi.Trans1.ControllerV1 < type)
                                                                continue;
                                                            max = mi.Trans1.ControllerV1;
                                                            break;
                                                        case 4://mniejsze
                                                            if (mi.Trans1.ControllerV1 > type)
                                                                continue;
                                                            min = mi.Trans1.ControllerV1;
                                                            break;
                                                        case 5://nie =
                                                            if (mi.Trans1.ControllerV1 == type)
                                                                continue;
                                                            min = mi.Trans1.ControllerV1;
                                                            break;
                                                        case 6://nie zawiera
                                                            if (mi.Trans1.ControllerV1 <= type && mi.Trans1.ControllerV2 >= type ||
                                                                mi.Trans1.ControllerV1 >= type && mi.Trans1.ControllerV2 <= type)
                                                                continue;
                                                            min = mi.Trans1.ControllerV1;
                                                            max = mi.Trans1.ControllerV2;
                                                            break;
                                                    }
                                                    // Target controller: type 1 sets V1 outright, types
                                                    // 2 to 4 rescale into a target range, and types 7 to
                                                    // 10 do arithmetic on the number.
                                                    switch (mi.Trans2.ControllerType)
                                                    {
                                                        case 1:// = dane
                                                            data1[1] = mi.Trans2.ControllerV1;
                                                            break;
                                                        case 2:// = zakres
                                                        case 3:// = zakres odwrotnie
                                                        case 4:// = maksymalne
                                                            // Target ranges: type 2 is V1 to V2, type 3 is V1 to
                                                            // 127 and type 4 is 0 to V1.
                                                            if (mi.Trans2.ControllerType == 2 ||
                                                                mi.Trans2.ControllerType == 3)
                                                                min2 = mi.Trans2.ControllerV1;
                                                            if (mi.Trans2.ControllerType == 2)
                                                                max2 = mi.Trans2.ControllerV2;
                                                            if (mi.Trans2.ControllerType == 4)
                                                                max2 = mi.Trans2.ControllerV1;
                                                            // Linear rescale of the source range onto the target
                                                            // range. Source 0 to 127 onto 0 to 63 maps
                                                            // controller 100 to 63 × 100 ÷ 127 = 49.6, cast down
                                                            // to 49. A single-value source gives the target
                                                            // midpoint.
                                                            if (mi.Trans1.ControllerType <= 4)
                                                            {
                                                                if (min == max)
                                                                {    
                                                                    data1[1] = (byte)(((double)min2 + (double)max2) / 2);
                                                                }else
                                                                    data1[1] = (byte)((double)(max2 - min2) * (((double)data1[1] - (double)min) / ((double)max - (double)min)) + (double)min2);
                                                            }
                                                            else if (mi.Trans1.ControllerType == 5)
                                                            {
                                                                // With one excluded value the scale closes the gap:
                                                                // values above it move down one, and the 127
                                                                // remaining values span 0 to 126. Excluding 64,
                                                                // controller 100 onto 0 to 127 gives 127 × 99 ÷ 126
                                                                // = 99.8, cast to 99.
                                                                max = min;
                                                                data1[1] = (byte)((double)(max2 - min2) *
                                                                    (((double)data1[1] < (double)min ? data1[1] :
                                                                        (double)data1[1] - (double)max + (double)min -1) /
                                                                    ((double)(127 - max + min -1))) + (double)min2);
                                                            }
                                                            else if (mi.Trans1.ControllerType == 6)
                                                            {
                                                                // An excluded band is closed up the same way. With
                                                                // band 40 to 80, controller 100 becomes 59 over a
                                                                // span of 86, so onto 0 to 127 it gives 87. When the
                                                                // band leaves one value (max - min is 126), that
                                                                // value maps to the target midpoint.
                                                                if (max - min == 126)
                                                                    data1[1] = (byte)(((double)min2 + (double)max2) / 2);
                                                                else data1[1] = (byte)((double)(max2 - min2) *
                                                                    (((double)data1[1] < (double)min ? data1[1] :
                                                                        (double)data1[1] - (double)max + (double)min - 1) /
                                                                    ((double)(127 - max + min - 1))) + (double)min2);
                                                            }
                                                            break;
                                                        case 5:// = zakres
                                                        case 6:// = zakres
                                                            if (mi.Trans2.ControllerType == 5)
                                                                max2 = min2;
                                                            if (mi.Trans1.ControllerType <= 4)
                                                            {
                                                                if (min2 + 127 - max2 == 0)
                                                                    continue;
                                                                double operand = (min2 + 127 - max2) * 1.0 / (max - min + 1);
                                                                double newValue = (double)((data1[1] - min) * operand);
                                                                data1[1] = (byte)(newValue < min2 ? newValue :
                                                                    Math.Ceiling(newValue - min2 + max2 + 1));
                                                            }
                                                            else if (mi.Trans1.ControllerType == 5 ||
                                                                mi.Trans1.ControllerType == 6)
                                                            {
                                                                if (mi.Trans1.ControllerType == 5)
                                                                    max2 = min2;
                                                                if (min2 + 127 - max2 == 0)
                                                                    continue;
                                                                double operand = (min2 + 127 - max2) * 1.0 / (min + 127 + max);
                                                                double newValue = (double)((data1[1] < min ? data1[1] : (double)data1[1] - max + min - 1) * operand);
                                                                data1[1] = (byte)(newValue < min2 ? newValue :
                                                                    Math.Ceiling(newValue - min2 + max2 + 1));
                                                            }
                                                            break;
                                                        // Addition wraps into 0 to 127: 100 + 50 = 150, and
                                                        // 150 - 128 = 22. The byte cast also wraps sums past
                                                        // 255.
                                                        case 7:// +
                                                            data1[1] = (byte)(data1[1] + mi.Trans2.ControllerV1);
                                                            data1[1] = (byte)(data1[1] > 127 ? data1[1] - 128 : data1[1]);
                                                            break;
                                                        // Subtraction wraps too: 10 - 20 is -10, which the
                                                        // byte cast turns into 246 and then into 118.
                                                        case 8:// -
                                                            data1[1] = (byte)(data1[1] - mi.Trans2.ControllerV1);
                                                            data1[1] = (byte)(data1[1] > 127 ? data1[1] - 128 : data1[1]);
                                                            break;
                                                        // Multiplication: 50 × 3 = 150 gives 22, and 100 × 4
                                                        // = 400 becomes 144 as a byte and then 16.
                                                        case 9:// *
                                                            data1[1] = (byte)(data1[1] * mi.Trans2.ControllerV1);
                                                            data1[1] = (byte)(data1[1] > 127 ? data1[1] - 128 : data1[1]);
                                                            break;
                                                        // Division truncates, so 100 ÷ 3 gives 33.
                                                        case 10:// /
                                                            data1[1] = (byte)((double)data1[1] / (double)mi.Trans2.ControllerV1);
                                                            data1[1] = (byte)(data1[1] < 0 ? 128 + data1[1] : data1[1]);
                                                            break;
                                                    }
                                                    // The ranges are reset before the value byte is
                                                    // tested and mapped the same way.
                                                    min = 0; max = 127; min2 = 0; max2 = 127;

                                                    // Value tests: 0 accepts any value; 1 equals V1; 2
                                                    // lies between V1 and V2 in either order; 3 is at
                                                    // most V1; 4 is at least V1; 5 differs from V1; 6
                                                    // lies strictly below both bounds or strictly above
                                                    // both. A passing test also copies the item's Filter
                                                    // into itsfilter.
                                                    switch (mi.Trans1.ValueType)
                                                    {
                                                        case 0:// - nie zachodzi
                                                            itsfilter = mi.Trans1.Filter;
                                                            break;
                                                        case 1:// =
                                                            if (mi.Trans1.ValueV1 != value2) continue;
                                                            min = max = mi.Trans1.ValueV1;
                                                            itsfilter = mi.Trans1.Filter;
                                                            break;
                                                        case 2:// - zawiera sie
                                                            if ((mi.Trans1.ValueV1 > value2 || mi.Trans1.ValueV2 < value2) &&
                                                                (mi.Trans1.ValueV1 < value2 || mi.Trans1.ValueV2 > value2))
                                                                continue;
                                                            min = mi.Trans1.ValueV1;
                                                            max = mi.Trans1.ValueV2;
                                                            itsfilter = mi.Trans1.Filter;
                                                            break;
                                                        case 3:// - wieksze
                                                            if (mi.Trans1.ValueV1 < value2) continue;
                                                            max = mi.Trans1.ValueV1;
                                                            itsfilter = mi.Trans1.Filter;
                                                            break;
                                                        case 4:// - mniejsze
                                                            if (mi.Trans1.ValueV1 > value2) continue;
                                                            min = mi.Trans1.ValueV1;
                                                            itsfilter = mi.Trans1.Filter;
                                                            break;
                                                        case 5:// - nie =
                                                            if (mi.Trans1.ValueV1 == value2) continue;
                                                            min = mi.Trans1.ValueV1;
                                                            itsfilter = mi.Trans1.Filter;
                                                            break;
                                                        case 6:// - nie zawiera
                                                            if ((mi.Trans1.ValueV1 >= value2 || mi.Trans1.ValueV2 >= value2) &&
                                                                (mi.Trans1.ValueV1 <= value2 || mi.Trans1.ValueV2 <= value2))
                                                                continue;
                                                            min = mi.Trans1.ValueV1;
                                                            max = mi.Trans1.ValueV2;
                                                            itsfilter = mi.Trans1.Filter;
                                                            break;
                                                    }
                                                    // Reaching this line means every test passed.
                                                    matched = true;
                                                    // Status 0 in the target (<None>) emits nothing, so
                                                    // the item only filters, and the original goes on when
                                                    // Filter is off. Otherwise the status byte is rebuilt:
                                                    // the kind comes from Status[0] when it is below 8,
                                                    // or from the incoming kind, and the channel comes
                                                    // from Channel[0] when it is below 16, or from the
                                                    // incoming channel. For example, kind 2 on channel 3
                                                    // gives (2 + 7) × 16 + 3 = 0x93.
                                                    if (mi.Trans2.Status[0] != 0)
                                                    {
                                                        data1[0] = (byte)(((mi.Trans2.Status[0] < 8 ? mi.Trans2.Status[0] : status + 1) + 7) * 16 + (mi.Trans2.Channel[0] < 16 ? mi.Trans2.Channel[0] : value));
                                                        // Target value transforms work like the controller
                                                        // ones but on the second data byte, and they run
                                                        // only when a target status is set.
                                                        switch (mi.Trans2.ValueType)
                                                        {
                                                            case 1:// = dane
                                                                data1[2] = mi.Trans2.ValueV1;
                                                                break;
                                                            case 2:// = zakres
                                                            case 3:// = zakres odwrotnie
                                                            case 4:// = maksymalne
                                                                if (mi.Trans2.ValueType == 2 ||
                                                                    mi.Trans2.ValueType == 3)
                                                                    min2 = mi.Trans2.ValueV1;
                                                                if (mi.Trans2.ValueType == 2)
                                                                    max2 = mi.Trans2.ValueV2;
                                                                if (mi.Trans2.ValueType == 4)
                                                                    max2 = mi.Trans2.ValueV1;
                                                                // Example: value range 64 to 127 onto target 0 to
                                                                // 100 (type 2) maps value 96 to 100 × 32 ÷ 63 =
                                                                // 50.8, cast to 50.
                                                                if (mi.Trans1.ValueType <= 4)
                                                                {
                                                                    if (min == max)
                                                                    {
                                                                        data1[2] = (byte)(((double)min2 + (double)max2) / 2);
                                                                    }
                                                                    else {data1[2] = (byte)((double)(max2 - min2) * (((double)data1[2] - (double)min) / ((double)max - (double)min)) + (double)min2); 
                                                                    }
                                                                }
                                                                else if (mi.Trans1.ValueType == 5)
                                                                {
                                                                    max = min;
                                                                    data1[2] = (byte)((double)(max2 - min2) *
                                                                    (((double)data1[2] < (double)min ? data1[2] :
                                                                        (double)data1[2] - (double)max + (double)min - 1) /
                                                                    ((double)(127 - max + min - 1))) + (double)min2);
                                                                }
                                                                else if (mi.Trans1.ValueType == 6)
                                                                {
                                                                    if(max - min == 126)
                                                                        data1[2] = (byte)(((double)min2 + (double)max2) / 2);
                                                                    else data1[2] = (byte)((double)(max2 - min2) *
                                                                    (((double)data1[2] < (double)min ? data1[2] :
                                                                        (double)data1[2] - (double)max + (double)min - 1) /
                                                                    ((double)(127 - max + min - 1))) + (double)min2);
                                                                }

                                                                break;
                                                            case 5:// = zakres
                                                            case 6:// = zakres
                                                                if (mi.Trans2.ValueType == 5)
                                                                    max2 = min2;
                                                                if (mi.Trans1.ValueType <= 4)
                                                                {
                                                                    if (min2 + 127 - max2 == 0)
                                                                        continue;
                                                                    double operand = (min2 + 127 - max2) * 1.0 / (max - min + 1);
                                                                    double newValue = (double)((data1[2] - min) * operand);
                                                                    data1[2] = (byte)(newValue < min2 ? newValue :
                                                                        Math.Ceiling(newValue - min2 + max2 + 1));
                                                                }
                                                                else if (mi.Trans1.ValueType == 5 ||
                                                                    mi.Trans1.ValueType == 6)
                                                                {
                                                                    if (mi.Trans1.ValueType == 5)
                                                                        max2 = min2;
                                                                    if (min2 + 127 - max2 == 0)
                                                                        continue;
                                                                    double operand = (min2 + 127 - max2) * 1.0 / (min + 127 + max);
                                                                    double newValue = (double)((data1[2] < min ? data1[2] : (double)data1[2] - max + min - 1) * operand);
                                                                    data1[2] = (byte)(newValue < min2 ? newValue :
                                                                        Math.Ceiling(newValue - min2 + max2 + 1));
                                                                }
                                                                break;
                                                            // Example: value 120 plus 20 is 140, which wraps to
                                                            // 12.
                                                            case 7:// +
                                                                data1[2] = (byte)(data1[2] + mi.Trans2.ValueV1);
                                                                data1[2] = (byte)(data1[2] > 127 ? data1[2] - 128 : data1[2]);
                                                                break;
                                                            case 8:// -
                                                                data1[2] = (byte)(data1[2] - mi.Trans2.ValueV1);
                                                                data1[2] = (byte)(data1[2] > 127 ? data1[2] - 128 : data1[2]);
                                                                break;
                                                            case 9:// *
                                                                data1[2] = (byte)(data1[2] * mi.Trans2.ValueV1);
                                                                data1[2] = (byte)(data1[2] > 127 ? data1[2] - 128 : data1[2]);
                                                                break;
                                                            case 10:// /
                                                                data1[2] = (byte)((double)data1[2] / (double)mi.Trans2.ValueV1);
                                                                data1[2] = (byte)(data1[2] < 0 ? 128 + data1[2] : data1[2]);
                                                                break;
                                                        }
                                                        // delay
                                                        if (matched)
                                                        {
                                                            // ProgramChangeState sends the copy through the
                                                            // delay queue instead of inserting it now.
                                                            if (mi.ProgramChangeState)
                                                            {
                                                                int w, l, newDeltaFrames;
                                                                // Variables["Wait"] is a one-based index into the
                                                                // editor's variables, with 0 meaning none. A plain
                                                                // wait of 250 ms at 48000 Hz gives 12000 samples,
                                                                // and a wait below 1 ms counts as 1 ms.
                                                                if (mi.Variables["Wait"] == 0)
                                                                    w = (int)(Math.Max(1, mi.WaitTime) * (double)_plugin._audioProcessor.SampleRate / 1000.0);
                                                                else w = (int)(Math.Max(1.0, mi.WaitTime + _plugin._pluginEditor.variables()[mi.Variables["Wait"] - 1].Value * (double)mi.Memory) * _plugin._audioProcessor.SampleRate / 1000.0);
                                                                // This is a musical length in samples: Param1 / Param2
                                                                // of a beat at the current tempo, × 60000 ms, ×
                                                                // SampleRate / 1000. For example, Param1 1, Param2 4 at
                                                                // 120 BPM and 44100 Hz gives 125 ms = 5512. Param2 and
                                                                // the BPM must not be zero.
                                                                l = (int)(((double)mi.Param1 / (double)mi.Param2 / _plugin._pluginEditor.GetBPM()) * 60000.0 * _plugin._audioProcessor.SampleRate / 1000.0);
                                                                // TwoWay picks the millisecond wait; otherwise the
                                                                // musical length is used.
                                                                newDeltaFrames = mi.TwoWay ? w : l;
                                                                VstMidiEvent eva;
                                                                // WithWaitAfter makes the copy re-enter this first
                                                                // pass with marker i + 1 and NoteLength 1. Otherwise
                                                                // it carries -1 and NoteLength 2, so it starts at
                                                                // triggers and groups and no first-pass item matches
                                                                // it.
                                                                if (mi.WithWaitAfter)
                                                                    eva = new VstMidiEvent(i + 1, 1, 0, data1, 0, 0);
                                                                else
                                                                    eva = new VstMidiEvent(-1, 2, 0, data1, 0, 0);
                                                                // The copy waits here with its sample count until
                                                                // the countdown at the top of a later dispatch
                                                                // releases it.
                                                                DelayedMessages.Add(new DMStruct<VstMidiEvent, int>(eva, newDeltaFrames));
                                                            }
                                                            else if (mi.WithWaitAfter)
                                                            {
                                                                // Inserted right after its source, the copy is the
                                                                // next event walked in this call.
                                                                VstMidiEvent eva = new VstMidiEvent(i + 1, 1, 0, data1, 0, 0);
                                                                events.Insert(current + 1, eva);
                                                            }
                                                            else
                                                            {
                                                                VstMidiEvent eva = new VstMidiEvent(-1, 2, 0, data1, 0, 0);
                                                                // A copy without WithWaitAfter is also inserted
                                                                // next. Its -1 marker and NoteLength 2 take it past
                                                                // the first pass to triggers and groups.
                                                                events.Insert(current + 1, eva);
                                                            }
                                                            // Without the item's Filter the loop goes on, so one
                                                            // event can feed several items.
                                                            if (!mi.Trans1.Filter)
                                                                continue;
                                                        }
                                                        // Reached when Filter is set or when no target
                                                        // status was set. In either case this item decides,
                                                        // and the pass stops.
                                                        if (itsfilter | matched) break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // A filtering item drops the source event.
                                    if (itsfilter) continue;
                                }
                                // Stage 2/7: triggers, then groups.
                                if (eve.NoteLength == 2 || eve.NoteLength == 7)
                                {
                                    eve.NoteLength++;
                                    // Triggers are tried in the editor's list order. Each trigger
                                    // that fires sends its messages at once, so several triggers
                                    // can act on one event.
                                    for (int i = 0; i < _plugin._pluginEditor.TriggersList.Count; i++)
                                    {
                                        // An event marked -2 skips all triggers.
                                        if(currentEvent.DeltaFrames == -2) break;
                                        TriggerItem temp = _plugin._pluginEditor.TriggersList[i];
                                        // A trigger is considered only when its channel list and
                                        // kind list contain the event's values.
                                        if (temp.Channel.Contains(value) && //canaly
                                        temp.Status.Contains(status))
                                        {
                                            // Controller tests match the transformation ones, and
                                            // a failed test continues with the next trigger.
                                            switch (temp.ControllerType)
                                            {
                                                case 1://=
                                                    if (temp.ControllerV1 != type) continue;
                                                    break;
                                                case 2://zawiera sie
                                                    if (temp.ControllerV1 > type && temp.ControllerV2 > type) continue;
                                                    if (temp.ControllerV1 < type && temp.ControllerV2 < type) continue;
                                                    break;
                                                case 3://wieksze
                                                    if (temp.ControllerV1 < type) continue;
                                                    break;
                                                case 4://mniejsze
                                                    if (temp.ControllerV1 > type) continue;
                                                    break;
                                                case 5://nie =
                                                    if (temp.ControllerV1 == type) continue;
                                                    break;
                                                case 6://nie zawiera
                                                    if (temp.ControllerV1 <= type && temp.ControllerV2 >= type ||
                                                        temp.ControllerV1 >= type && temp.ControllerV2 <= type) continue;
                                                    break;
                                            }
                                            switch (temp.ValueType)
                                            {
                                                case 0:// - nie zachodzi
                                                    // Value type 0 fires the trigger for any value.
                                                    // Every message bound to the trigger is sent with
                                                    // the current event passed along. Put at the front of
                                                    // the queue, they are sent last first, so they come out
                                                    // in list order.
                                                    for (int n = 0; n < temp.mitem.Count; n++)
                                                        _plugin._pluginEditor.SendMessage(temp.mitem[_plugin._pluginEditor.ManualSendOnTheEnd ? n : temp.mitem.Count - 1 - n], (VstMidiEvent)currentEvent);
                                                    // itsfilter takes each examined trigger's Filter
                                                    // whether or not its value test passes, so the last
                                                    // trigger that got this far decides whether the
                                                    // event is consumed.
                                                    itsfilter = temp.Filter;
                                                    continue;
                                                // Trigger value tests: 3 fires when the value is at
                                                // most V1, 4 when it is at least V1, and 6 when it
                                                // is strictly outside both bounds.
                                                case 1:// =
                                                    if (temp.ValueV1 == value2)
                                                        for (int n = 0; n < temp.mitem.Count; n++)
                                                            _plugin._pluginEditor.SendMessage(temp.mitem[_plugin._pluginEditor.ManualSendOnTheEnd ? n : temp.mitem.Count - 1 - n], (VstMidiEvent)currentEvent);
                                                    itsfilter = temp.Filter;
                                                    continue;
                                                case 2:// - zawiera sie
                                                    if ((temp.ValueV1 <= value2 && temp.ValueV2 >= value2) ||
                                                        (temp.ValueV1 >= value2 && temp.ValueV2 <= value2))
                                                        for (int n = 0; n < temp.mitem.Count; n++)
                                                            _plugin._pluginEditor.SendMessage(temp.mitem[_plugin._pluginEditor.ManualSendOnTheEnd ? n : temp.mitem.Count - 1 - n], (VstMidiEvent)currentEvent);
                                                    itsfilter = temp.Filter;
                                                    continue;
                                                case 3:// - wieksze
                                                    if (temp.ValueV1 >= value2)
                                                        for (int n = 0; n < temp.mitem.Count; n++)
                                                            _plugin._pluginEditor.SendMessage(temp.mitem[_plugin._pluginEditor.ManualSendOnTheEnd ? n : temp.mitem.Count - 1 - n], (VstMidiEvent)currentEvent);
                                                    itsfilter = temp.Filter;
                                                    continue;
                                                case 4:// - mniejsze
                                                    if (temp.ValueV1 <= value2)
                                                        for (int n = 0; n < temp.mitem.Count; n++)
                                                            _plugin._pluginEditor.SendMessage(temp.mitem[_plugin._pluginEditor.ManualSendOnTheEnd ? n : temp.mitem.Count - 1 - n], (VstMidiEvent)currentEvent);
                                                    itsfilter = temp.Filter;
                                                    continue;
                                                case 5:// - nie =
                                                    if (temp.ValueV1 != value2)
                                                        for (int n = 0; n < temp.mitem.Count; n++)
                                                            _plugin._pluginEditor.SendMessage(temp.mitem[_plugin._pluginEditor.ManualSendOnTheEnd ? n : temp.mitem.Count - 1 - n], (VstMidiEvent)currentEvent);
                                                    itsfilter = temp.Filter;
                                                    continue;
                                                case 6:// - nie zawiera
                                                    if ((temp.ValueV1 < value2 && temp.ValueV2 < value2)||
                                                        (temp.ValueV1 > value2 && temp.ValueV2 > value2))
                                                        for (int n = 0; n < temp.mitem.Count; n++)
                                                            _plugin._pluginEditor.SendMessage(temp.mitem[_plugin._pluginEditor.ManualSendOnTheEnd ? n : temp.mitem.Count - 1 - n], (VstMidiEvent)currentEvent);
                                                    itsfilter = temp.Filter;
                                                    continue;
                                            }
                                        }
                                    }
                                    // A consuming trigger ends this event's walk before groups.
                                    if (itsfilter) continue;
                                    // Each group is checked through its own trigger list, and any
                                    // trigger that fires sends the group's messages.
                                    for (int i = 0; i < _plugin._pluginEditor.Groups.Count; i++)
                                    {
                                        if(currentEvent.DeltaFrames == -2) break;
                                        GroupItem temp = _plugin._pluginEditor.Groups[i];
                                        // A group with no trigger list is skipped.
                                        if (temp.TriggersList != null)
                                        {
                                            foreach (TriggerItem trig in temp.TriggersList)
                                            {
                                                // A group trigger needs its channel list and kind
                                                // list to contain the event's values, like a
                                                // standalone trigger.
                                                if (trig.Channel.Contains(value) && //canaly
                                                    trig.Status.Contains(status))
                                                {
                                                    switch (trig.ControllerType)
                                                    {
                                                        case 1://=
                                                            if (trig.ControllerV1 != type) continue;
                                                            break;
                                                        case 2://zawiera sie
                                                            if (trig.ControllerV1 > type && trig.ControllerV2 > type) continue;
                                                            if (trig.ControllerV1 < type && trig.ControllerV2 < type) continue;
                                                            break;
                                                        case 3://wieksze
                                                            if (trig.ControllerV1 < type) continue;
                                                            break;
                                                        case 4://mniejsze
                                                            if (trig.ControllerV1 > type) continue;
                                                            break;
                                                        case 5://nie =
                                                            if (trig.ControllerV1 == type) continue;
                                                            break;
                                                        case 6://nie zawiera
                                                            if (trig.ControllerV1 <= type && trig.ControllerV2 >= type ||
                                                                trig.ControllerV1 >= type && trig.ControllerV2 <= type) continue;
                                                            break;
                                                    }
                                                    // Group triggers have no value type 0, so such a
                                                    // trigger never fires and leaves itsfilter as it
                                                    // was.
                                                    switch (trig.ValueType)
                                                    {
                                                        case 1:// =
                                                            if (trig.ValueV1 == value2)
                                                                matched = true;
                                                            itsfilter = trig.Filter;
                                                            break;
                                                        case 2:// - zawiera sie
                                                            if ((trig.ValueV1 <= value2 && trig.ValueV2 >= value2) ||
                                                                (trig.ValueV1 >= value2 && trig.ValueV2 <= value2))
                                                                matched = true;
                                                            itsfilter = trig.Filter;
                                                            break;
                                                        case 3:// - wieksze
                                                            if (trig.ValueV1 >= value2)
                                                                matched = true;
                                                            itsfilter = trig.Filter;
                                                            break;
                                                        case 4:// - mniejsze
                                                            if (trig.ValueV1 <= value2)
                                                                matched = true;
                                                            itsfilter = trig.Filter;
                                                            break;
                                                        case 5:// - nie =
                                                            if (trig.ValueV1 != value2)
                                                                matched = true;
                                                            itsfilter = trig.Filter;
                                                            break;
                                                        case 6:// - nie zawiera
                                                            if (trig.ValueV1 < value2 && trig.ValueV2 < value2 ||
                                                                   trig.ValueV1 > value2 && trig.ValueV2 > value2)
                                                                matched = true;
                                                            itsfilter = trig.Filter;
                                                            break;
                                                    }
                                                    // Sends every message whose GroupNum holds this
                                                    // group's index. For the group at index 2, a message
                                                    // with GroupNum {0, 2} is sent and one with {1} is
                                                    // not.
                                                    if (matched)
                                                    {
                                                        for (int n = 0; n < _plugin.mList.Count; n++)
                                                        {
                                                            // Put at the front of the queue, the members are sent last first,
                                                            // so they come out in list order.
                                                            int j = _plugin._pluginEditor.ManualSendOnTheEnd ? n : _plugin.mList.Count - 1 - n;
                                                            if (_plugin.mList[j].GroupNum.Contains(_plugin._pluginEditor.Groups.IndexOf(temp)))
                                                                _plugin._pluginEditor.SendMessage(_plugin.mList[j], (VstMidiEvent)currentEvent);
                                                        }
                                                    }
                                                    // matched is cleared after each trigger so that one
                                                    // firing does not carry over to the next trigger.
                                                    matched = false;
                                                }
                                            }
                                        }
                                    }
                                    // A consuming group trigger drops the event.
                                    if (itsfilter) continue;
                                }
                                // With no MIDI output device and ToHost false there is no
                                // destination. The whole call then ends here, and later events in
                                // the collection are not walked.
                                if ( _plugin._pluginEditor.GetMidiOutDevice().Count == 0 && !ToHost)
                                    return;
                            }
                            // Stage 3/8: the second transformation pass, over items without
                            // WithWaitAfterWholeCycle. Events created with NoteLength 3 start
                            // here.
                            if (eve.NoteLength == 3 || eve.NoteLength == 8)
                            {
                                eve.NoteLength++;
                                // Checked again because events that enter at this stage skip the
                                // check that closes the earlier stages.
                                if (_plugin._pluginEditor.GetMidiOutDevice().Count == 0 && !ToHost)
                                    return;
                                _plugin._pluginEditor.GetMidiChannels();
                                // Refreshed because this stage is also entered without passing
                                // through the decode above.
                                value = eve.MidiData[0] % 16;
                                status = (eve.MidiData[0] >> 4) - Common.CTRL_ON;
                                type = eve.MidiData[1];
                                value2 = eve.MidiData[2];
                                itsfilter = false;
                                // itsfilter was cleared just above, so only the items of this pass
                                // decide whether the source is dropped.
                                for (int i = 0; i < Transformations.Count; i++)
                                {
                                    matched = false;
                                    MessageItem mi = Transformations[i];
                                    // NoteLength is 4 here only for an event that this pass
                                    // created with 3. Such an event is transformed again only by
                                    // items with BankChangeState.
                                    if (mi.BankChangeState || eve.NoteLength != 4)
                                    {
                                        // Mirror of the first pass: items with the flag, which
                                        // this pass skips, push the marker forward.
                                        if (mi.WithWaitAfterWholeCycle && eve.DeltaFrames >= i && eve.DeltaFrames != 0)
                                            eve.DeltaFrames++;
                                        if (mi.Trans1.Channel.Contains(value) &&
                                            mi.Trans1.Status.Contains(status) &&
                                            !mi.WithWaitAfterWholeCycle)
                                        {
                                            // Markers from -1 up to the item count, including
                                            // first-pass markers and 0, match every item. Markers
                                            // that this pass writes, Count + i + 1, match only
                                            // item number marker - Count; with 4 items, marker 6
                                            // is taken by item 2.
                                            if (currentEvent.DeltaFrames >= -1 && currentEvent.DeltaFrames <= Transformations.Count ||
                                                currentEvent.DeltaFrames == Transformations.Count + i)
                                            {
                                                // Works on a copy, so the source stays intact for
                                                // the items after a non-filtering match.
                                                byte[] data1 = new byte[] { ((VstMidiEvent)currentEvent).MidiData[0],
                                                    ((VstMidiEvent)currentEvent).MidiData[1],
                                                    ((VstMidiEvent)currentEvent).MidiData[2],
                                                    ((VstMidiEvent)currentEvent).MidiData[3] };
                                                int min = 0, max = 127, min2 = 0, max2 = 127;
                                                // Example of the source tests here: type 4 with V1
                                                // 100 accepts controllers 100 to 127 and sets that
                                                // as the source range.
                                                switch (mi.Trans1.ControllerType)
                                                {
                                                    case 1://=
                                                        if (mi.Trans1.ControllerV1 != type) continue;
                                                        min = max = mi.Trans1.ControllerV1;
                                                        break;
                                                    case 2://zawiera sie
                                                        if ((mi.Trans1.ControllerV1 > type && mi.Trans1.ControllerV2 > type) ||
                                                                (mi.Trans1.ControllerV1 < type && mi.Trans1.ControllerV2 < type))
                                                            continue;
                                                        min = mi.Trans1.ControllerV1;
                                                        max = mi.Trans1.ControllerV2;
                                                        break;
                                                    case 3://wieksze
                                                        if (mi.Trans1.ControllerV1 < type)
                                                            continue;
                                                        max = mi.Trans1.ControllerV1;
                                                        break;
                                                    case 4://mniejsze
                                                        if (mi.Trans1.ControllerV1 > type)
                                                            continue;
                                                        min = mi.Trans1.ControllerV1;
                                                        break;
                                                    case 5://nie =
                                                        if (mi.Trans1.ControllerV1 == type)
                                                            continue;
                                                        min = mi.Trans1.ControllerV1;
                                                        break;
                                                    case 6://nie zawiera
                                                        if (mi.Trans1.ControllerV1 <= type && mi.Trans1.ControllerV2 >= type ||
                                                            mi.Trans1.ControllerV1 >= type && mi.Trans1.ControllerV2 <= type)
                                                            continue;
                                                        min = mi.Trans1.ControllerV1;
                                                        max = mi.Trans1.ControllerV2;
                                                        break;
                                                }
                                                switch (mi.Trans2.ControllerType)
                                                {
                                                    case 1:// = dane
                                                        data1[1] = mi.Trans2.ControllerV1;
                                                        break;
                                                    case 2:// = zakres
                                                    case 3:// = zakres odwrotnie
                                                    case 4:// = maksymalne
                                                        if (mi.Trans2.ControllerType == 2 ||
                                                            mi.Trans2.ControllerType == 3)
                                                            min2 = mi.Trans2.ControllerV1;
                                                        if (mi.Trans2.ControllerType == 2)
                                                            max2 = mi.Trans2.ControllerV2;
                                                        if (mi.Trans2.ControllerType == 4)
                                                            max2 = mi.Trans2.ControllerV1;
                                                        // Example: source 100 to 127 onto target type 4 with
                                                        // V1 63 (0 to 63) maps controller 110 to 63 × 10 ÷
                                                        // 27 = 23.3, cast to 23.
                                                        if (mi.Trans1.ControllerType <= 4)
                                                        {
                                                            if (min == max)
                                                                data1[1] = (byte)(((double)min2 + (double)max2) / 2);
                                                            else
                                                                data1[1] = (byte)((double)(max2 - min2) * (((double)data1[1] - (double)min) / ((double)max - (double)min)) + (double)min2);
                                                        }
                                                        else if (mi.Trans1.ControllerType == 5)
                                                        {
                                                            max = min;
                                                            data1[1] = (byte)((double)(max2 - min2) *
                                                                (((double)data1[1] < (double)min ? data1[1] :
                                                                    (double)data1[1] - (double)max + (double)min - 1) /
                                                                ((double)(127 - max + min - 1))) + (double)min2);
                                                        }
                                                        else if (mi.Trans1.ControllerType == 6)
                                                        {
                                                            if (max - min == 126)
                                                                data1[1] = (byte)(((double)min2 + (double)max2) / 2);
                                                            else data1[1] = (byte)((double)(max2 - min2) *
                                                                (((double)data1[1] < (double)min ? data1[1] :
                                                                    (double)data1[1] - (double)max + (double)min - 1) /
                                                                ((double)(127 - max + min - 1))) + (double)min2);
                                                        }
                                                        break;
                                                    case 5:// = zakres
                                                    case 6:// = zakres
                                                        if (mi.Trans2.ControllerType == 5)
                                                            max2 = min2;
                                                        if (mi.Trans1.ControllerType <= 4)
                                                        {
                                                            if (min2 + 127 - max2 == 0)
                                                                continue;
                                                            double operand = (min2 + 127 - max2) * 1.0 / (max - min + 1);
                                                            double newValue = (double)((data1[1] - min) * operand);
                                                            data1[1] = (byte)(newValue < min2 ? newValue :
                                                                Math.Ceiling(newValue - min2 + max2 + 1));
                                                        }
                                                        else if (mi.Trans1.ControllerType == 5 ||
                                                            mi.Trans1.ControllerType == 6)
                                                        {
                                                            if (mi.Trans1.ControllerType == 5)
                                                                max2 = min2;
                                                            if (min2 + 127 - max2 == 0)
                                                                continue;
                                                            double operand = (min2 + 127 - max2) * 1.0 / (min + 127 + max);
                                                            double newValue = (double)((data1[1] < min ? data1[1] : (double)data1[1] - max + min - 1) * operand);
                                                            data1[1] = (byte)(newValue < min2 ? newValue :
                                                                Math.Ceiling(newValue - min2 + max2 + 1));
                                                        }
                                                        break;
                                                    case 7:// +
                                                        // Example: 127 + 1 is 128, which wraps to 0.
                                                        data1[1] = (byte)(data1[1] + mi.Trans2.ControllerV1);
                                                        data1[1] = (byte)(data1[1] > 127 ? data1[1] - 128 : data1[1]);
                                                        break;
                                                    case 8:// -
                                                        data1[1] = (byte)(data1[1] - mi.Trans2.ControllerV1);
                                                        data1[1] = (byte)(data1[1] > 127 ? data1[1] - 128 : data1[1]);
                                                        break;
                                                    case 9:// *
                                                        data1[1] = (byte)(data1[1] * mi.Trans2.ControllerV1);
                                                        data1[1] = (byte)(data1[1] > 127 ? data1[1] - 128 : data1[1]);
                                                        break;
                                                    case 10:// /
                                                        data1[1] = (byte)((double)data1[1] / (double)mi.Trans2.ControllerV1);
                                                        data1[1] = (byte)(data1[1] < 0 ? 128 + data1[1] : data1[1]);
                                                        break;
                                                }
                                                min = 0; max = 127; min2 = 0; max2 = 127;

                                                // Value tests and the capture of Filter follow the
                                                // same rules as in the first pass.
                                                switch (mi.Trans1.ValueType)
                                                {
                                                    case 0:// - nie zachodzi
                                                        itsfilter = mi.Trans1.Filter;
                                                        break;
                                                    case 1:// =
                                                        if (mi.Trans1.ValueV1 != value2) continue;
                                                        min = max = mi.Trans1.ValueV1;
                                                        itsfilter = mi.Trans1.Filter;
                                                        break;
                                                    case 2:// - zawiera sie
                                                        if ((mi.Trans1.ValueV1 > value2 || mi.Trans1.ValueV2 < value2) &&
                                                            (mi.Trans1.ValueV1 < value2 || mi.Trans1.ValueV2 > value2))
                                                            continue;
                                                        min = mi.Trans1.ValueV1;
                                                        max = mi.Trans1.ValueV2;
                                                        itsfilter = mi.Trans1.Filter;
                                                        break;
                                                    case 3:// - wieksze
                                                        if (mi.Trans1.ValueV1 < value2) continue;
                                                        max = mi.Trans1.ValueV1;
                                                        itsfilter = mi.Trans1.Filter;
                                                        break;
                                                    case 4:// - mniejsze
                                                        if (mi.Trans1.ValueV1 > value2) continue;
                                                        min = mi.Trans1.ValueV1;
                                                        itsfilter = mi.Trans1.Filter;
                                                        break;
                                                    case 5:// - nie =
                                                        if (mi.Trans1.ValueV1 == value2) continue;
                                                        min = mi.Trans1.ValueV1;
                                                        itsfilter = mi.Trans1.Filter;
                                                        break;
                                                    case 6:// - nie zawiera
                                                        if ((mi.Trans1.ValueV1 >= value2 || mi.Trans1.ValueV2 >= value2) &&
                                                            (mi.Trans1.ValueV1 <= value2 || mi.Trans1.ValueV2 <= value2))
                                                            continue;
                                                        min = mi.Trans1.ValueV1;
                                                        max = mi.Trans1.ValueV2;
                                                        itsfilter = mi.Trans1.Filter;
                                                        break;
                                                }
                                                matched = true;
                                                if (mi.Trans2.Status[0] != 0)
                                                {
                                                    data1[0] = (byte)(((mi.Trans2.Status[0] < 8 ? mi.Trans2.Status[0] : status + 1) + 7) * 16 + (mi.Trans2.Channel[0] < 16 ? mi.Trans2.Channel[0] : value));
                                                    // Example of a value rescale: a single accepted
                                                    // value, such as type 1 with V1 64, maps to the
                                                    // target midpoint, (0 + 127) ÷ 2 = 63.5, cast to 63.
                                                    switch (mi.Trans2.ValueType)
                                                    {
                                                        case 1:// = dane
                                                            data1[2] = mi.Trans2.ValueV1;
                                                            break;
                                                        case 2:// = zakres
                                                        case 3:// = zakres odwrotnie
                                                        case 4:// = maksymalne
                                                            if (mi.Trans2.ValueType == 2 ||
                                                                mi.Trans2.ValueType == 3)
                                                                min2 = mi.Trans2.ValueV1;
                                                            if (mi.Trans2.ValueType == 2)
                                                                max2 = mi.Trans2.ValueV2;
                                                            if (mi.Trans2.ValueType == 4)
                                                                max2 = mi.Trans2.ValueV1;
                                                            if (mi.Trans1.ValueType <= 4)
                                                            {
                                                                if (min == max)
                                                                    data1[2] = (byte)(((double)min2 + (double)max2) / 2);
                                                                else
                                                                    data1[2] = (byte)((double)(max2 - min2) * (((double)data1[2] - (double)min) / ((double)max - (double)min)) + (double)min2);
                                                            }
                                                            else if (mi.Trans1.ValueType == 5)
                                                            {
                                                                max = min;
                                                                data1[2] = (byte)((double)(max2 - min2) *
                                                                (((double)data1[2] < (double)min ? data1[2] :
                                                                    (double)data1[2] - (double)max + (double)min - 1) /
                                                                ((double)(127 - max + min - 1))) + (double)min2);
                                                            }
                                                            else if (mi.Trans1.ValueType == 6)
                                                            {
                                                                if (max - min == 126)
                                                                    data1[2] = (byte)(((double)min2 + (double)max2) / 2);
                                                                else data1[2] = (byte)((double)(max2 - min2) *
                                                                (((double)data1[2] < (double)min ? data1[2] :
                                                                    (double)data1[2] - (double)max + (double)min - 1) /
                                                                ((double)(127 - max + min - 1))) + (double)min2);
                                                            }
                                                            break;
                                                        case 5:// = zakres
                                                        case 6:// = zakres
                                                            if (mi.Trans2.ValueType == 5)
                                                                max2 = min2;
                                                            if (mi.Trans1.ValueType <= 4)
                                                            {
                                                                if (min2 + 127 - max2 == 0)
                                                                    continue;
                                                                double operand = (min2 + 127 - max2) * 1.0 / (max - min + 1);
                                                                double newValue = (double)((data1[2] - min) * operand);
                                                                data1[2] = (byte)(newValue < min2 ? newValue :
                                                                    Math.Ceiling(newValue - min2 + max2 + 1));
                                                            }
                                                            else if (mi.Trans1.ValueType == 5 ||
                                                                mi.Trans1.ValueType == 6)
                                                            {
                                                                if (mi.Trans1.ValueType == 5)
                                                                    max2 = min2;
                                                                if (min2 + 127 - max2 == 0)
                                                                    continue;
                                                                double operand = (min2 + 127 - max2) * 1.0 / (min + 127 + max);
                                                                double newValue = (double)((data1[2] < min ? data1[2] : (double)data1[2] - max + min - 1) * operand);
                                                                data1[2] = (byte)(newValue < min2 ? newValue :
                                                                    Math.Ceiling(newValue - min2 + max2 + 1));
                                                            }
                                                            break;
                                                        case 7:// +
                                                            data1[2] = (byte)(data1[2] + mi.Trans2.ValueV1);
                                                            data1[2] = (byte)(data1[2] > 127 ? data1[2] - 128 : data1[2]);
                                                            break;
                                                        case 8:// -
                                                            data1[2] = (byte)(data1[2] - mi.Trans2.ValueV1);
                                                            data1[2] = (byte)(data1[2] > 127 ? data1[2] - 128 : data1[2]);
                                                            break;
                                                        case 9:// *
                                                            data1[2] = (byte)(data1[2] * mi.Trans2.ValueV1);
                                                            data1[2] = (byte)(data1[2] > 127 ? data1[2] - 128 : data1[2]);
                                                            break;
                                                        case 10:// /
                                                            data1[2] = (byte)((double)data1[2] / (double)mi.Trans2.ValueV1);
                                                            data1[2] = (byte)(data1[2] < 0 ? 128 + data1[2] : data1[2]);
                                                            break;
                                                    }
                                                    // delay
                                                    if (matched)
                                                    {
                                                        // Delayed copies from this pass go into the queue
                                                        // just as first-pass copies do.
                                                        if (mi.ProgramChangeState)
                                                        {
                                                            int w, l, newDeltaFrames;
                                                            // The wait rule is the same as in the first pass.
                                                            // With the second variable holding 10, Memory 5 and
                                                            // WaitTime 100, the wait is 100 + 10 × 5 = 150 ms,
                                                            // which is 6615 samples at 44100 Hz.
                                                            if (mi.Variables["Wait"] == 0)
                                                                w = (int)(Math.Max(1, mi.WaitTime) * (double)_plugin._audioProcessor.SampleRate / 1000.0);
                                                            else w = (int)(Math.Max(1.0, mi.WaitTime + _plugin._pluginEditor.variables()[mi.Variables["Wait"] - 1].Value * (double)mi.Memory) * _plugin._audioProcessor.SampleRate / 1000.0);
                                                            // Example: Param1 3 and Param2 8 at 90 BPM and 48000
                                                            // Hz give 3 ÷ 8 ÷ 90 × 60000 = 250 ms, so 12000
                                                            // samples.
                                                            l = (int)(((double)mi.Param1 / (double)mi.Param2 / _plugin._pluginEditor.GetBPM()) * 60000.0 * _plugin._audioProcessor.SampleRate / 1000.0);
                                                            newDeltaFrames = mi.TwoWay ? w : l;
                                                            VstMidiEvent eva;
                                                            // WithWaitAfter sends the copy back into this pass
                                                            // with marker Count + i + 1 and NoteLength 3.
                                                            // Otherwise it gets -2 and NoteLength 4 and goes
                                                            // straight to channel routing.
                                                            if (mi.WithWaitAfter)
                                                                eva = new VstMidiEvent(Transformations.Count + i + 1, 3, 0, data1, 0, 0);
                                                            else
                                                                eva = new VstMidiEvent(-2, 4, 0, data1, 0, 0);
                                                            DelayedMessages.Add(new DMStruct<VstMidiEvent, int>(eva, newDeltaFrames));
                                                        }
                                                        else if (mi.WithWaitAfter)
                                                        {
                                                            VstMidiEvent eva = new VstMidiEvent(Transformations.Count + i + 1, 3, 0, data1, 0, 0);
                                                            // Inserted after its source, so the next walk step
                                                            // takes it.
                                                            events.Insert(current + 1, eva);
                                                        }
                                                        else
                                                        {
                                                            VstMidiEvent eva = new VstMidiEvent(-2, 4, 0, data1, 0, 0);
                                                            events.Insert(current + 1, eva);
                                                        }
                                                        // Without Filter, the remaining items still see the
                                                        // source.
                                                        if (!mi.Trans1.Filter)
                                                            continue;
                                                    }
                                                    // With Filter set, or with no target status, this
                                                    // item ends the pass.
                                                    if (itsfilter | matched) break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // A filtering item drops the source before routing.
                                if (itsfilter) continue;
                            }
                            // Stage 4/9: channel routing into Events. NoteLength is not raised any
                            // further.
                            if (eve.NoteLength == 4 || eve.NoteLength == 9)
                            {
                                // Events released at NoteLength 4 enter here directly, so the
                                // destination check is repeated.
                                if (_plugin._pluginEditor.GetMidiOutDevice().Count == 0 && !ToHost)
                                    return;
                                // The editor's channel list: checking item 0 blocks output, item
                                // 17 sends to every channel, and items 1 to 16 hold channel
                                // numbers.
                                CheckedListBox channels = _plugin._pluginEditor.GetMidiChannels();
                                // With item 0 checked, nothing is routed and the call ends, and
                                // later events are not walked.
                                if (channels.GetItemChecked(0)) return;
                                if (channels.GetItemChecked(17))
                                {
                                    // The channeliser copies the event to each of the 16 channels
                                    // and keeps its kind, so 0x93 becomes 0x90 through 0x9F.
                                    if (_plugin._pluginEditor.Channeliser.Checked)
                                    {
                                        for (int i = 1; i <= 16; i++)
                                        {
                                            byte[] data1 = new byte[4];
                                            // Integer division by 16 keeps the kind nibble: 0x93 /
                                            // 16 = 9, and then 9 × 16 + channel gives the new
                                            // status.
                                            data1[0] = (byte)(eve.MidiData[0] / 16);
                                            data1[0] = (byte)(data1[0]*16+i-1);
                                            data1[1] = eve.MidiData[1];
                                            data1[2] = eve.MidiData[2];
                                            data1[3] = eve.MidiData[3];
                                            // Each copy keeps DeltaFrames, NoteLength and the
                                            // remaining fields of the source.
                                            VstMidiEvent evv = new VstMidiEvent(eve.DeltaFrames, eve.NoteLength, eve.NoteOffset, data1, eve.Detune, eve.NoteOffVelocity);
                                            Events.Add(evv);
                                        }
                                    }
                                    else
                                    {
                                        // Without the channeliser the loop always finds the
                                        // event's own channel, so the event itself is added once.
                                        for (int i = 1; i <= 16; i++)
                                        {
                                            if (eve.MidiData[0] % 16 == i - 1)
                                            {
                                                Events.Add(eve);
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (_plugin._pluginEditor.Channeliser.Checked)
                                    {
                                        // Only checked channels receive copies: with items 2 and 5
                                        // checked, 0x90 becomes 0x91 and 0x94.
                                        for (int i = 0; i < channels.CheckedIndices.Count; i++)
                                        {
                                            // Checked items are boxed channel numbers from 1 to
                                            // 16. Items 0 and 17 cannot be among them on this
                                            // branch.
                                            value = (int)channels.CheckedItems[i];
                                            byte[] data1 = new byte[4];
                                            data1[0] = (byte)(eve.MidiData[0] / 16);
                                            // Example: channel item 5 on 0xB0 gives (0xB0 / 16) ×
                                            // 16 + 4 = 0xB4.
                                            data1[0] = (byte)(data1[0] * 16 + value - 1);
                                            data1[1] = eve.MidiData[1];
                                            data1[2] = eve.MidiData[2];
                                            data1[3] = eve.MidiData[3];
                                            VstMidiEvent evv = new VstMidiEvent(eve.DeltaFrames, eve.NoteLength, eve.NoteOffset, data1, eve.Detune, eve.NoteOffVelocity);
                                            Events.Add(evv);
                                        }
                                    }
                                    else
                                    {
                                        // Without the channeliser, the event passes unchanged only
                                        // if its own channel is checked, so 0x93 needs item 4.
                                        for (int i = 0; i < channels.CheckedIndices.Count; i++)
                                        {
                                            value = (int)channels.CheckedItems[i];
                                            if (eve.MidiData[0] % 16 == value - 1)
                                            {
                                                Events.Add(eve);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            else
                                if (eve.NoteLength == 5)
                            {
                                // An event arriving with NoteLength 5 bypasses every stage and
                                // goes into Events as it is.
                                Events.Add(currentEvent);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Per-block entry point. It updates the activity meter, then sends host events and MIDI-in
        /// events through ProcessChosen, each in a call of its own.
        /// </summary>
        public void Process(VstEventCollection events)
        {
            // Host events count only while FromHost is set.
            bool hostEvents = events.Count > 0 && FromHost;
            // Host events mark activity the same way MIDI-in input does through state.
            if (hostEvents) state = true;
            btime = Stopwatch.GetTimestamp();
            if (state)
            {
                // Activity sets meter 2 to 60 and restarts the count of quiet blocks.
                _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.SetVUMeter(2, 60); }));
                empty = 0;
                state = false;
            }
            else
            {
                // With maxEmpty 10, the meter drops to 0 on the 12th quiet block in a row, and
                // again every 11 blocks after that.
                if (empty > maxEmpty)
                {
                    _plugin.InvokeOnUI(new Action(delegate { _plugin._pluginEditor.SetVUMeter(2, 0); }));
                    empty = 0;
                }
                empty++;
            }
            // With no input at all, ProcessChosen still runs on an empty collection, so delayed
            // messages count down and, once released, are walked in it.
            if (!hostEvents && eventsFromMidiIn.Count == 0)
            {
                VstEventCollection sad = new VstEventCollection();
                ProcessChosen(sad);
            }
            else
            {
                // Host events go first, so when dispatching, the delay countdown runs in their
                // call and released events join the host collection.
                if (hostEvents)
                    lock (events)
                    {
                        // Host events are walked under a lock on their own collection.
                        ProcessChosen(events);
                    }
                if (eventsFromMidiIn.Count > 0)
                {
                    // The lock keeps ProcessEventsFromMidiIn from adding to the queue while it is
                    // walked and cleared.
                    lock (eventsFromMidiIn)
                    {
                        ProcessChosen(eventsFromMidiIn);
                        // Clearing after the walk means MIDI-in events are handled once. In learn
                        // mode, events that were not learned are dropped as well.
                        eventsFromMidiIn.Clear();
                    }
                }
            }

            etime = Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// Holder that pairs a delayed event with its remaining sample count.
        /// </summary>
        public class DMStruct<t1, t2>
        {
            public DMStruct(t1 e, t2 t) { Event = e; Time = t; }
            public t1 Event { get; set; }
            /// <summary>
            /// DMStruct is a class, not a struct, so DelayedMessages[i].Time can be decremented in
            /// place through the list indexer.
            /// </summary>
            public t2 Time { get; set; }
        }
	}
}
