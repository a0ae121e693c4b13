/*
 * Holds a label's text and raises PropertyChanged named Text on every set, even when the value is
 * unchanged, so listeners can redraw.
 */
using System.ComponentModel;

namespace Rentalor.UI {
    /// <summary>
    /// The text shown beside a mouse's cursor.
    /// </summary>
    [System.Serializable]
    public class CursorLabel : INotifyPropertyChanged {
        private string text;

        public event PropertyChangedEventHandler PropertyChanged;

        public CursorLabel() {
            this.text = string.Empty;
        }

        public string Text {
            get {
                return this.text;
            }
            set {
                this.text = value;
                // Copying the handler first avoids a race if the last subscriber leaves between
                // the check and the call.
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null) {
                    handler(this, new PropertyChangedEventArgs("Text"));
                }
            }
        }
    }
}
