using System;
using System.Reflection;
using System.Windows.Forms;
using Packager;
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
    }
}
