// Stands in for VST.NET's Jacobi.Vst.Core (Jacobi.Vst.Core.dll): the event, buffer, time-info and
// enum types the plug-in uses. Written from the plug-in's callers, not from the library.
using System;

namespace Jacobi.Vst.Core
{
    public enum VstEventTypes
    {
        MidiEvent = 1,
        MidiSysExEvent = 6
    }

    public abstract class VstEvent
    {
        protected VstEvent(int deltaFrames)
        {
            DeltaFrames = deltaFrames;
        }

        public abstract VstEventTypes EventType { get; }

        public int DeltaFrames { get; set; }
    }

    /// <summary>
    /// A MIDI event. MidiData is the caller's own array (it may be null); the two 7-argument forms
    /// carry an extra int array or a float for the plug-in's internal events.
    /// </summary>
    public class VstMidiEvent : VstEvent
    {
        public VstMidiEvent(int deltaFrames, int noteLength, int noteOffset, byte[] midiData, short detune, byte noteOffVelocity)
            : base(deltaFrames)
        {
            NoteLength = noteLength;
            NoteOffset = noteOffset;
            MidiData = midiData;
            Detune = detune;
            NoteOffVelocity = noteOffVelocity;
        }

        public VstMidiEvent(int deltaFrames, int noteLength, int noteOffset, byte[] midiData, short detune, byte noteOffVelocity, int[] midiDataEx)
            : this(deltaFrames, noteLength, noteOffset, midiData, detune, noteOffVelocity)
        {
            MidiDataEx = midiDataEx;
        }

        public VstMidiEvent(int deltaFrames, int noteLength, int noteOffset, byte[] midiData, short detune, byte noteOffVelocity, float param)
            : this(deltaFrames, noteLength, noteOffset, midiData, detune, noteOffVelocity)
        {
            Param = param;
        }

        public override VstEventTypes EventType
        {
            get { return VstEventTypes.MidiEvent; }
        }

        public byte[] MidiData { get; private set; }

        public int[] MidiDataEx { get; private set; }

        public float Param { get; private set; }

        public int NoteLength { get; set; }

        public int NoteOffset { get; private set; }

        public short Detune { get; private set; }

        public byte NoteOffVelocity { get; private set; }
    }

    /// <summary>
    /// A SysEx event. It derives from VstMidiEvent because the plug-in casts every queued event to
    /// VstMidiEvent; its MidiData is the SysEx array itself.
    /// </summary>
    public class VstMidiSysExEvent : VstMidiEvent
    {
        public VstMidiSysExEvent(int deltaFrames, byte[] sysexData)
            : base(deltaFrames, 0, 0, sysexData, 0, 0)
        {
            SysExData = sysexData;
        }

        public override VstEventTypes EventType
        {
            get { return VstEventTypes.MidiSysExEvent; }
        }

        public byte[] SysExData { get; private set; }
    }

    /// <summary>
    /// One channel of audio samples.
    /// </summary>
    public class VstAudioBuffer
    {
        float[] _samples;

        public VstAudioBuffer(int sampleCount)
        {
            _samples = new float[sampleCount];
        }

        public int SampleCount
        {
            get { return _samples.Length; }
        }

        public float this[int index]
        {
            get { return _samples[index]; }
            set { _samples[index] = value; }
        }
    }

    public class VstTimeInfo
    {
        public double Tempo { get; set; }
    }

    [Flags]
    public enum VstTimeInfoFlags
    {
        None = 0,
        TempoValid = 1 << 10
    }

    public enum VstCanDoResult
    {
        No = -1,
        Unknown = 0,
        Yes = 1
    }

    public enum VstPluginCanDo
    {
        Unknown,
        SendVstEvents,
        SendVstMidiEvent,
        ReceiveVstEvents,
        ReceiveVstMidiEvent,
        ReceiveVstTimeInfo
    }

    public enum VstPluginCategory
    {
        Unknown,
        Effect,
        Synth
    }

    public enum VstKnobMode
    {
        CircularMode,
        CircularRelativeMode,
        LinearMode
    }

    public enum VstVirtualKey
    {
        None
    }

    [Flags]
    public enum VstModifierKeys
    {
        None = 0
    }

    public class VstSpeakerArrangement
    {
    }

    public class VstPatchChunkInfo
    {
    }
}
