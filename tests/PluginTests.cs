/*
 * Drives the plugin through its host stub: it checks which capability strings get a yes or no
 * answer, then runs one stereo block with the audio-thru box unchecked and expects silence. The
 * assembly attribute makes tests run one at a time.
 */
using System.Linq;
using Jacobi.Vst.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MidiProcessor.Tests
{
    public class PluginTests
    {
        [Fact]
        public void LoadedByTheHostItAnswersCanDoAndSilencesAudioWithThruOff()
        {
            using (var p = new PluginFixture())
            {
                foreach (string yes in new[] { "receiveVstEvents", "receiveVstMidiEvent", "sendVstMidiEvent", "sendVstEvents", "receiveVstTimeInfo" })
                    Assert.Equal(VstCanDoResult.Yes, p.Host.Stub.CanDo(yes));
                Assert.Equal(VstCanDoResult.No, p.Host.Stub.CanDo("offline"));

                // With thru off, the nonzero input must not reach the output.
                Assert.False(p.UI.AudioThru.Checked);
                var input = new[] { new VstAudioBuffer(512), new VstAudioBuffer(512) };
                var output = new[] { new VstAudioBuffer(512), new VstAudioBuffer(512) };
                for (int i = 0; i < 512; i++)
                {
                    input[0][i] = 0.5f;
                    input[1][i] = -0.5f;
                    // Output starts at 1 rather than 0, so the zero checks below pass only if
                    // processing overwrote every sample.
                    output[0][i] = output[1][i] = 1f;
                }
                p.Host.Stub.ProcessReplacing(input, output);
                Assert.All(Enumerable.Range(0, 512), i => Assert.Equal(0f, output[0][i]));
                Assert.All(Enumerable.Range(0, 512), i => Assert.Equal(0f, output[1][i]));
            }
        }
    }
}
