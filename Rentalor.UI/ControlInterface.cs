using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Rentalor.UI {
    /// <summary>
    /// The managed side of the native multi-mouse driver. Every call names the device by its index.
    /// </summary>
    public static class ControlInterface {
        private const string DriverDll = "RentalorDriver.dll";

        /// <summary>
        /// Returns the address of the device's shared MOUSEINFO, which the driver keeps up to date.
        /// </summary>
        [DllImport(DriverDll)]
        public static extern IntPtr GetMouseInfo(int deviceIndex);

        [DllImport(DriverDll)]
        public static extern void SetMouseCursorWindow(int deviceIndex, IntPtr windowHandle);

        [DllImport(DriverDll)]
        public static extern void SetMouseHoldToRightClick(int deviceIndex, bool enabled);

        [DllImport(DriverDll)]
        public static extern void SetMouseHoldToRightClickTime(int deviceIndex, uint milliseconds);

        [DllImport(DriverDll)]
        public static extern void SetMouseDoubleClickSize(int deviceIndex, Size size);

        [DllImport(DriverDll)]
        public static extern void SetMouseDoubleClickTimeout(int deviceIndex, int milliseconds);

        [DllImport(DriverDll)]
        public static extern void SetMouseDisableDesktopInteractions(int deviceIndex, bool disabled);

        [DllImport(DriverDll)]
        public static extern void SetMouseCursorOffset(int deviceIndex, Point offset);

        [DllImport(DriverDll)]
        public static extern void SetKeyboardLayout(int deviceIndex, string layoutId);

        [DllImport(DriverDll)]
        public static extern void SetMouseClickLock(int deviceIndex, bool enabled);

        [DllImport(DriverDll)]
        public static extern void SetMouseAcceleration(int deviceIndex, bool enabled);

        [DllImport(DriverDll)]
        public static extern void SetKeyboardDisableSystemHotkeys(int deviceIndex, bool disabled);

        [DllImport(DriverDll)]
        public static extern void SetMouseDisableClicks(int deviceIndex, bool disabled);

        [DllImport(DriverDll)]
        public static extern void SetMouseInvertAxisState(int deviceIndex, MouseAxis axis, bool inverted);

        [DllImport(DriverDll)]
        public static extern void SetMouseSwapButtonState(int deviceIndex, bool swapped);

        [DllImport(DriverDll)]
        public static extern void SetMouseCursorSpeed(int deviceIndex, float speed);

        [DllImport(DriverDll)]
        public static extern void SetMouseDisplayBounds(int deviceIndex, Rectangle bounds);
    }

    /// <summary>
    /// The state of one device as the driver shares it: the cursor position.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MOUSEINFO {
        public int X;
        public int Y;
    }

    /// <summary>
    /// A mouse axis, as the driver numbers them.
    /// </summary>
    public enum MouseAxis {
        X,
        Y
    }
}
