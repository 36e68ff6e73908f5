/*
 * Turns list entries into VST MIDI events and inserts them into the shared MessageEvents list of
 * the plugin's MIDI processor, either at the front or at the index held in the audio processor's
 * mec counter, which goes up by one after each insertion. Kinds that need running state (changing
 * controller, filter transform, cancel and stop) also get a cloned item in SpecialEvents, tied to
 * its queued marker event through the clone's Event field. The rest of the file drives the item
 * list: moving selected items up or down while keeping each item's Number equal to its position,
 * copying and pasting items as independent or linked clones, clearing every queue under nested
 * locks, deleting all items, and small handlers for the VU meters, the sync timer and check-box
 * changes.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using Jacobi.Vst.Core;
using VU_MeterLibrary;
using Microsoft.Win32;
using Sanford.Multimedia.Midi;
using System.Runtime.CompilerServices;
using System.Threading;
using Lanvero.Controls;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace MidiProcessor {
    #region MidiProcessorUI

    internal partial class MidiProcessorUI : Panel {
        #region Add

        /// <summary>
        /// With PutOnTheEnd set, each event goes in at index mec, so events from successive end
        /// insertions stay in call order; otherwise it goes at index 0, or at a running index ii
        /// for kinds that queue several events, so that group keeps its own order at the front. A
        /// null item returns before anything is changed.
        /// </summary>
        private void PutMessageItemInQueue(MessageItem mi, bool PutOnTheEnd) {
            if (mi == null) return;

            // The item's Number is shown in the status label before the type is checked, so it
            // changes even when a SysEx item is later dropped for being too short.
            TStates.message.Text = mi.Number.ToString();

            if (mi.Type == MessageItem.MessageType.Controller) {
                // The port comes from the channel's high nibble minus 8, clamped at 0: for Channel
                // 179 (0xB3), 179 >> 4 = 11 and 11 - 8 = 3, so port 3; any value below 128 gives
                // port 0.
                int port = Math.Max(0, (mi.Channel >> 4) - 8);
                int[] newdata = new int[8];
                // Slots 0 to 2 hold channel, controller and value: a Variables entry of 0 keeps
                // the item's own field, and a nonzero entry n puts n - 1 there instead, so
                // Variables["Controller"] = 3 stores 2.
                newdata[0] =
                    mi.Variables["Channel"] == 0
                        ? mi.Channel
                        : mi.Variables["Channel"] - 1;
                newdata[1] =
                    mi.Variables["Controller"] == 0
                        ? mi.Param1
                        : mi.Variables["Controller"] - 1;
                newdata[2] = mi.Variables["Value"] == 0
                    ? mi.Param2
                    : mi.Variables["Value"] - 1;
                // Slots 4 to 6 always hold the item's literal channel (low four bits), controller
                // and value, whether or not variables replaced slots 0 to 2.
                newdata[3] = 0;
                newdata[4] = mi.Channel%16;
                newdata[5] = mi.Param1;
                newdata[6] = mi.Param2;
                // Bit mask of the slots taken from variables: 1 for channel, 2 for controller, 4
                // for value; channel and value from variables give 1 + 4 = 5.
                int data = (mi.Variables["Channel"] == 0 ? 0 : 1) +
                           (mi.Variables["Controller"] == 0 ? 0 : 2) +
                           (mi.Variables["Value"] == 0 ? 0 : 4);
                byte[] MEvent = new byte[4];
                VstMidiEvent evt = new VstMidiEvent((int) VstInputEventsEnum.Midiconverter, mi.Trans1.Channel[0], data,
                                                    MEvent, 0, (byte) port, newdata);
                // Only this insertion index depends on PutOnTheEnd; mec is incremented in both
                // cases.
                if (PutOnTheEnd)
                    _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                else
                    _plugin._midiProcessor.MessageEvents.Insert(0, evt);
                ++_plugin._audioProcessor.mec;
            }
            else if (mi.Type == MessageItem.MessageType.BankProgramChange) {
                // Front index for this branch, so a bank MSB, bank LSB and program change queued
                // at the front keep that order at indices 0, 1 and 2.
                int ii = 0;
                if (mi.BankChangeState == true) {
                    int[] newdata = new int[8];
                    // The event's port argument is 3 for both bank messages and 4 for the program
                    // change below.
                    int port = 3;
                    // 176 + Channel is the control change status byte for that channel, such as
                    // 178 (0xB2) for channel 2; slot 1 is controller 0, Bank Select MSB, and slot
                    // 2 the MSB value.
                    newdata[0] = mi.Variables["Channel"] == 0
                                     ? (176 + mi.Channel)
                                     : mi.Variables["Channel"] - 1;
                    newdata[1] = 0;
                    newdata[2] = mi.Variables["Bank MSB"] == 0
                                     ? mi.Param1
                                     : mi.Variables["Bank MSB"] - 1;
                    newdata[3] = 0;
                    newdata[4] = mi.Channel;
                    newdata[6] = mi.Param1;
                    // Flag 1 marks a channel from a variable and flag 2 a bank value from a
                    // variable; no value flag 4 is used in this event.
                    int data = (mi.Variables["Channel"] == 0 ? 0 : 1) +
                               (mi.Variables["Bank MSB"] == 0 ? 0 : 2);

                    VstMidiEvent evt = new VstMidiEvent((int) VstInputEventsEnum.ClickMessage, mi.Trans1.Channel[0],
                                                        data,
                                                        new byte[4], 0, (byte) port, newdata);
                    if (PutOnTheEnd)
                        _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                    else
                        _plugin._midiProcessor.MessageEvents.Insert(ii++, evt);
                    ++_plugin._audioProcessor.mec;

                    // The second event repeats the layout for controller 32, Bank Select LSB,
                    // carrying Param2 or the "Bank LSB" variable.
                    int[] newdata1 = new int[8];
                    port = 3;
                    newdata1[0] = mi.Variables["Channel"] == 0
                                      ? (176 + mi.Channel)
                                      : mi.Variables["Channel"] - 1;
                    newdata1[1] = (byte) 32;
                    newdata1[2] = mi.Variables["Bank LSB"] == 0
                                      ? mi.Param2
                                      : mi.Variables["Bank LSB"] - 1;
                    newdata1[3] = 0;
                    newdata1[4] = mi.Channel;
                    newdata1[6] = mi.Param2;
                    data = (mi.Variables["Channel"] == 0 ? 0 : 1) +
                           (mi.Variables["Bank LSB"] == 0 ? 0 : 2);

                    VstMidiEvent evt1 = new VstMidiEvent((int) VstInputEventsEnum.ClickMessage, mi.Trans1.Channel[0],
                                                         data,
                                                         new byte[4], 0, (byte) port, newdata1);
                    if (PutOnTheEnd)
                        _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt1);
                    else
                        _plugin._midiProcessor.MessageEvents.Insert(ii++, evt1);
                    ++_plugin._audioProcessor.mec;
                }

                // 192 + Channel is the program change status byte, such as 192 (0xC0) for channel
                // 0; the program number goes in slot 1 and slot 5, with slots 2 and 3 zero.
                if (mi.ProgramChangeState == true) {
                    int[] newdata = new int[8];
                    int port = 4;
                    newdata[0] = mi.Variables["Channel"] == 0
                                     ? 192 + mi.Channel
                                     : mi.Variables["Channel"] - 1;
                    newdata[1] = mi.Variables["Program"] == 0
                                     ? mi.Program
                                     : mi.Variables["Program"] - 1;
                    newdata[2] = 0;
                    newdata[3] = 0;
                    newdata[4] = mi.Channel;
                    newdata[5] = mi.Program;
                    // Program uses bit 4 here, not bit 2. This matches the Controller branch, where
                    // the value sits in slot 2 and its flag is 4.
                    int data = (mi.Variables["Channel"] == 0 ? 0 : 1) +
                               (mi.Variables["Program"] == 0 ? 0 : 4);
                    VstMidiEvent evt = new VstMidiEvent((int) VstInputEventsEnum.ClickMessage, mi.Trans1.Channel[0],
                                                        data,
                                                        new byte[4], 0, (byte) port, newdata);
                    if (PutOnTheEnd)
                        _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                    else
                        _plugin._midiProcessor.MessageEvents.Insert(ii++, evt);
                    ++_plugin._audioProcessor.mec;
                }
            }
            else if (mi.Type == MessageItem.MessageType.Wait) {
                // A wait becomes one event whose first argument is the wait in samples: WaitTime
                // 250 ms at 44100 Hz gives 250 * 44100 / 1000 = 11025; the wait variable, TwoWay
                // as 1 or 0, Param1, Param2 and Memory go in the remaining arguments.
                VstMidiEvent evt = new VstMidiEvent(
                    (int) (mi.WaitTime*_plugin._audioProcessor.SampleRate/1000.0d),
                    mi.Variables["Wait"], mi.TwoWay ? 1 : 0, null,
                    (sbyte) mi.Param1, (byte) mi.Param2, (float) mi.Memory);

                if (PutOnTheEnd)
                    _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                else
                    _plugin._midiProcessor.MessageEvents.Insert(0, evt);
                ++_plugin._audioProcessor.mec;
            }
            else if (mi.Type == MessageItem.MessageType.ChangingController) {
                // The lock on SpecialEvents is held while the clone is built and both lists are
                // changed, so other code that locks SpecialEvents sees the marker event and its
                // special item added together.
                lock (_plugin._midiProcessor.SpecialEvents) {
                    // The queued copy is a clone with both filters off and its times converted
                    // from milliseconds to samples, while Base keeps a reference to the list item
                    // it came from.
                    MessageItem newmi = (MessageItem) mi.Clone();
                    newmi.Trans1.Filter = false;
                    newmi.Trans2.Filter = false;
                    // WaitTime 10 ms at 48000 Hz gives 480 samples; Counter and WaitAfterCounter
                    // start at the full converted values.
                    newmi.WaitTime = (int)(mi.WaitTime * _plugin._audioProcessor.SampleRate / 1000.0d);
                    newmi.Counter = newmi.WaitTime;
                    newmi.WaitAfter = (int)(mi.WaitAfter*_plugin._audioProcessor.SampleRate/1000.0d);
                    newmi.WaitAfterCounter = newmi.WaitAfter;
                    newmi.Base = mi;
                    
                    // The first argument -1 marks a changing-controller entry in the queue; filter
                    // transform uses -2, cancel -3 and stop -4, and in each case the clone's Event
                    // field points at its marker.
                    VstMidiEvent evt = new VstMidiEvent(-1, mi.Trans1.Channel[0], 0, null, 0, (byte)0);
                    newmi.Event = evt;
                        // At the end, the clone is appended to SpecialEvents; at the front, both
                        // the marker and the clone go to index 0, so both lists gain their new
                        // entry at the same end.
                        if (PutOnTheEnd) {
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                            _plugin._midiProcessor.SpecialEvents.Add(newmi);
                        }
                        else {
                            _plugin._midiProcessor.MessageEvents.Insert(0, evt);
                            _plugin._midiProcessor.SpecialEvents.Insert(0, newmi);
                        }
                    ++_plugin._audioProcessor.mec;
                }
            }
            else if (mi.Type == MessageItem.MessageType.SysEx) {
                // SysEx data shorter than three bytes is dropped: nothing is queued and mec does
                // not change.
                if (mi.SysExData.Length < 3) return;
                VstMidiSysExEvent evt = new VstMidiSysExEvent(0, mi.SysExData);
                if (PutOnTheEnd)
                    _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                else
                    _plugin._midiProcessor.MessageEvents.Insert(0, evt);
                ++_plugin._audioProcessor.mec;
                // ii starts at 1 so that, at the front, the extra events land directly after the
                // SysEx event at index 0.
                if (mi.SysExWithBP) {
                    int ii = 1;
                    if (mi.Cyclic) {
                        // For a cyclic item, a wait event of WaitTime converted to samples with
                        // third argument 1 comes before any bank or program events.
                        VstMidiEvent evt5 = new VstMidiEvent((int)(mi.WaitTime*_plugin._audioProcessor.SampleRate/1000.0d),
                            0, 1, null, 0, 1);
                        if (PutOnTheEnd)
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt5);
                        else
                            _plugin._midiProcessor.MessageEvents.Insert(ii++, evt5);
                        ++_plugin._audioProcessor.mec;
                    }
                    // Bank select is sent as two raw control changes, controller 0 with Param1 and
                    // controller 32 with Param2, each on status byte 176 + Channel with a zero
                    // fourth byte.
                    if (mi.BankChangeState == true) {
                        byte[] evData = new byte[4];
                        evData[0] = (byte)(176 + mi.Channel);
                        evData[1] = (byte)0;
                        evData[2] = (byte)mi.Param1;
                        evData[3] = (byte)0;
                        VstMidiEvent evt1 = new VstMidiEvent(0, 0, 0, evData, 0, (byte)0);
                        if (PutOnTheEnd)
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt1);
                        else
                            _plugin._midiProcessor.MessageEvents.Insert(ii++, evt1);
                        ++_plugin._audioProcessor.mec;
                        byte[] evData1 = new byte[4];
                        evData1[0] = (byte)(176 + mi.Channel);
                        evData1[1] = (byte)32;
                        evData1[2] = (byte)mi.Param2;
                        evData1[3] = (byte)0;
                        VstMidiEvent evt12 = new VstMidiEvent(0, 0, 0, evData1, 0, (byte)0);
                        if (PutOnTheEnd)
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt12);
                        else
                            _plugin._midiProcessor.MessageEvents.Insert(ii++, evt12);
                        ++_plugin._audioProcessor.mec;
                    }
                    // The program change goes out as raw bytes 192 + Channel and Program, padded
                    // with zeros to four bytes.
                    if (mi.ProgramChangeState == true) {
                        byte[] evData = new byte[4];
                        evData[0] = (byte)(192 + mi.Channel);
                        evData[1] = (byte)mi.Program;
                        evData[2] = (byte)0;
                        evData[3] = (byte)0;
                        VstMidiEvent evtPrg = new VstMidiEvent(0, 0, 0, evData, 0, (byte)0);
                        if (PutOnTheEnd)
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evtPrg);
                        else
                            _plugin._midiProcessor.MessageEvents.Insert(ii++, evtPrg);
                        ++_plugin._audioProcessor.mec;
                    }
                }
            }
            else if (mi.Type == MessageItem.MessageType.GenericMIDI) {
                VstEvent evt;
                int ii = 0;
                // Without TwoWay, the whole SysExData becomes one event: under four bytes it is
                // sent as a short message, otherwise as a SysEx event.
                if (mi.TwoWay == false) {
                    if (mi.SysExData.Length < 4) {
                        byte[] evData = new byte[4];
                        evData[0] = (byte)0;
                        evData[1] = (byte)0;
                        evData[2] = (byte)0;
                        // At most three bytes are copied and missing ones stay zero, so {0x90, 60}
                        // becomes {0x90, 60, 0, 0}.
                        for (int i = 0; i < mi.SysExData.Length && i < 3; ++i) {
                            evData[i] = mi.SysExData[i];
                        }
                        evData[3] = (byte)0;
                        evt = new VstMidiEvent(0, mi.Trans1.Channel[0], 0, evData, 0, (byte)0);
                    }
                    else
                        evt = new VstMidiSysExEvent(0, mi.SysExData);
                    if (PutOnTheEnd)
                        _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                    else
                        _plugin._midiProcessor.MessageEvents.Insert(0, evt);
                    ++_plugin._audioProcessor.mec;
                    // Setting ii to 1 puts the optional extras below after this single event when
                    // inserting at the front.
                    ii = 1;
                }
                else {
                    // With TwoWay, the data is read as a stream: bytes from 240 (0xF0) through the
                    // next 247 (0xF7) become one SysEx event, and everything outside such a block
                    // is cut into three-byte short messages, all queued in stream order.
                    int pos = 0;
                    bool inSysEx = false;
                    int eventStart = 0;
                    while (pos < mi.SysExData.Length) {
                        // A 240 byte always starts a new block, even inside an open one, so the
                        // bytes of the earlier unfinished block are discarded.
                        if (mi.SysExData[pos] == 240) {
                            inSysEx = true;
                            eventStart = pos;
                            pos++;
                        }
                        else if (inSysEx && mi.SysExData[pos] == 247) {
                            inSysEx = false;
                            // The block is copied with both of its delimiters; for {0xF0, 0x7E,
                            // 0xF7, 0xB0, 7, 100} this yields a three-byte SysEx event, and the
                            // outer branch then reads B0 07 64 as one short message.
                            byte[] sysEx = new byte[pos - eventStart + 1];
                            for (int ii2 = eventStart; ii2 <= pos; ++ii2)
                                sysEx[ii2 - eventStart] = mi.SysExData[ii2];
                            evt = new VstMidiSysExEvent(0, sysEx);
                            if (PutOnTheEnd)
                                _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                            else
                                _plugin._midiProcessor.MessageEvents.Insert(ii++, evt);
                            ++_plugin._audioProcessor.mec;
                            pos++;
                        }
                        else if (!inSysEx) {
                            // Outside a SysEx block, the next three bytes are read as one short
                            // message; bytes missing at the end of the data are sent as zeros.
                            byte[] evData = new byte[4];
                            evData[0] = mi.SysExData[pos++];
                            evData[1] = pos < mi.SysExData.Length ? mi.SysExData[pos++] : (byte)0;
                            evData[2] = pos < mi.SysExData.Length ? mi.SysExData[pos++] : (byte)0;
                            evData[3] = (byte)0;
                            evt = new VstMidiEvent(0, mi.Trans1.Channel[0], 0, evData, 0, (byte)0);
                            if (PutOnTheEnd)
                                _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                            else
                                _plugin._midiProcessor.MessageEvents.Insert(ii++, evt);
                            ++_plugin._audioProcessor.mec;
                        }
                        else {
                            // Bytes inside an open block are only skipped here; if no 247 follows
                            // before the end, nothing is queued for that block.
                            pos++;
                        }
                    }
                }


                // The same cyclic wait and bank and program events as in the SysEx branch; with
                // TwoWay, ii has already moved past the parsed events, so at the front they follow
                // those events.
                if (mi.SysExWithBP) {
                    if (mi.Cyclic) {
                        VstMidiEvent evt5 = new VstMidiEvent((int)(mi.WaitTime*_plugin._audioProcessor.SampleRate/1000.0d),
                            0, 1, null, 0, 1);
                        if (PutOnTheEnd)
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt5);
                        else
                            _plugin._midiProcessor.MessageEvents.Insert(ii++, evt5);
                        ++_plugin._audioProcessor.mec;
                    }
                    if (mi.BankChangeState == true) {
                        byte[] evData = new byte[4];
                        evData[0] = (byte)(176 + mi.Channel);
                        evData[1] = (byte)0;
                        evData[2] = (byte)mi.Param1;
                        evData[3] = (byte)0;
                        VstMidiEvent evt1 = new VstMidiEvent(0, 0, 0, evData, 0, (byte)0);
                        if (PutOnTheEnd)
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt1);
                        else
                            _plugin._midiProcessor.MessageEvents.Insert(ii++, evt1);
                        ++_plugin._audioProcessor.mec;
                        byte[] evData1 = new byte[4];
                        evData1[0] = (byte)(176 + mi.Channel);
                        evData1[1] = (byte)32;
                        evData1[2] = (byte)mi.Param2;
                        evData1[3] = (byte)0;
                        VstMidiEvent evt12 = new VstMidiEvent(0, 0, 0, evData1, 0, (byte)0);
                        if (PutOnTheEnd)
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt12);
                        else
                            _plugin._midiProcessor.MessageEvents.Insert(ii++, evt12);
                        ++_plugin._audioProcessor.mec;
                    }
                    if (mi.ProgramChangeState == true) {
                        byte[] evData = new byte[4];
                        evData[0] = (byte)(192 + mi.Channel);
                        evData[1] = (byte)mi.Program;
                        evData[2] = (byte)0;
                        evData[3] = (byte)0;
                        evt = new VstMidiEvent(0, 0, 0, evData, 0, (byte)0);
                        if (PutOnTheEnd)
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                        else
                            _plugin._midiProcessor.MessageEvents.Insert(ii++, evt);
                        ++_plugin._audioProcessor.mec;
                    }
                }
            }
            else if (mi.Type == MessageItem.MessageType.FilterTransform) {
                lock (_plugin._midiProcessor.SpecialEvents) {
                    // The clone keeps Base pointing at the list item and has Cyclic cleared, and
                    // its marker event uses -2.
                    MessageItem newmi = (MessageItem) mi.Clone();
                    newmi.Base = mi;
                    VstMidiEvent evt = new VstMidiEvent(-2, 0, 0, null ,0, (byte)0);
                    newmi.Event = evt;
                    newmi.Cyclic = false;
                        if (PutOnTheEnd) {
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                            _plugin._midiProcessor.SpecialEvents.Add(newmi);
                        }
                        else {
                            _plugin._midiProcessor.MessageEvents.Insert(0, evt);
                            _plugin._midiProcessor.SpecialEvents.Insert(0, newmi);
                        }
                    ++_plugin._audioProcessor.mec;
                }
            }
            else if (mi.Type == MessageItem.MessageType.CancelFilterTransform) {
                lock (_plugin._midiProcessor.SpecialEvents) {
                    // Cancel follows the same pattern as filter transform, with marker -3 and
                    // Cyclic left as cloned.
                    MessageItem newmi = (MessageItem)mi.Clone();
                    newmi.Base = mi;
                    VstMidiEvent evt = new VstMidiEvent(-3, 0, 0, null, 0, (byte) 0);
                    newmi.Event = evt;
                    if (PutOnTheEnd) {
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                            _plugin._midiProcessor.SpecialEvents.Add(newmi);
                        }
                        else {
                            _plugin._midiProcessor.MessageEvents.Insert(0, evt);
                            _plugin._midiProcessor.SpecialEvents.Insert(0, newmi);
                        }

                    ++_plugin._audioProcessor.mec;
                }
            }
            else if (mi.Type == MessageItem.MessageType.StopChangingController) {
                lock (_plugin._midiProcessor.SpecialEvents) {
                    // Stop follows the same pattern with marker -4.
                    MessageItem newmi = (MessageItem)mi.Clone();
                    newmi.Base = mi;
                    VstMidiEvent evt = new VstMidiEvent(-4, 0, 0, null, 0, (byte)0);
                    newmi.Event = evt;
                        if (PutOnTheEnd) {
                            _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                            _plugin._midiProcessor.SpecialEvents.Add(newmi);
                        }
                        else {
                            _plugin._midiProcessor.MessageEvents.Insert(0, evt);
                            _plugin._midiProcessor.SpecialEvents.Insert(0, newmi);
                        }
                    ++_plugin._audioProcessor.mec;
                }
            }
            else if (mi.Type == MessageItem.MessageType.SendGroup) {
                // Every other list item whose GroupNum holds the index of a group in mi.Groups is
                // queued, once per such group, and always at the end of the queue.
                foreach (var group in mi.Groups)
                    foreach (MessageItem item in mList)
                        if (item != mi && item.GroupNum.Contains(groups.IndexOf(group))) PutMessageItemInQueue(item, true);
            }
            else if (mi.Type == MessageItem.MessageType.VarEvent) {
                // Holds every value of Trans1.Channel in order, plus one last slot for the value
                // this item sends.
                int[] data = new int[mi.Trans1.Channel.Count+1];
                int ii = 0;
                foreach (int i in mi.Trans1.Channel)
                {
                    data[ii++] = i;
                }
                // wTime is computed on every call, whether or not it is used below.
                int wTime = rnd.Next(mi.WaitAfter, mi.WaitAfterCounter);

                // With Param2 = 1 and a trigger recorded, WaitTime picks which part of the
                // trigger's MIDI bytes becomes the value; Param2 = 1 with no trigger falls to the
                // else below and sends wTime.
                if (mi.Param2 == 1 && mi.TriggerForVar != null)
                {
                    switch (mi.WaitTime)
                    {
                        // Status high nibble minus 8: for MidiData[0] = 147 (0x93), 147 / 16 = 9
                        // and 9 - 8 = 1.
                        case 0:
                            data[mi.Trans1.Channel.Count] =
                                (byte)(mi.TriggerForVar.MidiData[0] / 16 - 8);
                            break;
                        // Status low nibble: 147 - 16 * 9 = 3, the channel of that status byte.
                        case 1:
                            data[mi.Trans1.Channel.Count] =
                                (byte)(mi.TriggerForVar.MidiData[0] - 16 * (mi.TriggerForVar.MidiData[0] / 16));
                            break;
                        case 2:
                            data[mi.Trans1.Channel.Count] = (int)(mi.TriggerForVar.MidiData[1]);
                            break;
                        case 3:
                            data[mi.Trans1.Channel.Count] = (int)(mi.TriggerForVar.MidiData[2]);
                            break;
                    }
                }
                else data[mi.Trans1.Channel.Count] = mi.Param2 == 0 ? mi.WaitTime : wTime;

                // The trigger is cleared once used, so a later send without a new trigger gets
                // wTime instead of stale trigger data.
                mi.TriggerForVar = null;
                // The event carries the channel count, Param1 and the whole-cycle flag as 1 or 0;
                // the flag is then reset, so only this one event carries it.
                VstMidiEvent evt = new VstMidiEvent((int)VstInputEventsEnum.GeneratorTick, mi.Trans1.Channel.Count, (int)mi.Param1, null, 0, mi.WithWaitAfterWholeCycle ? (byte)1 : (byte)0, data);
                if (mi.WithWaitAfterWholeCycle)
                    mi.WithWaitAfterWholeCycle = false;
                
                if (PutOnTheEnd)
                    _plugin._midiProcessor.MessageEvents.Insert(_plugin._audioProcessor.mec, evt);
                else
                    _plugin._midiProcessor.MessageEvents.Insert(0, evt);
                ++_plugin._audioProcessor.mec;
            }
        }

        #endregion

        #region Move Up And Down

        /// <summary>
        /// Moves each selected item up one place, taking the selection in ascending order and
        /// swapping each item with the one above in mList.
        /// </summary>
        private void MoveUpBtn_Click(object sender, EventArgs e) 
        {
            
            // With selection {0, 1, 3}, index 0 is already at the top, index 1 stays because the
            // item above it is selected, and index 3 swaps with 2; an item moves only when the one
            // above it is not also selected.
            for (int i = 0; i < MapListVw.SelectedIndices.Count; ++i) 
            {
                if (i == 0 && MapListVw.SelectedIndices[0] > 0) 
                {
                    int count = MapListVw.SelectedIndices[i];

                    MessageItem mif = mList[count];
                    MessageItem mis = mList[count - 1];

                    mList[count] = mis;
                    mList[count - 1] = mif;

                    // Number is swapped along with the position so that each item's Number keeps
                    // matching its place in the list.
                    mif.Number--;
                    mis.Number++;

                    // The view is rebuilt after every single swap, not once at the end.
                    FillList(true);
                }
                else
                    if (i > 0 && MapListVw.SelectedIndices[i] - 1 != MapListVw.SelectedIndices[i - 1])
                    {
                        int count = MapListVw.SelectedIndices[i];

                        MessageItem mif = mList[count];
                        MessageItem mis = mList[count - 1];

                        mList[count] = mis;
                        mList[count - 1] = mif;

                        mif.Number--;
                        mis.Number++;

                        FillList(true);
                    }
            }
        }

        /// <summary>
        /// Mirror of moving up: the selection is taken from the last index down, and each item is
        /// swapped with the one below it.
        /// </summary>
        private void MoveDownBtn_Click(object sender, EventArgs e) 
        {

            for (int i = MapListVw.SelectedIndices.Count - 1; i >= 0; --i) 
            {
                // A selected item that is not the last one moves only when the next index is not
                // also selected; with five items and selection {2, 3}, index 3 swaps with 4 and
                // index 2 stays.
                if (i < MapListVw.SelectedIndices.Count - 1 && MapListVw.SelectedIndices[i] + 1 != MapListVw.SelectedIndices[i + 1])
                {
                    int count = MapListVw.SelectedIndices[i];

                    MessageItem mif = mList[count];
                    MessageItem mis = mList[count + 1];

                    mList[count] = mis;
                    mList[count + 1] = mif;

                    mif.Number++;
                    mis.Number--;

                    FillList(true);
                }
                else
                    if (i == MapListVw.SelectedIndices.Count - 1 && MapListVw.SelectedIndices[MapListVw.SelectedIndices.Count - 1] < MapListVw.Items.Count - 1)
                    {

                        int count = MapListVw.SelectedIndices[i];

                        MessageItem mif = mList[count];
                        MessageItem mis = mList[count + 1];

                        mList[count] = mis;
                        mList[count + 1] = mif;

                        mif.Number++;
                        mis.Number--;

                        FillList(true);
                    }
            }
        }

        #endregion

        private void ClearQueuesBtn_Click(object sender, EventArgs e) {
            ClearQueuesMethod();
            FillList(true);
        }

        /// <summary>
        /// The four locks are always taken in this order, SpecialEvents, MessageEvents, StopEvents,
        /// Transformations; other code that holds more than one of them should take them in the
        /// same order, or two threads could each wait on the other.
        /// </summary>
        public void ClearQueuesMethod() {
            lock (_plugin._midiProcessor.SpecialEvents) {
                lock (_plugin._midiProcessor.MessageEvents) {
                    lock (_plugin._midiProcessor.StopEvents) {
                        lock (_plugin._midiProcessor.Transformations) {
                            // ctr and mec are set to 0 with the lists emptied, so the next end
                            // insertion in PutMessageItemInQueue goes to index 0 again.
                            _plugin._audioProcessor.ctr = 0;

                            // Each special item's running values go back to their start values,
                            // Memory to Param2, Counter to WaitTime and OldMem to -1, before the
                            // list is emptied.
                            foreach (var q in _plugin._midiProcessor.SpecialEvents) {
                                q.Memory = q.Param2;
                                q.Counter = q.WaitTime;
                                q.OldMem = -1;
                            }

                            _plugin._midiProcessor.SpecialEvents.Clear();
                            _plugin._midiProcessor.MessageEvents.Clear();
                            _plugin._midiProcessor.StopEvents.Clear();
                            _plugin._midiProcessor.Transformations.Clear();
                            _plugin._audioProcessor.mec = 0;
                        }
                    }
                }
            }
        }


        #region GlobalEvents

        private void GlobalOptionsBtn_Click(object sender, EventArgs e) 
        {
            // The dialog is registered on the MIDI processor while it is open; once the modal
            // dialog closes, learn mode is reset to Nothing so learning started in it does not
            // continue.
            GlobalOptions s = new GlobalOptions(this);
            _plugin._midiProcessor.globalDialog = s;
            s.ShowDialog(this);
            _plugin._midiProcessor.LearnMode = LearnMode.Nothing;
        }

        #endregion

        private void DeleteAllBtn_Click(object sender, EventArgs e) 
        {
            if (MessageBox.Show(this, "Are you sure you want to delete all current items?", "Delete all messages",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) 
            {
                // Resetting the counter makes the next link created start again at "Link 1".
                linkedCounter = 0;
                LinksList.Items.Clear();
                LinksList.Items.Add("");
                LinksList.Items.Clear();
                LinksList.Text = "";
                GroupsList.Items.Clear();
                GroupsList.Items.Add("");
                GroupsList.Items.Clear();
                GroupsList.Text = "";
                // Group entries are cleared along with the items, since an item's GroupNum values
                // are indices into groups.
                groups.Clear();

                mList.Clear();
                TriggersList.Clear();
                
                // Nothing is removed unless the user answers Yes.
                FillList(false);
            }
        }

        /// <summary>
        /// Values 0 to 5 of num set meters 1 to 6; any other num is ignored.
        /// </summary>
        public void SetVUMeter(int num, int value) 
        {
            switch (num) 
            {
                case 0:
                    vuMeter1.Level = value;
                    break;
                case 1:
                    vuMeter2.Level = value;
                    break;
                case 2:
                    vuMeter3.Level = value;
                    break;
                case 3:
                    vuMeter4.Level = value;
                    break;
                case 4:
                    vuMeter5.Level = value;
                    break;
                case 5:
                    vuMeter6.Level = value;
                    break;
            }

        }


        internal void SetLabel(float f) 
        {
            AddBtn.Text = f.ToString();
        }

        /// <summary>
        /// The copy buffer holds references to the selected list items, not clones; clones are only
        /// made on paste.
        /// </summary>
        private void CopyBtn_Click(object sender, EventArgs e) 
        { 
            // The buffer is emptied before the selection check, so copying with nothing selected
            // leaves it empty.
            miCopy.Clear();
            if (MapListVw.SelectedIndices.Count == 0) return;
            foreach (ListViewItem item in MapListVw.SelectedItems) {
                miCopy.Add((MessageItem) item.Tag);
            }
        }

        private void PasteBtn_Click(object sender, EventArgs e) {
            // The paste menu opens directly under the button, at a y offset of the button's
            // height.
            PasteMenu.Show(PasteBtn, new System.Drawing.Point(0, PasteBtn.Height));
        }

        private void SceneOptionsBtn_Click(object sender, EventArgs e) {
            SceneOptions scOpt = new SceneOptions(this);
            scOpt.ShowDialog();
        }

        #region MapsList

        private void MapListVw_MouseUp(object sender, MouseEventArgs e) {
        }


        #endregion

        /// <summary>
        /// The checkbox starts and stops hrTimer.
        /// </summary>
        private void MidiSync_CheckedChanged(object sender, EventArgs e) {
            if (MidiSync.Checked) {
                hrTimer.Start();
            }
            else {
                hrTimer.Stop();
            }
        }

        private void MapListVw_ItemCheck(object sender, ItemCheckEventArgs e) {
            // When no mouse button is down and several items are selected, the check change is
            // undone, so a keyboard toggle cannot flip several rows.
            if (Control.MouseButtons == MouseButtons.None && MapListVw.SelectedItems.Count > 1) e.NewValue = e.CurrentValue;
            // With Shift or Control held the click is taken as selection, and the check box keeps
            // its old state.
            if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) != 0) e.NewValue = e.CurrentValue;
        }

        private void cloneToolStripMenuItem_Click(object sender, EventArgs e) {
            if (miCopy.Count == 0) return;
            int cnt;
            // Pasted items go in before the first selected row, or at the end if nothing is
            // selected; two copied items with the selection starting at row 4 land at rows 4 and
            // 5, in copy order.
            if (MapListVw.SelectedIndices.Count == 0) cnt = MapListVw.Items.Count;
            else cnt = MapListVw.SelectedIndices[0];
            foreach (MessageItem mi in miCopy) {
                // Each paste makes a fresh clone, so pasting twice gives two independent copies.
                MessageItem mii = (MessageItem)mi.Clone();
                // Pasted clones start with no group membership and no link.
                mii.GroupNum = new List<int>();
                mii.Linked = null;
                mii.LinkNum = -1;
                mList.Insert(cnt, mii);
                ++cnt;
            }
            FillList(true);
        }

        private void linkToolStripMenuItem_Click(object sender, EventArgs e) {
            if (miCopy.Count == 0) return;
            // Linking is refused as a whole if any copied item is no longer in the list, such as
            // after Delete all.
            bool OK = true;
            foreach (MessageItem item in miCopy) {
                if (!mList.Contains(item)) OK = false;
            }
            if (!OK) return;
            int cnt;
            if (MapListVw.SelectedIndices.Count == 0) cnt = MapListVw.Items.Count;
            else cnt = MapListVw.SelectedIndices[0];
            // The current selection is saved so it can be restored after the inserts.
            ArrayList al = new ArrayList();
            for (int i = 0; i < MapListVw.SelectedIndices.Count; ++i)
                al.Add(MapListVw.SelectedIndices[i]);
            foreach (MessageItem mi in miCopy) {
                MessageItem mii = (MessageItem)mi.Clone();
                mii.GroupNum = new List<int>();
                // An unlinked original starts a new link: it becomes its own Linked target, the
                // clone points at it, both get the current counter as LinkNum, and with a counter
                // of 2 the entry "Link 3" is added.
                if (mi.Linked == null) {
                    mii.Linked = mi;
                    mi.Linked = mi;
                    mi.LinkNum = linkedCounter;
                    mii.LinkNum = linkedCounter;
                    LinksList.Items.Add("Link " + (linkedCounter + 1).ToString());
                    ++linkedCounter;
                }
                else {
                    // An original that is already linked passes its link target and number on, so
                    // the clone joins that link.
                    mii.Linked = mi.Linked;
                    mii.LinkNum = mi.LinkNum;
                }
                mList.Insert(cnt, mii);
                ++cnt;
            }
            // The saved indices are put back as they were read, although the inserted rows may
            // have pushed the selected items to other rows.
            MapListVw.SelectedIndices.Clear();
            for (int i = 0; i < al.Count; ++i)
                MapListVw.SelectedIndices.Add((int)al[i]);
            FillList(true);
        }
    }

    #endregion
}
