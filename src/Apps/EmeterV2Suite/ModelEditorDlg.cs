/*
 * Shows the stored models in a sorted list and lets the user add, edit, remove and save them
 * through ModelHandler. The one shared piece of state is mObject, the model being edited.
 * Selecting an entry, pressing Add or finishing a Remove replaces mObject. Each control's change
 * handler then copies its new value into mObject and enables the save button. Save copies every
 * control value into mObject again, passes it to ModelHandler.SaveModel and reloads the list from
 * storage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hyperion.Model;
using System.Runtime.CompilerServices;
namespace Hyperion.Apps.EmeterV2Suite

{
	public class ModelEditorDlg : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lbModels;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private Button cmdSave;
		private NumericUpDown numGearRatio;
		private Label label4;
		private NumericUpDown numPoleCount;
		private Label label3;
		private TextBox txtDescription;
		private Label label2;
		private TextBox txtModelName;
		private Label label5;
		private Button btnClose;


		/// <summary>
		/// The model being edited. Change handlers write straight into it, so editing a model
		/// picked from the list changes that list item's object before anything is saved.
		/// </summary>
		private ModelItem mObject;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lbModels = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.cmdSave = new System.Windows.Forms.Button();
			this.numGearRatio = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.numPoleCount = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtModelName = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numGearRatio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPoleCount)).BeginInit();
			this.SuspendLayout();
			// 
			// lbModels
			// 
			this.lbModels.FormattingEnabled = true;
			this.lbModels.Location = new System.Drawing.Point(1, 23);
			this.lbModels.Name = "lbModels";
			this.lbModels.Size = new System.Drawing.Size(177, 355);
			this.lbModels.Sorted = true;
			this.lbModels.TabIndex = 0;
			this.lbModels.SelectedIndexChanged += new System.EventHandler(this.lbModels_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(1, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Models";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(2, 381);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(23, 23);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "+";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(27, 381);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(23, 23);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "-";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.Location = new System.Drawing.Point(530, 248);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(98, 25);
			this.cmdSave.TabIndex = 18;
			this.cmdSave.Text = "Save changes";
			this.cmdSave.UseVisualStyleBackColor = true;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// numGearRatio
			// 
			this.numGearRatio.DecimalPlaces = 2;
			this.numGearRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numGearRatio.Location = new System.Drawing.Point(310, 253);
			this.numGearRatio.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numGearRatio.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numGearRatio.Name = "numGearRatio";
			this.numGearRatio.Size = new System.Drawing.Size(70, 20);
			this.numGearRatio.TabIndex = 17;
			this.numGearRatio.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numGearRatio.ValueChanged += new System.EventHandler(this.numGearRatio_ValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(185, 255);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(53, 13);
			this.label4.TabIndex = 16;
			this.label4.Text = "Gear ratio";
			// 
			// numPoleCount
			// 
			this.numPoleCount.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numPoleCount.Location = new System.Drawing.Point(310, 227);
			this.numPoleCount.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
			this.numPoleCount.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numPoleCount.Name = "numPoleCount";
			this.numPoleCount.Size = new System.Drawing.Size(70, 20);
			this.numPoleCount.TabIndex = 15;
			this.numPoleCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numPoleCount.ValueChanged += new System.EventHandler(this.numPoleCount_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(185, 229);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "Pole count:";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(310, 48);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(318, 173);
			this.txtDescription.TabIndex = 13;
			this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(185, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(115, 63);
			this.label2.TabIndex = 12;
			this.label2.Text = "Description (will be default added as description to the logfile)";
			// 
			// txtModelName
			// 
			this.txtModelName.Location = new System.Drawing.Point(310, 22);
			this.txtModelName.Name = "txtModelName";
			this.txtModelName.Size = new System.Drawing.Size(318, 20);
			this.txtModelName.TabIndex = 11;
			this.txtModelName.TextChanged += new System.EventHandler(this.txtModelName_TextChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(185, 25);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(68, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "Model name:";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(555, 381);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 19;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ModelEditorDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(642, 413);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.numGearRatio);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.numPoleCount);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtModelName);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbModels);
			this.Name = "ModelEditorDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Model editor";
			this.Load += new System.EventHandler(this.ModelEditorDlg_Load);
			((System.ComponentModel.ISupportInitialize)(this.numGearRatio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPoleCount)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		public ModelEditorDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Starts a new, unsaved model with gear ratio 5 and pole count 2. Setting those controls
		/// fires their ValueChanged handlers, which copy the values into the new object.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			mObject = new ModelItem();
			txtModelName.Clear();
			txtDescription.Clear();
			numGearRatio.Value = 5;
			numPoleCount.Value = 2;
			txtModelName.Focus();
		}

		private void ModelEditorDlg_Load(object sender, EventArgs e)
		{
			LoadModels();
		}
		/// <summary>
		/// Rebuilds the list from storage every time, which drops any unsaved edits held in list
		/// items. The list is Sorted, so items are ordered by their ToString text, not by the order
		/// LoadAllModels returns.
		/// </summary>
		private void LoadModels()
		{
			lbModels.Items.Clear();
			ModelHandler m = new ModelHandler();
			ModelItem[] models = m.LoadAllModels();
			for (int i = 0; i < models.Length;++i )
			{
				lbModels.Items.Add(models[i]);
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, so the button does nothing and shows
			// no prompt.
			if (lbModels.SelectedIndex != -1)
			{
				if (MessageBox.Show("Do you want to remove the model: " + lbModels.SelectedItem.ToString(), "Remove model", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					mObject = (ModelItem)lbModels.SelectedItem;
					ModelHandler m = new ModelHandler();
					m.RemoveModel(mObject);
					
					// The list is reloaded first so the removed entry disappears. The form is then
					// reset to the same defaults Add uses, and a fresh ModelItem becomes the edit
					// target.
					LoadModels();
					txtModelName.Clear();
					txtDescription.Clear();
					numGearRatio.Value = 5;
					numPoleCount.Value = 2;
					mObject = new ModelItem();
					txtModelName.Focus();

				}
			}
		}

		/// <summary>
		/// Filling the controls fires their change handlers, but each finds the value equal to
		/// mObject's and changes nothing. Save is then disabled explicitly. The stored pole count
		/// must lie within 2..16 and the gear ratio within 1..30, or setting the NumericUpDown
		/// throws.
		/// </summary>
		private void lbModels_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lbModels.SelectedItem != null)
			{
				mObject = (ModelItem)lbModels.SelectedItem;
				txtModelName.Text = mObject.modelName;
				txtDescription.Text = mObject.modelDescription;
				numPoleCount.Value = mObject.poleCount;
				numGearRatio.Value = mObject.gearRatio;
				cmdSave.Enabled = false;
			}
		}

		/// <summary>
		/// Only a real difference is copied and marks the form dirty. This keeps programmatic loads
		/// from enabling save.
		/// </summary>
		private void txtModelName_TextChanged(object sender, EventArgs e)
		{
			if (mObject.modelName != txtModelName.Text)
			{
				mObject.modelName = txtModelName.Text;
				cmdSave.Enabled = true;
			}
		}

		private void txtDescription_TextChanged(object sender, EventArgs e)
		{
			if (mObject.modelDescription != txtDescription.Text)
			{
				mObject.modelDescription = txtDescription.Text;
				cmdSave.Enabled = true;
			}
		}

		private void numPoleCount_ValueChanged(object sender, EventArgs e)
		{
			if (mObject.poleCount != numPoleCount.Value)
			{
				// Stored as int. The control steps by 2 within 2..16, so typed odd values are also
				// possible.
				mObject.poleCount = Convert.ToInt32(numPoleCount.Value);
				cmdSave.Enabled = true;
			}
		}

		private void numGearRatio_ValueChanged(object sender, EventArgs e)
		{
			if (mObject.gearRatio != numGearRatio.Value)
			{
				mObject.gearRatio = numGearRatio.Value;
				cmdSave.Enabled = true;
			}
		}

		/// <summary>
		/// Every field is copied again, so the saved values match the controls even if a handler
		/// was skipped. Because mObject is passed by ref, SaveModel can replace the reference, for
		/// example with a stored copy.
		/// </summary>
		private void cmdSave_Click(object sender, EventArgs e)
		{
			mObject.modelName = txtModelName.Text;
			mObject.modelDescription = txtDescription.Text;
			mObject.poleCount = Convert.ToInt32(numPoleCount.Value);
			mObject.gearRatio = numGearRatio.Value;
			ModelHandler mh = new ModelHandler();
			mh.SaveModel(ref mObject, mObject.tagID);
			
			LoadModels();
			cmdSave.Enabled = false;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
