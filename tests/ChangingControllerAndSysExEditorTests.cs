/*
 * Drives the Changing Controller, System Exclusive and Generic MIDI Message editors the way a user
 * would, then checks both the MessageItem each dialog writes into the panel's mList and the hex
 * events the host receives. Each test opens a dialog with Add, Edit or DoubleClick, sets controls
 * by name, presses a button, and runs processing blocks with Blocks while collecting host output
 * with Take. PerBlock keeps that output split by block so wait and ramp times can be measured in
 * blocks. Learn tests feed MIDI into the fixture with Midi and read the dialog fields after a
 * couple of blocks. PressRefused and the Cancel paths confirm that input the editors reject never
 * reaches mList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MidiProcessor.Tests
{
    using static UserActions;

    /// <summary>
    /// The Changing Controller, SysEx and Generic MIDI editors, opened from the panel as a user
    /// does, and what the processing code then plays to the host.
    /// </summary>
    public class ChangingControllerAndSysExEditorTests
    {
        /// <summary>
        /// Presses OK expecting a refusal: closes the message box that shows, and checks that it
        /// showed and that the dialog is still open.
        /// </summary>
        static void PressRefused(Form d)
        {
            // The click runs inside Answer, which answers the message box the refusal raises. If
            // OK were accepted instead, no box would appear and the check inside Answer would
            // fail.
            Answer(DialogResult.OK, () => Find<Button>(d, "OKBtn").PerformClick());
            // Visibility is read on the UI thread through Ui.Run. A refused OK must leave the
            // dialog on screen so the user can correct the hex; a dialog that closed on bad input
            // fails here.
            Assert.True(Ui.Run(() => d.Visible));
        }

        /// <summary>
        /// What the host receives in each of the given number of blocks.
        /// </summary>
        static List<List<string>> PerBlock(PluginFixture p, int blocks)
        {
            // The outer index is the block number. Timing tests subtract these indices, so every
            // block gets an entry, including empty ones.
            var result = new List<List<string>>();
            for (int i = 0; i < blocks; i++)
            {
                // One Blocks call runs one processing block. Take then returns what the host got
                // in it, so each inner list holds only that block's events.
                p.Blocks();
                result.Add(p.Take());
            }
            return result;
        }

        [Fact]
        public void ChangingControllerIsAddedEditedAndRampsFromStartToEndOverItsTime()
        {
            using (var p = new PluginFixture())
            {
                // Host output has to be on, or Send and PressSend below would leave Take empty.
                ToHost(p);
                var d = Add<ContController>(p, "Changing Controller");
                Set(d, "NameBox", "Fade");
                Set(d, "Data1UpDown", 7);
                Set(d, "StartUpDown", 0);
                Set(d, "EndUpDown", 64);
                Set(d, "TimeUpDown", 200);
                Press(d, "OKBtn");
                // Single also proves that OK added exactly one item.
                MessageItem m = p.UI.mList.Single();
                Assert.Equal(3, m.Type);
                Assert.Equal(0xB0, m.Channel);
                // The dialog's Data1, Start and End fields land in Param1, Param2 and Program.
                // Here controller 7 is set to ramp from 0 to 64.
                Assert.Equal(new byte[] { 7, 0, 64 }, new[] { m.Param1, m.Param2, m.Program });
                Assert.Equal(200, m.WaitTime);
                // A freshly added item carries 5 in Trans1.Channel[0]; the Controller editor test
                // expects the same value.
                Assert.Equal(5, m.Trans1.Channel[0]);
                Assert.NotNull(m.Description);

                // Reopening the editor reloads its fields from the stored item, so EndUpDown shows
                // 64 again.
                d = Edit<ContController>(p, 0);
                Assert.Equal(64, Get(d, "EndUpDown"));
                Set(d, "Data1UpDown", 11);
                Press(d, "CancelBtn");
                // Cancel discarded the Data1 change to 11, so Param1 is still 7.
                Assert.Equal(7, m.Param1);
                d = Edit<ContController>(p, 0);
                Set(d, "Data1UpDown", 1);
                Set(d, "ChannelUpDown", 2);
                Press(d, "OKBtn");
                // Assert.Same shows that OK writes into the existing MessageItem rather than
                // replacing it, so references held elsewhere stay valid.
                Assert.Same(m, p.UI.mList.Single());
                // The dialog's channel is 1-based and Channel holds the whole status byte: channel
                // 2 with CC gives 0xB1.
                Assert.Equal(0xB1, m.Channel);
                Assert.Equal(1, m.Param1);

                // 200 ms is 8820 samples, about 17 blocks of 512, with a value per block.
                PressSend(p, 0);
                // Thirty blocks leave room past the roughly 17 needed. The lists are flattened
                // because only the sequence of values is checked here.
                var sent = PerBlock(p, 30).SelectMany(b => b).ToList();
                Assert.All(sent, s => Assert.StartsWith("B1 01 ", s));
                // Each event reads like "B1 01 xx"; the text from index 6 is the value byte in
                // hex.
                var values = sent.Select(s => Convert.ToInt32(s.Substring(6), 16)).ToList();
                // 17 to 20 values allow for rounding at the first and last block of the
                // 8820-sample ramp.
                Assert.InRange(values.Count, 17, 20);
                // The first value sent may already be a step past Start, so 0 to 4 is accepted.
                Assert.InRange(values.First(), 0, 4);
                Assert.Equal(64, values.Last());
                // Zip pairs each value with the next one. Every pair rising means the ramp never
                // repeats a value or dips.
                Assert.True(values.Zip(values.Skip(1), (a, b) => a < b).All(x => x));

                // Two-way and cyclic between 10 and 50: up to 50, then back down to 10, never past them.
                d = Edit<ContController>(p, 0);
                Set(d, "StartUpDown", 10);
                Set(d, "EndUpDown", 50);
                Set(d, "CyclicBox", true);
                Set(d, "TwoWayBox", true);
                Press(d, "OKBtn");
                PressSend(p, 0);
                // Fifty blocks cover more than one full climb from 10 to 50 plus part of the way
                // back.
                values = PerBlock(p, 50).SelectMany(b => b).Select(s => Convert.ToInt32(s.Substring(6), 16)).ToList();
                // No value may overshoot either end of the two-way cycle.
                Assert.All(values, v => Assert.InRange(v, 10, 50));
                // SkipWhile drops everything before 50 is first reached, so a 10 after that proves
                // the ramp turned back down to Start. If 50 is never reached the sequence is empty
                // and the check fails.
                Assert.Contains(10, values.SkipWhile(v => v < 50));
            }
        }

        [Fact]
        public void SysExIsSentWholeThenBankAndProgramAndEditedFromADoubleClick()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                var d = Add<SysEx>(p, "System Exclusive");
                // The typed hex is parsed into bytes when OK is pressed.
                Set(d, "HexBox", "F0 7E 7F 06 01 F7");
                Set(d, "ChannelUpDown", 2);
                Set(d, "BankBox", true);
                Set(d, "MsbUpDown", 1);
                Set(d, "LsbUpDown", 2);
                Set(d, "ProgramUpDown", 5);
                Press(d, "OKBtn");
                MessageItem m = p.UI.mList.Single();
                Assert.Equal(4, m.Type);
                // SysExData holds the parsed bytes as typed, with the F0 and F7 framing bytes
                // kept.
                Assert.Equal(new byte[] { 0xF0, 0x7E, 0x7F, 0x06, 0x01, 0xF7 }, m.SysExData);
                // Unlike Controller items, whose Channel holds a status byte, this item stores the
                // channel 0-based: dialog channel 2 becomes 1.
                Assert.Equal(1, m.Channel);
                // The SysEx goes out whole first. Bank select follows as CC 0 (MSB) then CC 32
                // (LSB), then the program change, all with status nibble 1, and the program change
                // is shown with a trailing 00.
                Assert.Equal(new[] { "F0 7E 7F 06 01 F7", "B1 00 01", "B1 20 02", "C1 05 00" }, Send(p, 4, 0));

                d = DoubleClick<SysEx>(p, 0);
                // A double click opens the same editor loaded with the stored bytes, re-spaced in
                // upper case.
                Assert.Equal("F0 7E 7F 06 01 F7", Get(d, "HexBox"));
                // Lower-case hex is accepted; the output below shows it upper-cased.
                Set(d, "HexBox", "f0 41 10 f7");
                // With SendBPBox unticked, bank and program are left out and only one event goes
                // out.
                Set(d, "SendBPBox", false);
                Press(d, "OKBtn");
                Assert.Equal(new[] { "F0 41 10 F7" }, Send(p, 1, 0));
            }
        }

        [Fact]
        public void GenericMessageIsSentAsOneMessageOrSplitInSequentialMode()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                var d = Add<AnyMIDIMessage>(p, "Generic MIDI Message");
                // Every control lies inside the window and clear of the others (checked once closed).
                var misplaced = Ui.Run(() =>
                {
                    var all = d.Controls.Cast<Control>().ToList();
                    // A control counts as misplaced if its Bounds do not fit wholly inside the
                    // client rectangle, or if they intersect any other control's Bounds. Both
                    // controls of an overlapping pair get listed.
                    return all.Where(c => !d.ClientRectangle.Contains(c.Bounds) || all.Any(o => o != c && o.Bounds.IntersectsWith(c.Bounds))).Select(c => c.Name).ToList();
                });
                Set(d, "HexBox", "90 3C 40");
                Set(d, "SendBPBox", false);
                Press(d, "OKBtn");
                Assert.Empty(misplaced);
                MessageItem m = p.UI.mList.Single();
                Assert.Equal(5, m.Type);
                // A single-message Generic item stores TwoWay as false. Below, ticking
                // SequentialBox sets it to true, so for this type TwoWay carries the sequential
                // flag.
                Assert.False(m.TwoWay);
                Assert.Equal(new[] { "90 3C 40" }, Send(p, 1, 0));

                d = Edit<AnyMIDIMessage>(p, 0);
                Set(d, "HexBox", "90 3C 40 F0 01 02 F7 80 3C 00");
                Set(d, "SequentialBox", true);
                Press(d, "OKBtn");
                Assert.True(m.TwoWay);
                // In sequential mode the bytes are split into separate events: a note on, the
                // complete SysEx up to its F7, and a note off.
                Assert.Equal(new[] { "90 3C 40", "F0 01 02 F7", "80 3C 00" }, Send(p, 3, 0));
            }
        }

        [Fact]
        public void TypedHexThatDoesNotParseOrThatTheSequentialSenderWouldFailOnIsRefused()
        {
            using (var p = new PluginFixture())
            {
                var s = Add<SysEx>(p, "System Exclusive");
                // "7G" is not a hex byte, so the text does not parse.
                Set(s, "HexBox", "F0 7G F7");
                PressRefused(s);
                // After the refusal the dialog is still open; Cancel closes it without adding
                // anything.
                Press(s, "CancelBtn");
                Assert.Empty(p.UI.mList);

                var d = Add<AnyMIDIMessage>(p, "Generic MIDI Message");
                // An empty HexBox is refused even in non-sequential mode.
                Set(d, "HexBox", "");
                PressRefused(d);
                Set(d, "SequentialBox", true);
                // In sequential mode, 90 3C is a note on short of its second data byte when F0
                // starts a SysEx, so the sequential sender could not split it.
                Set(d, "HexBox", "90 3C F0 01 F7");
                PressRefused(d);
                // A SysEx with no closing F7 is refused as well.
                Set(d, "HexBox", "F0 01 02");
                PressRefused(d);
                // Three refusals, and mList is still empty.
                Assert.Empty(p.UI.mList);
                // A complete SysEx followed by a complete note on is accepted, and all six bytes
                // are stored unchanged.
                Set(d, "HexBox", "F0 01 F7 90 3C 40");
                Press(d, "OKBtn");
                Assert.Equal(new byte[] { 0xF0, 0x01, 0xF7, 0x90, 0x3C, 0x40 }, p.UI.mList.Single().SysExData);
            }
        }

        [Fact]
        public void FieldsAreLearnedFromHostMidi()
        {
            using (var p = new PluginFixture())
            {
                FromHost(p);
                p.Blocks();
                var c = Add<ContController>(p, "Changing Controller");
                Press(c, "AllLearnBtn");
                // Learn All puts the processor into learn mode 13, read straight off the MIDI
                // processor.
                Assert.Equal(13, p.Plugin._midiProcessor.LearnMode);
                p.Midi("B2 07 40");
                // Two blocks are run so the learned message reaches the dialog before its fields
                // are read.
                p.Blocks(2);
                // A single CC message fills every field. Status B2 gives kind 3 and channel 3,
                // controller 7 goes to Data1, and its value 0x40 (64) becomes both Start and End.
                Assert.Equal(new object[] { 3, 3, 7, 64, 64 }, new[] { "KindCombo", "ChannelUpDown", "Data1UpDown", "StartUpDown", "EndUpDown" }.Select(n => Get(c, n)));
                // Learning one message drops LearnMode back to 0, so a second message would not
                // change the fields.
                Assert.Equal(0, p.Plugin._midiProcessor.LearnMode);
                Press(c, "EndLearnBtn");
                // End Learn takes only the value: End becomes 0x10 and Start keeps 64.
                p.Midi("B2 07 10");
                p.Blocks(2);
                Press(c, "KindLearnBtn");
                // Kind Learn takes the kind from a pitch-bend status byte on channel 1 while the
                // earlier learned channel stays.
                p.Midi("E0 00 40");
                p.Blocks(2);
                Press(c, "OKBtn");
                // 0xE2 combines the learned E kind with channel 3 (stored as 2), not the E0
                // message's own channel.
                Assert.Equal(0xE2, p.UI.mList[0].Channel);
                // Program still holds the End value learned from the second CC message.
                Assert.Equal(0x10, p.UI.mList[0].Program);

                var s = Add<SysEx>(p, "System Exclusive");
                // Hex Learn copies a whole incoming SysEx into HexBox as spaced hex text.
                Press(s, "HexLearnBtn");
                p.Midi("F0 43 10 4C F7");
                p.Blocks(2);
                Assert.Equal("F0 43 10 4C F7", Get(s, "HexBox"));
                Press(s, "AllLearnBtn");
                // The bank MSB, bank LSB and program change all arrive in one block for the Learn
                // All to pick up together.
                p.Midi("B1 00 02", "B1 20 03", "C1 05");
                p.Blocks(2);
                // From B1/C1 the channel is 2 (1-based), the MSB is 2, the LSB is 3 and the
                // program is 5.
                Assert.Equal(new object[] { 2, 2, 3, 5 }, new[] { "ChannelUpDown", "MsbUpDown", "LsbUpDown", "ProgramUpDown" }.Select(n => Get(s, n)));
                Press(s, "OKBtn");

                var g = Add<AnyMIDIMessage>(p, "Generic MIDI Message");
                Press(g, "HexLearnBtn");
                p.Midi("90 3C 40");
                p.Blocks(2);
                Assert.Equal("90 3C 40", Get(g, "HexBox"));
                Press(g, "OKBtn");
                // Generic items also keep their bytes in SysExData; index 2 is this third item
                // added in the test.
                Assert.Equal(new byte[] { 0x90, 0x3C, 0x40 }, p.UI.mList[2].SysExData);
            }
        }

        [Fact]
        public void SysExWaitBeforeProgramChangeHoldsItInMillisecondsAndLeavesNoNaN()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                p.Blocks();
                var d = Add<SysEx>(p, "System Exclusive");
                Set(d, "HexBox", "F0 01 F7");
                Set(d, "CyclicBox", true);
                Set(d, "WaitUpDown", 300);
                Set(d, "ProgramUpDown", 5);
                Press(d, "OKBtn");

                // S4: 300 ms is 13230 samples, 25.8 blocks, between the SysEx and the program change.
                PressSend(p, 0);
                var blocks = PerBlock(p, 40);
                // FindIndex gives the block number of the first block holding each event, or -1 if
                // the event never appeared.
                int sysEx = blocks.FindIndex(b => b.Contains("F0 01 F7"));
                // The channel was left at its default, so the program change goes out as C0.
                int program = blocks.FindIndex(b => b.Contains("C0 05 00"));
                Assert.True(sysEx >= 0);
                // 25 to 27 blocks bracket the 25.8 computed above.
                Assert.InRange(program - sysEx, 25, 27);
                // rest2 is a private field of AudioProcessor, so it is read through reflection
                // with the Private binding flags.
                double rest2 = (double)typeof(AudioProcessor).GetField("rest2", Private).GetValue(p.Plugin._audioProcessor);
                // A NaN here would mean the wait computation produced an invalid remainder even
                // though the timing above looked right.
                Assert.False(double.IsNaN(rest2));
            }
        }

        [Fact]
        public void LearningStepsOverThePluginsOwnMessages()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                FromHost(p);
                p.Blocks();
                // A Generic message whose two short messages go back into the plug-in (triggers).
                var g = Add<AnyMIDIMessage>(p, "Generic MIDI Message");
                // Two complete CC 7 messages, which Sequential mode sends as two events.
                Set(g, "HexBox", "B0 07 10 B0 07 20");
                Set(g, "SequentialBox", true);
                // Destination index 1 is the option that, per the comment above, routes these
                // messages back into the plug-in.
                Set(g, "DestCombo", 1);
                Set(g, "SendBPBox", false);
                Press(g, "OKBtn");
                // The item is started before learning begins, so its messages are already under
                // way when Learn All is pressed.
                PressSend(p, 0);

                // S8: while learning, they reach the processor together and are not learned.
                var c = Add<ContController>(p, "Changing Controller");
                Press(c, "AllLearnBtn");
                // Three blocks let both of the plug-in's own CC messages arrive; the fields stay
                // at 0 and learning is still waiting in mode 13.
                p.Blocks(3);
                Assert.Equal(new object[] { 0, 0 }, new[] { "Data1UpDown", "StartUpDown" }.Select(n => Get(c, n)));
                Assert.Equal(13, p.Plugin._midiProcessor.LearnMode);
                // A message from the host on channel 3 is then learned normally: controller 5,
                // value 0x40 (64).
                p.Midi("B2 05 40");
                p.Blocks(2);
                Assert.Equal(new object[] { 5, 64 }, new[] { "Data1UpDown", "StartUpDown" }.Select(n => Get(c, n)));
                Press(c, "CancelBtn");

                // Scene Cycle is another option: ticked, the plug-in's own messages are still not learned.
                Ui.Run(() => p.UI.SceneCycle.Checked = true);
                // Sent again with Scene Cycle ticked, the same check runs on a fresh dialog.
                PressSend(p, 0);
                c = Add<ContController>(p, "Changing Controller");
                Press(c, "AllLearnBtn");
                p.Blocks(3);
                Assert.Equal(new object[] { 0, 0 }, new[] { "Data1UpDown", "StartUpDown" }.Select(n => Get(c, n)));
                Press(c, "CancelBtn");
            }
        }
    }
}
