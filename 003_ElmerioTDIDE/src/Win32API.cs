/*
 * Reads the colour of a single screen pixel through GDI: it takes the device context of the whole
 * screen, reads the pixel, releases the context, then unpacks the COLORREF into a Color.
 */
using System;
using System.Runtime.InteropServices;

namespace Elmerio.TD.IDE
{
    public static class Win32API
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern uint GetPixel(IntPtr hDC, int x, int y);

        /// <summary>
        /// The colour of the screen pixel at these screen coordinates.
        /// </summary>
        public static System.Drawing.Color GetPixelAt(int x, int y)
        {
            IntPtr hdc = GetDC(IntPtr.Zero);
            // Red is in the low byte, so 0x00336699 gives R 0x99, G 0x66, B 0x33; CLR_INVALID
            // (0xFFFFFFFF), returned for a point outside the screen, comes out as white.
            uint pixel = GetPixel(hdc, x, y);
            ReleaseDC(IntPtr.Zero, hdc);

            // COLORREF is 0x00BBGGRR
            return System.Drawing.Color.FromArgb((int)(pixel & 0xFF), (int)(pixel >> 8) & 0xFF, (int)(pixel >> 16) & 0xFF);
        }
    }
}
