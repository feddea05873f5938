/*
 * Lets the user pick a time shift from a fixed dropdown list; the Timeshift button closes the form
 * so the caller can read the choice.
 */
using System;
using System.Windows.Forms;

namespace Hyperion.Apps.EmeterV2Suite
{
    public partial class TimeShiftDlg : Form
    {
        public TimeShiftDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the selected list index, 0 to 14, not the entry text; index 7 is the "+-0" entry
        /// chosen on load.
        /// </summary>
        public int TimeOffset {
            get {
                return cboTime.SelectedIndex;
            }
        }

        private void btnTimeShift_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TimeShiftDlg_Load(object sender, EventArgs e)
        {
            cboTime.SelectedIndex = 7;
        }

        private void cboTime_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
