/*
 * Drives Nester's Windows Forms windows from xUnit. The main window is started by reflection on
 * its own thread. The new project dialog is given a temporary folder through its private tree
 * loader and double-click handler. The About box is read through its controls. OpenForm polls
 * Application.OpenForms because the main window is created on another thread, and each call into
 * that window goes through Invoke so it runs on the thread that owns it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nester.UI;
using Xunit;

namespace Nester.Tests
{
    public class WindowTests
    {
        /// <summary>Waits up to 20 seconds for a window with that title, opened on another thread.</summary>
        internal static Form OpenForm(string text)
        {
            Form form = null;
            // Polls every 100 ms for at most 200 tries, 20 seconds in all; the IsHandleCreated
            // check skips a form that is listed but has no handle yet, since Invoke needs one.
            for (int i = 0; i < 200 && form == null; i++)
            {
                Thread.Sleep(100);
                form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == text && f.IsHandleCreated);
            }
            Assert.NotNull(form);
            return form;
        }

        [Fact]
        public void StartOpensTheMainWindowAndReturnsZeroOnceItCloses()
        {
            int result = -1;
            // MainWindow is found by name in the assembly that holds About, and its static Start
            // is invoked with an empty string; the thread stores the int it returns so the test
            // can read it after Join.
            var host = new Thread(() => result = (int)typeof(About).Assembly.GetType("Nester.UI.MainWindow")
                                                                         .GetMethod("Start").Invoke(null, new object[] { "" }));
            host.Start();
            Form window = OpenForm("Nester");
            Assert.Equal(new[] { "&File", "&Project", "&Help" }, window.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
            // Save Results as XML is enabled before any project is there, and then does nothing.
            var file = (ToolStripMenuItem)window.MainMenuStrip.Items[0];
            window.Invoke(new Action(file.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "&Save Results as XML...").PerformClick));

            window.Invoke(new Action(window.Close));
            // Join fails the test if Start has not returned within 20 seconds of the close; until
            // it returns, result stays -1.
            Assert.True(host.Join(TimeSpan.FromSeconds(20)));
            Assert.Equal(0, result);
        }

        [Fact]
        public void TheNewProjectDialogTakesOnlyFilesToMutateAndOnlyAFileAsTheTestAssembly()
        {
            // A fresh tree in the temp folder: an empty folder, a lib folder with a zero-byte
            // x.dll, and one source file a.cs at the top.
            string root = Path.Combine(Path.GetTempPath(), "NesterDialog");
            if (Directory.Exists(root))
                Directory.Delete(root, true);
            Directory.CreateDirectory(Path.Combine(root, "empty"));
            Directory.CreateDirectory(Path.Combine(root, "lib"));
            File.WriteAllText(Path.Combine(root, "a.cs"), "class A { }");
            File.WriteAllText(Path.Combine(root, "lib", "x.dll"), "");

            using (var dialog = new ConfigurationUI())
            {
                // A handle, for Close to ask FormClosing; showing the dialog would open the folder browser.
                Assert.NotEqual(IntPtr.Zero, dialog.Handle);
                var instrument = (TreeView)dialog.Controls.Find("tvInstrument", true)[0];
                var assemblies = (TreeView)dialog.Controls.Find("tvTestAssemblies", true)[0];
                MethodInfo loadTree = typeof(ConfigurationUI).GetMethod("loadTree", BindingFlags.NonPublic | BindingFlags.Instance);
                // The same root fills both trees; only the last argument differs, true for the
                // files to mutate and false for the test assemblies.
                loadTree.Invoke(dialog, new object[] { root, instrument, true });
                loadTree.Invoke(dialog, new object[] { root, assemblies, false });
                // The ticked folders that hold no source file are not files to mutate.
                Assert.Equal(new[] { Path.Combine(root, "a.cs") }, dialog.IncludedFiles);

                MethodInfo doubleClick = typeof(ConfigurationUI).GetMethod("tvTestAssemblies_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                assemblies.Nodes[0].Expand();
                TreeNode lib = assemblies.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "lib");
                lib.Expand();
                assemblies.SelectedNode = lib;
                // A double click on the lib folder leaves DialogResult other than OK; only the
                // click on the file x.dll below it sets OK and UnitTestAssembly.
                doubleClick.Invoke(dialog, new object[] { assemblies, EventArgs.Empty });
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);

                assemblies.SelectedNode = lib.Nodes[0];
                doubleClick.Invoke(dialog, new object[] { assemblies, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(Path.Combine(root, "lib", "x.dll"), dialog.UnitTestAssembly);
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndTheDescription()
        {
            using (var about = new About())
            {
                Version version = typeof(About).Assembly.GetName().Version;
                Assert.Equal(string.Format("Nester ver {0}.{1} Alpha", version.Major, version.Minor), about.Controls["lblVersion"].Text);
                Assert.StartsWith("Plants small faults", about.Controls["label3"].Text);
            }
        }
    }
}
