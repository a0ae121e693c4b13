/*
 * Configures one Mouse, round-trips it through XmlSerializer and prints what came back. It then
 * starts cursor painting and walks a one-second timer through numbered steps. These steps write a
 * cursor position into the device's shared MOUSEINFO, then hide and show the cursor. The last step
 * stops painting, shows the two dialogs briefly and prints the native log.
 */
namespace Rentalor.Examples
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Rentalor.UI;
    using Rentalor.UI.Settings;
    using Rentalor.Utilities;

    /// <summary>
    /// Shows Rentalor.UI at work against the driver stand-in: mouse settings, their XML form,
    /// the cursor window, and the two dialogs.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            Mouse mouse = new Mouse();
            mouse.DeviceIndex = 0;
            mouse.PointerSpeed = 1.5f;
            mouse.SwapButtons = true;
            mouse.InvertYAxis = true;
            mouse.EnableHoldToRightClick = true;
            mouse.DisplayBounds = new Rectangle(0, 0, 640, 480);
            mouse.CursorColor = Color.OrangeRed;
            mouse.CursorLabel.Text = "Player 1";

            XmlSerializer serializer = new XmlSerializer(typeof(Mouse));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, mouse);
            // Reading the XML back into a second Mouse shows which settings survive serialization.
            Mouse loaded = (Mouse)serializer.Deserialize(new StringReader(xml.ToString()));
            Console.WriteLine("Loaded back from XML: colour {0}, label \"{1}\"", loaded.CursorColor, loaded.CursorLabel.Text);
            Console.WriteLine("Screen bounds: {0}", Mouse.GetEntireScreenDisplayBounds());

            Timer timer = new Timer();
            timer.Interval = 1000;
            int step = 0;
            timer.Tick += (s, e) =>
            {
                step++;
                // Steps 2 and 5 match no branch, so they only let a second pass.
                if (step == 1)
                {
                    // The driver would write the device's position into its shared MOUSEINFO.
                    IntPtr mouseInfo = ControlInterface.GetMouseInfo(0);
                    // X is at offset 0 and Y at offset 4, the order of MOUSEINFO's two sequential
                    // ints, which puts the cursor at (200, 150).
                    Marshal.WriteInt32(mouseInfo, 0, 200);
                    Marshal.WriteInt32(mouseInfo, 4, 150);
                }
                else if (step == 3)
                {
                    mouse.HideCursor = true;
                }
                else if (step == 4)
                {
                    mouse.HideCursor = false;
                }
                else if (step == 6)
                {
                    // Stopping first keeps further ticks from running while the dialogs' modal
                    // loops pump messages.
                    timer.Stop();
                    mouse.StopCursorPainting();
                    Console.WriteLine("Select program: " + ShowBriefly(new SelectProgramDialog()));
                    Console.WriteLine("Start device setup: " + ShowBriefly(new StartDeviceSetupDialog()));
                    Console.WriteLine("Native log:" + Environment.NewLine + IncidentLog.GetNativeLogText());
                    // Run was started without a form, so only this call ends its loop.
                    Application.Exit();
                }
            };

            mouse.StartCursorPainting();
            timer.Start();
            Application.Run();
        }

        /// <summary>
        /// Shows a dialog for three seconds, then closes it.
        /// </summary>
        private static DialogResult ShowBriefly(Form dialog)
        {
            Timer closer = new Timer();
            closer.Interval = 3000;
            closer.Tick += (s, e) =>
            {
                closer.Stop();
                dialog.Close();
            };
            closer.Start();
            // ShowDialog blocks until the closer timer closes the dialog three seconds later or
            // the user closes it.
            return dialog.ShowDialog();
        }
    }
}
