using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nester.UI;
using Xunit;

namespace Nester.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartOpensTheMainWindowAndReturnsZeroOnceItCloses()
        {
            int result = -1;
            var host = new Thread(() => result = (int)typeof(About).Assembly.GetType("Nester.UI.MainWindow")
                                                                         .GetMethod("Start").Invoke(null, new object[] { "" }));
            host.Start();
            Form window = null;
            for (int i = 0; i < 200 && window == null; i++)
            {
                Thread.Sleep(100);
                window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Nester" && f.IsHandleCreated);
            }
            Assert.NotNull(window);
            Assert.Equal(new[] { "&File", "&Project", "&Help" }, window.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));

            window.Invoke(new Action(window.Close));
            Assert.True(host.Join(TimeSpan.FromSeconds(20)));
            Assert.Equal(0, result);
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
