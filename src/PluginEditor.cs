/*
 * Connects the VST editor interface to a WinForms control that holds the plugin's UI and much of
 * its state. The constructor creates the control and sets one mode. It then checks a license file
 * and switches the mode only when the license matches this product and version; otherwise a
 * welcome dialog is shown. Open and Close follow the host window's lifetime, toggling isReady and
 * the CPU load display. Most other members forward straight to the control, so the Plugin, its
 * processors and persistence read and change UI state through this class.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Jacobi.Vst.Core;
using Jacobi.Vst.Framework;
using Jacobi.Vst.Framework.Common;
using System.Windows.Forms;
using NAudio;
using NAudio.Midi;
using System.Drawing;

namespace MidiProcessor
{
    class PluginEditor : IVstPluginEditor
    {
        private Plugin _plugin;
        /// <summary>
        /// The constructor, SetLoad, ReadSettings and WriteSettings go through SafeInstance. Most
        /// other members go through Instance and dereference it directly; only the three Get*
        /// lookups check it for null.
        /// </summary>
        public WinFormsControlWrapper<MidiProcessorUI> _uiWrapper;
        /// <summary>
        /// Set by Open and cleared by Close. SetLoad pushes CPU load to the UI only while this is true.
        /// </summary>
        public bool isReady;

        public PluginEditor(Plugin plugin)
        {
            this._plugin = plugin;
            this._uiWrapper = new WinFormsControlWrapper<MidiProcessorUI>();            
            // The control gets the plugin reference before anything else, so the rest of the
            // constructor and later UI callbacks can act on it.
            this._uiWrapper.SafeInstance._plugin = plugin;
            MidiProcessorUI ui = this._uiWrapper.SafeInstance;
            // Mode true is the state that stays unless the license check below succeeds; only a
            // matching license sets it to false.
            this._uiWrapper.SafeInstance.SetMode(true);
            string LicensePath="";

            // The folder chosen depends on whether an "(x86)" Common Files folder exists. The
            // license file name is the product name with a .lic extension.
            if (!Directory.Exists(@"C:\Program Files (x86)\Common Files"))
                LicensePath = @"C:\Program Files\Common Files\Lanvero\"+Infos.ProductName()+".lic"; // x86 path
            else
                LicensePath = @"C:\Program Files (x86)\Common Files\Lanvero\" + Infos.ProductName() + ".lic"; // x64 path

            // A missing file, a failed check and a product or version mismatch all end the same
            // way: a modal welcome dialog, the control left in mode true, and the constructor
            // returning.
            if (!File.Exists(LicensePath))
            {
                Welcome welcome = new Welcome(ui);
                welcome.ShowDialog();
                return;
            }


            // The whole file is passed as text to the licensing call, which fills product,
            // version, use mode and name through its ref arguments.
            StreamReader reader = new StreamReader(LicensePath);
            string License = reader.ReadToEnd();
            reader.Close();
            string gs_product = string.Empty;
            string gs_version = string.Empty;
            string gs_usemode = string.Empty;
            string gs_name = "";
            if (!(LanveroLicenseSystem.LanveroLicenseSystemLibraryClient.CheckLicense(License, ref gs_product, ref gs_version, ref gs_usemode, ref gs_name, "WIN32")))
            {
                Welcome welcome = new Welcome(ui);
                welcome.ShowDialog();
                return;
            }
            else
            {


                // The license passes only when the product name is equal, the first characters of
                // the two version strings match and both strings have the same length. For plugin
                // version 1002 ("1002"), a license version "1005" is accepted, but "2002" and
                // "10020" are rejected.
                if (gs_product == plugin.ProductInfo.Product)
                    if (gs_version[0] == plugin.ProductInfo.Version.ToString()[0])
                        if (gs_version.Length == plugin.ProductInfo.Version.ToString().Length)
                        {
                            this._uiWrapper.SafeInstance.SetMode(false);
                         return;}

                Welcome welcome2 = new Welcome(ui);
                welcome2.ShowDialog();
                return;
            }

        }

        public void UpdateMidiOutChannelList()
        {
            this._uiWrapper.Instance.UpdateMidiOutChannelList();
        }

        /// <summary>
        /// Returns the UI's list of MIDI inputs, or null when no control exists; Plugin.Dispose
        /// relies on that null to skip closing the ports.
        /// </summary>
        public List<MidiIn> GetMidiInDevice()
        {
            if(this._uiWrapper.Instance!=null)
            return this._uiWrapper.Instance.MidiInDevice;
            else
            return null;

        }

        public List<MidiOut> GetMidiOutDevice()
        {
            if (this._uiWrapper.Instance != null)
                return this._uiWrapper.Instance.MidiOutDevice;
            else
                return null;
        }

        public CheckedListBox GetMidiChannels()
        {
            if (this._uiWrapper.Instance != null)
                return this._uiWrapper.Instance.chListBox;
            else
                return null;
        }

        public void FillList(bool s)
        {
            this._uiWrapper.Instance.FillList(s);
        }

        public void SendAll()
        {
            this._uiWrapper.Instance.SendAll();
        }

        public void SendEnabled(bool Automatic)
        {
            this._uiWrapper.Instance.SendEnabled(Automatic);
        }

        /// <summary>
        /// These properties return the control's members of the same name. ComboBox, CheckBox,
        /// ListView and list objects come back as references, so changes made through them act on
        /// the window's state.
        /// </summary>
        public ComboBox GroupsList
        {
            get { return this._uiWrapper.Instance.GroupsList; }
        }

        public List<GroupItem> Groups
        {
            get { return this._uiWrapper.Instance.groups; }
        }

        public Lanvero.Controls.CustomComboBox MidiInList
        {
            get { return this._uiWrapper.Instance.MidiInList; }
        }

        public Lanvero.Controls.CustomComboBox MidiOutList
        {
            get { return this._uiWrapper.Instance.MidiOutList; }
        }

        public Lanvero.Controls.CustomComboBox MidiOutChannelsList
        {
            get { return this._uiWrapper.Instance.MidiOutChannelsList; }
        }

        public bool Mode
        {
            get { return this._uiWrapper.Instance.Mode; }
        }

        public CheckBox AudioThru
        {
            get { return this._uiWrapper.Instance.AudioThru; }
        }

        public CheckBox ClearQueues
        {
            get { return this._uiWrapper.Instance.ClearQueues; }
        }

        public CheckBox MidiSync
        {
            get { return this._uiWrapper.Instance.MidiSync; }
        }

        public CheckBox SceneCycle
        {
            get { return this._uiWrapper.Instance.SceneCycle; }
        }

        public RadioButton Channeliser
        {
            get { return this._uiWrapper.Instance.Channeliser; }
        }

        public CheckBox MidiLearnOnIntMsgs
        {
            get { return this._uiWrapper.Instance.MidiLearnOnIntMsgs; }
        }

        public CheckBox SendMessages
        {
            get { return this._uiWrapper.Instance.SendMessages; }
        }

        /// <summary>
        /// Each of these int and bool properties reads and writes the member of the same name on
        /// the control. Nothing is cached or checked here, so a value set takes effect on the UI
        /// right away.
        /// </summary>
        public int PrevController
        { 
            get { return this._uiWrapper.Instance.PrevController; }
            set { this._uiWrapper.Instance.PrevController=value; }
        }

        public int NextController
        {
            get { return this._uiWrapper.Instance.NextController; }
            set { this._uiWrapper.Instance.NextController = value; }
        }

        public int MessageNoController 
        {
            get { return this._uiWrapper.Instance.MessageNoController; }
            set { this._uiWrapper.Instance.MessageNoController = value; }
        }

        public int PrevChannel
        {
            get { return this._uiWrapper.Instance.PrevChannel; }
            set { this._uiWrapper.Instance.PrevChannel = value; }
        }

        public int NextChannel
        {
            get { return this._uiWrapper.Instance.NextChannel; }
            set { this._uiWrapper.Instance.NextChannel = value; }
        }

        public int MessageNoChannel 
        {
            get { return this._uiWrapper.Instance.MessageNoChannel; }
            set { this._uiWrapper.Instance.MessageNoChannel = value; }
        }

        public int ClearEventsController 
        {
            get { return this._uiWrapper.Instance.ClearEventsController; }
            set { this._uiWrapper.Instance.ClearEventsController = value; }
        }

        public int ClearEventsChannel 
        {
            get { return this._uiWrapper.Instance.ClearEventsChannel; }
            set { this._uiWrapper.Instance.ClearEventsChannel = value; }
        }

        public int SendAllController 
        {
            get { return this._uiWrapper.Instance.SendAllController; }
            set { this._uiWrapper.Instance.SendAllController = value; }
        }

        public int SendAllChannel 
        {
            get { return this._uiWrapper.Instance.SendAllChannel; }
            set { this._uiWrapper.Instance.SendAllChannel = value; }
        }

        public int PrevStatus
        {
            get { return this._uiWrapper.Instance.PrevStatus; }
            set { this._uiWrapper.Instance.PrevStatus = value; }
        }

        public int NextStatus
        {
            get { return this._uiWrapper.Instance.NextStatus; }
            set { this._uiWrapper.Instance.NextStatus = value; }
        }

        public int MessageNoStatus
        {
            get { return this._uiWrapper.Instance.MessageNoStatus; }
            set { this._uiWrapper.Instance.MessageNoStatus = value; }
        }

        public int ClearEventsStatus
        {
            get { return this._uiWrapper.Instance.ClearEventsStatus; }
            set { this._uiWrapper.Instance.ClearEventsStatus = value; }
        }

        public int SendAllStatus
        {
            get { return this._uiWrapper.Instance.SendAllStatus; }
            set { this._uiWrapper.Instance.SendAllStatus = value; }
        }

        public int SendEnabledStatus
        {
            get { return this._uiWrapper.Instance.SendEnabledStatus; }
            set { this._uiWrapper.Instance.SendEnabledStatus = value; }
        }

        public int SendEnabledController
        {
            get { return this._uiWrapper.Instance.SendEnabledController; }
            set { this._uiWrapper.Instance.SendEnabledController = value; }
        }

        public int SendEnabledChannel
        {
            get { return this._uiWrapper.Instance.SendEnabledChannel; }
            set { this._uiWrapper.Instance.SendEnabledChannel = value; }
        }

        public bool SendEnabledOnly
        {
            get { return this._uiWrapper.Instance.SendEnabledOnly; }
            set { this._uiWrapper.Instance.SendEnabledOnly = value; }
        }

        public bool Filter
        {
            get { return this._uiWrapper.Instance.Filter; }
            set { this._uiWrapper.Instance.Filter = value; }
        }

        public bool ManualSendOnTheEnd
        {
            get { return this._uiWrapper.Instance.ManualSendOnTheEnd; }
            set { this._uiWrapper.Instance.ManualSendOnTheEnd = value; }
        }

        public CheckedListBox ChListBox
        {
            get { return this._uiWrapper.Instance.chListBox; }
        }

        public ComboBox LinksList
        {
            get { return this._uiWrapper.Instance.LinksList; }
        }

        public int linkedCounter
        {
            get { return this._uiWrapper.Instance.linkedCounter; }
            set { this._uiWrapper.Instance.linkedCounter = value; }
        }

        public ListView MapListVw
        {
            get { return this._uiWrapper.Instance.MapListVw; }
        }

        public void SetVUMeter(int num, int value)
        {
            this._uiWrapper.Instance.SetVUMeter(num, value);
        }

        public void SetLabel(float f)
        {
            this._uiWrapper.Instance.SetLabel(f);
        }

        public void SetMode(bool m)
        {
            this._uiWrapper.Instance.SetMode(m);
        }

        public Triggers TriggersList
        {
            get { return this._uiWrapper.Instance.TriggersList; }
        }

        public TriggersState TStates
        {
            get { return this._uiWrapper.Instance.TStates; }
        }

        public WatchVar WVar
        {
            get { return this._uiWrapper.Instance.WVar; }
        }
       
        /// <summary>
        /// Taken from the wrapper rather than from the control instance.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return this._uiWrapper.Bounds;
            }
        }

        /// <summary>
        /// Closing the window stops CPU load display updates and clears isReady.
        /// </summary>
        public void Close()
        {
            isReady = false;
            this._uiWrapper.Instance.TurnOnCPULoad = false;
        }

        public void KeyDown(byte ascii, VstVirtualKey virtualKey, VstModifierKeys modifers)
        {
        }

        public void KeyUp(byte ascii, VstVirtualKey virtualKey, VstModifierKeys modifers)
        {
        }

        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public VstKnobMode KnobMode
        {
            get;
            set;
        }

        /// <summary>
        /// The plugin's shared message list is handed over before the window opens, so the UI
        /// starts with the list the plugin keeps between editor windows. isReady and the CPU load
        /// display are turned on only after the control is attached to the host window.
        /// </summary>
        public void Open(IntPtr hWnd)
        {
            this._uiWrapper.Instance.mList = this._plugin.mList;
            this._uiWrapper.Open(hWnd);
            isReady = true;
            this._uiWrapper.Instance.TurnOnCPULoad = true;
        }

        public void ProcessIdle()
        {
        }

        public void OrderLinks()
        {
            this._uiWrapper.Instance.OrderLinks();
        }

        internal void OrderGroups()
        {
            this._uiWrapper.Instance.OrderGroups();
        }

        public void ClearCombosTexts()
        {
            this._uiWrapper.Instance.ClearCombosTexts();
        }

        public void SendMessage(int no)
        {
            this._uiWrapper.Instance.SendMessage(no);
        }

        public int CurrentMessage
        {
            get { return this._uiWrapper.Instance.CurrentMessage; }
            set { this._uiWrapper.Instance.CurrentMessage = value; }
        }

        public void ClearQueuesMethod()
        {
            this._uiWrapper.Instance.ClearQueuesMethod();
        }

        public void SendMessage(MessageItem mi)
        {
            this._uiWrapper.Instance.SendMessage(mi);
        }

        public void SendMessage(MessageItem mi, VstMidiEvent me)
        {
            this._uiWrapper.Instance.SendMessage(mi, me);
        }

        public List<Var> variables()
        {
            return this._uiWrapper.Instance.variables;
        }

        /// <summary>
        /// Calls that arrive while no window is open are dropped, so that load reading is lost
        /// rather than queued.
        /// </summary>
        public void SetLoad(double load)
        {
            if (isReady)
                this._uiWrapper.SafeInstance.SetLoad(load);
        }

        /// <summary>
        /// Both directions are forwarded to the control, so what is read must match what
        /// WriteSettings writes, in the same order.
        /// </summary>
        public void ReadSettings(BinaryReader reader)
        {
            this._uiWrapper.SafeInstance.ReadSettings(reader);
        }

        public void WriteSettings(BinaryWriter writer)
        {
            this._uiWrapper.SafeInstance.WriteSettings(writer);
        }

        /// <summary>
        /// Same as SendEnabled(true).
        /// </summary>
        public void SendEnabled()
        {
            this._uiWrapper.Instance.SendEnabled(true);
        }

        public bool SetTempoManually 
        {
            get { return this._uiWrapper.Instance.SetTempoManually;}
            set { this._uiWrapper.Instance.SetTempoManually = value;}
        }

        public int ManualTempo 
        {
            get { return this._uiWrapper.Instance.ManualTempo;}
            set { this._uiWrapper.Instance.ManualTempo=value;}
        }

        /// <summary>
        /// Calls SetTempo only when the value changes. If a host reports 120 on every block, only
        /// the first call updates the tempo, and the next update comes when the value becomes, say,
        /// 121.
        /// </summary>
        public void SetBPM(double bpm)
        {
            if (bpm != this._uiWrapper.Instance.bpm)
            {
                this._uiWrapper.Instance.SetTempo(bpm);
            }
        }

        public double GetBPM()
        {
            return this._uiWrapper.Instance.bpm;
        }

        /// <summary>
        /// After Open this is the same list object as Plugin.mList.
        /// </summary>
        public List<MessageItem> mList{get {return this._uiWrapper.Instance.mList;}}

        /// <summary>
        /// This clock is the one Plugin.Dispose stops.
        /// </summary>
        public Sanford.Multimedia.Midi.MidiInternalClock GetTimer()
        {
            return this._uiWrapper.Instance.GetTimer();
        }
    }
}
