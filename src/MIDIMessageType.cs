namespace MidiProcessor
{
    /// <summary>
    /// The eleven kinds of message the list holds, by their type code.
    /// </summary>
    public enum MIDIMessageType
    {
        Controller = 0,
        BankProgramChange = 1,
        Wait = 2,
        ChangingController = 3,
        SysEx = 4,
        GenericMIDI = 5,
        FilterTransform = 6,
        CancelFilterTransform = 7,
        StopChangingController = 8,
        SendGroup = 9,
        VarEvent = 10
    }
}
