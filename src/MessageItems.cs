using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jacobi.Vst.Core;

namespace MidiProcessor {
    /// <summary>
    /// MIDI message item, which is displayed in list view.
    /// </summary>
    internal class MessageItem : ICloneable {

        /// <summary>
        /// Type codes of the eleven message kinds, compared with the byte Type.
        /// </summary>
        public static class MessageType {
            public const byte Controller = 0, BankProgramChange = 1, Wait = 2, ChangingController = 3, SysEx = 4, GenericMIDI = 5,
                FilterTransform = 6, CancelFilterTransform = 7, StopChangingController = 8, SendGroup = 9, VarEvent = 10;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageItem() {
            // -1 together with a null Linked marks an item that is not yet part of a link chain.
            Linked = null;
            LinkNum = -1;

            // All collections are created here, so a new item never has a null list or dictionary.
            GroupNum = new List<int>();

            Trans1 = new TriggerItem();
            Trans2 = new TriggerItem();

            // Values for Any MIDI Message triggers
            Trans1.Status.Add(0);
            // Each trigger starts with exactly one status and one channel entry, so index 0 can be
            // written at once by the editors.
            Trans2.Status.Add(0);

            // Values for Any MIDI Message triggers
            Trans1.Channel.Add(0);
            Trans2.Channel.Add(0);

            // Stop list, groups and variables all start empty, never null.
            MessagesToStop = new List<MessageItem>();
            Groups = new List<GroupItem>();
            Variables = new Dictionary<string, int>();
        }

        /// <summary>
        /// Enabled feature.
        /// </summary>
        public bool Enabled { get; set; }
        /// <summary>
        /// Displayed name of message.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Used for definition by user.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Base viariable.
        /// Points to messageitem which has value of common variables.
        /// </summary>
        public MessageItem Base { get; set; }

        /// <summary>
        /// MIDI Message type.
        /// </summary>
        public byte Type { get; set; }
        /// <summary>
        /// MIDI Message channel.
        /// </summary>
        public byte Channel { get; set; }

        /// <summary>
        /// Param 1.
        /// </summary>
        public byte Param1 { get; set; }
        /// <summary>
        /// Param 2.
        /// </summary>
        public byte Param2 { get; set; }
        /// <summary>
        /// Program.
        /// </summary>
        public byte Program { get; set; }
        /// <summary>
        /// Wait time?
        /// </summary>
        public int WaitTime { get; set; }

        /// <summary>
        /// Bank/program state.
        /// </summary>
        public bool BankChangeState { get; set; }
        /// <summary>
        /// Program/program state.
        /// </summary>
        public bool ProgramChangeState { get; set; }

        /// <summary>
        /// Key.
        /// </summary>
        public int Key { get; set; }
        /// <summary>
        /// Key 2.
        /// </summary>
        public int Key2 { get; set; }
        /// <summary>
        /// Cyclic?
        /// </summary>
        public bool Cyclic { get; set; }
        /// <summary>
        /// Two way?
        /// </summary>
        public bool TwoWay { get; set; }
        /// <summary>
        /// Counter.
        /// </summary>
        public int Counter { get; set; }
        /// <summary>
        /// Memory.
        /// </summary>
        public double Memory { get; set; }
        /// <summary>
        /// SysEx data.
        /// </summary>
        public byte[] SysExData { get; set; }
        /// <summary>
        /// SysEx with bank/program.
        /// </summary>
        public bool SysExWithBP { get; set; }

        /// <summary>
        /// Point to linked message.
        /// </summary>
        public MessageItem Linked { get; set; }
        /// <summary>
        /// With wait after this message is send.
        /// </summary>
        public bool WithWaitAfter { get; set; }
        /// <summary>
        /// WaitAfter value.
        /// </summary>
        public int WaitAfter { get; set; }
        /// <summary>
        /// WaitAfter counter value.
        /// </summary>
        public int WaitAfterCounter { get; set; }
        /// <summary>
        /// Wait should be if all connected (linked) messages are send.
        /// </summary>
        public bool WithWaitAfterWholeCycle { get; set; }
        /// <summary>
        /// Link position.
        /// </summary>
        public int LinkNum { get; set; }
        /// <summary>
        /// Group num.
        /// </summary>
        public List<int> GroupNum { get; set; }
        /// <summary>
        /// ID number of message message.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// First trigger for MIDI event.
        /// </summary>
        public TriggerItem Trans1 { get; set; }
        /// <summary>
        /// Second trigger for MIDI event.
        /// </summary>
        public TriggerItem Trans2 { get; set; }

        /// <summary>
        /// List of groups, which should be send if this messages is send.
        /// </summary>
        public List<GroupItem> Groups { get; set; }

        /// <summary>
        /// MIDI event.
        /// </summary>
        public VstMidiEvent Event { get; set; }
        /// <summary>
        /// Used for compare messages with old value in VarEvent or Transform.
        /// </summary>
        public double OldMem { get; set; }
        /// <summary>
        /// MIDI event for variables.
        /// </summary>
        public VstMidiEvent TriggerForVar { get; set; }

        /// <summary>
        /// Variables for many plugins.
        /// </summary>
        public Dictionary<string, int> Variables { get; set; }

        /// <summary>
        /// Messages to stop if this message was send.
        /// </summary>
        public List<MessageItem> MessagesToStop { get; set; }

        /// <summary>
        /// Clone function of class.
        /// </summary>
        /// <returns>Clone of object.</returns>
        public object Clone() {
            // The new item already carries the constructor's seeded triggers and empty
            // collections; each is overwritten below.
            MessageItem m = new MessageItem();

            m.BankChangeState = this.BankChangeState;
            m.Channel = this.Channel;
            m.Counter = this.Counter;
            m.Cyclic = this.Cyclic;
            // Description and Name must be non-null here, since ToCharArray is called on them.
            m.Description = new string(this.Description.ToCharArray());
            m.Enabled = this.Enabled;
            m.Key = this.Key;
            m.Key2 = this.Key2;
            m.Memory = this.Memory;
            m.Name = new string(this.Name.ToCharArray());
            m.Param1 = this.Param1;
            m.Param2 = this.Param2;
            m.Program = this.Program;
            m.ProgramChangeState = this.ProgramChangeState;

            // A null SysExData stays null in the copy; a non-null array is copied, so edits to the
            // copy's bytes leave the source alone.
            if (this.SysExData != null)
                m.SysExData = (byte[])this.SysExData.Clone();

            m.TwoWay = this.TwoWay;
            m.Type = this.Type;
            m.WaitTime = this.WaitTime;

            // Linked, Base, Event and TriggerForVar are copied as references, so clone and source
            // point to the same objects.
            m.Linked = this.Linked;
            m.WithWaitAfter = this.WithWaitAfter;
            m.WaitAfter = this.WaitAfter;
            m.WaitAfterCounter = this.WaitAfterCounter;
            m.WithWaitAfterWholeCycle = this.WithWaitAfterWholeCycle;
            m.LinkNum = this.LinkNum;
            m.OldMem = this.OldMem;
            m.TriggerForVar = this.TriggerForVar;

            // A fresh list replaces the constructor's one, so adding to the clone's group numbers
            // does not touch the source.
            if (m.GroupNum != null) {
                m.GroupNum = new List<int>();
                foreach (int n in this.GroupNum) {
                    m.GroupNum.Add(n);
                }
            }

            m.Number = this.Number;
            m.SysExWithBP = this.SysExWithBP;

            // Triggers are cloned through TriggerItem.Clone, which resets their Linked flag and
            // does not carry over the timer.
            m.Trans1 = (TriggerItem)this.Trans1.Clone();
            m.Trans2 = (TriggerItem)this.Trans2.Clone();

            // The list is new but its entries are the same MessageItem objects as the source's,
            // not copies.
            if (m.MessagesToStop != null) {
                m.MessagesToStop = new List<MessageItem>();
                foreach (MessageItem mm in this.MessagesToStop) {
                    m.MessagesToStop.Add(mm);
                }
            }

            // Same as above: a new list holding the source's GroupItem objects.
            if (m.Groups != null) {
                m.Groups = new List<GroupItem>();
                foreach (GroupItem g in this.Groups) {
                    m.Groups.Add(g);
                }
            }

            m.Base = this.Base;
            m.Event = this.Event;

            // Keys are copied into new strings and values are ints, so the clone's dictionary is
            // independent; duplicate keys cannot occur since the source is a dictionary.
            if (m.Variables != null) {
                m.Variables = new Dictionary<string, int>();
                foreach (KeyValuePair<string, int> kvp in this.Variables) {
                    string newKey = new string(kvp.Key.ToCharArray());
                    m.Variables.Add(newKey, kvp.Value);
                }
            }

            return m;
        }
    }

    /// <summary>
    /// List of MessageItems.
    /// </summary>
    internal class MessageList : List<MessageItem> { }

    /// <summary>
    /// List of TriggerItems.
    /// </summary>
    internal class Triggers : List<TriggerItem> { }

    /// <summary>
    /// Groups of MIDI messages.
    /// </summary>
    internal class GroupItem {
        /// <summary>
        /// Name of group.
        /// </summary>
        public string Name;
        /// <summary>
        /// Description of group.
        /// </summary>
        public string Description;
        /// <summary>
        /// Triggers, which invoke this events.
        /// </summary>
        public Triggers TriggersList;

        /// <summary>
        /// Constructor.
        /// </summary>
        public GroupItem() {
            // The trigger list starts empty, never null.
            TriggersList = new Triggers();
        }
    }

    /// <summary>
    /// Trigger for MIDI events.
    /// </summary>
    internal class TriggerItem : ICloneable {
        private List<MessageItem> _mitem;
        private List<int> _status;
        private List<int> _channel;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TriggerItem() {
            // All lists start empty; MessageItem's constructor then adds the single status and
            // channel seed.
            _status = new List<int>();
            _mitem = new List<MessageItem>();
            _channel = new List<int>();
            // Empty, not null, so Clone can call ToCharArray on them.
            Name = "";
            Description = "";
        }

        /// <summary>
        /// Clone function of class.
        /// </summary>
        /// <returns>Clone of object.</returns>
        public object Clone() {
            TriggerItem ca = new TriggerItem();

            // The list is new, but its entries are the source's MessageItem objects, not copies.
            foreach (MessageItem mm in this._mitem) {
                ca._mitem.Add(mm);
            }
            // Status and channel values are ints, so these copies are fully independent.
            foreach (int s in this._status) {
                ca._status.Add(s);
            }
            foreach (int c in this._channel) {
                ca._channel.Add(c);
            }

            ca.ControllerType = ControllerType;
            ca.ControllerV1 = ControllerV1;
            ca.ControllerV2 = ControllerV2;
            ca.ValueType = ValueType;
            ca.ValueV1 = ValueV1;
            ca.ValueV2 = ValueV2;
            // A cloned trigger always starts unlinked, whatever the source had.
            ca.Linked = false;
            ca.Filter = Filter;
            // Name and Description must be non-null, as ToCharArray is called on them.
            ca.Name = new string(Name.ToCharArray());
            ca.Description = new string(Description.ToCharArray());

            return ca;
        }

        /// <summary>
        /// MessageItem.
        /// </summary>
        public List<MessageItem> mitem {
            // The setter replaces the list outright, so it can be set to null; the constructor
            // alone does not rule that out.
            get { return this._mitem; }
            set { this._mitem = value; }
        }

        /// <summary>
        /// Displayed name of trigger.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Description of trigger.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Status to trigger.
        /// </summary>
        public List<int> Status {
            get { return this._status; }
            set { this._status = value; }
        }
        /// <summary>
        /// Channel to trigger.
        /// </summary>
        public List<int> Channel {
            get { return this._channel; }
            set { this._channel = value; }
        }
        /// <summary>
        /// Controller type to trigger.
        /// </summary>
        public int ControllerType { get; set; }
        /// <summary>
        /// Controller range 1.
        /// </summary>
        public byte ControllerV1 { get; set; }
        /// <summary>
        /// Controller range 2.
        /// </summary>
        public byte ControllerV2 { get; set; }
        /// <summary>
        /// Controller value type.
        /// </summary>
        public int ValueType { get; set; }
        /// <summary>
        /// Controller value range 1.
        /// </summary>
        public byte ValueV1 { get; set; }
        /// <summary>
        /// Controller value range 2.
        /// </summary>
        public byte ValueV2 { get; set; }
        /// <summary>
        /// Should be forward as linked message.
        /// </summary>
        public bool Linked { get; set; }
        /// <summary>
        /// Should block same messages from being forward.
        /// </summary>
        public bool Filter { get; set; }
        /// <summary>
        /// Timer for wait
        /// </summary>
        public System.Timers.Timer Timer { get; set; }
    }

    /// <summary>
    /// Variable.
    /// </summary>
    internal class Var : ICloneable {
        /// <summary>
        /// Name of variable.
        /// </summary>
        public string Name;
        /// <summary>
        /// Description.
        /// </summary>
        public string Description;
        /// <summary>
        /// Value of variable.
        /// </summary>
        public int Value;
        /// <summary>
        /// Variable type.
        /// </summary>
        public int Type;
        /// <summary>
        /// Lower bound.
        /// </summary>
        public int LBound;
        /// <summary>
        /// Upper bound.
        /// </summary>
        public int UBound;
        /// <summary>
        /// Up.
        /// </summary>
        public bool Up;

        /// <summary>
        /// Clone function of class.
        /// </summary>
        /// <returns>Clone of object.</returns>
        public object Clone() {
            // Name and Description must be non-null; a Var built without them throws here.
            return new Var() {
                Description = new string(this.Description.ToCharArray()),
                Name = new string(this.Name.ToCharArray()),
                Type = this.Type,
                Value = this.Value,
                LBound = this.LBound,
                UBound = this.UBound,
                Up = this.Up
            };
        }
    }
}
