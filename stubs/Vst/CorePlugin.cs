// Stands in for VST.NET's Jacobi.Vst.Core.Plugin: the interface a host calls on the plug-in's
// command stub. Only what the host stand-in (stubs/VstHost) and the plug-in use.
using System;
using System.Drawing;
using Jacobi.Vst.Framework;

namespace Jacobi.Vst.Core.Plugin
{
    public interface IVstPluginCommandStub
    {
        void Open(IVstHost host);
        void SetSampleRate(float sampleRate);
        void SetBlockSize(int blockSize);
        void MainsChanged(bool on);
        void ProcessEvents(VstEvent[] events);
        void ProcessReplacing(VstAudioBuffer[] inputs, VstAudioBuffer[] outputs);
        bool EditorGetRect(out Rectangle rect);
        bool EditorOpen(IntPtr hWnd);
        void EditorClose();
        byte[] GetChunk();
        bool SetChunk(byte[] data);
        VstCanDoResult CanDo(string cando);
        void Close();
    }
}
