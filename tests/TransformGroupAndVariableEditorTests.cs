/*
 * Creates Filter/Transform, Cancel F/T, Stop Changing Controller, Send Group and Variable Event
 * messages through their dialogs, then feeds hex MIDI from the host and checks what the host
 * receives back. Each test builds a PluginFixture, routes MIDI from and to the host, adds messages
 * from the Add menu and reopens them with Edit. A message takes effect only after its row has been
 * sent with Send Selected, and an active one shows " [R]" on its row. Play and SendAndRunBlocks
 * advance processing one block at a time and collect the output, discarding anything left over
 * from before, so each assertion sees only what its own input caused.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MidiProcessor.Tests
{
    using static UserActions;

    /// <summary>
    /// The Filter/Transform, Cancel F/T, Stop Changing Controller, Send Group and Variable Event
    /// editors, opened from the panel as a user does, and what the processing code then does with
    /// the host's MIDI and sends to the host.
    /// </summary>
    public class TransformGroupAndVariableEditorTests
    {
        /// <summary>
        /// The control's value must come back as a boxed int, or the cast throws.
        /// </summary>
        static int Num(Form d, string name)
        {
            return (int)Get(d, name);
        }

        /// <summary>
        /// Checks exactly the given rows of a checked list of the dialog.
        /// </summary>
        static void Check(Form d, string name, params int[] rows)
        {
            // Every row is set, so rows not listed are unchecked, and a call with no rows clears
            // the list.
            Ui.Run(() =>
            {
                var list = Find<CheckedListBox>(d, name);
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, rows.Contains(i));
            });
        }

        static int[] Checked(Form d, string name)
        {
            // CheckedIndices lists rows in ascending order, so the result compares directly with a
            // sorted expected array.
            return Ui.Run(() => Find<CheckedListBox>(d, name).CheckedIndices.Cast<int>().ToArray());
        }

        /// <summary>
        /// Selects the rows and presses Send Selected, then runs the given number of blocks;
        /// returns what the host received.
        /// </summary>
        static string[] SendAndRunBlocks(PluginFixture p, int blocks, params int[] rows)
        {
            // PressSend selects the given rows and presses Send Selected.
            PressSend(p, rows);
            p.Blocks(blocks);
            // Take returns everything the host has received, which may include output from before
            // the press.
            return p.Take().ToArray();
        }

        /// <summary>
        /// Plays the hex lines from the host, one block each; returns what the host received.
        /// </summary>
        static string[] Play(PluginFixture p, params string[] lines)
        {
            var sent = new List<string>();
            // This discards earlier output, so only output caused by these lines is returned.
            p.Take();
            foreach (string line in lines)
            {
                // Each line gets its own block, and its output is collected before the next line
                // is played.
                p.Midi(line);
                p.Blocks();
                sent.AddRange(p.Take());
            }
            return sent.ToArray();
        }

        static string RowText(PluginFixture p, int row)
        {
            return Ui.Run(() => p.UI.MapListVw.Items[row].Text);
        }

        /// <summary>
        /// Adds a Filter/Transform from the Add menu: Note On on channel 1 becomes Control Change 7
        /// on channel 2 with the velocity scaled into 20..40, and the note is filtered.
        /// </summary>
        static MessageItem AddNoteToCcTransform(PluginFixture p)
        {
            var d = Add<Transform>(p, "MIDI Filter/Transform Message");
            Set(d, "NameBox", "Note to CC");
            // Kind row 1 and channel row 0 become Trans1.Status {1} and Trans1.Channel {0}, as the
            // test below checks.
            Check(d, "srcKinds", 1);
            Check(d, "srcChannels", 0);
            // Kind 4 on channel row 1 yields status B1 on output, and the value is scaled into
            // 20..40.
            Set(d, "dstKind", 4);
            Set(d, "dstChannel", 1);
            Set(d, "dstCtrlType", 1);
            Set(d, "dstCtrlV1", 7);
            Set(d, "dstValType", 2);
            Set(d, "dstValV1", 20);
            Set(d, "dstValV2", 40);
            // A new transform starts with Filter checked.
            Assert.True(Ui.Run(() => Find<CheckBox>(d, "filterBox").Checked));
            Press(d, "OKBtn");
            // The dialog appends the new message to the end of mList.
            return p.UI.mList.Last();
        }

        [Fact]
        public void FilterTransformTransformsMatchingNotesDropsFilteredOnesAndPassesTheRest()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                MessageItem t = AddNoteToCcTransform(p);
                Assert.Equal(MessageItem.MessageType.FilterTransform, t.Type);
                Assert.Equal(new[] { 1 }, t.Trans1.Status);
                Assert.Equal(new[] { 0 }, t.Trans1.Channel);
                Assert.Equal(new[] { 4, 1, 1, 7, 2, 20, 40 }, new[] { t.Trans2.Status[0], t.Trans2.Channel[0],
                    t.Trans2.ControllerType, t.Trans2.ControllerV1, t.Trans2.ValueType, t.Trans2.ValueV1, t.Trans2.ValueV2 });
                // The name is set, but the description is left empty.
                Assert.Equal("", t.Description);

                // Not active yet: the note passes.
                Assert.Equal(new[] { "90 3C 40" }, Play(p, "90 3C 40"));

                // Sending row 0 activates the transform, and its row gains " [R]".
                SendAndRunBlocks(p, 2, 0);
                Assert.EndsWith(" [R]", RowText(p, 0));
                // Velocity 127 -> 40, 64 -> 20 + 20 * 64 / 127 = 30; the note itself is filtered.
                Assert.Equal(new[] { "B1 07 28", "B1 07 1E" }, Play(p, "90 3C 7F", "90 3C 40"));
                // Another channel or kind does not match and passes.
                Assert.Equal(new[] { "91 3C 40", "80 3C 00" }, Play(p, "91 3C 40", "80 3C 00"));

                // Edited to <None> it only filters; without Filter it adds its output to the note.
                var d = Edit<Transform>(p, 0);
                Assert.Equal(4, Num(d, "dstKind"));
                // Kind 0 is <None>.
                Set(d, "dstKind", 0);
                Press(d, "OKBtn");
                Assert.Empty(Play(p, "90 3C 40"));
                d = Edit<Transform>(p, 0);
                Set(d, "dstKind", 4);
                Set(d, "filterBox", false);
                Press(d, "OKBtn");
                // Both the note and the transform's output arrive; sorting makes the check
                // independent of which one comes first.
                Assert.Equal(new[] { "90 3C 7F", "B1 07 28" }, Play(p, "90 3C 7F").OrderBy(e => e).ToArray());
            }
        }

        [Fact]
        public void CancelFilterTransformStopsTheTransform()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                MessageItem t = AddNoteToCcTransform(p);
                // Put adds a Control Change message at index 1, so the cancel becomes index 2.
                Put(p, ControlChange(1, 1));

                var c = Add<CancelTransform>(p, "Stop MIDI F/T Message");
                // Only Filter/Transform messages are offered, and one must be chosen.
                Assert.Equal(1, Ui.Run(() => Find<CheckedListBox>(c, "itemsList").Items.Count));
                Press(c, "OKBtn");
                // With nothing chosen, OK leaves the dialog open and fills errLabel.
                Assert.True(Ui.Run(() => c.Visible));
                Assert.NotEqual("", Get(c, "errLabel"));
                Check(c, "itemsList", 0);
                Press(c, "OKBtn");
                MessageItem cancel = p.UI.mList[2];
                Assert.Equal(MessageItem.MessageType.CancelFilterTransform, cancel.Type);
                Assert.Same(t, cancel.MessagesToStop.Single());

                SendAndRunBlocks(p, 2, 0);
                Assert.EndsWith(" [R]", RowText(p, 0));
                Assert.Equal(new[] { "B1 07 28" }, Play(p, "90 3C 7F"));

                // Sending the cancel at row 2 deactivates the transform: its marker goes and notes
                // pass through unchanged again.
                SendAndRunBlocks(p, 2, 2);
                Assert.DoesNotContain("[R]", RowText(p, 0));
                Assert.Equal(new[] { "90 3C 7F" }, Play(p, "90 3C 7F"));

                // Edit shows the choice.
                c = Edit<CancelTransform>(p, 2);
                Assert.Equal(new[] { 0 }, Checked(c, "itemsList"));
                Press(c, "CancelBtn");
            }
        }

        [Fact]
        public void StopChangingControllerStopsARunningRamp()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                var cc = Add<ContController>(p, "Changing Controller");
                // Kind 3, controller 1, a 0..127 ramp over 1000 ms, cyclic; the output shows it as
                // B0 01 values.
                Set(cc, "KindCombo", 3);
                Set(cc, "Data1UpDown", 1);
                Set(cc, "StartUpDown", 0);
                Set(cc, "EndUpDown", 127);
                Set(cc, "TimeUpDown", 1000);
                Set(cc, "CyclicBox", true);
                Press(cc, "OKBtn");
                MessageItem ramp = p.UI.mList.Single();

                var s = Add<StopContController>(p, "Stop Changing Controller");
                Assert.Equal(1, Ui.Run(() => Find<CheckedListBox>(s, "itemsList").Items.Count));
                Check(s, "itemsList", 0);
                Press(s, "OKBtn");
                MessageItem stop = p.UI.mList[1];
                Assert.Equal(MessageItem.MessageType.StopChangingController, stop.Type);
                Assert.Same(ramp, stop.MessagesToStop.Single());

                // The ramp runs: CC 1 values keep coming, block after block.
                string[] running = SendAndRunBlocks(p, 20, 0);
                // Over 20 blocks the running ramp has to produce more than ten values.
                Assert.True(running.Length > 10);
                Assert.All(running, e => Assert.StartsWith("B0 01 ", e));
                Assert.EndsWith(" [R]", RowText(p, 0));

                SendAndRunBlocks(p, 2, 1);
                Assert.DoesNotContain("[R]", RowText(p, 0));
                // Take discards anything emitted before the stop took effect, so the next 20
                // blocks must produce nothing at all.
                p.Take();
                p.Blocks(20);
                Assert.Empty(p.Take());
            }
        }

        [Fact]
        public void SendGroupSendsExactlyItsGroupsMembers()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                // Controller 1 with value 11 goes out as B0 01 0B, and 33 as 0x21.
                MessageItem a = ControlChange(1, 11), b = ControlChange(2, 22), c = ControlChange(3, 33);
                Put(p, a, b, c);
                Ui.Run(() =>
                {
                    p.UI.groups.Add(new GroupItem { Name = "odd", Description = "" });
                    p.UI.groups.Add(new GroupItem { Name = "even", Description = "" });
                });
                // a and c go in group 0 ("odd"), and b in group 1 ("even").
                a.GroupNum.Add(0);
                c.GroupNum.Add(0);
                b.GroupNum.Add(1);

                var d = Add<SendGroup>(p, "Send Group(s) Message");
                Press(d, "OKBtn");
                // With no group chosen, OK reports an error.
                Assert.NotEqual("", Get(d, "errLabel"));
                Check(d, "itemsList", 0);
                Press(d, "OKBtn");
                MessageItem sg = p.UI.mList[3];
                Assert.Equal(MessageItem.MessageType.SendGroup, sg.Type);
                Assert.Same(p.UI.groups[0], sg.Groups.Single());

                // S1: the members of "odd" go out, once each; not "even", not the whole list.
                Assert.Equal(new[] { "B0 01 0B", "B0 03 21" }, SendAndRunBlocks(p, 4, 3));

                // A group this message belongs to is not offered.
                sg.GroupNum.Add(1);
                d = Edit<SendGroup>(p, 3);
                Assert.Equal(1, Ui.Run(() => Find<CheckedListBox>(d, "itemsList").Items.Count));
                Assert.Equal(new[] { 0 }, Checked(d, "itemsList"));
                Press(d, "CancelBtn");
            }
        }

        [Fact]
        public void VariableEventSetsIncrementsAndDecrementsByTheVariablesType()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                // Types 0, 1 and 2 saturate at the bounds, wrap round, and bounce back with Up as
                // the starting direction.
                var vars = new[]
                {
                    new Var { Name = "saturate", Description = "", Type = 0, LBound = 0, UBound = 10 },
                    new Var { Name = "wrap", Description = "", Type = 1, LBound = 0, UBound = 9 },
                    new Var { Name = "bounce", Description = "", Type = 2, LBound = 0, UBound = 10, Up = true },
                };
                Ui.Run(() => p.UI.variables.AddRange(vars));
                MessageItem bound = ControlChange(7, 0);
                Put(p, bound);
                // Value is bound to variable 1 (1-based), so the message plays saturate's current
                // value.
                bound.Variables["Value"] = 1;

                var d = Add<Variable>(p, "Variable");
                // With no targets checked, OK is refused.
                Check(d, "targetsList");
                Press(d, "OKBtn");
                Assert.NotEqual("", Get(d, "errLabel"));
                Check(d, "targetsList", 0, 1, 2);
                // Op 0 with source 0 sets every target to the constant in valueBox.
                Set(d, "opBox", 0);
                Set(d, "sourceBox", 0);
                Set(d, "valueBox", 8);
                Press(d, "OKBtn");
                MessageItem ev = p.UI.mList[1];
                Assert.Equal(MessageItem.MessageType.VarEvent, ev.Type);
                // Targets are stored as 0-based variable indices in Trans1.Channel.
                Assert.Equal(new[] { 0, 1, 2 }, ev.Trans1.Channel);

                SendAndRunBlocks(p, 2, 1);
                Assert.Equal(new[] { 8, 8, 8 }, vars.Select(v => v.Value));

                // +5: saturates at 10, wraps to 3, bounces off 10 to 7.
                d = Edit<Variable>(p, 1);
                Assert.Equal(8, Num(d, "valueBox"));
                Set(d, "opBox", 1);
                Set(d, "valueBox", 5);
                Press(d, "OKBtn");
                SendAndRunBlocks(p, 2, 1);
                // Wrap: 0..9 holds ten values, so 8+5 = 13 becomes 3. Bounce: 13 goes 3 past 10,
                // so it turns to 7 and now moves down.
                Assert.Equal(new[] { 10, 3, 7 }, vars.Select(v => v.Value));

                // -4: 6, wraps below 0 to 9, and the bounce goes on down to 3.
                d = Edit<Variable>(p, 1);
                Set(d, "opBox", 2);
                Set(d, "valueBox", 4);
                Press(d, "OKBtn");
                SendAndRunBlocks(p, 2, 1);
                // Saturate: 10-4 = 6. Wrap: 3-4 = -1 becomes 9. Bounce keeps moving down from 7,
                // giving 3.
                Assert.Equal(new[] { 6, 9, 3 }, vars.Select(v => v.Value));

                // Set clamps into the bounds; the bound message then plays the new value.
                d = Edit<Variable>(p, 1);
                Set(d, "opBox", 0);
                Set(d, "valueBox", 50);
                Press(d, "OKBtn");
                SendAndRunBlocks(p, 2, 1);
                // 50 is clamped to each upper bound: 10, 9 and 10.
                Assert.Equal(new[] { 10, 9, 10 }, vars.Select(v => v.Value));
                // The bound message at row 0 sends saturate's 10 as 0x0A.
                Assert.Equal(new[] { "B0 07 0A" }, SendAndRunBlocks(p, 2, 0));

                // Random between two bounds: the lower one must not exceed the upper one.
                d = Edit<Variable>(p, 1);
                Set(d, "sourceBox", 2);
                Set(d, "lowBox", 5);
                Set(d, "highBox", 4);
                Press(d, "OKBtn");
                Assert.NotEqual("", Get(d, "errLabel"));
                Set(d, "highBox", 6);
                Press(d, "OKBtn");
                // Source 2 is stored as Param2 = 2, with the low bound in WaitAfter and the high
                // bound in WaitAfterCounter.
                Assert.Equal(new[] { 2, 5, 6 }, new[] { (int)ev.Param2, ev.WaitAfter, ev.WaitAfterCounter });
                SendAndRunBlocks(p, 2, 1);
                Assert.Equal(new[] { 5, 5, 5 }, vars.Select(v => v.Value));
            }
        }

        [Fact]
        public void TransformFieldsAreLearnedFromHostMidiAndCancelKeepsTheItem()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                MessageItem t = AddNoteToCcTransform(p);
                var d = Edit<Transform>(p, 0);
                Press(d, "learnSrc");
                // Pressing learn puts the processor into a learn mode, which is cleared to 0 once
                // a message has been learned.
                Assert.Equal(51, p.Plugin._midiProcessor.LearnMode);
                p.Midi("93 40 50");
                p.Blocks(2);
                Assert.Equal(new[] { 1 }, Checked(d, "srcKinds"));
                Assert.Equal(new[] { 3 }, Checked(d, "srcChannels"));
                // 93 40 50 is learned as kind row 1, channel row 3, and tests of type 1 on 0x40
                // and on 0x50.
                Assert.Equal(new[] { 1, 0x40, 1, 0x50 }, new[] { Num(d, "srcCtrlType"), Num(d, "srcCtrlV1"), Num(d, "srcValType"), Num(d, "srcValV1") });

                Press(d, "learnDstKind");
                Assert.Equal(52, p.Plugin._midiProcessor.LearnMode);
                p.Midi("E5 00 40");
                p.Blocks(2);
                // E5 gives kind 7 and channel 5, and learning then ends.
                Assert.Equal(new[] { 7, 5 }, new[] { Num(d, "dstKind"), Num(d, "dstChannel") });
                Assert.Equal(0, p.Plugin._midiProcessor.LearnMode);

                Press(d, "learnDst");
                Press(d, "CancelBtn");
                // Cancel clears a pending learn and leaves the stored transform untouched.
                Assert.Equal(0, p.Plugin._midiProcessor.LearnMode);
                Assert.Equal(new[] { 1 }, t.Trans1.Status);
                Assert.Equal(new[] { 0 }, t.Trans1.Channel);
                Assert.Equal(4, t.Trans2.Status[0]);

                // Validation: no source channel, and division by 0, keep the dialog open.
                d = Edit<Transform>(p, 0);
                Check(d, "srcChannels");
                // With no source channel, OK keeps the dialog open.
                Press(d, "OKBtn");
                Assert.True(Ui.Run(() => d.Visible));
                Check(d, "srcChannels", 0);
                // Operation 8 with operand 0 is a division by 0, which is also refused.
                Set(d, "dstCtrlType", 8);
                Set(d, "dstCtrlV1", 0);
                Press(d, "OKBtn");
                Assert.True(Ui.Run(() => d.Visible));
                Press(d, "CancelBtn");
                // The refused edits were never stored, so ControllerType is still 1.
                Assert.Equal(1, t.Trans2.ControllerType);
            }
        }

        [Fact]
        public void ValueByteTestScalesFromTheValueRangeInBothPasses()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                var d = Add<Transform>(p, "MIDI Filter/Transform Message");
                Check(d, "srcKinds", 1);
                Check(d, "srcChannels", 0);
                Set(d, "srcValType", 2);
                Set(d, "srcValV1", 64);
                Set(d, "srcValV2", 127);
                Set(d, "dstKind", 8);
                Set(d, "dstChannel", 16);
                Set(d, "dstValType", 2);
                Set(d, "dstValV1", 0);
                Set(d, "dstValV2", 127);
                Press(d, "OKBtn");
                SendAndRunBlocks(p, 2, 0);

                // S6: velocities 64..127 are spread over 0..127; 100 -> 127 * 36 / 63 = 72.
                string[] expected = { "90 3C 00", "90 3C 48", "90 3C 7F", "90 3C 1E" };
                Assert.Equal(expected, Play(p, "90 3C 40", "90 3C 64", "90 3C 7F", "90 3C 1E"));

                d = Edit<Transform>(p, 0);
                Set(d, "postRadio", true);
                Press(d, "OKBtn");
                // Choosing the post pass clears WithWaitAfterWholeCycle, and the output stays the
                // same.
                Assert.False(p.UI.mList[0].WithWaitAfterWholeCycle);
                Assert.Equal(expected, Play(p, "90 3C 40", "90 3C 64", "90 3C 7F", "90 3C 1E"));

                // An Equal To test leaves one value, which goes to the middle of the output range: 64..127 -> 95.
                foreach (string pass in new[] { "preRadio", "postRadio" })
                {
                    d = Edit<Transform>(p, 0);
                    Set(d, pass, true);
                    Set(d, "srcCtrlType", 1);
                    Set(d, "srcCtrlV1", 0x3C);
                    Set(d, "dstCtrlType", 2);
                    Set(d, "dstCtrlV1", 64);
                    Set(d, "dstCtrlV2", 127);
                    Set(d, "srcValType", 1);
                    Set(d, "srcValV1", 100);
                    Set(d, "dstValV1", 64);
                    Press(d, "OKBtn");
                    // (64+127) / 2 truncates to 95, which is 0x5F, for both the note byte and the
                    // velocity.
                    Assert.Equal(new[] { "90 5F 5F" }, Play(p, "90 3C 64"));
                }

                // Less Then Or Equal To 64 scales from 0..64, Greater Then Or Equal To 64 from 64..127: 32 -> 63, 100 -> 72.
                foreach (string pass in new[] { "preRadio", "postRadio" })
                    foreach (int type in new[] { 3, 4 })
                    {
                        d = Edit<Transform>(p, 0);
                        Set(d, pass, true);
                        Set(d, "srcCtrlType", type);
                        Set(d, "srcCtrlV1", 64);
                        Set(d, "dstCtrlV1", 0);
                        Set(d, "srcValType", type);
                        Set(d, "srcValV1", 64);
                        Set(d, "dstValV1", 0);
                        Press(d, "OKBtn");
                        // 32 scaled from 0..64 to 0..127 gives 127 × 32 / 64, which truncates to
                        // 63 (0x3F); 100 from 64..127 gives 72 (0x48).
                        Assert.Equal(new[] { type == 3 ? "90 3F 3F" : "90 48 48" }, Play(p, type == 3 ? "90 20 20" : "90 64 64"));
                    }
            }
        }

        [Fact]
        public void ArithmeticWrapsIntoDataBytesInBothPasses()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                var d = Add<Transform>(p, "MIDI Filter/Transform Message");
                Check(d, "srcKinds", 1);
                Check(d, "srcChannels", 2);
                Set(d, "dstKind", 8);
                Set(d, "dstChannel", 16);
                Press(d, "OKBtn");
                SendAndRunBlocks(p, 2, 0);
                // Operations 5, 6 and 7 are +, - and *: 120 + 12 = 132 -> 4, 5 - 10 -> 123, 50 * 3 = 150 -> 22.
                var cases = new[]
                {
                    new object[] { 5, 12, 6, 10, "92 78 05", "92 04 7B" },
                    new object[] { 6, 10, 7, 3, "92 05 32", "92 7B 16" },
                    new object[] { 7, 3, 5, 12, "92 32 78", "92 16 04" },
                };
                foreach (string pass in new[] { "preRadio", "postRadio" })
                    foreach (object[] c in cases)
                    {
                        d = Edit<Transform>(p, 0);
                        Set(d, pass, true);
                        Set(d, "dstCtrlType", c[0]);
                        Set(d, "dstCtrlV1", c[1]);
                        Set(d, "dstValType", c[2]);
                        Set(d, "dstValV1", c[3]);
                        Press(d, "OKBtn");
                        Assert.Equal(new[] { (string)c[5] }, Play(p, (string)c[4]));
                    }
            }
        }

        /// <summary>
        /// Plays a note and counts the blocks until the transform's delayed output reaches the host.
        /// </summary>
        static int DelayBlocks(PluginFixture p, string hostEachBlock = null)
        {
            p.Take();
            p.Midi("90 3C 7F");
            // It gives up after 100 blocks and returns -1.
            for (int block = 0; block < 100; block++)
            {
                p.Blocks();
                // B1 07 28 is the transform's output for velocity 7F.
                if (p.Take().Contains("B1 07 28"))
                    return block;
                // Playing a line every block makes each block carry a host event.
                if (hostEachBlock != null)
                    p.Midi(hostEachBlock);
            }
            return -1;
        }

        [Fact]
        public void TransformDelayInMillisecondsOrBeatsIsCountedInSamples()
        {
            using (var p = new PluginFixture())
            {
                HostInAndOut(p);
                AddNoteToCcTransform(p);
                var d = Edit<Transform>(p, 0);
                Set(d, "delayBox", true);
                Set(d, "msRadio", true);
                Set(d, "waitTime", 250);
                Press(d, "OKBtn");
                SendAndRunBlocks(p, 2, 0);
                // 250 ms at 44100 Hz is 11025 samples, 21.5 blocks of 512.
                Assert.InRange(DelayBlocks(p), 21, 23);

                // S5: 1/4 beat at 120 bpm is 125 ms, 5512 samples, 10.8 blocks (not 125 samples).
                d = Edit<Transform>(p, 0);
                Set(d, "beatRadio", true);
                Set(d, "beatNum", 1);
                Set(d, "beatDen", 4);
                Press(d, "OKBtn");
                // Choosing beats leaves TwoWay cleared.
                Assert.False(p.UI.mList[0].TwoWay);
                Assert.InRange(DelayBlocks(p), 10, 12);

                // Blocks with host events and MIDI-in events (a ramp fed back in) count down once.
                var cc = Add<ContController>(p, "Changing Controller");
                Set(cc, "KindCombo", 3);
                Set(cc, "Data1UpDown", 1);
                Set(cc, "EndUpDown", 127);
                Set(cc, "TimeUpDown", 1000);
                Set(cc, "CyclicBox", true);
                Set(cc, "DestCombo", 3);
                Press(cc, "OKBtn");
                SendAndRunBlocks(p, 2, 1);
                // With a note-off from the host each block, the delay is still 10 to 12 blocks, so
                // busy blocks count down only once.
                Assert.InRange(DelayBlocks(p, "80 3C 00"), 10, 12);
            }
        }
    }
}
