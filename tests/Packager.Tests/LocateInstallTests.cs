/*
 * Checks how the locate page finds an install folder: from an uninstall entry in the local machine
 * registry when the page is entered, from a folder typed into the search box, and from the
 * automatic search its search button runs. Each test first clicks Next on the intro page, then
 * reads the page's message label and its Next button. The registry and the process's current
 * directory are shared by the whole process, so the tests restore them in finally blocks, and the
 * assembly attribute in Wizard.cs runs the tests one at a time.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Packager.Tests
{
    public class LocateInstallTests
    {
        /// <summary>
        /// The uninstall key under HKEY_LOCAL_MACHINE whose InstallLocation value the page reads;
        /// creating and deleting it needs write rights to that hive.
        /// </summary>
        const String UninstallKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{0824EE6D-137F-4B83-9628-8E7B000BEBA6}";
        const String Found = "RailSim was found in the location below";

        static String Message(Form1 form)
        {
            return Wizard.Get<Label>(form, "informationLabelChooseDirectory").Text;
        }

        static Button Next(Form1 form)
        {
            return Wizard.Get<Button>(form, "nextFindDirectory");
        }

        /// <summary>
        /// Entering the page with no usable registry value must give the not-found message and
        /// leave Next disabled.
        /// </summary>
        static void AssertNotFoundOnEntering()
        {
            using (Form1 form = Wizard.Open())
            {
                Wizard.Click(form, "nextPackagerIntroClick");
                Assert.Equal("Your RailSim install directory could not be found", Message(form));
                Assert.False(Next(form).Enabled);
            }
        }

        [Fact]
        public void EnteringThePageReadsTheInstallFolderFromTheRegistry()
        {
            using (StandIn standIn = new StandIn())
            {
                String install = standIn.Install("RailSim");
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UninstallKey))
                {
                    // The value is stored with a trailing backslash, and the search box is
                    // expected to show the folder without it.
                    key.SetValue("InstallLocation", install + "\\");
                }
                try
                {
                    using (Form1 form = Wizard.Open())
                    {
                        Wizard.Click(form, "nextPackagerIntroClick");
                        Assert.Equal(install, Wizard.Get<TextBox>(form, "directorySearchBox").Text);
                        Assert.Equal(Found, Message(form));
                        Assert.True(Next(form).Enabled);
                    }
                    // The key without its InstallLocation value, then no key at all.
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(UninstallKey, true))
                    {
                        key.DeleteValue("InstallLocation");
                    }
                    AssertNotFoundOnEntering();
                }
                finally
                {
                    // Deleting in finally removes the key even when an assertion above fails, so
                    // it cannot leak into later runs.
                    Registry.LocalMachine.DeleteSubKeyTree(UninstallKey);
                }
                AssertNotFoundOnEntering();
            }
        }

        [Fact]
        public void TypedFolderIsCheckedAndEnterActsAsNextOnlyWhenEnabled()
        {
            using (StandIn standIn = new StandIn())
            using (Form1 form = Wizard.Open())
            {
                // Each marker alone should be enough: OnlyPlugins has just
                // plugins\GameManager.rsp, OnlyRoutes just Content\Routes.xml, and Other neither.
                standIn.Write("OnlyPlugins\\plugins\\GameManager.rsp");
                standIn.Write("OnlyRoutes\\Content\\Routes.xml");
                standIn.Write("Other\\readme.txt");
                Wizard.Click(form, "nextPackagerIntroClick");
                TextBox box = Wizard.Get<TextBox>(form, "directorySearchBox");
                Panel contents = Wizard.Get<Panel>(form, "choosePackageContents");
                // A carriage return, as the Enter key reaches a KeyPress handler.
                KeyPressEventArgs enter = new KeyPressEventArgs('\r');

                String[][] cases = {
                    new String[] { standIn.Root + "\\Other", "RailSim not found in this Directory" },
                    new String[] { standIn.Root + "\\Missing", "The folder below does not exist on your system" },
                    new String[] { "", "Please Select your RailSim install directory below" },
                };
                foreach (String[] typed in cases)
                {
                    // The message is read right after Text is set, so the folder is checked as the
                    // text changes, without pressing Next.
                    box.Text = typed[0];
                    Assert.Equal(typed[1], Message(form));
                    Assert.False(Next(form).Enabled, typed[0]);
                    // In each case Enter must not leave the page while Next is disabled.
                    Wizard.Call(form, "locateDirectoryEnter", box, enter);
                    Assert.False(contents.Visible);
                }
                // A typed drive letter stays as typed, not swapped for the folder it resolves to.
                String before = Environment.CurrentDirectory;
                // The current directory is Root only while the text is set and is put back before
                // the asserts, which read only the box and the label.
                Environment.CurrentDirectory = standIn.Root;
                Directory.CreateDirectory(Path.Combine(standIn.Root, "c:"));
                box.Text = "c:";
                Environment.CurrentDirectory = before;
                Assert.Equal("c:", box.Text);
                Assert.Equal("RailSim not found in this Directory", Message(form));
                foreach (String marked in new String[] { "OnlyPlugins", "OnlyRoutes" })
                {
                    box.Text = standIn.Root + "\\" + marked;
                    Assert.Equal(Found, Message(form));
                    Assert.True(Next(form).Enabled, marked);
                }
                // The box now holds OnlyRoutes, the last marked folder, so Next is enabled and
                // Enter moves on to the contents page.
                Wizard.Call(form, "locateDirectoryEnter", box, enter);
                Assert.True(contents.Visible);
            }
        }

        [Fact]
        public void AutomaticSearchTakesTheEarliestInstallWithinTheDepthLimit()
        {
            String before = Environment.CurrentDirectory;
            using (StandIn standIn = new StandIn())
            using (Form1 form = Wizard.Open())
            {
                // The search runs with Root as the current directory, which finally puts back even
                // when an assertion fails.
                Environment.CurrentDirectory = standIn.Root;
                try
                {
                    Wizard.Click(form, "nextPackagerIntroClick");
                    Directory.CreateDirectory(Path.Combine(standIn.Root, "c:"));
                    // With only an empty c: folder the search finds nothing.
                    Wizard.Click(form, "setupInstallChooseDirectoryClick");
                    Assert.Equal("Your RailSim install directory could not be found", Message(form));
                    Assert.False(Next(form).Enabled);

                    // Write times are 2005 - 2 * i, so each install is two years older than the
                    // one before: Late is newest, Early older, and TooDeep oldest but seven
                    // folders down, past the depth limit, so Early must win.
                    String[] installs = { "c:\\Games\\Late", "c:\\Games\\Early", "c:\\1\\2\\3\\4\\5\\6\\TooDeep" };
                    for (int i = 0; i < installs.Length; i++)
                    {
                        String exe = Path.Combine(standIn.Install(installs[i]), "RailSim.exe");
                        File.SetLastWriteTime(exe, new DateTime(2005 - 2 * i, 1, 1));
                    }
                    Wizard.Click(form, "setupInstallChooseDirectoryClick");
                    Assert.EndsWith("Early", Wizard.Get<TextBox>(form, "directorySearchBox").Text);
                    Assert.Equal(Found, Message(form));
                    Assert.True(Next(form).Enabled);
                }
                finally
                {
                    Environment.CurrentDirectory = before;
                }
            }
        }

        [Fact]
        public void EarliestFileIsFoundWhereverItStandsAmongTheMatches()
        {
            using (StandIn standIn = new StandIn())
            using (Form1 form = new Form1(new String[0]))
            {
                int[] years = { 2005, 2001, 2003 };
                FileInfo[] files = new FileInfo[years.Length];
                for (int i = 0; i < years.Length; i++)
                {
                    files[i] = new FileInfo(standIn.Write("RailSim" + i + ".exe"));
                    files[i].LastWriteTime = new DateTime(years[i], 1, 1);
                }
                // The array is wrapped in an object array so Invoke gets it as one argument;
                // passed bare, the FileInfo[] would itself serve as the params array and be spread
                // into three. The oldest file sits in the middle, neither first nor last.
                Assert.Equal(files[1].FullName, ((FileInfo)Wizard.Call(form, "getEarliestRailSimFile", new object[] { files })).FullName);
            }
        }
    }
}
