/*
 * Drives the main window's device dialogs end to end. Each test starts the window through
 * DeviceTests.With and queues answers for the dialogs it expects with Ui.Answer. It then calls the
 * private menu or link handler by name with Ui.Call and waits with Ui.Done. A write is checked by
 * opening the same dialog again and reading its controls, which are filled from the device.
 * Ui.Messages collects message box texts for the final comparisons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hyperion.Apps.EmeterV2Suite;
using Xunit;

namespace Hyperion.Tests
{
    /// <summary>
    /// Configuring the data unit, upgrading its firmware and laying out its LCD, against the device
    /// stand-in (see DeviceTests for how it is started).
    /// </summary>
    public class DeviceConfigTests
    {
        /// <summary>
        /// Returns the seven configuration controls in a fixed order, so one array comparison
        /// checks them all; numeric values are decimals, hence the m suffixes in the expected
        /// arrays.
        /// </summary>
        private static object[] Settings(ConfigureRDUDlg d)
        {
            return new object[] { Ui.Get<ComboBox>(d, "cboStartMode").SelectedIndex, Ui.Get<NumericUpDown>(d, "numTrigger").Value,
                Ui.Get<NumericUpDown>(d, "numStartDelay").Value, Ui.Get<NumericUpDown>(d, "numRecordTime").Value,
                Ui.Get<ComboBox>(d, "cboSampleRate").SelectedIndex, Ui.Get<NumericUpDown>(d, "numMagnets").Value,
                Ui.Get<NumericUpDown>(d, "numGearRatio").Value };
        }

        /// <summary>
        /// Returns the selected indexes of cboLCD_Pos_1 to cboLCD_Pos_8, in position order.
        /// </summary>
        private static int[] Positions(LCDConfigurationDlg d)
        {
            return Enumerable.Range(1, 8).Select(i => Ui.Get<ComboBox>(d, "cboLCD_Pos_" + i).SelectedIndex).ToArray();
        }

        // Below version 2.11 the device's configuration is 10 bytes long, from 2.11 on 11.
        [Theory]
        [InlineData("212")]
        [InlineData("205")]
        public void ConfigureDialogShowsAndWritesTheDeviceSettings(string version)
        {
            DeviceTests.With(new[] { "--version", version }, DeviceTests.STORED, dlg =>
            {
                // version.Insert(1, ".") turns "212" into "2.12", the form the window shows.
                DeviceTests.Connected(dlg, version.Insert(1, "."));
                object[] wanted = { 2, 12m, 300m, 7200m, 3, 10m, 4.5m };
                // Tools > configure: the device's settings, then changed and written.
                Ui.Answer(Ui.With<ConfigureRDUDlg>(d =>
                {
                    // The dialog fills its controls after it opens, so the test waits for the
                    // version label before comparing the device's starting values.
                    Assert.True(Ui.Wait(() => Ui.Get<Label>(d, "lblFirmwareVersion").Text.EndsWith(version.Insert(1, "."))));
                    Assert.Equal(new object[] { 0, 5m, 5m, 4000m, 1, 14m, 1.0m }, Settings(d));
                    Ui.Get<ComboBox>(d, "cboStartMode").SelectedIndex = 2;
                    Ui.Get<NumericUpDown>(d, "numTrigger").Value = 12;
                    Ui.Get<NumericUpDown>(d, "numStartDelay").Value = 300;
                    Ui.Get<NumericUpDown>(d, "numRecordTime").Value = 7200;
                    Ui.Get<ComboBox>(d, "cboSampleRate").SelectedIndex = 3;
                    Ui.Get<NumericUpDown>(d, "numMagnets").Value = 10;
                    Ui.Get<NumericUpDown>(d, "numGearRatio").Value = 4.5m;
                    Ui.Get<Button>(d, "cmdApply").PerformClick();
                }));
                // The answer is queued before this call because the handler shows the dialog, and
                // the queued action is what changes the values and presses Apply.
                Ui.Call(dlg, "configureRDUToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Done();
                // A condition that never holds makes Wait a fixed pause, which gives the write
                // time to reach the device before the read-back.
                Ui.Wait(() => false, 500);

                // The live view's link reads them back from the device.
                object[] read = null;
                Ui.Answer(Ui.With<ConfigureRDUDlg>(d =>
                {
                    // This wait's result is not asserted; if it times out, the final comparison
                    // fails instead.
                    Ui.Wait(() => Ui.Get<Label>(d, "lblFirmwareVersion").Text != "");
                    read = Settings(d);
                    Ui.Get<Button>(d, "cmdCancel").PerformClick();
                }));
                Ui.Call(dlg, "llblConfigureRDU_LinkClicked", null, null);
                Ui.Done();
                // Neither opening may raise a message box.
                Assert.Empty(Ui.Messages);
                Assert.Equal(wanted, read);
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FirmwareUpgradeShowsProgressAndTheOutcome(bool fail)
        {
            string file = Path.Combine(Ui.TempDir(), "firmware.bin");
            // A 40960-byte file of zeros serves as the firmware image.
            File.WriteAllBytes(file, new byte[1024 * 40]);
            DeviceTests.With(fail ? new[] { "--fail-firmware" } : new string[0], DeviceTests.STORED, dlg =>
            {
                DeviceTests.Connected(dlg);
                List<string> said = new List<string>();
                int progress = -1;
                // Status texts are recorded as they change, so the intermediate progress and the
                // final status can be checked after the dialog closes.
                Ui.Answer(Ui.With<ConfigureRDUDlg>(d =>
                {
                    Label status = Ui.Get<Label>(d, "lblFirmwareStatus");
                    status.TextChanged += delegate { said.Add(status.Text); };
                    Ui.Get<Button>(d, "cmdFirmware").PerformClick();
                    // The upgrade ends with a message box, so the test waits for the first
                    // message, with a much longer bound than the default.
                    Ui.Wait(() => Ui.Messages.Count > 0, 60000);
                    progress = Ui.Get<ProgressBar>(d, "pbFirmware").Value;
                    Ui.Get<Button>(d, "cmdCancel").PerformClick();
                }), Ui.Files(file), Ui.Press(DialogResult.OK));
                Ui.Call(dlg, "configureRDUToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Done();
                // A failed upgrade leaves the bar at 0. A completed one reaches 100 and passes
                // through a status of 50, built from the two localized parts around the number.
                if (fail)
                {
                    Assert.Equal(new[] { LocalizedStrings.Config_Firmware_Failed }, Ui.Messages);
                    Assert.Equal(0, progress);
                }
                else
                {
                    Assert.Equal(new[] { LocalizedStrings.Config_Firmware_Completed }, Ui.Messages);
                    Assert.Equal(100, progress);
                    Assert.Contains(LocalizedStrings.Config_Firmware_UpgradeStatus_1 + "50" + LocalizedStrings.Config_Firmware_UpgradeStatus_2, said);
                }
                // In both cases the last status text is the message box text.
                Assert.Equal(Ui.Messages[0], said.Last());
            });
        }

        [Fact]
        public void LcdDialogShowsAndWritesTheEightPositions()
        {
            DeviceTests.With(new string[0], DeviceTests.STORED, dlg =>
            {
                DeviceTests.Connected(dlg);
                // Every value differs from the starting layout at its position, so a write that is
                // lost at any position fails the comparison.
                int[] wanted = { 22, 21, 0, 14, 15, 16, 12, 11 };
                Ui.Answer(Ui.With<LCDConfigurationDlg>(d =>
                {
                    // Position 1 is nonzero both in the starting layout and in wanted, so a
                    // nonzero value there shows that the layout has been read.
                    Assert.True(Ui.Wait(() => Positions(d)[0] != 0));
                    Assert.Equal(new[] { 1, 2, 3, 13, 5, 6, 7, 8 }, Positions(d));
                    for (int i = 0; i < 8; i++) Ui.Get<ComboBox>(d, "cboLCD_Pos_" + (i + 1)).SelectedIndex = wanted[i];
                    Ui.Get<Button>(d, "cmdApply").PerformClick();
                }));
                Ui.Call(dlg, "bETALCDConfigurationToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Done();
                Ui.Wait(() => false, 500);

                int[] read = null;
                Ui.Answer(Ui.With<LCDConfigurationDlg>(d =>
                {
                    Ui.Wait(() => Positions(d)[0] != 0);
                    read = Positions(d);
                    Ui.Get<Button>(d, "cmdCancel").PerformClick();
                }));
                Ui.Call(dlg, "bETALCDConfigurationToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Done();
                Assert.Equal(wanted, read);
            });
        }

        [Fact]
        public void ConfigureWithNoDeviceSaysTheConnectionIsMissing()
        {
            // No device arguments, and stored settings naming COM1 with auto-detection off, so the
            // dialog has no connection to use.
            DeviceTests.With(null, new[] { "COMPort", "COM1", "AutoDetectPort", "false" }, dlg =>
            {
                // Apply is pressed and the message box that follows is answered with OK; the only
                // message expected is the connection text.
                Ui.Answer(Ui.With<ConfigureRDUDlg>(d => Ui.Get<Button>(d, "cmdApply").PerformClick()), Ui.Press(DialogResult.OK));
                Ui.Call(dlg, "configureRDUToolStripMenuItem_Click", null, EventArgs.Empty);
                Ui.Done();
                Assert.Equal(new[] { LocalizedStrings.Config_Connection_MissingMessage }, Ui.Messages);
            });
        }
    }
}
