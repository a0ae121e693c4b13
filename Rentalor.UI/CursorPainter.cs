/*
 * Draws a per-device cursor by keeping a CursorForm on screen and polling the device's native
 * MOUSEINFO block on a 15 ms timer. StartPainting shows the form and starts the timer,
 * StopPainting stops both, and DrawCallback does the per-tick work. On its first tick with a zero
 * window handle, DrawCallback registers the form's handle with ControlInterface. After that,
 * whenever the polled position changes, it brings the form back to topmost. Each Mouse owns one
 * painter, and that Mouse's DeviceIndex decides whether anything is painted at all.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Threading;
using System.Runtime.InteropServices;

using Rentalor.Utilities;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Rentalor.UI {
    public class CursorPainter : IDisposable {

        /// <summary>
        /// Last X/Y read from MOUSEINFO. It starts at (0,0), so a device that first reports (0,0)
        /// does not trigger a z-order call.
        /// </summary>
        private Point lastPosition;
        private Mouse mouse;
        private CursorForm cursorForm;
        private System.Timers.Timer timer;

        /// <summary>
        /// True only between StartPainting and StopPainting, and read by the HideCursor setter.
        /// </summary>
        private bool canShowCursor;

        /// <summary>
        /// Native MOUSEINFO block, copied out on every tick. It stays zero while DeviceIndex is
        /// negative, and DrawCallback fetches it then.
        /// </summary>
        private IntPtr mouseInfoPtr;

        #region API
        /// <summary>
        /// -1 is the Win32 HWND_TOPMOST value passed to SetWindowPos.
        /// </summary>
        private readonly static IntPtr HWND_TopMost = new IntPtr(-1);
        /// <summary>
        /// SWP_NOACTIVATE, SWP_NOSIZE and SWP_NOMOVE, so SetWindowPos changes only z-order and does
        /// not take focus.
        /// </summary>
        private readonly static uint SWP_Flags = 0x0010 | 0x0001 | 0x0002;
        #endregion

        public bool HideCursor {
            set {
                if (value) {
                    this.cursorForm.Hide();
                } else {
                    // Only StartPainting lets the form show, so unhiding before painting has
                    // started, or after it has stopped, keeps the form hidden.
                    if (this.canShowCursor) {
                        this.cursorForm.Show();
                    }
                }
            }
        }

        public CursorPainter(Mouse mouse) {

            this.cursorForm = new CursorForm(mouse);
            this.lastPosition = new Point(0, 0);
            this.mouse = mouse;
            this.canShowCursor = false;

            if (mouse.DeviceIndex >= 0) {
                this.mouseInfoPtr = ControlInterface.GetMouseInfo(mouse.DeviceIndex);
            }

            this.timer = new System.Timers.Timer();
            this.timer.Enabled = false;
            // 15 ms gives about 66 ticks per second.
            this.timer.Interval = 15.0;
            // Elapsed is raised on a thread-pool thread, which is why DrawCallback marshals form
            // access through Invoke.
            this.timer.Elapsed += (s, e) => this.DrawCallback();
        }

        ~CursorPainter() {
            this.Dispose(false);
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Nulling the fields lets a tick that is already running see in its catch block that the
        /// painter is gone; the finalizer path releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                if (this.timer != null) {
                    this.timer.Dispose();
                    this.timer = null;
                }
                if (this.cursorForm != null) {
                    this.cursorForm.Dispose();
                    this.cursorForm = null;
                }
            }
        }

        /// <summary>
        /// Zero until the first tick reads the form handle on the UI thread; once set, the native
        /// registration below is not repeated.
        /// </summary>
        private IntPtr CursorWindowHandle { get; set; }

        public void StartPainting() {
            if (this.mouse.DeviceIndex >= 0) {
                // Runs on every start, so the cursor color is reapplied each time.
                this.cursorForm.InitializeComponent();
                this.cursorForm.SetCursorColor();
                this.canShowCursor = true;
                this.cursorForm.Show();
                this.cursorForm.Visible = true;
                this.timer.Start();
            } else {
                this.cursorForm.Hide();
            }
        }

        /// <summary>
        /// Hides the form rather than closing it, so that StartPainting can show it again; Dispose
        /// releases it.
        /// </summary>
        public void StopPainting() {
            this.timer.Stop();
            this.canShowCursor = false;
            this.cursorForm.Hide();
        }

        private void DrawCallback() {
            try {
                if (this.mouse.DeviceIndex >= 0) {
                    if (this.mouseInfoPtr == IntPtr.Zero) {
                        this.mouseInfoPtr = ControlInterface.GetMouseInfo(this.mouse.DeviceIndex);
                    }

                    // A fresh copy of the native struct each tick; later changes to native memory
                    // are not seen until the next tick.
                    MOUSEINFO mouseInfo = (MOUSEINFO)Marshal.PtrToStructure(this.mouseInfoPtr, typeof(MOUSEINFO));

                    if (this.CursorWindowHandle == IntPtr.Zero) {
                        if (this.cursorForm.InvokeRequired) {
                            // Reading Handle on the form's own thread. The Mouse's HideCursor is
                            // reapplied here because StartPainting has just shown the form.
                            this.cursorForm.Invoke((Action)(() => {
                                this.CursorWindowHandle = this.cursorForm.Handle;

                                if (this.mouse.HideCursor) {
                                    this.cursorForm.Hide();
                                }
                            }));
                        }

                        ControlInterface.SetMouseCursorWindow(this.mouse.DeviceIndex, this.CursorWindowHandle);
                    }

                    // Only movement reasserts topmost, e.g. X going from 100 to 101; a still
                    // cursor costs one struct copy per tick.
                    if (mouseInfo.X != this.lastPosition.X || mouseInfo.Y != this.lastPosition.Y) {
                        if (this.cursorForm.InvokeRequired) {
                            this.cursorForm.Invoke((Action)(() => {
                                NativeMethods.SetWindowPos(this.cursorForm.Handle, HWND_TopMost, 0, 0, 0, 0, SWP_Flags);
                            }));
                        }

                        // Kept as two field writes because Point is a struct held in a field.
                        this.lastPosition.X = mouseInfo.X;
                        this.lastPosition.Y = mouseInfo.Y;
                    }
                }
            } catch (Exception e) {
                // A tick that was under way when the painter was disposed has nothing left to stop.
                if (this.timer == null) {
                    return;
                }

                // After logging, painting stops instead of failing again on the next tick. This
                // runs on a pool thread, so the form is stopped on its own thread.
                IncidentLog.LogError("Cursor drawing error: " + e.Message, e);
                this.cursorForm.Invoke((Action)this.StopPainting);
            }
        }

    }
}
