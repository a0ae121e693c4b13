/*
 * Tests the styled WinForms controls: the font provider's fallback, how the multi-font label and
 * button swap in the provider's family, toggle and command-link clicks, and the wizard's page
 * locking. Clicks are raised by calling Control's protected OnClick through reflection, so no form
 * has to be shown and no real input is needed. Each test builds its own control and they share no
 * state.
 */
namespace Rentalor.Tests
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Rentalor.Style;
    using Rentalor.Style.Controls;
    using Xunit;

    public class StyleTests
    {
        /// <summary>
        /// Reflection reaches the non-public instance OnClick on Control, so any control, not only
        /// buttons with PerformClick, raises Click exactly as its own click handling would.
        /// </summary>
        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void FontProviderFallsBackWhenNoListedFamilyIsInstalled()
        {
            // None of the monospace families is installed here, so the fallback is returned.
            string name = FontProvider.Instance.GetFontName(FontType.MonoSpace);

            // The fallback name is accepted as it is; any other name passes only if a Font built
            // from it keeps that name, which System.Drawing does only for an installed family.
            Assert.True(name == "MS Shell Dlg 2" || new Font(name, 12).Name == name, name);
        }

        [Fact]
        public void MultiFontLabelKeepsSizeAndStyleButTakesTheProvidersFamily()
        {
            MultiFontLabel label = new MultiFontLabel();
            label.FontType = FontType.Semibold;

            // The Serif family is set only to be replaced; its size and styles are what the
            // control must keep.
            label.Font = new Font("Serif", 14.25F, FontStyle.Bold | FontStyle.Italic);

            // The expected name goes through the same Font construction, so it is compared after
            // family resolution and not as the provider's raw string.
            Assert.Equal(new Font(FontProvider.Instance.GetFontName(FontType.Semibold), 12).Name, label.Font.Name);
            Assert.Equal(14.25F, label.Font.SizeInPoints);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, label.Font.Style);
        }

        [Fact]
        public void MultiFontButtonTakesTheProvidersFamily()
        {
            MultiFontButton button = new MultiFontButton();

            button.Font = new Font("Serif", 11F, FontStyle.Underline);

            // No FontType is set, so the test expects the Regular type's family.
            Assert.Equal(new Font(FontProvider.Instance.GetFontName(FontType.Regular), 12).Name, button.Font.Name);
            Assert.Equal(FontStyle.Underline, button.Font.Style);
        }

        [Fact]
        public void ToggleMenuButtonClickTogglesTheSelection()
        {
            ToggleMenuButton button = new ToggleMenuButton();

            // IsSelected starts false, so two clicks turn it on and then off again.
            Click(button);
            Assert.True(button.IsSelected);
            Click(button);
            Assert.False(button.IsSelected);
        }

        [Fact]
        public void WizardMovesOnlyByNextPageAndStaysOnTheLast()
        {
            WizardControl wizard = new WizardControl();
            wizard.TabPages.Add(new TabPage("one"));
            wizard.TabPages.Add(new TabPage("two"));
            // The handle is created first, so the selection below is made on a live tab control,
            // as a click on a tab would make it.
            wizard.CreateControl();

            // A page chosen from outside NextPage, as a tab click chooses it, is refused.
            wizard.SelectedIndex = 1;
            Assert.Equal(0, wizard.SelectedIndex);
            wizard.NextPage();
            Assert.Equal(1, wizard.SelectedIndex);
            // NextPage on the last page neither wraps nor throws; the index stays at 1.
            wizard.NextPage();
            Assert.Equal(1, wizard.SelectedIndex);
        }

        [Fact]
        public void CommandLinkRaisesClick()
        {
            CommandLink link = new CommandLink();
            link.HeaderText = "Click here to continue";
            int clicks = 0;
            link.Click += (s, e) => clicks++;

            Click(link);

            Assert.Equal(1, clicks);
        }
    }
}
