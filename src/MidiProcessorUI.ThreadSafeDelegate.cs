/*
 * Adds a private delegate type to the MidiProcessorUI panel for calls taking a control, a property
 * name and a value.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using MidiProcessor;
using Keys = System.Windows.Forms.Keys;
using PictureBox = System.Windows.Forms.PictureBox;
using VU_MeterLibrary;
namespace MidiProcessor
{
    internal partial class MidiProcessorUI : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Being private and nested, this type can be named only inside MidiProcessorUI, across
        /// every part of the partial class.
        /// </summary>
        private delegate void SetControlPropertyThreadSafeDelegate(System.Windows.Forms.Control control, string propertyName, object propertyValue);
    }
}
