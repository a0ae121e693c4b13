/*
 * Tests the Mouse settings object and two dialogs in Rentalor.UI. Driver calls are seen through
 * native.log in Stage's data folder: each test instance notes the log's text when it is built, and
 * NewNativeCalls returns only what was appended after, so each test sees just its own calls. The
 * tests check which Mouse setters reach the driver and in what form, which only raise
 * PropertyChanged, which settings survive XML, how cursor painting starts and stops, and how the
 * program and device-setup dialogs answer.
 */
namespace Rentalor.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Rentalor.UI;
    using Rentalor.UI.Settings;
    using Xunit;

    public class UITests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this snapshot is taken just before each
        /// test body runs.
        /// </summary>
        private readonly string logBefore = Stage.NativeLog;

        private string NewNativeCalls
        {
            // The earlier text is skipped by its length, so this holds only while the log is
            // appended to during a test.
            get { return Stage.NativeLog.Substring(this.logBefore.Length); }
        }

        [Fact]
        public void BehaviourSettersReachTheDriverForTheDevice()
        {
            Mouse mouse = new Mouse();
            mouse.DeviceIndex = 3;

            mouse.SwapButtons = true;
            mouse.InvertYAxis = true;
            mouse.HoldToRightClickTime = 750;
            mouse.DoubleClickSize = new Size(6, 8);
            mouse.KeyboardLayoutId = "00000407";

            // Each setter writes one line in the order set, with DeviceIndex 3 as the first
            // argument and true sent as 1.
            Assert.Equal(
                "SetMouseSwapButtonState(3, 1)\nSetMouseInvertAxisState(3, 1, 1)\nSetMouseHoldToRightClickTime(3, 750)\n" +
                "SetMouseDoubleClickSize(3, 6, 8)\nSetKeyboardLayout(3, 00000407)\n",
                this.NewNativeCalls);
        }

        [Fact]
        public void LookOnlySettingsNotifyAndCallNothing()
        {
            Mouse mouse = new Mouse();
            mouse.DeviceIndex = 0;
            List<string> changed = new List<string>();
            mouse.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            mouse.DrawShadow = false;
            mouse.CursorColor = Color.Red;
            mouse.CursorLabel.Text = "Player 2";
            // Editing the label's Text and replacing the whole label both raise "CursorLabel".
            mouse.CursorLabel = new CursorLabel();

            Assert.Equal(new[] { "DrawShadow", "CursorColor", "CursorLabel", "CursorLabel" }, changed);
            // None of these four look settings calls the driver.
            Assert.Equal(string.Empty, this.NewNativeCalls);
        }

        [Fact]
        public void DisplayBoundsAreSentOnlyWhenTheyChange()
        {
            Mouse mouse = new Mouse();
            mouse.DeviceIndex = 1;

            mouse.DisplayBounds = new Rectangle(10, 20, 300, 400);
            // The second, identical rectangle sends nothing; only a changed value reaches the
            // driver.
            mouse.DisplayBounds = new Rectangle(10, 20, 300, 400);
            mouse.DisplayBounds = Mouse.GetEntireScreenDisplayBounds();

            // The entire-screen bounds are expected as the primary screen's X, Y, width and
            // height.
            Assert.Equal("SetMouseDisplayBounds(1, 10, 20, 300, 400)\nSetMouseDisplayBounds(1, " +
                string.Join(", ", Screen.PrimaryScreen.Bounds.X, Screen.PrimaryScreen.Bounds.Y, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height) + ")\n",
                this.NewNativeCalls);
        }

        [Fact]
        public void SettingsSurviveTheXmlRoundTrip()
        {
            Mouse mouse = new Mouse();
            mouse.CursorColor = Color.FromArgb(0x12, 0x34, 0x56);
            mouse.CursorLabel.Text = "Player 1";
            mouse.PointerSpeed = 2.5f;
            mouse.DeviceIndex = 4;
            XmlSerializer serializer = new XmlSerializer(typeof(Mouse));
            StringWriter xml = new StringWriter();

            serializer.Serialize(xml, mouse);
            Mouse loaded = (Mouse)serializer.Deserialize(new StringReader(xml.ToString()));

            // Only the ARGB value is compared, since Color equality also weighs how a colour was
            // made, not just its channels.
            Assert.Equal(mouse.CursorColor.ToArgb(), loaded.CursorColor.ToArgb());
            Assert.Equal("Player 1", loaded.CursorLabel.Text);
            Assert.Equal(2.5f, loaded.PointerSpeed);
            // DeviceIndex is not carried through XML: 4 was saved, but the loaded mouse reads -1.
            Assert.Equal(-1, loaded.DeviceIndex);
        }

        [Fact]
        public void CursorPaintingHandsTheWindowToTheDriver()
        {
            Mouse mouse = new Mouse();
            mouse.DeviceIndex = 2;

            mouse.StartCursorPainting();
            Stopwatch waited = Stopwatch.StartNew();
            // Painting starts asynchronously, so messages are pumped for up to five seconds until
            // the window handoff for device 2 shows in the log.
            while (!this.NewNativeCalls.Contains("SetMouseCursorWindow(2, ") && waited.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
            }
            // HideCursor is toggled while painting; any calls it makes come after the first two,
            // which the StartsWith check allows.
            mouse.HideCursor = true;
            mouse.HideCursor = false;
            mouse.StopCursorPainting();

            Assert.StartsWith("GetMouseInfo(2)\nSetMouseCursorWindow(2, ", this.NewNativeCalls);

            // Painting starts again on the same mouse after it was stopped.
            mouse.StartCursorPainting();
            // Right after restarting, a visible CursorForm must already be open.
            Assert.Contains(Application.OpenForms.Cast<Form>(), form => form is CursorForm && form.Visible);
            mouse.StopCursorPainting();
        }

        [Fact]
        public void CursorPaintingNeverStartsWithoutADevice()
        {
            // DeviceIndex is never set on this mouse.
            Mouse mouse = new Mouse();

            mouse.StartCursorPainting();
            // The pause and message pump give an asynchronous start time to show up before the
            // checks.
            System.Threading.Thread.Sleep(100);
            Application.DoEvents();
            mouse.HideCursor = false;

            Assert.Equal(string.Empty, this.NewNativeCalls);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is CursorForm);
        }

        [Fact]
        public void SelectProgramDialogListsTheProgramsWithAWindow()
        {
            using (SelectProgramDialog dialog = new SelectProgramDialog())
            {
                dialog.Show();
                ListBox list = (ListBox)dialog.Controls.Find("processListBox", false)[0];
                ((Button)dialog.Controls.Find("refreshButton", false)[0]).PerformClick();

                // The count is taken right after the refresh, so both sides see the same set of
                // processes with a main window.
                Assert.Equal(Process.GetProcesses().Count(p => p.MainWindowHandle != IntPtr.Zero), list.Items.Count);
                // With nothing selected, the properties label shows its prompt.
                Assert.Equal("select a program from the list on the left", dialog.Controls.Find("progPropertiesLabel", false)[0].Text);
            }
        }

        [Fact]
        public void StartDeviceSetupDialogAnswersOkOrCancel()
        {
            // Each pair names a button and the result it must give; a fresh dialog is used for
            // each so the first answer cannot carry over.
            foreach (var answer in new[] { Tuple.Create("multiFontButton2", DialogResult.OK), Tuple.Create("multiFontButton1", DialogResult.Cancel) })
            {
                using (StartDeviceSetupDialog dialog = new StartDeviceSetupDialog())
                {
                    dialog.Show();
                    ((Button)dialog.Controls.Find(answer.Item1, false)[0]).PerformClick();

                    Assert.Equal(answer.Item2, dialog.DialogResult);
                }
            }
        }
    }
}
