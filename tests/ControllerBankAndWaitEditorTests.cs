/*
 * Exercises the Controller, Bank/Program Change and Wait editors: each test opens a dialog as a
 * user would, sets named controls, presses OK or Cancel, then checks the MessageItem in mList and
 * the hex events the host receives. Variable registers a Var on the panel so editors can bind
 * fields to it. AddController fills in and confirms a Controller dialog in one call. BlocksBetween
 * sends the whole list and measures, in processing blocks, how long a Wait item holds back the
 * message after it. Dispose runs after every test and closes any EditorDialog still open, so a
 * failure cannot leave a dialog in the next test's way.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MidiProcessor.Tests
{
    using static UserActions;

    /// <summary>
    /// The Controller, Bank/Program Change and Wait editors, opened from the panel as a user does,
    /// and what the processing code then plays to the host.
    /// </summary>
    public class ControllerBankAndWaitEditorTests : IDisposable
    {
        /// <summary>
        /// A failed test may leave its dialog open: close it, so the next test gets its own.
        /// </summary>
        public void Dispose()
        {
            // Forms are closed on the UI thread. ToList takes a copy first, because closing a form
            // removes it from Application.OpenForms while the loop is running.
            Ui.Run(() =>
            {
                foreach (Form f in Application.OpenForms.OfType<EditorDialog>().ToList())
                    f.Close();
            });
        }

        static Var Variable(PluginFixture p, string name, int value)
        {
            // Bounds of 0 to 127 match the MIDI data byte range.
            var v = new Var { Name = name, Description = "", Value = value, LBound = 0, UBound = 127 };
            // The Var is added straight to the panel's list, so editors opened after this call can
            // bind a field to it.
            p.UI.variables.Add(v);
            return v;
        }

        static Controller AddController(PluginFixture p, int kind, int channel, int data1, int data2)
        {
            var d = Add<Controller>(p, "Controller");
            // kind is a KindCombo index: the first test below shows that 3 gives a Control Change
            // and 1 a Note On.
            Set(d, "KindCombo", kind);
            // The channel is 1-based as in the dialog; 1 gives status nibble 0.
            Set(d, "ChannelUpDown", channel);
            Set(d, "Data1UpDown", data1);
            Set(d, "Data2UpDown", data2);
            Press(d, "OKBtn");
            return d;
        }

        [Fact]
        public void ControllerAddedFromTheAddMenuPlaysItsMessage()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                var d = Add<Controller>(p, "Controller");
                Set(d, "NameBox", "Volume");
                Set(d, "KindCombo", 3);
                Set(d, "Data1UpDown", 7);
                Set(d, "Data2UpDown", 100);
                Press(d, "OKBtn");

                MessageItem m = p.UI.mList.Single();
                // For Controller items Channel holds the whole status byte: kind 3 on channel 1 is
                // 0xB0.
                Assert.Equal(0xB0, m.Channel);
                Assert.Equal("Volume", m.Name);
                Assert.NotNull(m.Description);
                Assert.Equal(5, m.Trans1.Channel[0]);
                // Value 100 is sent as 0x64.
                Assert.Equal(new[] { "B0 07 64" }, Send(p, 1, 0));

                // Another kind and channel: Note On on channel 3.
                AddController(p, 1, 3, 60, 90);
                // The new item is row 1, so that row is sent.
                Assert.Equal(new[] { "92 3C 5A" }, Send(p, 1, 1));
            }
        }

        [Fact]
        public void CancelLeavesTheItemUntouchedAndEditFromButtonAndDoubleClickChangesLinkedCopies()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                var d = Add<Controller>(p, "Controller");
                Set(d, "Data1UpDown", 7);
                Press(d, "CancelBtn");
                // Cancel on a new item adds nothing.
                Assert.Empty(p.UI.mList);

                AddController(p, 3, 1, 7, 100);
                // The pasted linked copy makes a second row that shares edits with row 0.
                CopyAndPasteAsLink(p, 0);
                Assert.Equal(2, p.UI.mList.Count);

                d = Edit<Controller>(p, 0);
                Assert.Equal(7, Get(d, "Data1UpDown"));
                Set(d, "Data2UpDown", 1);
                Press(d, "CancelBtn");
                // Cancel leaves Param2 at the stored 100.
                Assert.Equal(100, p.UI.mList[0].Param2);

                d = Edit<Controller>(p, 0);
                Set(d, "Data2UpDown", 50);
                Press(d, "OKBtn");
                // OK on row 0 changes every member of the link, so both items now hold 50.
                Assert.All(p.UI.mList, m => Assert.Equal(50, m.Param2));

                // Double-clicking the linked copy opens the same editor with the shared value.
                d = DoubleClick<Controller>(p, 1);
                Assert.Equal(50, Get(d, "Data2UpDown"));
                Set(d, "Data1UpDown", 11);
                Press(d, "OKBtn");
                Assert.All(p.UI.mList, m => Assert.Equal(11, m.Param1));
                // Both rows send controller 11 (0x0B) with value 50 (0x32).
                Assert.Equal(new[] { "B0 0B 32", "B0 0B 32" }, Send(p, 2, 0, 1));
            }
        }

        [Fact]
        public void ControllerFieldsAreLearnedFromHostMidi()
        {
            using (var p = new PluginFixture())
            {
                FromHost(p);
                var d = Add<Controller>(p, "Controller");
                Press(d, "LearnAllBtn");
                // Learn All on the Controller editor puts the processor into learn mode 4.
                Assert.Equal(4, p.Plugin._midiProcessor.LearnMode);
                // E5 is a pitch-bend status on channel 6. Its two data bytes go to Data1 and
                // Data2, and the KindCombo lands at index 6.
                p.Midi("E5 12 34");
                p.Blocks(2);
                Assert.Equal(6, Get(d, "KindCombo"));
                Assert.Equal(6, Get(d, "ChannelUpDown"));
                Assert.Equal(0x12, Get(d, "Data1UpDown"));
                Assert.Equal(0x34, Get(d, "Data2UpDown"));

                // Learn Data2 takes only the value of the next message. The CC on channel 1
                // changes neither kind nor channel, which is why Channel stays 0xE5 below.
                Press(d, "LearnData2Btn");
                p.Midi("B0 07 77");
                p.Blocks(2);
                Assert.Equal(0x77, Get(d, "Data2UpDown"));
                // As with Learn All, learning one message drops LearnMode back to 0.
                Assert.Equal(0, p.Plugin._midiProcessor.LearnMode);
                Press(d, "OKBtn");
                Assert.Equal(0xE5, p.UI.mList.Single().Channel);
                Assert.Equal(0x77, p.UI.mList.Single().Param2);
            }
        }

        [Fact]
        public void BankProgramChangeIsAddedEditedLearnedAndPlayed()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                FromHost(p);
                var d = Add<BankProgramChange>(p, "Bank/Program Change");
                Set(d, "ChannelUpDown", 2);
                Set(d, "BankCheck", true);
                Set(d, "MsbUpDown", 1);
                Set(d, "LsbUpDown", 5);
                Set(d, "ProgramUpDown", 10);
                Press(d, "OKBtn");
                MessageItem m = p.UI.mList.Single();
                // Bank/Program items store the channel 0-based: dialog channel 2 becomes 1.
                Assert.Equal(1, m.Channel);
                Assert.True(m.BankChangeState && m.ProgramChangeState);
                // Bank select goes out as CC 0 then CC 32, followed by the program change (10 is
                // 0x0A) with a trailing 00.
                Assert.Equal(new[] { "B1 00 01", "B1 20 05", "C1 0A 00" }, Send(p, 3, 0));

                // Learn channel, bank (CC 0 then CC 32 in one block) and program from the host.
                d = DoubleClick<BankProgramChange>(p, 0);
                // Learn Channel takes only the channel of any message: B4 gives channel 5.
                Press(d, "LearnChannelBtn");
                p.Midi("B4 01 00");
                p.Blocks(2);
                Assert.Equal(5, Get(d, "ChannelUpDown"));
                Press(d, "LearnBankBtn");
                // The MSB and LSB arrive together in one block, which the bank learn needs.
                p.Midi("B0 00 03", "B0 20 04");
                p.Blocks(2);
                Assert.Equal(3, Get(d, "MsbUpDown"));
                Assert.Equal(4, Get(d, "LsbUpDown"));
                Press(d, "LearnProgramBtn");
                // C0 21 is a two-byte program change; its data byte 0x21 becomes the program.
                p.Midi("C0 21");
                p.Blocks(2);
                Assert.Equal(0x21, Get(d, "ProgramUpDown"));
                Press(d, "OKBtn");
                m = p.UI.mList.Single();
                // Channel is 0-based (dialog 5 stored as 4). Param1 holds the MSB and Param2 the
                // LSB.
                Assert.Equal(new[] { 4, 3, 4, 0x21 }, new[] { (int)m.Channel, m.Param1, m.Param2, m.Program });
            }
        }

        [Fact]
        public void BankLearnWithoutACc32PairIsIgnoredAndLearnAllFillsEveryField()
        {
            using (var p = new PluginFixture())
            {
                FromHost(p);
                var d = Add<BankProgramChange>(p, "Bank/Program Change");
                Set(d, "MsbUpDown", 9);
                Press(d, "LearnBankBtn");
                // A lone CC 0 with no CC 32 pair is not learned.
                p.Midi("B0 00 03");
                p.Blocks(2);
                Assert.Equal(9, Get(d, "MsbUpDown"));
                // The MSB keeps its typed 9, and LearnMode stays 6 while it waits for a complete
                // pair.
                Assert.Equal(6, p.Plugin._midiProcessor.LearnMode);

                Press(d, "LearnAllBtn");
                // Learn All reads the channel, both bank bytes and the program from three messages
                // in one block on channel 3.
                p.Midi("B2 00 01", "B2 20 02", "C2 03");
                p.Blocks(2);
                Assert.Equal(3, Get(d, "ChannelUpDown"));
                Assert.Equal(1, Get(d, "MsbUpDown"));
                Assert.Equal(2, Get(d, "LsbUpDown"));
                Assert.Equal(3, Get(d, "ProgramUpDown"));
                Press(d, "CancelBtn");
                // Cancel also takes the processor out of learn mode.
                Assert.Equal(0, p.Plugin._midiProcessor.LearnMode);
            }
        }

        [Fact]
        public void VariableBoundFieldsTakeTheVariablesValue()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                // Two variables are registered. The combo index 2 used below picks the one whose
                // value 2 shows up in the sent message.
                Variable(p, "first", 0);
                Variable(p, "second", 2);

                var d = Add<Controller>(p, "Controller");
                Set(d, "KindCombo", 3);
                Set(d, "Data1UpDown", 7);
                Set(d, "Data2UpDown", 10);
                Set(d, "ChannelVar", 2);
                Set(d, "Data2Var", 2);
                Press(d, "OKBtn");
                // Variables maps a field name to the chosen combo index; Data2 is recorded under
                // "Value".
                Assert.Equal(2, p.UI.mList[0].Variables["Value"]);
                // Channel = variable + stored channel, value = variable + stored value.
                Assert.Equal(new[] { "B2 07 0C" }, Send(p, 1, 0));

                // S3: a channel variable sets the bank and program channel, not channel 16.
                var b = Add<BankProgramChange>(p, "Bank/Program Change");
                Set(b, "ChannelUpDown", 2);
                Set(b, "BankCheck", true);
                Set(b, "MsbUpDown", 1);
                Set(b, "ProgramUpDown", 4);
                Set(b, "ChannelVar", 2);
                Set(b, "ProgramVar", 2);
                Press(b, "OKBtn");
                // Channel 2 plus 2 gives channel 4 (B3) for both the bank select and the program
                // change. Program 4 plus 2 is 6, and the LSB left unset goes out as 0.
                Assert.Equal(new[] { "B3 00 01", "B3 20 00", "C3 06 00" }, Send(p, 3, 1));
            }
        }

        /// <summary>
        /// Sends the list (controller, wait, controller) with Send All and counts the 512-sample blocks between the two
        /// controllers on the host.
        /// </summary>
        static int BlocksBetween(PluginFixture p)
        {
            // Clears anything the host received earlier, so old events are not mistaken for this
            // run's.
            p.Take();
            // The click happens on the UI thread and sends the whole list in order.
            Ui.Run(() => Find<Button>(p.UI, "SendAllBtn").PerformClick());
            int first = -1;
            // 200 blocks cap the search; -1 means the second controller never arrived.
            for (int block = 0; block < 200; block++)
            {
                p.Blocks();
                var sent = p.Take();
                // first is set whenever the first controller is seen. If both arrive in the same
                // block, the result is 0.
                if (sent.Contains("B0 01 01")) first = block;
                if (sent.Contains("B0 02 02")) return block - first;
            }
            return -1;
        }

        [Fact]
        public void WaitInMillisecondsOrBeatsHoldsTheNextMessage()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                p.Blocks();
                // CC 1 with value 1 on channel 1 goes out as B0 01 01, the first marker
                // BlocksBetween looks for.
                AddController(p, 3, 1, 1, 1);
                var w = Add<Wait>(p, "Wait");
                Set(w, "MsRadio", true);
                Set(w, "WaitUpDown", 500);
                Press(w, "OKBtn");
                // CC 2 with value 2 goes out as B0 02 02, the second marker.
                AddController(p, 3, 1, 2, 2);
                // The type codes read controller, wait, controller.
                Assert.Equal(new byte[] { 0, 2, 0 }, p.UI.mList.Select(m => m.Type));
                Assert.Equal(500, p.UI.mList[1].WaitTime);

                // 500 ms at 44100 Hz is 22050 samples, 43.07 blocks.
                int blocks = BlocksBetween(p);
                // 43 to 45 brackets the 43.07 computed above, with slack for block boundaries.
                Assert.InRange(blocks, 43, 45);

                // S5: 1/4 beat at 120 bpm is 125 ms, 5512 samples, 10.8 blocks.
                w = Edit<Wait>(p, 1);
                Assert.Equal(500, Get(w, "WaitUpDown"));
                Set(w, "BeatRadio", true);
                // Choosing beats disables the millisecond field.
                Assert.False(Ui.Run(() => w.Controls["WaitUpDown"].Enabled));
                Set(w, "NumUpDown", 1);
                Set(w, "DenUpDown", 4);
                Press(w, "OKBtn");
                MessageItem wait = p.UI.mList[1];
                // The wait item stores TwoWay as false after this edit.
                Assert.False(wait.TwoWay);
                // The beat fraction is stored in Param1 and Param2, and WaitTime keeps the earlier
                // 500 ms.
                Assert.Equal(new[] { 1, 4, 500 }, new[] { wait.Param1, wait.Param2, wait.WaitTime });
                blocks = BlocksBetween(p);
                Assert.InRange(blocks, 10, 12);

                // 0 beats holds nothing: the second controller goes out with the first.
                w = Edit<Wait>(p, 1);
                Set(w, "NumUpDown", 0);
                Press(w, "OKBtn");
                // 0 means both controllers came out in the same block.
                Assert.Equal(0, BlocksBetween(p));
            }
        }

        [Fact]
        public void WaitVariableMultiplierLengthensAMillisecondWait()
        {
            using (var p = new PluginFixture())
            {
                ToHost(p);
                p.Blocks();
                Variable(p, "steps", 4);
                AddController(p, 3, 1, 1, 1);
                var w = Add<Wait>(p, "Wait");
                Set(w, "WaitUpDown", 100);
                // WaitVar index 1 picks "steps" (value 4), and the index is stored under
                // Variables["Wait"].
                Set(w, "WaitVar", 1);
                // MemoryUpDown becomes Memory, the amount in ms multiplied by the variable's
                // value.
                Set(w, "MemoryUpDown", 100);
                Press(w, "OKBtn");
                AddController(p, 3, 1, 2, 2);
                Assert.Equal(1, p.UI.mList[1].Variables["Wait"]);
                Assert.Equal(100d, p.UI.mList[1].Memory);

                // 100 ms + 4 x 100 ms = 500 ms.
                Assert.InRange(BlocksBetween(p), 43, 45);
            }
        }
    }
}
