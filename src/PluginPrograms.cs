using Jacobi.Vst.Framework;

namespace MidiProcessor
{
    /// <summary>
    /// The plug-in's programs. The state is saved through persistence, so there are no programs to keep.
    /// </summary>
    class PluginPrograms : IVstPluginPrograms
    {
        private Plugin _plugin;

        public PluginPrograms(Plugin plugin)
        {
            this._plugin = plugin;
        }
    }
}
