/*
 * Builds one form holding each Rentalor.Style control, then drives it from a one-second timer.
 * Every tick advances the wizard a page and flips the toggle button, and the tick that finds the
 * last page closes the form. With three pages the form closes on the third tick, after printing
 * pages 2 and 3.
 */
namespace Rentalor.Examples
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Rentalor.Style;
    using Rentalor.Style.Controls;

    /// <summary>
    /// Shows the Rentalor.Style controls on one form and steps its wizard once a second.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "Rentalor.Style";
            form.ClientSize = new Size(640, 420);

            HeaderBar headerBar = new HeaderBar();
            headerBar.Dock = DockStyle.Top;
            headerBar.Height = 48;
            headerBar.UseGradient = true;
            headerBar.Text = "HeaderBar with gradient";

            PagePanel pagePanel = new PagePanel();
            pagePanel.Bounds = new Rectangle(10, 60, 300, 180);
            int y = 0;
            // One label per FontType value, 24 pixels apart; each shows the font name it ended up
            // with after FontType was set.
            foreach (FontType fontType in Enum.GetValues(typeof(FontType)))
            {
                MultiFontLabel label = new MultiFontLabel();
                label.AutoSize = true;
                label.FontType = fontType;
                label.Location = new Point(0, y);
                label.Text = "MultiFontLabel " + fontType + ": " + label.Font.Name;
                pagePanel.Controls.Add(label);
                y += 24;
            }

            HyperlinkLabel hyperlinkLabel = new HyperlinkLabel();
            hyperlinkLabel.AutoSize = true;
            // y has already moved past the last label, so the hyperlink sits under them.
            hyperlinkLabel.Location = new Point(0, y);
            hyperlinkLabel.Text = "HyperlinkLabel";
            pagePanel.Controls.Add(hyperlinkLabel);

            ToggleMenuButton toggleMenuButton = new ToggleMenuButton();
            toggleMenuButton.Bounds = new Rectangle(330, 60, 249, 60);
            toggleMenuButton.Text = "ToggleMenuButton";
            toggleMenuButton.Font = new Font("Segoe UI", 12F);

            CommandLink commandLink = new CommandLink();
            commandLink.Bounds = new Rectangle(330, 140, 280, 60);
            commandLink.HeaderText = "CommandLink";
            commandLink.DescriptionText = "Click to toggle the menu button";
            commandLink.Font = new Font("Segoe UI", 12F);
            commandLink.Image = SystemIcons.Information.ToBitmap();
            commandLink.ImageScalingSize = new Size(24, 24);
            // Clicking the command link flips the toggle button, the same change the timer makes.
            commandLink.Click += (s, e) => toggleMenuButton.IsSelected = !toggleMenuButton.IsSelected;

            WizardControl wizard = new WizardControl();
            wizard.Bounds = new Rectangle(10, 250, 600, 150);
            wizard.ParentForm = form;
            // Three pages; the user cannot click between them, since WizardControl only lets
            // NextPage change the page.
            for (int page = 1; page <= 3; page++)
            {
                TabPage tabPage = new TabPage("Page " + page);
                tabPage.Controls.Add(new Label() { Text = "WizardControl page " + page, AutoSize = true });
                wizard.TabPages.Add(tabPage);
            }

            form.Controls.AddRange(new Control[] { pagePanel, toggleMenuButton, commandLink, wizard, headerBar });

            Timer timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += (s, e) =>
            {
                // SelectedIndex is zero-based, so the last page is TabCount - 1, here 2.
                if (wizard.SelectedIndex == wizard.TabCount - 1)
                {
                    form.Close();
                    return;
                }

                wizard.NextPage();
                toggleMenuButton.IsSelected = !toggleMenuButton.IsSelected;
                // Adding 1 prints the page counted from 1.
                Console.WriteLine("Wizard on page {0}, toggle selected: {1}", wizard.SelectedIndex + 1, toggleMenuButton.IsSelected);
            };
            timer.Start();
            // Run returns once the form is closed, ending the program.
            Application.Run(form);
        }
    }
}
