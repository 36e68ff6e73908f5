/*
 * Saves and restores the plugin's state as a single chunk. Both directions ignore the program
 * collection and wrap the host's stream in an ASCII binary reader or writer for the editor's
 * settings code.
 */
using System.IO;
using System.Text;
using Jacobi.Vst.Core;
using Jacobi.Vst.Framework;
using System.Timers;

using System.Windows.Forms;

namespace MidiProcessor
{
    class PluginPersistence : IVstPluginPersistence
    {
        private Plugin _plugin;
        /// <summary>
        /// With ASCII, any non-ASCII character in a string written through the BinaryWriter is
        /// replaced by '?', and reading needs the same encoding.
        /// </summary>
        Encoding _encoding = Encoding.ASCII;

        public PluginPersistence(Plugin plugin)
        {
            this._plugin = plugin;
        }

        public bool CanLoadChunk(VstPatchChunkInfo chunkInfo)
        {
            return true;
        }
        int num=0;
        /// <summary>
        /// Needs the editor to exist, since the settings are read into its control.
        /// </summary>
        public void ReadPrograms(Stream stream, VstProgramCollection programs)
        {
            BinaryReader reader = new BinaryReader(stream, this._encoding);
            this._plugin._pluginEditor.ReadSettings(reader);
        }

        public void WritePrograms(Stream stream, VstProgramCollection programs)
        {
            BinaryWriter writer = new BinaryWriter(stream, this._encoding);
            this._plugin._pluginEditor.WriteSettings(writer);
        }

    }
}
