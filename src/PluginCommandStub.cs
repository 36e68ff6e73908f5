/*
 * Serves as the entry point that the host's VST loader calls into: it creates the Plugin and
 * answers several host queries itself instead of passing them on. CanDo claims support for sending
 * and receiving VST and MIDI events and for receiving time info. Speaker arrangements and editor
 * key events are accepted without further work.
 */
using System;
using Jacobi.Vst.Core;
using Jacobi.Vst.Core.Plugin;
using Jacobi.Vst.Framework;
using Jacobi.Vst.Framework.Plugin;
using System.Runtime.InteropServices;


namespace MidiProcessor
{
    public class PluginCommandStub : StdPluginCommandStub, IVstPluginCommandStub
    {
        /// <summary>
        /// Keeps the instance made in CreatePluginInstance; nothing else in this class reads it.
        /// </summary>
        Plugin p;
        protected override IVstPlugin CreatePluginInstance()
        {
            p = new Plugin();
            return p;
        }

        /// <summary>
        /// Accepts any input and output layout by returning true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool SetSpeakerArrangement(Jacobi.Vst.Core.VstSpeakerArrangement saInput, Jacobi.Vst.Core.VstSpeakerArrangement saOutput) { return true; }

        /// <summary>
        /// Parses the string again for each comparison. Any of the five listed capabilities gives
        /// Yes; every other string, unknown ones included, gives No.
        /// </summary>
        public VstCanDoResult CanDo(String cando)
        {
            if (ParsePluginCanDo(cando) == VstPluginCanDo.ReceiveVstEvents || ParsePluginCanDo(cando) == VstPluginCanDo.ReceiveVstMidiEvent || ParsePluginCanDo(cando) == VstPluginCanDo.SendVstMidiEvent || ParsePluginCanDo(cando) == VstPluginCanDo.SendVstEvents || ParsePluginCanDo(cando) == VstPluginCanDo.ReceiveVstTimeInfo)
            {
                return VstCanDoResult.Yes;
            }

            return VstCanDoResult.No;
        }

        /// <summary>
        /// Reports the key as handled; the body does not reach the editor, whose KeyDown and KeyUp
        /// are empty anyway.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EditorKeyDown(byte ascii, VstVirtualKey virtualKey, VstModifierKeys modifers) { return true;}
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool EditorKeyUp(byte ascii, VstVirtualKey virtualKey, VstModifierKeys modifers) { return true; }
    }
}
