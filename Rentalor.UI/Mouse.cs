/*
 * Holds one input device's settings and pushes most of them to the native ControlInterface, keyed
 * by DeviceIndex, as soon as they are set. DrawShadow, CursorColor and CursorLabel instead raise
 * PropertyChanged for the UI, and edits inside the label are relayed as a change to CursorLabel.
 * The class is XML-serializable, while DeviceIndex and KeyboardIndex are excluded. Because
 * XmlSerializer assigns values through the setters, deserialized values are also forwarded to
 * ControlInterface. Each Mouse creates and owns a CursorPainter, starts and stops it, and disposes
 * it.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;

namespace Rentalor.UI {
    [Serializable]
    public class Mouse : IDisposable, INotifyPropertyChanged {

        public event PropertyChangedEventHandler PropertyChanged;

        private bool disableClicks;
        private bool invertXAxis;
        private bool invertYAxis;
        private bool swapButtons;
        private float pointerSpeed;
        private Rectangle displayBounds;
        private Color cursorColor;
        private bool drawShadow;
        private bool enableMouseAcceleration;
        private bool hideCursor;

        private bool disableSystemHotkeys;

        private bool enableClickLock;
    
        /// <summary>
        /// Keyboard layout id as eight hex digits, e.g. layout 0x409 gives "00000409".
        /// </summary>
        private string keyboardLayoutId;

        /// <summary>
        /// Defaults to -1 for "no device". StartCursorPainting and the painter check it, but the
        /// forwarding setters pass it on as it is.
        /// </summary>
        [XmlIgnore]
        public int DeviceIndex { get; set; }

        private bool disableDesktopInteractions;
        private Size doubleClickSize;
        private int doubleClickTimeout;

        private bool enableHoldToRightClick;
        private uint holdToRightClickTime;

        private Point cursorOffset;
        /// <summary>
        /// Created in the constructor and owned here; Dispose releases it.
        /// </summary>
        private CursorPainter cursorPainter;

        private CursorLabel cursorLabel;

        private Keyboard assignedKeyboard;
        /// <summary>
        /// Defaults to -1 and is only stored here, with no native call.
        /// </summary>
        private int keyboardIndex;

        public bool EnableHoldToRightClick {
            get {
                return this.enableHoldToRightClick;
            }
            set {
                this.enableHoldToRightClick = value;
                ControlInterface.SetMouseHoldToRightClick(this.DeviceIndex, value);
            }
        }

        public uint HoldToRightClickTime {
            get {
                return this.holdToRightClickTime;
            }
            set {
                this.holdToRightClickTime = value;
                ControlInterface.SetMouseHoldToRightClickTime(this.DeviceIndex, value);
            }
        }

        public CursorLabel CursorLabel {
            get {
                return this.cursorLabel;
            }
            // Moves the handler from the old label to the new one, so edits to a replaced label no
            // longer raise CursorLabel on this Mouse.
            set {
                this.cursorLabel.PropertyChanged -= this.cursorLabel_PropertyChanged;
                this.cursorLabel = value;
                this.cursorLabel.PropertyChanged += this.cursorLabel_PropertyChanged;
                OnPropertyChanged("CursorLabel");
            }
        }

        public bool DrawShadow {
            get {
                return this.drawShadow;
            } set {
                this.drawShadow = value;
                OnPropertyChanged("DrawShadow");
            }
        }

        public Size DoubleClickSize {
            get {
                return this.doubleClickSize;
            } set {
                this.doubleClickSize = value;
                ControlInterface.SetMouseDoubleClickSize(this.DeviceIndex, value);
            }
        }

        public int DoubleClickTimeout {
            get {
                return this.doubleClickTimeout;
            } set {
                this.doubleClickTimeout = value;
                ControlInterface.SetMouseDoubleClickTimeout(this.DeviceIndex, value);
            }
        }

        public bool DisableDesktopInteractions {
            get { 
                return this.disableDesktopInteractions;
            } set { 
                this.disableDesktopInteractions = value;
                ControlInterface.SetMouseDisableDesktopInteractions(this.DeviceIndex, value);
            }
        }

        public Point CursorOffset {
            get {
                return this.cursorOffset; 
            } set {
                this.cursorOffset = value;
                ControlInterface.SetMouseCursorOffset(this.DeviceIndex, value);
            }
        }

        public string KeyboardLayoutId {
            get {
                return this.keyboardLayoutId;
            }
            set {
                this.keyboardLayoutId = value;
                ControlInterface.SetKeyboardLayout(this.DeviceIndex, value);
            }
        }

        public bool EnableClickLock {
            get {
                return this.enableClickLock;
            } set {
                this.enableClickLock = value;
                ControlInterface.SetMouseClickLock(this.DeviceIndex, value);
            }
        }

        public bool EnableMouseAcceleration {
            get {
                return this.enableMouseAcceleration;
            } set {
                this.enableMouseAcceleration = value;
                ControlInterface.SetMouseAcceleration(this.DeviceIndex, value);
            }
        }

        public bool DisableSystemHotkeys {
            get {
                return this.disableSystemHotkeys;
            } set {
                this.disableSystemHotkeys = value;
                ControlInterface.SetKeyboardDisableSystemHotkeys(this.DeviceIndex, value);
            }
        }

        [XmlElement(Type = typeof(XmlColorSerializer))]
        public Color CursorColor {
            get {
                return this.cursorColor;
            } set {
                this.cursorColor = value;
                OnPropertyChanged("CursorColor");
            }
        }

        [XmlIgnore()]
        public int KeyboardIndex {
            get {
                return this.keyboardIndex;
            }
            set {
                this.keyboardIndex = value;
            }
        }

        public bool DisableClicks {
            get {
                return this.disableClicks;
            }
            set {
                this.disableClicks = value;
                ControlInterface.SetMouseDisableClicks(this.DeviceIndex, value);
            }
        }

        public bool InvertXAxis {
            get {
                return this.invertXAxis;
            }
            set {
                this.invertXAxis = value;
                ControlInterface.SetMouseInvertAxisState(this.DeviceIndex, MouseAxis.X, value);
            }
        }
        public bool InvertYAxis {
            get {
                return this.invertYAxis;
            }
            set {
                this.invertYAxis = value;
                ControlInterface.SetMouseInvertAxisState(this.DeviceIndex, MouseAxis.Y, value);
            }
        }
        public bool SwapButtons {
            get {
                return this.swapButtons;
            }
            set {
                this.swapButtons = value;
                ControlInterface.SetMouseSwapButtonState(this.DeviceIndex, value);
            }
        }

        public float PointerSpeed {
            get {
                return this.pointerSpeed;
            }
            set {
                this.pointerSpeed = value;
                ControlInterface.SetMouseCursorSpeed(this.DeviceIndex, value);
            }
        }

        public bool HideCursor {
            get {
                return this.hideCursor;
            }
            // Forwarded to the painter, which shows the form only while painting is running.
            set {
                this.hideCursor = value;
                this.cursorPainter.HideCursor = value;
            }
        }

        public Rectangle DisplayBounds {
            get {
                return this.displayBounds;
            }
            set {
                // The native call is skipped when the bounds are unchanged, e.g. assigning the
                // same rectangle twice sends it once.
                bool dirty = value != this.displayBounds;
                this.displayBounds = value;
                if (dirty) {
                    ControlInterface.SetMouseDisplayBounds(this.DeviceIndex, value);
                }
            }
        }

        public Mouse() {
            this.cursorColor = Color.White;
            this.disableClicks = false;
            this.pointerSpeed = 1f;
            this.invertXAxis = false;
            this.invertYAxis = false;
            this.swapButtons = false;
            this.displayBounds = GetEntireScreenDisplayBounds();
            this.DeviceIndex = -1;
            this.drawShadow = true;
            this.enableMouseAcceleration = false;
            this.hideCursor = false;
            this.disableSystemHotkeys = false;
            // Captured from the input language current at construction, not tracked later.
            this.keyboardLayoutId = String.Format("{0:X8}", System.Windows.Forms.InputLanguage.CurrentInputLanguage.Culture.KeyboardLayoutId);
            
            this.cursorOffset = new Point(0, 0);
            this.disableDesktopInteractions = false;
            // Double-click defaults come from the system settings at construction.
            this.doubleClickSize = SystemInformation.DoubleClickSize;
            this.doubleClickTimeout = SystemInformation.DoubleClickTime;

            this.holdToRightClickTime = 1000;
            this.enableHoldToRightClick = false;

            this.assignedKeyboard = new Keyboard();
            this.keyboardIndex = -1;

            // Subscribed here so that changes inside the label reach listeners of this Mouse.
            this.cursorLabel = new CursorLabel();
            this.cursorLabel.PropertyChanged += this.cursorLabel_PropertyChanged;
            // Created last, after every field it may read has its default.
            this.cursorPainter = new CursorPainter(this);
        }

        /// <summary>
        /// Relays any property change of the label as a change to CursorLabel.
        /// </summary>
        private void cursorLabel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            OnPropertyChanged("CursorLabel");
        }

        ~Mouse() {
            this.Dispose(false);
        }

        public void Dispose() {
            this.Dispose(true);
        }

        /// <summary>
        /// Only the explicit Dispose path releases the painter, which in turn disposes its timer
        /// and form.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                if (this.cursorPainter != null) {
                    this.cursorPainter.Dispose();
                    this.cursorPainter = null;
                }
            }
        }

        protected void OnPropertyChanged(string name) {
            // Copying the delegate keeps a handler removed on another thread between the null
            // check and the call from causing a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Returns the union of all screen bounds, seeded with the primary screen. For example, a
        /// primary screen at (0,0) sized 1920x1080 and a second at (-1280,0) sized 1280x1024 give
        /// left -1280, right 1920, top 0 and bottom 1080. The result is Rectangle(-1280, 0, 3200,
        /// 1080).
        /// </summary>
        public static Rectangle GetEntireScreenDisplayBounds() {
            int left = Screen.PrimaryScreen.Bounds.Left;
            int top = Screen.PrimaryScreen.Bounds.Top;
            int right = Screen.PrimaryScreen.Bounds.Right;
            int bottom = Screen.PrimaryScreen.Bounds.Bottom;

            foreach (Screen screen in Screen.AllScreens) {
                if (screen.Bounds.Left < left) {
                    left = screen.Bounds.Left;
                }

                if (screen.Bounds.Right > right) {
                    right = screen.Bounds.Right;
                }

                if (screen.Bounds.Top < top) {
                    top = screen.Bounds.Top;
                }

                if (screen.Bounds.Bottom > bottom) {
                    bottom = screen.Bounds.Bottom;
                }
            }

            return new Rectangle(left, top, (right - left), (bottom - top));
        }

        public void StartCursorPainting() {
            // An unbound mouse never starts painting, though StopCursorPainting still runs
            // unconditionally.
            if (this.DeviceIndex >= 0) {
                this.cursorPainter.StartPainting();
            }
        }

        public void StopCursorPainting() {
            this.cursorPainter.StopPainting();
        }
    }
}
