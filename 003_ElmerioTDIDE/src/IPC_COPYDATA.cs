/*
 * Passes one string to another window with the Win32 WM_COPYDATA message. The caller sets both
 * handles and the text, then calls Send, which copies the text into unmanaged memory, points a
 * COPYDATASTRUCT at it and blocks in SendMessage until the receiver returns.
 */
using System;
using System.Runtime.InteropServices;

namespace Elmerio.TD.IDE
{
    /// <summary>
    /// Sends SendData to the DestinationHandle window with WM_COPYDATA, SourceHandle as wParam.
    /// The text goes as UTF-16 with its terminating null.
    /// </summary>
    public class IPC_COPYDATA
    {
        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        public int DestinationHandle { get; set; }
        public int SourceHandle { get; set; }
        public string SendData { get; set; }

        public void Send()
        {
            COPYDATASTRUCT data = new COPYDATASTRUCT();
            data.dwData = IntPtr.Zero;
            // The byte count includes the terminating null, matching what StringToHGlobalUni
            // writes: "abc" gives (3 + 1) * 2 = 8 bytes.
            data.cbData = (SendData.Length + 1) * 2;
            data.lpData = Marshal.StringToHGlobalUni(SendData);
            try
            {
                SendMessage(new IntPtr(DestinationHandle), WM_COPYDATA, new IntPtr(SourceHandle), ref data);
            }
            finally
            {
                // The buffer is freed as soon as SendMessage returns, so the receiving window must
                // copy the data while it handles the message.
                Marshal.FreeHGlobal(data.lpData);
            }
        }
    }
}
