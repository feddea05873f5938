/*
 * A fixed-size modal dialog with one drop-down and two buttons. Both buttons carry a DialogResult
 * and are the form's accept and cancel buttons, so Enter and Escape close it with OK or Cancel
 * without any handler.
 */
using System;
using System.Windows.Forms;

namespace Hyperion.Apps.EmeterV2Suite
{
	/// <summary>
	/// Asks which logging session is drawn over the current graph. The caller binds cbSessions to
	/// the sessions and reads its SelectedValue after OK.
	/// </summary>
	public class OverlayDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Public so the caller can bind and read it; DropDownList style limits the choice to the
		/// bound items.
		/// </summary>
		public System.Windows.Forms.ComboBox cbSessions;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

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
			this.cbSessions = new System.Windows.Forms.ComboBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(98, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Session to overlay:";
			// 
			// cbSessions
			// 
			this.cbSessions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSessions.FormattingEnabled = true;
			this.cbSessions.Location = new System.Drawing.Point(120, 12);
			this.cbSessions.Name = "cbSessions";
			this.cbSessions.Size = new System.Drawing.Size(200, 21);
			this.cbSessions.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(164, 45);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(245, 45);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// OverlayDlg
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(332, 80);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cbSessions);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OverlayDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Overlay session";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public OverlayDlg()
		{
			InitializeComponent();
		}
	}
}
