/*
 * Removes the minimize and maximize buttons of a WPF window by clearing style bits on its native
 * handle through the user32 window-long calls.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Gis.UI.ArcGIS
{
    //this class is used to do something about wpf form
    public sealed class WpfWindowHelper
    {
        /// <summary>
        /// GWL_STYLE selects the window-style value; the other two constants are the title-bar
        /// button bits in that value.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        //disable the minimize button of current windows.
        public static void DisableMinimizeButton(IntPtr windowHandle)
        {
            // A zero handle means the native window has not been created yet, as before
            // SourceInitialized, and this case is rejected with an exception.
            if (windowHandle == IntPtr.Zero)
            {
                throw new InvalidOperationException();
            }
            // The current style is read, the button bit is cleared with AND NOT, and the result is
            // written back, so all other style bits are kept.
            SetWindowLong(windowHandle, GWL_STYLE, GetWindowLong(windowHandle, GWL_STYLE) & ~WS_MINIMIZEBOX);
        }

        //disable the maximize button of current windows.
        public static void DisableMaximizeButton(IntPtr windowHandle)
        {
            if (windowHandle == IntPtr.Zero)
            {
                throw new InvalidOperationException();
            }
            SetWindowLong(windowHandle, GWL_STYLE, GetWindowLong(windowHandle, GWL_STYLE) & ~WS_MAXIMIZEBOX);
        }
    }
}
