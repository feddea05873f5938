/*
 * Holds the props as Prop objects in the list box, the only copy while the dialog is open. The
 * constructor fills the list from the file, and selecting an item copies its values into the text
 * boxes. Apply or OK copies the boxes back into the selected item, and OK then rewrites the whole
 * file from the list. Cancel closes without writing, so every change made in the list is dropped.
 * Numbers use invariant formatting both ways, so the file reads the same whatever the machine's
 * culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Hyperion.IO.Serial.RDU;

namespace Hyperion.Apps.EmeterV2Suite
{
	/// <summary>
	/// Edits Props.txt, the file the main window reads its prop list from at start-up. Each line
	/// after the header is "name, thrust const, thrust factor, prop const, prop factor" with '.'
	/// as decimal separator. Changes stay in the list until OK writes the whole file back; the main
	/// window shows them the next time it starts.
	/// </summary>
	public class PropEditor : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lbProps;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtThrustConst;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtThrustFact;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtPropConst;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtPropFact;
		private System.Windows.Forms.Button cmdApply;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		/// <summary>
		/// A relative path, so the file is looked up in the process's current directory.
		/// </summary>
		private const string m_fileName = "Props.txt";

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
			this.lbProps = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtThrustConst = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtThrustFact = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPropConst = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtPropFact = new System.Windows.Forms.TextBox();
			this.cmdApply = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(1, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Props";
			// 
			// lbProps
			// 
			this.lbProps.FormattingEnabled = true;
			this.lbProps.Location = new System.Drawing.Point(1, 23);
			this.lbProps.Name = "lbProps";
			this.lbProps.Size = new System.Drawing.Size(177, 225);
			this.lbProps.TabIndex = 1;
			this.lbProps.SelectedIndexChanged += new System.EventHandler(this.lbProps_SelectedIndexChanged);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(2, 254);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(23, 23);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "+";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(27, 254);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(23, 23);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "-";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(185, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(290, 23);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(170, 20);
			this.txtName.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(185, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Thrust constant:";
			// 
			// txtThrustConst
			// 
			this.txtThrustConst.Location = new System.Drawing.Point(290, 49);
			this.txtThrustConst.Name = "txtThrustConst";
			this.txtThrustConst.Size = new System.Drawing.Size(170, 20);
			this.txtThrustConst.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(185, 78);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Thrust factor:";
			// 
			// txtThrustFact
			// 
			this.txtThrustFact.Location = new System.Drawing.Point(290, 75);
			this.txtThrustFact.Name = "txtThrustFact";
			this.txtThrustFact.Size = new System.Drawing.Size(170, 20);
			this.txtThrustFact.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(185, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(78, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "Prop constant:";
			// 
			// txtPropConst
			// 
			this.txtPropConst.Location = new System.Drawing.Point(290, 101);
			this.txtPropConst.Name = "txtPropConst";
			this.txtPropConst.Size = new System.Drawing.Size(170, 20);
			this.txtPropConst.TabIndex = 11;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(185, 130);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Prop factor:";
			// 
			// txtPropFact
			// 
			this.txtPropFact.Location = new System.Drawing.Point(290, 127);
			this.txtPropFact.Name = "txtPropFact";
			this.txtPropFact.Size = new System.Drawing.Size(170, 20);
			this.txtPropFact.TabIndex = 13;
			// 
			// cmdApply
			// 
			this.cmdApply.Location = new System.Drawing.Point(385, 153);
			this.cmdApply.Name = "cmdApply";
			this.cmdApply.Size = new System.Drawing.Size(75, 23);
			this.cmdApply.TabIndex = 14;
			this.cmdApply.Text = "Apply";
			this.cmdApply.UseVisualStyleBackColor = true;
			this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(304, 254);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 15;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(385, 254);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 16;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// PropEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(472, 286);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdApply);
			this.Controls.Add(this.txtPropFact);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtPropConst);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtThrustFact);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtThrustConst);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lbProps);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Prop editor";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public PropEditor()
		{
			InitializeComponent();
			// Loading comes after InitializeComponent because it adds items to lbProps, which
			// exists only from then on.
			LoadProps();
		}

		/// <summary>
		/// Reads the props the way the main window's loadProps does: lines of five comma separated
		/// fields whose first field is not "Name".
		/// </summary>
		private void LoadProps()
		{
			// Without the file the list starts empty, and OK then creates it.
			if (File.Exists(m_fileName))
			{
				NumberFormatInfo provider = new NumberFormatInfo();
				provider.NumberDecimalSeparator = ".";

				StreamReader inFile = File.OpenText(m_fileName);
				// Peek returns -1 only at end of stream, so every line is read; a blank line
				// splits into one field and is skipped.
				while (inFile.Peek() != -1)
				{
					string[] result = inFile.ReadLine().Split(',');
					// The header written by SaveProps also has five fields, and its first field
					// "Name" is what keeps it out of the list.
					if (result.Length == 5 && result[0].TrimEnd(' ') != "Name")
					{
						// Fields 3, 4, 1 and 2 are passed in that order, so the constructor's
						// argument order differs from the column order; SaveProps writes
						// ThrustConst, ThrustFact, PropConst and PropFact as columns 1 to 4. The
						// space after each comma passes float.Parse's default style, so " 0.5"
						// reads as 0.5.
						Prop prop = new Prop(
							float.Parse(result[3], provider),
							float.Parse(result[4], provider),
							float.Parse(result[1], provider),
							float.Parse(result[2], provider));
						prop.Name = result[0].TrimEnd(' ');
						lbProps.Items.Add(prop);
					}
				}
				inFile.Close();
			}
		}

		/// <summary>
		/// Writes a header line and one line per prop. "R" keeps each float exactly as it is read
		/// back.
		/// </summary>
		private void SaveProps()
		{
			// false truncates the file, so the header and the list replace everything that was
			// there.
			StreamWriter outFile = new StreamWriter(m_fileName, false);
			outFile.WriteLine("Name, Thrust const, Thrust factor, Prop const, Prop factor");
			foreach (Prop prop in lbProps.Items)
			{
				outFile.WriteLine(prop.Name + ", "
					+ prop.ThrustConst.ToString("R", CultureInfo.InvariantCulture) + ", "
					+ prop.ThrustFact.ToString("R", CultureInfo.InvariantCulture) + ", "
					+ prop.PropConst.ToString("R", CultureInfo.InvariantCulture) + ", "
					+ prop.PropFact.ToString("R", CultureInfo.InvariantCulture));
			}
			outFile.Close();
		}

		/// <summary>
		/// Copies the text boxes into the selected prop. Returns false, leaving the prop as it was,
		/// when a number does not parse.
		/// </summary>
		private bool ApplyFields()
		{
			// With nothing selected there is nothing to copy, and returning true lets OK go on to
			// save.
			if (lbProps.SelectedIndex == -1)
			{
				return true;
			}
			float thrustConst, thrustFact, propConst, propFact;
			// All four numbers are parsed before anything is assigned, so a failure leaves the
			// prop untouched. NumberStyles.Float allows no thousands separator, so "1,5" fails
			// here instead of reading as 15.
			if (!float.TryParse(txtThrustConst.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out thrustConst)
				|| !float.TryParse(txtThrustFact.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out thrustFact)
				|| !float.TryParse(txtPropConst.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out propConst)
				|| !float.TryParse(txtPropFact.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out propFact))
			{
				MessageBox.Show("Please enter numbers with '.' as decimal separator.", "Prop editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			Prop prop = (Prop)lbProps.SelectedItem;
			prop.Name = txtName.Text.Trim();
			prop.ThrustConst = thrustConst;
			prop.ThrustFact = thrustFact;
			prop.PropConst = propConst;
			prop.PropFact = propFact;
			// Setting the item again makes the list show the new name.
			lbProps.Items[lbProps.SelectedIndex] = prop;
			return true;
		}

		private void lbProps_SelectedIndexChanged(object sender, EventArgs e)
		{
			// When the selection is cleared, SelectedItem is null and the boxes keep their last
			// values.
			if (lbProps.SelectedItem != null)
			{
				Prop prop = (Prop)lbProps.SelectedItem;
				txtName.Text = prop.Name;
				txtThrustConst.Text = prop.ThrustConst.ToString("R", CultureInfo.InvariantCulture);
				txtThrustFact.Text = prop.ThrustFact.ToString("R", CultureInfo.InvariantCulture);
				txtPropConst.Text = prop.PropConst.ToString("R", CultureInfo.InvariantCulture);
				txtPropFact.Text = prop.PropFact.ToString("R", CultureInfo.InvariantCulture);
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			Prop prop = new Prop(0, 0, 0, 0);
			prop.Name = "New prop";
			lbProps.Items.Add(prop);
			// Selecting the new item raises SelectedIndexChanged, which fills the boxes with "New
			// prop" and zeros and overwrites any edits not yet applied to the previously selected
			// prop.
			lbProps.SelectedItem = prop;
			txtName.Focus();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			// Does nothing without a selection; the removal reaches the file only if OK later
			// saves.
			if (lbProps.SelectedIndex != -1)
			{
				lbProps.Items.RemoveAt(lbProps.SelectedIndex);
			}
		}

		private void cmdApply_Click(object sender, EventArgs e)
		{
			ApplyFields();
		}

		/// <summary>
		/// cmdOK has no DialogResult of its own, so the form stays open when ApplyFields rejects
		/// the numbers; only after a save does setting DialogResult close it.
		/// </summary>
		private void cmdOK_Click(object sender, EventArgs e)
		{
			// Edits not yet applied to the selected prop are taken along.
			if (ApplyFields())
			{
				SaveProps();
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
