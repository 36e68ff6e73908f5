namespace MidiProcessor
{
    /// <summary>
    /// Constants shared by the processor and the editors.
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// High nibble of the first channel voice message (Note Off); kind = nibble - CTRL_ON.
        /// </summary>
        public const int CTRL_ON = 8;

        /// <summary>
        /// Learn mode value that means no learning.
        /// </summary>
        public const int LEARN_NOTHING = 0;
    }
}
