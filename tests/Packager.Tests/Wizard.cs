using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Packager.Tests
{
    // Reaches Form1's private controls and handlers as its buttons and boxes do.
    static class Wizard
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        public static Form1 Open(params String[] args)
        {
            Form1 form = new Form1(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(Form1 form, String name)
        {
            return (T)typeof(Form1).GetField(name, Private).GetValue(form);
        }

        public static object Call(Form1 form, String name, params object[] args)
        {
            return typeof(Form1).GetMethod(name, Private).Invoke(form, args);
        }

        public static void Click(Form1 form, String handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        // Types the install folder on the locate page and moves on to the contents page.
        public static void ToContents(Form1 form, String install)
        {
            Click(form, "nextPackagerIntroClick");
            Get<TextBox>(form, "directorySearchBox").Text = install;
            Click(form, "nextFindDirectoryClick");
        }

        // Chooses asset folder A of the stand-in install and moves on to the name page.
        public static void ToName(Form1 form, String install)
        {
            ToContents(form, install);
            Add(form, 1, "A");
            Click(form, "nextChoosePackageContentsClick");
        }

        // The node reached by following the backslash-separated texts from the tree's root.
        public static TreeNode Node(TreeView tree, String path)
        {
            TreeNodeCollection nodes = tree.Nodes;
            TreeNode found = null;
            foreach (String text in path.Split('\\'))
            {
                found = null;
                foreach (TreeNode node in nodes)
                {
                    if (node.Text == text)
                    {
                        found = node;
                        break;
                    }
                }
                Assert.True(found != null, path + " not in " + tree.Name);
                nodes = found.Nodes;
            }
            return found;
        }

        // Selects a node in a directory tree (tab 0 routes and scenarios, tab 1 assets) and clicks Add >.
        public static void Add(Form1 form, int tab, String path)
        {
            Get<TabControl>(form, "directoryContents").SelectedIndex = tab;
            TreeView tree = Get<TreeView>(form, tab == 0 ? "directoryContentsRaSDisplay" : "directoryContentsAssetsDisplay");
            tree.SelectedNode = Node(tree, path);
            Click(form, "packageContentsAddClick");
        }

        // From the contents page: names the package, chooses its folder and clicks Create.
        public static void Create(Form1 form, String name, String folder)
        {
            Click(form, "nextChoosePackageContentsClick");
            Get<TextBox>(form, "packageNameBox").Text = name;
            Click(form, "nextNamePackageClick");
            Get<TextBox>(form, "packageLocationBox").Text = folder;
            Click(form, "nextSelectPackageLocationPanelClick");
            Click(form, "createClick");
        }
    }
}
