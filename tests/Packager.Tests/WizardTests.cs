/*
 * Walks the name and destination pages, the Previous and Return to Start buttons, every Cancel
 * button and window resizing, each through Form1's private fields and click handlers. Most tests
 * lay an install and use Wizard.ToName to choose asset folder A and reach the name page before
 * checking one page's rules. The Previous test also checks the reverse order of pages, that
 * entered text survives going back, and that finishing and returning to the start resets every
 * page to how it first appeared.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Packager.Tests
{
    public class WizardTests
    {
        static T Get<T>(Form1 form, String name)
        {
            return Wizard.Get<T>(form, name);
        }

        [Fact]
        public void NameIsRefusedWithIllegalCharactersAndAmpersandsAreDoubled()
        {
            using (StandIn standIn = new StandIn())
            using (Form1 form = Wizard.Open())
            {
                Wizard.ToName(form, standIn.Lay());
                TextBox name = Get<TextBox>(form, "packageNameBox");
                Button next = Get<Button>(form, "nextNamePackage");
                Panel destination = Get<Panel>(form, "selectPackageLocationPanel");
                KeyPressEventArgs enter = new KeyPressEventArgs('\r');

                // A ? makes the name invalid: the error lists the refused characters, Next is
                // disabled and Enter stays on the page.
                name.Text = "My?Package";
                Assert.Equal("Your name must not contain any of the following characters  .  :  /  \\  *  ?  \"  >  <  |  ", Get<Label>(form, "invalidNameError").Text);
                Assert.False(next.Enabled);
                Wizard.Call(form, "createNameEnter", name, enter);
                Assert.False(destination.Visible);

                // An ampersand is allowed, and the confirm label shows it doubled, since a Windows
                // Forms label using mnemonics would otherwise take a single & as an access-key
                // marker and hide it.
                name.Text = "A&B";
                Assert.Equal("", Get<Label>(form, "invalidNameError").Text);
                Assert.True(next.Enabled);
                Wizard.Call(form, "createNameEnter", name, enter);
                Assert.True(destination.Visible);
                Assert.Equal("A&&B.rpk", Get<Label>(form, "confirmPackageName").Text);
            }
        }

        [Fact]
        public void DestinationMustBeAnExistingFolder()
        {
            using (StandIn standIn = new StandIn())
            using (Form1 form = Wizard.Open())
            {
                Wizard.ToName(form, standIn.Lay());
                Get<TextBox>(form, "packageNameBox").Text = "Pack";
                Wizard.Click(form, "nextNamePackageClick");
                TextBox folder = Get<TextBox>(form, "packageLocationBox");
                Label error = Get<Label>(form, "NoSuchFileError");
                Button next = Get<Button>(form, "nextSelectPackageLocationPanel");
                // Each case is the typed folder, the expected error text and the expected Next
                // state as Boolean.ToString gives it; an empty box shows no error but still keeps
                // Next disabled.
                String[][] cases = {
                    new String[] { standIn.Root + "\\Missing", "Folder does not exist", "False" },
                    new String[] { standIn.Root, "", "True" },
                    new String[] { "", "", "False" },
                };
                foreach (String[] typed in cases)
                {
                    folder.Text = typed[0];
                    Assert.Equal(typed[1], error.Text);
                    Assert.Equal(typed[2], next.Enabled.ToString());
                }
            }
        }

        [Fact]
        public void PreviousKeepsWhatWasEnteredAndReturnToStartClearsEveryPage()
        {
            using (StandIn standIn = new StandIn())
            using (Form1 form = Wizard.Open())
            {
                String install = standIn.Lay();
                Wizard.ToName(form, install);
                Get<TextBox>(form, "packageNameBox").Text = "Pack";
                Wizard.Click(form, "nextNamePackageClick");
                Get<TextBox>(form, "packageLocationBox").Text = standIn.Root;
                Wizard.Click(form, "nextSelectPackageLocationPanelClick");

                // Each step clicks a Previous button, then expects the page before it shown with
                // its Next already enabled, since the input given on the way forward is kept.
                String[][] back = {
                    new String[] { "previousCreatePackagePanelClick", "selectPackageLocationPanel", "nextSelectPackageLocationPanel" },
                    new String[] { "previousSelectPackageLocationPanelClick", "namePackagePanel", "nextNamePackage" },
                    new String[] { "previousNamePackageClick", "choosePackageContents", "nextChoosePackageContents" },
                    new String[] { "previousChoosePackageContentsClick", "selectInstallDirectoryPanel", "nextFindDirectory" },
                    new String[] { "previousFindDirectoryClick", "packagerIntroPanel", "NextPackagerIntro" },
                };
                foreach (String[] step in back)
                {
                    Wizard.Click(form, step[0]);
                    Assert.True(Get<Panel>(form, step[1]).Visible, step[0]);
                    Assert.True(Get<Button>(form, step[2]).Enabled, step[0]);
                }
                Assert.Equal("Pack", Get<TextBox>(form, "packageNameBox").Text);
                Assert.Equal(standIn.Root, Get<TextBox>(form, "packageLocationBox").Text);
                // Going forward again without retyping relies on the search box still holding the
                // install, and the chosen A must still be in the package tree.
                Wizard.Click(form, "nextPackagerIntroClick");
                Wizard.Click(form, "nextFindDirectoryClick");
                Wizard.Node(Get<TreeView>(form, "packageContentsAssetsDisplay"), "A");

                Wizard.Create(form, "Pack", standIn.Root);
                // Lay puts no serz.exe in the install, so this run ends with the not-created
                // result, which Return to Start must replace with the first text.
                Wizard.Click(form, "nextCreatePackagePanelClick");
                Assert.True(Get<Panel>(form, "packagerFinishedPanel").Visible);
                Wizard.Click(form, "returnToStartClick");
                Assert.True(Get<Panel>(form, "packagerIntroPanel").Visible);
                Assert.False(Get<Panel>(form, "packagerFinishedPanel").Visible);
                foreach (String tree in new String[] { "directoryContentsRaSDisplay", "directoryContentsAssetsDisplay", "packageContentsRaSDisplay", "packageContentsAssetsDisplay" })
                {
                    Assert.Empty(Get<TreeView>(form, tree).Nodes);
                }
                foreach (String text in new String[] { "packageNameBox", "packageLocationBox" })
                {
                    Assert.Equal("", Get<TextBox>(form, text).Text);
                }
                foreach (String label in new String[] { "invalidNameError", "currentPackingFile", "confirmPackageName", "confirmFilelist", "packagerFinishedInfo" })
                {
                    Assert.Equal("", Get<Label>(form, label).Text);
                }
                // The reset text is spelled exactly as the form holds it.
                Assert.Equal("Was Succesfully Created", Get<Label>(form, "packagerFinishedResult").Text);

                // Walking forward again: the trees are rebuilt and each page starts as it first did.
                Wizard.ToContents(form, install);
                // Return to Start emptied the directory trees, so finding A here shows they were
                // rebuilt from the install.
                Wizard.Node(Get<TreeView>(form, "directoryContentsAssetsDisplay"), "A");
                Assert.False(Get<Button>(form, "nextChoosePackageContents").Enabled);
                Wizard.Add(form, 1, "A");
                Wizard.Click(form, "nextChoosePackageContentsClick");
                Assert.False(Get<Button>(form, "nextNamePackage").Enabled);
                Get<TextBox>(form, "packageNameBox").Text = "Pack";
                Wizard.Click(form, "nextNamePackageClick");
                Assert.False(Get<Button>(form, "nextSelectPackageLocationPanel").Enabled);
                Get<TextBox>(form, "packageLocationBox").Text = standIn.Root;
                Wizard.Click(form, "nextSelectPackageLocationPanelClick");
                // The create page starts with an empty progress bar and its start text, and its
                // Next stays disabled until Create runs.
                Assert.Equal(0, Get<ProgressBar>(form, "creationProgressBar").Value);
                Assert.StartsWith("Press Create", Get<Label>(form, "creationInfoText").Text);
                Assert.False(Get<Button>(form, "nextCreatePackagePanel").Enabled);
                foreach (String button in new String[] { "create", "previousCreatePackagePanel", "cancelCreatePackagePanel" })
                {
                    Assert.True(Get<Button>(form, button).Enabled, button);
                }
            }
        }

        [Fact]
        public void EveryCancelEndsTheProgram()
        {
            String[] cancels = { "CancelPackagerIntro", "cancelFindDirectory", "cancelChoosePackageContents", "cancelNamePackage", "cancelSelectPackageLocationPanel", "cancelCreatePackagePanel", "cancelPakagerFinished" };
            // OnClick is protected on Control, so it is reached by reflection; calling it raises
            // the button's Click event as a real click would, running whatever handler is wired to
            // it.
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (String cancel in cancels)
            {
                // A new form is opened for each button, since each Cancel is expected to dispose
                // its form.
                Form1 form = Wizard.Open();
                onClick.Invoke(Get<Button>(form, cancel), new object[] { EventArgs.Empty });
                Assert.True(form.IsDisposed, cancel);
            }
        }

        [Fact]
        public void ATallerWindowMovesTheButtonsDownAndGrowsPanelsAndTrees()
        {
            using (Form1 form = Wizard.Open())
            {
                // Some of these controls sit on pages hidden when the form opens, so the resize
                // must reach every page, not only the visible intro page.
                Control[] moved = { Get<Button>(form, "cancelSelectPackageLocationPanel"), Get<Button>(form, "NextPackagerIntro"), Get<Button>(form, "create") };
                Control[] grown = { Get<Panel>(form, "choosePackageContents"), Get<TabControl>(form, "packageContents"), Get<TreeView>(form, "directoryContentsAssetsDisplay") };
                int[] tops = Array.ConvertAll(moved, c => c.Top);
                int[] heights = Array.ConvertAll(grown, c => c.Height);
                form.Height += 100;
                // DoEvents processes pending messages before the new positions are read.
                Application.DoEvents();
                for (int i = 0; i < moved.Length; i++)
                {
                    // Each moved control's Top and each grown control's Height must change by
                    // exactly the 100 pixels added to the window.
                    Assert.Equal(tops[i] + 100, moved[i].Top);
                    Assert.Equal(heights[i] + 100, grown[i].Height);
                }
            }
        }
    }
}
