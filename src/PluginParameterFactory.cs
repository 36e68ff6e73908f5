namespace MidiProcessor
{
    /// <summary>
    /// Parameter factory of the plug-in. The plug-in exposes no automatable parameters.
    /// </summary>
    class PluginParameterFactory
    {
    }
}
