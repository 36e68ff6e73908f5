namespace MidiProcessor
{
    /// <summary>
    /// Learn mode values the panel assigns to the processor's int LearnMode.
    /// </summary>
    internal static class LearnMode
    {
        public const int Nothing = Common.LEARN_NOTHING;
    }
}
