/*
 * Runs the real program entry point and checks, while its main dialog is up, that every localized
 * string, menu item, tab page and the window title have text, then leaves through File > Exit. A
 * WinForms timer polls the open forms until the dialog is visible. The checks store any failing
 * name in a captured variable, which is asserted only after Main returns.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Hyperion.Apps.EmeterV2Suite;
using Xunit;

namespace Hyperion.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsLikeProgramShowsItsTextsAndExits()
        {
            // Every localized string the program reads must be there.
            foreach (PropertyInfo p in typeof(LocalizedStrings).GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
                if (p.PropertyType == typeof(string))
                    Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name);

            // Holds the name of the last item found without text, or "title" for the window; it
            // stays null when every checked text is present.
            string missing = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    EmeterV2SuiteDlg dlg = f as EmeterV2SuiteDlg;
                    // Ticks that come before the main dialog is visible are skipped. Stopping the
                    // timer first keeps the checks and the Exit click from running twice.
                    if (dlg == null || !dlg.Visible) continue;
                    timer.Stop();
                    MenuStrip menu = Ui.Get<MenuStrip>(dlg, "MainMenu");
                    foreach (ToolStripMenuItem top in menu.Items)
                        foreach (ToolStripItem item in top.DropDownItems)
                            if (!(item is ToolStripSeparator) && string.IsNullOrEmpty(item.Text)) missing = item.Name;
                    foreach (TabPage page in Ui.Get<TabControl>(dlg, "tcPrimaryFunctions").TabPages)
                        if (string.IsNullOrEmpty(page.Text)) missing = page.Name;
                    if (string.IsNullOrEmpty(dlg.Text)) missing = "title";
                    // File > Exit
                    Ui.Get<ToolStripMenuItem>(dlg, "exitToolStripMenuItem").PerformClick();
                    return;
                }
            };
            timer.Start();
            Ui.Answer();
            // Invoke returns only when Main does, so the timer's ticks are handled while Main
            // runs, and the Exit click is what lets this call come back.
            typeof(EmeterV2SuiteDlg).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            timer.Dispose();

            Assert.Null(missing);
            Assert.True(Ui.Messages.Count == 0, string.Join(" | ", Ui.Messages));
        }
    }
}
