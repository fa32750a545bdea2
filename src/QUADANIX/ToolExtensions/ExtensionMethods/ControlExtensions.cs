using System;
using System.Windows.Forms;

namespace QUADANIX.ToolExtensions.ExtensionMethods
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the action on the control's UI thread: through Invoke from another thread, else at
        /// once.
        /// </summary>
        public static void SynchronizedInvokeAction(this Control control, Action action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
