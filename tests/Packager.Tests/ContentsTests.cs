/*
 * Drives the contents page through Wizard and checks the four trees it fills: the directory trees
 * built from an install laid by StandIn, and the package trees that Add, Remove and drag-and-drop
 * build from them. Each test lays its own install in a temporary folder, opens a form, types that
 * folder on the locate page and moves on to the contents page before touching any tree. Tree
 * levels are compared as ordinally sorted text arrays, so the order in which Form1 inserts nodes
 * never affects a result.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Packager.Tests
{
    public class ContentsTests
    {
        /// <summary>
        /// Collects the texts of one level of nodes and sorts them with the ordinal comparer, so
        /// expected arrays can be written in plain code-point order, such as Content before
        /// Scenarios, whatever order the tree holds them in.
        /// </summary>
        static String[] Texts(TreeNodeCollection nodes)
        {
            String[] texts = new String[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
            {
                texts[i] = nodes[i].Text;
            }
            Array.Sort(texts, StringComparer.Ordinal);
            return texts;
        }

        static TreeView Tree(Form1 form, String name)
        {
            return Wizard.Get<TreeView>(form, name);
        }

        [Fact]
        public void TreesListRoutesWithScenariosAndAssetsWithBrimedorOnlyForDevelopers()
        {
            using (StandIn standIn = new StandIn())
            {
                // The install is laid once and shared by both forms, since only the -Developer
                // argument differs between them.
                String install = standIn.Lay();
                using (Form1 form = Wizard.Open())
                {
                    Wizard.ToContents(form, install);
                    TreeView routes = Tree(form, "directoryContentsRaSDisplay");
                    // R3 appears only in Routes.xml and has no folder, so the Routes node lists
                    // just R1 and R2.
                    Assert.Equal(new String[] { StandIn.R1, StandIn.R2 }, Texts(Wizard.Node(routes, "Routes").Nodes));
                    // The route node holds exactly Content and Scenarios; its files route.txt,
                    // Scenarios.bin and Scenarios.xml are not among its direct children.
                    Assert.Equal(new String[] { "Content", "Scenarios" }, Texts(Wizard.Node(routes, "Routes\\" + StandIn.R1).Nodes));
                    Assert.Equal(new String[] { StandIn.S3, StandIn.S4 }, Texts(Wizard.Node(routes, "Routes\\" + StandIn.R2 + "\\Scenarios").Nodes));

                    TreeView assets = Tree(form, "directoryContentsAssetsDisplay");
                    Assert.Equal(new String[] { "A" }, Texts(assets.Nodes));
                    Assert.Equal(new String[] { "a.txt", "sub" }, Texts(Wizard.Node(assets, "A").Nodes));
                    TreeNode sub = Wizard.Node(assets, "A\\sub");
                    // Before it is expanded, sub holds a single TEMP node; expanding it replaces
                    // that node with the folder's real contents, and the test checks both sides of
                    // that change.
                    Assert.Equal(new String[] { "TEMP" }, Texts(sub.Nodes));
                    sub.Expand();
                    Assert.Equal(new String[] { "b.txt" }, Texts(sub.Nodes));
                }
                // With -Developer the Brimedor asset folder, absent from the plain form's tree, is
                // listed beside A.
                using (Form1 form = Wizard.Open("-Developer"))
                {
                    Wizard.ToContents(form, install);
                    Assert.Equal(new String[] { "A", "Brimedor" }, Texts(Tree(form, "directoryContentsAssetsDisplay").Nodes));
                }
            }
        }

        [Fact]
        public void AddRemoveAndDragBuildThePackageTreesAndSetNext()
        {
            using (StandIn standIn = new StandIn())
            using (Form1 form = Wizard.Open())
            {
                Wizard.ToContents(form, standIn.Lay());
                Button next = Wizard.Get<Button>(form, "nextChoosePackageContents");
                TreeView packageRoutes = Tree(form, "packageContentsRaSDisplay");
                TreeView packageAssets = Tree(form, "packageContentsAssetsDisplay");
                // An empty package keeps Next disabled, and a single added node is enough to
                // enable it.
                Assert.False(next.Enabled);

                Wizard.Add(form, 0, "Routes\\" + StandIn.R1);
                Assert.True(next.Enabled);
                Wizard.Add(form, 0, "Routes\\" + StandIn.R2 + "\\Scenarios\\" + StandIn.S3);
                Wizard.Add(form, 1, "A\\sub");
                // Adding a route brings its scenario folders along, but notes.txt, a plain file in
                // R1's Scenarios folder, is left out.
                Assert.Equal(new String[] { StandIn.S1, StandIn.S2 }, Texts(Wizard.Node(packageRoutes, "Routes\\" + StandIn.R1 + "\\Scenarios").Nodes));
                Assert.Equal(new String[] { StandIn.S3 }, Texts(Wizard.Node(packageRoutes, "Routes\\" + StandIn.R2 + "\\Scenarios").Nodes));
                // The added sub is again shown unexpanded, holding only its TEMP child.
                Assert.Equal(new String[] { "TEMP" }, Texts(Wizard.Node(packageAssets, "A\\sub").Nodes));

                // A node dragged from the routes tree onto the assets tab lands among the routes;
                // one dragged from a package tree back onto a directory tree is dropped.
                TreeNode scenario = Wizard.Node(Tree(form, "directoryContentsRaSDisplay"), "Routes\\" + StandIn.R2 + "\\Scenarios\\" + StandIn.S4);
                // treeDragDrop is called directly with the target tree as sender and the dragged
                // TreeNode as the data, without any mouse gesture.
                Wizard.Call(form, "treeDragDrop", packageAssets, new DragEventArgs(new DataObject(scenario), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal(new String[] { StandIn.S3, StandIn.S4 }, Texts(Wizard.Node(packageRoutes, "Routes\\" + StandIn.R2 + "\\Scenarios").Nodes));
                Assert.Equal(new String[] { "A" }, Texts(packageAssets.Nodes));
                TreeNode asset = Wizard.Node(packageAssets, "A\\sub");
                Wizard.Call(form, "treeDragDrop", Tree(form, "directoryContentsRaSDisplay"), new DragEventArgs(new DataObject(asset), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                // Dropping the package's A\sub back on a directory tree removes it from the
                // package, leaving A with no children.
                Assert.Empty(Wizard.Node(packageAssets, "A").Nodes);

                TabControl tabs = Wizard.Get<TabControl>(form, "packageContents");
                // The tab is set before each Remove so it matches the tree whose node is selected.
                tabs.SelectedIndex = 0;
                packageRoutes.SelectedNode = Wizard.Node(packageRoutes, "Routes");
                Wizard.Click(form, "packageContentsRemoveClick");
                Assert.Empty(packageRoutes.Nodes);
                // Next stays enabled after the routes tree is emptied because the assets tree
                // still holds A, even with no children left; removing A as well empties both trees
                // and disables Next.
                Assert.True(next.Enabled);
                tabs.SelectedIndex = 1;
                packageAssets.SelectedNode = Wizard.Node(packageAssets, "A");
                Wizard.Click(form, "packageContentsRemoveClick");
                Assert.False(next.Enabled);
            }
        }

        [Fact]
        public void FoldersDroppedFromTheFileManagerAreAddedAndBrimedorOnlyForDevelopers()
        {
            using (StandIn standIn = new StandIn())
            {
                String install = standIn.Lay();
                // The same install is used with and without -Developer to show that a dropped
                // Brimedor path is kept only in developer mode.
                foreach (bool developer in new bool[] { false, true })
                {
                    using (Form1 form = developer ? Wizard.Open("-Developer") : Wizard.Open())
                    {
                        Wizard.ToContents(form, install);
                        // The dropped paths are built from the folder as typed on the locate page,
                        // in the form a file manager supplies them: full paths in a FileDrop
                        // string array.
                        String root = Wizard.Get<TextBox>(form, "directorySearchBox").Text;
                        String[] dropped = { root + "\\Assets\\A\\sub", root + "\\Content\\Routes\\" + StandIn.R2, root + "\\Assets\\Brimedor" };
                        DataObject data = new DataObject("FileDrop", dropped);
                        TreeView packageRoutes = Tree(form, "packageContentsRaSDisplay");
                        // All three paths are dropped on the routes tree, yet the test expects the
                        // asset folders in the assets tree and the route in the routes tree.
                        Wizard.Call(form, "treeDragDrop", packageRoutes, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                        Assert.True(Wizard.Get<Button>(form, "nextChoosePackageContents").Enabled);
                        // A route dropped whole gets the same Content and Scenarios children as
                        // one added from the directory tree.
                        Assert.Equal(new String[] { "Content", "Scenarios" }, Texts(Wizard.Node(packageRoutes, "Routes\\" + StandIn.R2).Nodes));
                        Assert.Equal(new String[] { StandIn.S3, StandIn.S4 }, Texts(Wizard.Node(packageRoutes, "Routes\\" + StandIn.R2 + "\\Scenarios").Nodes));
                        TreeView packageAssets = Tree(form, "packageContentsAssetsDisplay");
                        // Node asserts that A\sub exists; its return value is not needed.
                        Wizard.Node(packageAssets, "A\\sub");
                        Assert.Equal(developer ? new String[] { "A", "Brimedor" } : new String[] { "A" }, Texts(packageAssets.Nodes));
                    }
                }
            }
        }
    }
}
