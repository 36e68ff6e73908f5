namespace MidiProcessor
{
    /// <summary>
    /// Delta-frame markers of the plug-in's own queued events, as the audio processor dispatches them.
    /// </summary>
    public enum VstInputEventsEnum
    {
        GeneratorTick = -5,
        Midiconverter = -20,
        ClickMessage = -21
    }
}
