/*
 * Checks the form as it first opens and how its arguments are read: the intro page's text, logo
 * and button placement, and the private developer flag set from the command line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Packager.Tests
{
    public class StartTests
    {
        [Fact]
        public void IntroPageShowsTextLogoAndButtonsInsideTheWindow()
        {
            using (Form1 form = Wizard.Open())
            {
                Assert.Contains("routes, scenarios and assets", Wizard.Get<Label>(form, "label5").Text);
                Assert.NotNull(Wizard.Get<PictureBox>(form, "railSimPictureBox").Image);
                Panel intro = Wizard.Get<Panel>(form, "packagerIntroPanel");
                Assert.True(intro.Visible);
                foreach (String name in new String[] { "NextPackagerIntro", "CancelPackagerIntro" })
                {
                    Button button = Wizard.Get<Button>(form, name);
                    // Button positions are relative to the intro panel, so the panel's offset is
                    // added to place each button in the form's client area before checking that it
                    // fits.
                    Rectangle inWindow = new Rectangle(intro.Left + button.Left, intro.Top + button.Top, button.Width, button.Height);
                    Assert.True(form.ClientRectangle.Contains(inWindow), name + " at " + inWindow + " outside " + form.ClientRectangle);
                }
            }
        }

        [Fact]
        public void OnlyAnExactFirstDeveloperArgumentTurnsOnDeveloperMode()
        {
            using (Form1 form = new Form1(new String[] { "-Developer" }))
            {
                Assert.True(Wizard.Get<bool>(form, "developer"));
            }
            // Lower case, -Developer given as the second argument, and no argument at all each
            // leave the flag off.
            foreach (String[] args in new String[][] { new String[0], new String[] { "-developer" }, new String[] { "x", "-Developer" } })
            {
                using (Form1 form = new Form1(args))
                {
                    Assert.False(Wizard.Get<bool>(form, "developer"));
                }
            }
        }
    }
}
