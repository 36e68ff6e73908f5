// Stands in for VST.NET's Jacobi.Vst.Framework: the interfaces between plug-in and host, the
// event collection and the product info. Written from the plug-in's callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Jacobi.Vst.Core;

namespace Jacobi.Vst.Framework
{
    /// <summary>
    /// A plain writable list of events; the plug-in also locks on it.
    /// </summary>
    public class VstEventCollection : List<VstEvent>
    {
    }

    public class VstProductInfo
    {
        public VstProductInfo(string product, string vendor, int version)
        {
            Product = product;
            Vendor = vendor;
            Version = version;
        }

        public string Product { get; private set; }

        public string Vendor { get; private set; }

        public int Version { get; private set; }
    }

    [Flags]
    public enum VstPluginCapabilities
    {
        None = 0
    }

    public class VstProgramCollection
    {
    }

    public interface IExtensible
    {
        T GetInstance<T>() where T : class;
    }

    public interface IVstHost : IExtensible
    {
    }

    public interface IVstHostSequencer
    {
        VstTimeInfo GetTime(VstTimeInfoFlags filterFlags);
    }

    public interface IVstMidiProcessor
    {
        int ChannelCount { get; }
        void Process(VstEventCollection events);
    }

    public interface IVstPluginMidiSource
    {
        int ChannelCount { get; }
    }

    public interface IVstPluginEditor
    {
        Rectangle Bounds { get; }
        void Close();
        void KeyDown(byte ascii, VstVirtualKey virtualKey, VstModifierKeys modifers);
        void KeyUp(byte ascii, VstVirtualKey virtualKey, VstModifierKeys modifers);
        VstKnobMode KnobMode { get; set; }
        void Open(IntPtr hWnd);
        void ProcessIdle();
    }

    public interface IVstPluginPersistence
    {
        bool CanLoadChunk(VstPatchChunkInfo chunkInfo);
        void ReadPrograms(Stream stream, VstProgramCollection programs);
        void WritePrograms(Stream stream, VstProgramCollection programs);
    }

    public interface IVstPluginPrograms
    {
    }

    public interface IVstPluginAudioProcessor
    {
        int InputCount { get; }
        int OutputCount { get; }
        float SampleRate { get; set; }
        int BlockSize { get; set; }
        void Process(VstAudioBuffer[] inChannels, VstAudioBuffer[] outChannels);
    }

    public interface IVstPlugin : IExtensible, IDisposable
    {
        IVstHost Host { get; }
        VstProductInfo ProductInfo { get; }
        void Open(IVstHost host);
        void Resume();
    }
}
