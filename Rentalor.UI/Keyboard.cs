namespace Rentalor.UI {
    /// <summary>
    /// The keyboard assigned to a mouse.
    /// </summary>
    public class Keyboard {
    }
}
