/*
 * Drives the main dialog and its model, model-select and prop editor dialogs through their menu
 * handlers and buttons, then checks what was written to disk and shown on screen. Models are saved
 * as ".hpm" files under the user's application data folder. A session's tag is a ".tag" file
 * beside its log. Tests that touch shared state, such as the saved models, the actual pole count
 * and gear ratio settings, or Props.txt, give models unique names and put the old values back
 * before they end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hyperion.Apps.EmeterV2Suite;
using Hyperion.IO.Serial.RDU;
using Hyperion.Model;
using Hyperion.UI.Graphing;
using Xunit;

namespace Hyperion.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Folder in which the test expects each saved model as its tagID plus ".hpm".
        /// </summary>
        private static string ModelFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Hyperion"); }
        }

        /// <summary>
        /// Returns the index of the first item whose ToString equals the name, or -1 when none
        /// does, so a caller can assert that an item is gone.
        /// </summary>
        private static int Find(ListBox list, string name)
        {
            for (int i = 0; i < list.Items.Count; i++)
                if (list.Items[i].ToString() == name) return i;
            return -1;
        }

        private static void Click(Form f, string button)
        {
            Ui.Get<Button>(f, button).PerformClick();
        }

        /// <summary>Opens the given logs through File > Open.</summary>
        private static void Open(EmeterV2SuiteDlg dlg, params string[] logs)
        {
            Ui.Answer(Ui.Files(logs));
            Ui.Call(dlg, "openToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.Empty(Ui.Messages);
        }

        /// <summary>Tools > setup new model, working the editor with the given steps.</summary>
        private static void Editor(EmeterV2SuiteDlg dlg, Action<ModelEditorDlg> work)
        {
            // The given steps always end with btnClose, so every Editor call closes the model
            // editor whatever the steps did.
            Ui.Answer(Ui.With<ModelEditorDlg>(d => { work(d); Click(d, "btnClose"); }));
            Ui.Call(dlg, "setupNewModelToolStripMenuItem_Click", null, EventArgs.Empty);
            Ui.Done();
        }

        [Fact]
        public void SetUpChangeAndRemoveAModel()
        {
            // A GUID in the name keeps models already saved on the machine from matching, so
            // Single finds exactly this one.
            string name = "Model " + Guid.NewGuid().ToString("N");
            var dlg = Ui.MainWindow();

            Editor(dlg, d =>
            {
                Click(d, "btnAdd");
                Ui.Get<TextBox>(d, "txtModelName").Text = name;
                Ui.Get<TextBox>(d, "txtDescription").Text = "Test plane";
                Ui.Get<NumericUpDown>(d, "numPoleCount").Value = 14;
                Ui.Get<NumericUpDown>(d, "numGearRatio").Value = 4.2m;
                Click(d, "cmdSave");
                // A slip put right at once is saved over the same model.
                Ui.Get<NumericUpDown>(d, "numGearRatio").Value = 4.4m;
                // Because Single below still finds exactly one model with this name, the second
                // save overwrote the first rather than adding a copy.
                Click(d, "cmdSave");
            });
            ModelItem saved = new ModelHandler().LoadAllModels().Single(m => m.modelName == name);
            Assert.Equal("Test plane", saved.modelDescription);
            Assert.Equal(14, saved.poleCount);
            Assert.Equal(4.4m, saved.gearRatio);
            // The file name is taken from the tagID read back, tying the model to its file in
            // ModelFolder.
            Assert.True(File.Exists(Path.Combine(ModelFolder, saved.tagID + ".hpm")));

            // Reopened, the editor lists the model; a change is saved over the same model.
            decimal shown = 0;
            // Starts true so that the assertion below can only pass if the editor really showed
            // cmdSave disabled right after the model was selected, before any change was made.
            bool saveEnabled = true;
            Editor(dlg, d =>
            {
                ListBox list = Ui.Get<ListBox>(d, "lbModels");
                list.SelectedIndex = Find(list, name);
                shown = Ui.Get<NumericUpDown>(d, "numPoleCount").Value;
                saveEnabled = Ui.Get<Button>(d, "cmdSave").Enabled;
                Ui.Get<NumericUpDown>(d, "numGearRatio").Value = 6.5m;
                Click(d, "cmdSave");
            });
            Assert.Equal(14, shown);
            Assert.False(saveEnabled);
            ModelItem changed = new ModelHandler().LoadAllModels().Single(m => m.modelName == name);
            // Same tagID after an edit: saving a model chosen from the list replaces it instead of
            // creating a new one.
            Assert.Equal(saved.tagID, changed.tagID);
            Assert.Equal(6.5m, changed.gearRatio);

            int left = 0;
            Editor(dlg, d =>
            {
                ListBox list = Ui.Get<ListBox>(d, "lbModels");
                list.SelectedIndex = Find(list, name);
                // Yes is set up before btnRemove is clicked because the removal asks for
                // confirmation first.
                Ui.Answer(Ui.Press(DialogResult.Yes));
                Click(d, "btnRemove");
                left = Find(list, name);
            });
            Assert.Equal(-1, left);
            Assert.DoesNotContain(new ModelHandler().LoadAllModels(), m => m.modelName == name);
            // Removing a model deletes its .hpm file as well as dropping it from the list and from
            // LoadAllModels.
            Assert.False(File.Exists(Path.Combine(ModelFolder, saved.tagID + ".hpm")));
            Ui.Close(dlg);
        }

        [Fact]
        public void TagASessionWithAModel()
        {
            ModelItem model = new ModelItem { modelName = "Tagged " + Guid.NewGuid().ToString("N"), modelDescription = "Glider", poleCount = 12, gearRatio = 3.7m };
            // The model is passed by ref. The test later relies on model.modelName, which it set
            // itself, and removes the model at the end.
            new ModelHandler().SaveModel(ref model, null);
            // A folder whose name holds the log extension text keeps its name in the tag's path.
            string log = Ui.WriteLog(Path.Combine(Directory.CreateDirectory(Path.Combine(Ui.TempDir(), "field.logs")).FullName, "flight.log"), 4);

            var dlg = Ui.MainWindow();
            // The actual pole count and gear ratio are stored settings that tagging overwrites, so
            // their current values are kept here to be restored at the end.
            decimal poles = Ui.Get<NumericUpDown>(dlg, "txtActual_Magnet_Count").Value;
            decimal gear = Ui.Get<NumericUpDown>(dlg, "txtActual_GearRatio").Value;
            Open(dlg, log);
            Assert.True(Ui.Get<ToolStripButton>(dlg, "tsbTag").Enabled);
            // ChangeExtension replaces only the last extension: "field.logs\flight.log" gives
            // "field.logs\flight.tag", leaving the folder name as it was.
            string tag = Path.ChangeExtension(log, ".tag");

            // OK with no model chosen does nothing; cancelled, the log gets no tag.
            Ui.Answer(Ui.With<ModelSelectDlg>(d => { Click(d, "cmdOK"); if (d.DialogResult == DialogResult.None) Click(d, "cmdCancel"); }));
            Ui.Call(dlg, "tsbTag_Click", null, EventArgs.Empty);
            Ui.Done();
            Assert.Empty(Ui.Messages);
            Assert.False(File.Exists(tag));

            Ui.Answer(Ui.With<ModelSelectDlg>(d =>
            {
                ListBox list = Ui.Get<ListBox>(d, "lbModels");
                list.SelectedIndex = Find(list, model.modelName);
                Click(d, "cmdOK");
            }));
            Ui.Call(dlg, "tsbTag_Click", null, EventArgs.Empty);
            Ui.Done();
            // The tag file holds a whole model, so LoadModelFile reads it back and its name
            // matches the chosen model.
            Assert.Equal(model.modelName, new ModelHandler().LoadModelFile(tag).modelName);
            Assert.Equal(model.modelName, Ui.Get<ToolStripLabel>(dlg, "lbTagged").Text);
            Assert.Contains("Glider", Ui.Get<Label>(dlg, "lbTag_Information").Text);
            // Tagging copies the model's pole count (12) and gear ratio (3.7) into the actual
            // values on the main window.
            Assert.Equal(12, Ui.Get<NumericUpDown>(dlg, "txtActual_Magnet_Count").Value);
            Assert.Equal(3.7m, Ui.Get<NumericUpDown>(dlg, "txtActual_GearRatio").Value);
            Ui.Close(dlg);

            // Opened later, the log shows its model again.
            dlg = Ui.MainWindow();
            Open(dlg, log);
            Assert.Equal(model.modelName, Ui.Get<ToolStripLabel>(dlg, "lbTagged").Text);
            Assert.Contains("Pole count: 12", Ui.Get<Label>(dlg, "lbTag_Information").Text);

            // The actual pole count and gear ratio are settings: put them back.
            Ui.Get<NumericUpDown>(dlg, "txtActual_Magnet_Count").Value = poles;
            Ui.Get<NumericUpDown>(dlg, "txtActual_GearRatio").Value = gear;
            Ui.Close(dlg);
            // Removes the test model so that it does not show up in later model lists.
            new ModelHandler().RemoveModel(model);
        }

        [Fact]
        public void LogWithoutTagClearsTheTagLabels()
        {
            string dir = Ui.TempDir();
            string tagged = Ui.WriteLog(Path.Combine(dir, "tagged.log"), 3);
            string plain = Ui.WriteLog(Path.Combine(dir, "plain.log"), 3);
            // Writing tagged.tag next to tagged.log tags only that log; plain.log has no tag file.
            new ModelHandler().SaveModelAs(new ModelItem { modelName = "Heli", poleCount = 2, gearRatio = 1 }, Path.Combine(dir, "tagged.tag"));

            var dlg = Ui.MainWindow();
            decimal poles = Ui.Get<NumericUpDown>(dlg, "txtActual_Magnet_Count").Value;
            decimal gear = Ui.Get<NumericUpDown>(dlg, "txtActual_GearRatio").Value;
            Open(dlg, tagged);
            Assert.Equal("Heli", Ui.Get<ToolStripLabel>(dlg, "lbTagged").Text);
            Open(dlg, plain);
            // Opening an untagged log clears both tag labels instead of leaving the previous
            // session's model on show.
            Assert.Equal("", Ui.Get<ToolStripLabel>(dlg, "lbTagged").Text);
            Assert.Equal("", Ui.Get<Label>(dlg, "lbTag_Information").Text);
            // Going back to the tagged session shows its model again.
            ToolStripComboBox sessions = Ui.Get<ToolStripComboBox>(dlg, "tscbSessions");
            // Selecting index 1 first makes setting index 0 a real change of selection, whichever
            // session was showing.
            sessions.SelectedIndex = 1;
            sessions.SelectedIndex = 0;
            Assert.Equal("Heli", Ui.Get<ToolStripLabel>(dlg, "lbTagged").Text);
            Ui.Get<NumericUpDown>(dlg, "txtActual_Magnet_Count").Value = poles;
            Ui.Get<NumericUpDown>(dlg, "txtActual_GearRatio").Value = gear;
            Ui.Close(dlg);
        }

        [Fact]
        public void ChoosingAPropRecomputesThrustAndEfficiencyAndThePropEditorSavesProps()
        {
            // Props.txt is read from the working directory and overwritten below; this copy is
            // written back in the finally block.
            string props = File.ReadAllText("Props.txt");
            try
            {
                // A header line and one prop: thrust const 10, thrust factor 2, prop const 0.1,
                // prop factor 3.
                File.WriteAllText("Props.txt", "Name, Thrust const, Thrust factor, Prop const, Prop factor\r\nAPC 10x7, 10, 2, 0.1, 3\r\n");
                string log = Ui.WriteLog(Path.Combine(Ui.TempDir(), "a.log"), new[] { 12.0, 10, 10000, 0, 0, 0, 0, 20, 30, 30, 30, 1500 });
                var dlg = Ui.MainWindow();
                ToolStripComboBox combo = Ui.Get<ToolStripComboBox>(dlg, "toolStripComboProp");
                // The combo lists the single prop from the file plus one more entry whose name
                // starts with "-", which is chosen further down.
                Assert.Equal(2, combo.Items.Count);
                Open(dlg, log);
                // The graph shows thrust on its second axis.
                Ui.Get<System.Collections.Generic.List<AxisSelection>>(dlg, "m_yAxes")[1].SelectedValueGroup = ValueGroup.Thrust;

                combo.SelectedIndex = combo.Items.IndexOf(combo.Items.Cast<Prop>().Single(p => p.Name == "APC 10x7"));
                DataSample s = Ui.Get<System.Collections.Generic.List<LoggingSession>>(dlg, "m_loggingSessions")[0].Samples[0];
                // 10 * (10000/1000)^2 + 0.5, and 100 * 0.1 * 10^3 / (12 * 10) + 0.5
                Assert.Equal(1000.5f, s.Thrust, 2);
                Assert.Equal(83.83f, s.Efficiency, 2);
                // Because axis 1 was set to Thrust, the first graph point on that axis carries the
                // recomputed thrust.
                Assert.Equal(1000.5, Ui.Get<ZedGraph.IPointList[]>(dlg, "m_points")[1][0].Y, 2);

                // Choosing the "-" entry resets the thrust of the same sample object to 0.
                combo.SelectedIndex = combo.Items.IndexOf(combo.Items.Cast<Prop>().Single(p => p.Name.StartsWith("-")));
                Assert.Equal(0f, s.Thrust);

                // BETA: prop editor adds a prop, adds and removes another, and changes one; a number
                // with a decimal comma is refused first.
                Ui.Answer(Ui.With<PropEditor>(d =>
                {
                    ListBox list = Ui.Get<ListBox>(d, "lbProps");
                    Click(d, "btnAdd");
                    Ui.Get<TextBox>(d, "txtName").Text = "Wood 12x6";
                    Ui.Get<TextBox>(d, "txtThrustConst").Text = "9";
                    Click(d, "cmdApply");
                    Click(d, "btnAdd");
                    Click(d, "btnRemove");
                    list.SelectedIndex = Find(list, "APC 10x7");
                    // "11,5" uses a decimal comma, so cmdOK refuses it and shows the message; OK
                    // is set up beforehand to close that message box.
                    Ui.Get<TextBox>(d, "txtThrustConst").Text = "11,5";
                    Ui.Answer(Ui.Press(DialogResult.OK));
                    Click(d, "cmdOK");
                    Ui.Get<TextBox>(d, "txtThrustConst").Text = "11.5";
                    Click(d, "cmdOK");
                }));
                Ui.Call(dlg, "bETAPropeditorToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Done();
                Assert.Equal(new[] { "Please enter numbers with '.' as decimal separator." }, Ui.Messages);
                string[] lines = File.ReadAllLines("Props.txt");
                // Only the added and changed props are written. The prop that was added and then
                // removed is gone, and the fields never entered for Wood 12x6 are saved as 0.
                Assert.Equal(new[] { "Name, Thrust const, Thrust factor, Prop const, Prop factor", "APC 10x7, 11.5, 2, 0.1, 3", "Wood 12x6, 9, 0, 0, 0" }, lines);
                Ui.Close(dlg);
            }
            finally
            {
                // Runs even when an assertion fails, so later tests and the program see the
                // original prop list.
                File.WriteAllText("Props.txt", props);
            }
        }
    }
}
