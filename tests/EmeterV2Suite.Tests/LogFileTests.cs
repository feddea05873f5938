using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Hyperion.Tests
{
    public class LogFileTests
    {
        [Fact]
        public void OpenNativeLogsFromFileMenu()
        {
            string dir = Ui.TempDir();
            string a = Ui.WriteLog(Path.Combine(dir, "a.log"), 5);
            string b = Ui.WriteLog(Path.Combine(dir, "b.log"), 3);
            var dlg = Ui.MainWindow();
            Ui.Answer(Ui.Files(a, b));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, System.EventArgs.Empty);
            Ui.Done();
            Assert.Empty(Ui.Messages);
            Assert.Equal(2, Ui.Get<ToolStripComboBox>(dlg, "tscbSessions").Items.Count);
            Assert.Equal(3, Ui.Get<ListView>(dlg, "lvLog").Items.Count);
            Ui.Close(dlg);
        }
    }
}
