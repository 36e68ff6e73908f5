// Stand-in for the members of a modified NAudio that the plug-in calls and that NAudio 1.10.0
// lacks: SysExMessage, Oscillator, MidiIn.SetProcessCallback, MidiOut.Send(int, int, int) and
// MidiOut.SendLongMessage. Each hands on to NAudio 1.10.0's own members.
using System;
using NAudio.Midi;

namespace NAudio.Midi
{
    /// <summary>
    /// A system-exclusive message as the MIDI input callback hands it on.
    /// </summary>
    public class SysExMessage
    {
        private readonly byte[] data;

        public SysExMessage(byte[] data)
        {
            this.data = data;
        }

        public byte[] GetBytes()
        {
            return data;
        }
    }
}

namespace NAudio.Dsp.Generator
{
    /// <summary>
    /// An oscillator of a given wave form. The plug-in only constructs it.
    /// </summary>
    public class Oscillator
    {
        public enum OscillatorType
        {
            Sine,
            Saw,
            Square
        }

        public Oscillator(OscillatorType type)
        {
            Type = type;
        }

        public OscillatorType Type { get; private set; }
    }
}

namespace MidiProcessor
{
    /// <summary>
    /// The modified NAudio's MidiIn and MidiOut members, as extension methods. They live in the
    /// plug-in's namespace so that files without "using NAudio.Midi" see them.
    /// </summary>
    public static class NAudioExtensions
    {
        /// <summary>
        /// Hands each short message the port receives on as (null, message). NAudio 1.10.0 does
        /// not receive system-exclusive messages, so the first argument is always null.
        /// </summary>
        public static void SetProcessCallback(this MidiIn midiIn, Action<SysExMessage, MidiMessage> callback)
        {
            midiIn.MessageReceived += (sender, e) => callback(null, new MidiMessage(e.RawMessage));
        }

        public static void Send(this MidiOut midiOut, int status, int data1, int data2)
        {
            midiOut.Send(status | (data1 << 8) | (data2 << 16));
        }

        public static void SendLongMessage(this MidiOut midiOut, byte[] data)
        {
            midiOut.SendBuffer(data);
        }
    }
}
