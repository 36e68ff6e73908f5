// Stand-in for Sanford.Multimedia.Midi's MidiInternalClock: the plug-in only sets its tempo and
// starts and stops it.
namespace Sanford.Multimedia.Midi
{
    public class MidiInternalClock
    {
        public MidiInternalClock()
        {
            Tempo = 500000;
        }

        /// <summary>
        /// Microseconds per quarter note.
        /// </summary>
        public int Tempo { get; set; }

        public bool IsRunning { get; private set; }

        public void Start()
        {
            IsRunning = true;
        }

        public void Stop()
        {
            IsRunning = false;
        }
    }
}
