/*
 * Runs the whole wizard up to Create and opens the written .rpk with SharpZipLib to check which
 * install files it holds and the XML entries it builds from route and scenario record sets.
 * CreateChosenPackage makes the same choice for two tests, one with a serz.exe in the install and
 * one without, while a third test calls Form1's private route ID and XML helpers directly.
 * Expected XML entries are rebuilt by Entry from the same StandIn.Block lines the install was laid
 * with, so a change to the block layout moves both sides together.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Packager.Tests
{
    public class CreatePackageTests
    {
        /// <summary>
        /// The opening line of a route block as StandIn.Block writes it: two tabs, the tag and the
        /// start of its d:id attribute.
        /// </summary>
        const String RouteTag = "\t\t<cRouteProperties d:id=\"";

        // An XML entry as the package holds it: the ID count byte and a line feed, each ID and a
        // line feed, then the blocks of those IDs.
        static String Entry(String tag, params String[] ids)
        {
            // The count is one character whose code equals the ID count, so two IDs give U+0002,
            // not the digit 2. For Entry(tag, S1, S2) the result is that character, a line feed,
            // S1, a line feed, S2, a line feed, then S1's eleven block lines, a line feed and S2's
            // eleven lines, with no line feed at the end.
            String text = (char)ids.Length + "\n";
            String blocks = "";
            foreach (String id in ids)
            {
                text += id + "\n";
                blocks += (blocks == "" ? "" : "\n") + String.Join("\n", StandIn.Block(tag, id));
            }
            return text + blocks;
        }

        static String Read(ZipFile zip, String name)
        {
            ZipEntry entry = zip.GetEntry(name);
            // Asserting first makes a missing entry fail with its name in the message.
            Assert.True(entry != null, name + " not in the package");
            using (StreamReader reader = new StreamReader(zip.GetInputStream(entry), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        // Chooses route R1 (with its scenarios), scenario S3 of R2 and asset folder A, then creates Pack.rpk.
        static Form1 CreateChosenPackage(String install, String output)
        {
            // The form is returned still open for the caller to dispose, so its finish page and
            // progress bar can be read afterwards.
            Form1 form = Wizard.Open();
            Wizard.ToContents(form, install);
            Wizard.Add(form, 0, "Routes\\" + StandIn.R1);
            Wizard.Add(form, 0, "Routes\\" + StandIn.R2 + "\\Scenarios\\" + StandIn.S3);
            Wizard.Add(form, 1, "A");
            Wizard.Create(form, "Pack", output);
            return form;
        }

        [Fact]
        public void CreatePacksTheChosenContentsWithEachRoutesOwnScenarioInfo()
        {
            using (StandIn standIn = new StandIn())
            {
                String install = standIn.Lay();
                // serz.exe is copied from the test output folder into the install; with it
                // present, the package is expected to hold each route's ScenarioInfo.xml.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "serz.exe"), Path.Combine(install, "serz.exe"));
                using (Form1 form = CreateChosenPackage(install, standIn.Root))
                using (ZipFile zip = new ZipFile(Path.Combine(standIn.Root, "Pack.rpk")))
                {
                    String r1 = "Content/Routes/" + StandIn.R1 + "/", r2 = "Content/Routes/" + StandIn.R2 + "/";
                    String[] packed = {
                        r1 + "route.txt", r1 + "Scenarios.bin", r1 + "Scenarios/" + StandIn.S1 + "/scenario.txt",
                        r1 + "Scenarios/" + StandIn.S2 + "/scenario.txt", r2 + "Scenarios/" + StandIn.S3 + "/scenario.txt",
                        "Assets/A/a.txt", "Assets/A/sub/b.txt" };
                    // Read asserts presence, so this loop checks that every expected file was
                    // packed.
                    foreach (String name in packed)
                    {
                        Read(zip, name);
                    }
                    // Nothing else may slip in: no Scenarios.xml, no notes.txt from R1's Scenarios
                    // folder, nothing of the unchosen scenario S4, and no route.txt for R2, of
                    // which only S3 was chosen.
                    foreach (ZipEntry entry in zip)
                    {
                        Assert.DoesNotContain("Scenarios.xml", entry.Name);
                        Assert.DoesNotContain("notes.txt", entry.Name);
                        Assert.DoesNotContain(StandIn.S4, entry.Name);
                        Assert.NotEqual(r2 + "route.txt", entry.Name);
                    }
                    // Each route's entry lists only its own chosen scenarios: both of R1's, since
                    // the whole route was chosen, and just S3 for R2.
                    Assert.Equal(Entry("cScenarioProperties", StandIn.S1, StandIn.S2), Read(zip, r1 + "ScenarioInfo.xml"));
                    Assert.Equal(Entry("cScenarioProperties", StandIn.S3), Read(zip, r2 + "ScenarioInfo.xml"));
                    // No Scenarios.xml is left in the install afterwards, including the stale one
                    // R1 started with.
                    Assert.False(File.Exists(Path.Combine(install, r1 + "Scenarios.xml")));
                    Assert.False(File.Exists(Path.Combine(install, r2 + "Scenarios.xml")));
                    ProgressBar progress = Wizard.Get<ProgressBar>(form, "creationProgressBar");
                    // A full progress bar shows creation ran to its end.
                    Assert.Equal(progress.Maximum, progress.Value);
                }
            }
        }

        [Fact]
        public void WithoutSerzTheFinishPageSaysNotCreatedAndThePackageIsStillWritten()
        {
            // Lay puts no serz.exe in the install, so this package is made without it.
            using (StandIn standIn = new StandIn())
            using (Form1 form = CreateChosenPackage(standIn.Lay(), standIn.Root))
            {
                Wizard.Click(form, "nextCreatePackagePanelClick");
                // The finish page names the package even while reporting failure, and the package
                // file is still written and readable.
                Assert.Equal("Pack.rpk", Wizard.Get<Label>(form, "packagerFinishedInfo").Text);
                Assert.StartsWith("was not successfully created", Wizard.Get<Label>(form, "packagerFinishedResult").Text);
                using (ZipFile zip = new ZipFile(Path.Combine(standIn.Root, "Pack.rpk")))
                {
                    Read(zip, "Assets/A/a.txt");
                }
            }
        }

        [Fact]
        public void RouteIDsFoundInWindowsPathsSelectTheirBlocksForRouteXml()
        {
            using (StandIn standIn = new StandIn())
            using (Form1 form = new Form1(new String[0]))
            {
                String routes = "C:\\RailSim\\Content\\Routes\\";
                String[] ids = new String[0];
                // Each call takes the IDs so far and returns the extended list. The test expects
                // just R1 then R2: R1 from a path below its folder, R2 from its route.txt, while
                // the bare R3 folder path, R1's repeated ID, a file lying directly in Routes and a
                // file under Assets add nothing.
                ids = (String[])Wizard.Call(form, "extractDirectoryID", routes + StandIn.R1 + "\\Scenarios", routes, ids);
                ids = (String[])Wizard.Call(form, "extractDirectoryID", routes + StandIn.R3, routes, ids);
                ids = (String[])Wizard.Call(form, "extractFileID", routes + StandIn.R2 + "\\route.txt", routes, ids);
                ids = (String[])Wizard.Call(form, "extractFileID", routes + StandIn.R1 + "\\route.txt", routes, ids);
                ids = (String[])Wizard.Call(form, "extractFileID", routes + "readme.txt", routes, ids);
                ids = (String[])Wizard.Call(form, "extractFileID", "C:\\RailSim\\Assets\\" + StandIn.R3 + "\\a.txt", routes, ids);
                Assert.Equal(new String[] { StandIn.R1, StandIn.R2 }, ids);

                // This Routes.xml lists R3 between R1 and R2, so the selected lines must skip R3's
                // block.
                String routesXml = standIn.Write("Routes.xml", StandIn.RecordSet("cRouteProperties", StandIn.R1, StandIn.R3, StandIn.R2));
                String[] xml = (String[])Wizard.Call(form, "findXML", ids, routesXml, RouteTag, 0f, false);
                String package = Path.Combine(standIn.Root, "Route.rpk");
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(package)))
                {
                    // The entry path is given with backslashes and a leading separator, yet the
                    // test expects the zip entry Content/Routes/Route.xml.
                    Wizard.Call(form, "writeXMLToZip", zip, "\\Content\\Routes\\Route.xml", xml, ids);
                }
                using (ZipFile zip = new ZipFile(package))
                {
                    Assert.Equal(Entry("cRouteProperties", StandIn.R1, StandIn.R2), Read(zip, "Content/Routes/Route.xml"));
                }
                // Writing the entry leaves the source Routes.xml in place.
                Assert.True(File.Exists(routesXml));
            }
        }
    }
}
