/*
 * Fills a sorted list box with every model ModelHandler returns; each entry's text comes from the
 * ModelItem's ToString. OK keeps the selected item and sets DialogResult.OK, and Cancel closes
 * through its DialogResult.
 */
using System;
using System.Windows.Forms;
using Hyperion.Model;

namespace Hyperion.Apps.EmeterV2Suite
{
	/// <summary>
	/// Lists the saved models and returns the one chosen. OK does nothing until a model is
	/// selected, so SelectedModel is always a model from the list after OK.
	/// </summary>
	public class ModelSelectDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lbModels;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		/// <summary>
		/// Null until OK accepts a selection.
		/// </summary>
		private ModelItem m_selectedModel;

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
			this.lbModels = new System.Windows.Forms.ListBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Models";
			// 
			// lbModels
			// 
			this.lbModels.FormattingEnabled = true;
			this.lbModels.Location = new System.Drawing.Point(12, 28);
			this.lbModels.Name = "lbModels";
			this.lbModels.Size = new System.Drawing.Size(238, 225);
			this.lbModels.Sorted = true;
			this.lbModels.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(94, 262);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(175, 262);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// ModelSelectDlg
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(262, 297);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.lbModels);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModelSelectDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select model";
			this.Load += new System.EventHandler(this.ModelSelectDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public ModelSelectDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The model chosen when OK was pressed.
		/// </summary>
		public ModelItem SelectedModel
		{
			get { return m_selectedModel; }
		}

		/// <summary>
		/// The models are read when the form loads, not in the constructor.
		/// </summary>
		private void ModelSelectDlg_Load(object sender, EventArgs e)
		{
			ModelHandler m = new ModelHandler();
			ModelItem[] models = m.LoadAllModels();
			for (int i = 0; i < models.Length; ++i)
			{
				lbModels.Items.Add(models[i]);
			}
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// OK has no DialogResult of its own, so without a selection the dialog stays open.
			if (lbModels.SelectedItem != null)
			{
				m_selectedModel = (ModelItem)lbModels.SelectedItem;
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
