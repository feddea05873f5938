/*
 * Offers the export formats in a combo bound to a list of ExportFormatIdentifier values and shows
 * the selected format's description below it. OK closes the dialog with DialogResult.OK, and the
 * caller then reads the chosen item from SelectedFormat.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Hyperion.IO.Serial.RDU;

namespace Hyperion.Apps.EmeterV2Suite
{
	/// <summary>
	/// Asks for the format a logging session is exported in. Only the formats that
	/// LoggingSession.ExportSessionToFile handles are offered.
	/// </summary>
	public class ExportSessionDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboFormat;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		private List<ExportFormatIdentifier> m_formats;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cboFormat = new System.Windows.Forms.ComboBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(42, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Format:";
			// 
			// cboFormat
			// 
			this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormat.FormattingEnabled = true;
			this.cboFormat.Location = new System.Drawing.Point(70, 12);
			this.cboFormat.Name = "cboFormat";
			this.cboFormat.Size = new System.Drawing.Size(250, 21);
			this.cboFormat.TabIndex = 1;
			this.cboFormat.SelectedIndexChanged += new System.EventHandler(this.cboFormat_SelectedIndexChanged);
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(12, 43);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(308, 60);
			this.lblDescription.TabIndex = 2;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(164, 110);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(245, 110);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// ExportSessionDlg
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(332, 145);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.cboFormat);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportSessionDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export session";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public ExportSessionDlg()
		{
			InitializeComponent();

			// The value "csv" is the one ExportSessionToFile writes; the combo starts on it.
			m_formats = new List<ExportFormatIdentifier>();
			m_formats.Add(new ExportFormatIdentifier("csv", LocalizedStrings.Export_CSV_Name, LocalizedStrings.Export_CSV_Description, "csv"));
			// Binding the list selects its first entry, and DisplayMember names the property whose
			// value is shown for each item.
			cboFormat.DataSource = m_formats;
			cboFormat.DisplayMember = "Presentation";
		}

		/// <summary>
		/// The format chosen in the combo.
		/// </summary>
		public ExportFormatIdentifier SelectedFormat
		{
			// Returns null when nothing is selected, because the cast of a null item yields null.
			get { return (ExportFormatIdentifier)cboFormat.SelectedItem; }
		}

		private void cboFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedItem can be null while the binding is being set up, so the label is updated
			// only when there is an item.
			if (cboFormat.SelectedItem != null)
			{
				lblDescription.Text = ((ExportFormatIdentifier)cboFormat.SelectedItem).Description;
			}
		}
	}
}
