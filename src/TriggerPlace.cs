namespace MidiProcessor
{
    /// <summary>
    /// Where a message made by a trigger enters: Host sends it straight out (destination 5).
    /// </summary>
    public enum TriggerPlace
    {
        Host = 5
    }
}
