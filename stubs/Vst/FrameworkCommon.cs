// Stands in for VST.NET's Jacobi.Vst.Framework.Common.WinFormsControlWrapper: holds the editor's
// WinForms control and puts it into the host's window.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jacobi.Vst.Framework.Common
{
    public class WinFormsControlWrapper<T> where T : Control, new()
    {
        T _instance;

        /// <summary>
        /// The control, or null while SafeInstance has not created it.
        /// </summary>
        public T Instance
        {
            get { return _instance; }
        }

        public T SafeInstance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                    _instance.CreateControl();
                }
                return _instance;
            }
        }

        public Rectangle Bounds
        {
            get { return SafeInstance.Bounds; }
        }

        /// <summary>
        /// Adds the control to the host's window at its top-left corner.
        /// </summary>
        public void Open(IntPtr hWnd)
        {
            Control parent = Control.FromHandle(hWnd);
            SafeInstance.Location = Point.Empty;
            parent.Controls.Add(SafeInstance);
        }
    }
}
