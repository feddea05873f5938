namespace Hyperion.Apps.EmeterV2Suite
{
    partial class GraphSettingsDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphSettingsDlg));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.cbYAxisSymbol7 = new System.Windows.Forms.ComboBox();
            this.cbYAxisSymbol6 = new System.Windows.Forms.ComboBox();
            this.cbYAxisSymbol5 = new System.Windows.Forms.ComboBox();
            this.cbYAxisSymbol4 = new System.Windows.Forms.ComboBox();
            this.cbYAxisSymbol3 = new System.Windows.Forms.ComboBox();
            this.cbYAxisSymbol2 = new System.Windows.Forms.ComboBox();
            this.cbYAxisSymbol1 = new System.Windows.Forms.ComboBox();
            this.cbYAxisSymbol0 = new System.Windows.Forms.ComboBox();
            this.pbYAxisColor7 = new System.Windows.Forms.PictureBox();
            this.pbYAxisColor6 = new System.Windows.Forms.PictureBox();
            this.pbYAxisColor5 = new System.Windows.Forms.PictureBox();
            this.pbYAxisColor4 = new System.Windows.Forms.PictureBox();
            this.pbYAxisColor3 = new System.Windows.Forms.PictureBox();
            this.pbYAxisColor2 = new System.Windows.Forms.PictureBox();
            this.pbYAxisColor1 = new System.Windows.Forms.PictureBox();
            this.pbYAxisColor0 = new System.Windows.Forms.PictureBox();
            this.cbYAxis7 = new System.Windows.Forms.ComboBox();
            this.cbYAxis6 = new System.Windows.Forms.ComboBox();
            this.cbYAxis5 = new System.Windows.Forms.ComboBox();
            this.cbYAxis4 = new System.Windows.Forms.ComboBox();
            this.cbYAxis3 = new System.Windows.Forms.ComboBox();
            this.cbYAxis2 = new System.Windows.Forms.ComboBox();
            this.cbYAxis1 = new System.Windows.Forms.ComboBox();
            this.cbYAxis0 = new System.Windows.Forms.ComboBox();
            this.lblYAxisValuesRight = new System.Windows.Forms.Label();
            this.lblYAxisValuesLeft = new System.Windows.Forms.Label();
            this.cbXAxis = new System.Windows.Forms.ComboBox();
            this.lblXAxisValue = new System.Windows.Forms.Label();
            this.tpAdvanced = new System.Windows.Forms.TabPage();
            this.lbSelectedYAxis7 = new System.Windows.Forms.Label();
            this.lbSelectedYAxis6 = new System.Windows.Forms.Label();
            this.lbSelectedYAxis5 = new System.Windows.Forms.Label();
            this.lbSelectedYAxis4 = new System.Windows.Forms.Label();
            this.lbSelectedYAxis3 = new System.Windows.Forms.Label();
            this.lbSelectedYAxis2 = new System.Windows.Forms.Label();
            this.lbSelectedYAxis1 = new System.Windows.Forms.Label();
            this.lbSelectedYAxis0 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtScaleMax7 = new System.Windows.Forms.TextBox();
            this.txtScaleMin7 = new System.Windows.Forms.TextBox();
            this.cboxAutoScale7 = new System.Windows.Forms.CheckBox();
            this.txtScaleMax6 = new System.Windows.Forms.TextBox();
            this.txtScaleMin6 = new System.Windows.Forms.TextBox();
            this.cboxAutoScale6 = new System.Windows.Forms.CheckBox();
            this.txtScaleMax5 = new System.Windows.Forms.TextBox();
            this.txtScaleMin5 = new System.Windows.Forms.TextBox();
            this.cboxAutoScale5 = new System.Windows.Forms.CheckBox();
            this.txtScaleMax4 = new System.Windows.Forms.TextBox();
            this.txtScaleMin4 = new System.Windows.Forms.TextBox();
            this.cboxAutoScale4 = new System.Windows.Forms.CheckBox();
            this.txtScaleMax3 = new System.Windows.Forms.TextBox();
            this.txtScaleMin3 = new System.Windows.Forms.TextBox();
            this.cboxAutoScale3 = new System.Windows.Forms.CheckBox();
            this.txtScaleMax2 = new System.Windows.Forms.TextBox();
            this.txtScaleMin2 = new System.Windows.Forms.TextBox();
            this.cboxAutoScale2 = new System.Windows.Forms.CheckBox();
            this.txtScaleMax1 = new System.Windows.Forms.TextBox();
            this.txtScaleMin1 = new System.Windows.Forms.TextBox();
            this.cboxAutoScale1 = new System.Windows.Forms.CheckBox();
            this.txtScaleMax0 = new System.Windows.Forms.TextBox();
            this.txtScaleMin0 = new System.Windows.Forms.TextBox();
            this.cboxAutoScale0 = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbShowMinMaxAvg = new System.Windows.Forms.CheckBox();
            this.lblAnnotations = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor0)).BeginInit();
            this.tpAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = null;
            this.tabControl1.AccessibleName = null;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackgroundImage = null;
            this.tabControl1.Controls.Add(this.tpGeneral);
            this.tabControl1.Controls.Add(this.tpAdvanced);
            this.tabControl1.Font = null;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.AccessibleDescription = null;
            this.tpGeneral.AccessibleName = null;
            resources.ApplyResources(this.tpGeneral, "tpGeneral");
            this.tpGeneral.BackgroundImage = null;
            this.tpGeneral.Controls.Add(this.cbYAxisSymbol7);
            this.tpGeneral.Controls.Add(this.cbYAxisSymbol6);
            this.tpGeneral.Controls.Add(this.cbYAxisSymbol5);
            this.tpGeneral.Controls.Add(this.cbYAxisSymbol4);
            this.tpGeneral.Controls.Add(this.cbYAxisSymbol3);
            this.tpGeneral.Controls.Add(this.cbYAxisSymbol2);
            this.tpGeneral.Controls.Add(this.cbYAxisSymbol1);
            this.tpGeneral.Controls.Add(this.cbYAxisSymbol0);
            this.tpGeneral.Controls.Add(this.pbYAxisColor7);
            this.tpGeneral.Controls.Add(this.pbYAxisColor6);
            this.tpGeneral.Controls.Add(this.pbYAxisColor5);
            this.tpGeneral.Controls.Add(this.pbYAxisColor4);
            this.tpGeneral.Controls.Add(this.pbYAxisColor3);
            this.tpGeneral.Controls.Add(this.pbYAxisColor2);
            this.tpGeneral.Controls.Add(this.pbYAxisColor1);
            this.tpGeneral.Controls.Add(this.pbYAxisColor0);
            this.tpGeneral.Controls.Add(this.cbYAxis7);
            this.tpGeneral.Controls.Add(this.cbYAxis6);
            this.tpGeneral.Controls.Add(this.cbYAxis5);
            this.tpGeneral.Controls.Add(this.cbYAxis4);
            this.tpGeneral.Controls.Add(this.cbYAxis3);
            this.tpGeneral.Controls.Add(this.cbYAxis2);
            this.tpGeneral.Controls.Add(this.cbYAxis1);
            this.tpGeneral.Controls.Add(this.cbYAxis0);
            this.tpGeneral.Controls.Add(this.lblYAxisValuesRight);
            this.tpGeneral.Controls.Add(this.lblYAxisValuesLeft);
            this.tpGeneral.Controls.Add(this.cbXAxis);
            this.tpGeneral.Controls.Add(this.lblXAxisValue);
            this.tpGeneral.Font = null;
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // cbYAxisSymbol7
            // 
            this.cbYAxisSymbol7.AccessibleDescription = null;
            this.cbYAxisSymbol7.AccessibleName = null;
            resources.ApplyResources(this.cbYAxisSymbol7, "cbYAxisSymbol7");
            this.cbYAxisSymbol7.BackgroundImage = null;
            this.cbYAxisSymbol7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxisSymbol7.Font = null;
            this.cbYAxisSymbol7.FormattingEnabled = true;
            this.cbYAxisSymbol7.Name = "cbYAxisSymbol7";
            // 
            // cbYAxisSymbol6
            // 
            this.cbYAxisSymbol6.AccessibleDescription = null;
            this.cbYAxisSymbol6.AccessibleName = null;
            resources.ApplyResources(this.cbYAxisSymbol6, "cbYAxisSymbol6");
            this.cbYAxisSymbol6.BackgroundImage = null;
            this.cbYAxisSymbol6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxisSymbol6.Font = null;
            this.cbYAxisSymbol6.FormattingEnabled = true;
            this.cbYAxisSymbol6.Name = "cbYAxisSymbol6";
            // 
            // cbYAxisSymbol5
            // 
            this.cbYAxisSymbol5.AccessibleDescription = null;
            this.cbYAxisSymbol5.AccessibleName = null;
            resources.ApplyResources(this.cbYAxisSymbol5, "cbYAxisSymbol5");
            this.cbYAxisSymbol5.BackgroundImage = null;
            this.cbYAxisSymbol5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxisSymbol5.Font = null;
            this.cbYAxisSymbol5.FormattingEnabled = true;
            this.cbYAxisSymbol5.Name = "cbYAxisSymbol5";
            // 
            // cbYAxisSymbol4
            // 
            this.cbYAxisSymbol4.AccessibleDescription = null;
            this.cbYAxisSymbol4.AccessibleName = null;
            resources.ApplyResources(this.cbYAxisSymbol4, "cbYAxisSymbol4");
            this.cbYAxisSymbol4.BackgroundImage = null;
            this.cbYAxisSymbol4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxisSymbol4.Font = null;
            this.cbYAxisSymbol4.FormattingEnabled = true;
            this.cbYAxisSymbol4.Name = "cbYAxisSymbol4";
            // 
            // cbYAxisSymbol3
            // 
            this.cbYAxisSymbol3.AccessibleDescription = null;
            this.cbYAxisSymbol3.AccessibleName = null;
            resources.ApplyResources(this.cbYAxisSymbol3, "cbYAxisSymbol3");
            this.cbYAxisSymbol3.BackgroundImage = null;
            this.cbYAxisSymbol3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxisSymbol3.Font = null;
            this.cbYAxisSymbol3.FormattingEnabled = true;
            this.cbYAxisSymbol3.Name = "cbYAxisSymbol3";
            // 
            // cbYAxisSymbol2
            // 
            this.cbYAxisSymbol2.AccessibleDescription = null;
            this.cbYAxisSymbol2.AccessibleName = null;
            resources.ApplyResources(this.cbYAxisSymbol2, "cbYAxisSymbol2");
            this.cbYAxisSymbol2.BackgroundImage = null;
            this.cbYAxisSymbol2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxisSymbol2.Font = null;
            this.cbYAxisSymbol2.FormattingEnabled = true;
            this.cbYAxisSymbol2.Name = "cbYAxisSymbol2";
            // 
            // cbYAxisSymbol1
            // 
            this.cbYAxisSymbol1.AccessibleDescription = null;
            this.cbYAxisSymbol1.AccessibleName = null;
            resources.ApplyResources(this.cbYAxisSymbol1, "cbYAxisSymbol1");
            this.cbYAxisSymbol1.BackgroundImage = null;
            this.cbYAxisSymbol1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxisSymbol1.Font = null;
            this.cbYAxisSymbol1.FormattingEnabled = true;
            this.cbYAxisSymbol1.Name = "cbYAxisSymbol1";
            // 
            // cbYAxisSymbol0
            // 
            this.cbYAxisSymbol0.AccessibleDescription = null;
            this.cbYAxisSymbol0.AccessibleName = null;
            resources.ApplyResources(this.cbYAxisSymbol0, "cbYAxisSymbol0");
            this.cbYAxisSymbol0.BackgroundImage = null;
            this.cbYAxisSymbol0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxisSymbol0.Font = null;
            this.cbYAxisSymbol0.FormattingEnabled = true;
            this.cbYAxisSymbol0.Name = "cbYAxisSymbol0";
            // 
            // pbYAxisColor7
            // 
            this.pbYAxisColor7.AccessibleDescription = null;
            this.pbYAxisColor7.AccessibleName = null;
            resources.ApplyResources(this.pbYAxisColor7, "pbYAxisColor7");
            this.pbYAxisColor7.BackColor = System.Drawing.Color.DarkGray;
            this.pbYAxisColor7.BackgroundImage = null;
            this.pbYAxisColor7.Font = null;
            this.pbYAxisColor7.ImageLocation = null;
            this.pbYAxisColor7.Name = "pbYAxisColor7";
            this.pbYAxisColor7.TabStop = false;
            this.pbYAxisColor7.Click += new System.EventHandler(this.pbYAxisColor7_Click);
            // 
            // pbYAxisColor6
            // 
            this.pbYAxisColor6.AccessibleDescription = null;
            this.pbYAxisColor6.AccessibleName = null;
            resources.ApplyResources(this.pbYAxisColor6, "pbYAxisColor6");
            this.pbYAxisColor6.BackColor = System.Drawing.Color.Turquoise;
            this.pbYAxisColor6.BackgroundImage = null;
            this.pbYAxisColor6.Font = null;
            this.pbYAxisColor6.ImageLocation = null;
            this.pbYAxisColor6.Name = "pbYAxisColor6";
            this.pbYAxisColor6.TabStop = false;
            this.pbYAxisColor6.Click += new System.EventHandler(this.pbYAxisColor6_Click);
            // 
            // pbYAxisColor5
            // 
            this.pbYAxisColor5.AccessibleDescription = null;
            this.pbYAxisColor5.AccessibleName = null;
            resources.ApplyResources(this.pbYAxisColor5, "pbYAxisColor5");
            this.pbYAxisColor5.BackColor = System.Drawing.Color.Purple;
            this.pbYAxisColor5.BackgroundImage = null;
            this.pbYAxisColor5.Font = null;
            this.pbYAxisColor5.ImageLocation = null;
            this.pbYAxisColor5.Name = "pbYAxisColor5";
            this.pbYAxisColor5.TabStop = false;
            this.pbYAxisColor5.Click += new System.EventHandler(this.pbYAxisColor5_Click);
            // 
            // pbYAxisColor4
            // 
            this.pbYAxisColor4.AccessibleDescription = null;
            this.pbYAxisColor4.AccessibleName = null;
            resources.ApplyResources(this.pbYAxisColor4, "pbYAxisColor4");
            this.pbYAxisColor4.BackColor = System.Drawing.Color.DarkOrange;
            this.pbYAxisColor4.BackgroundImage = null;
            this.pbYAxisColor4.Font = null;
            this.pbYAxisColor4.ImageLocation = null;
            this.pbYAxisColor4.Name = "pbYAxisColor4";
            this.pbYAxisColor4.TabStop = false;
            this.pbYAxisColor4.Click += new System.EventHandler(this.pbYAxisColor4_Click);
            // 
            // pbYAxisColor3
            // 
            this.pbYAxisColor3.AccessibleDescription = null;
            this.pbYAxisColor3.AccessibleName = null;
            resources.ApplyResources(this.pbYAxisColor3, "pbYAxisColor3");
            this.pbYAxisColor3.BackColor = System.Drawing.Color.Green;
            this.pbYAxisColor3.BackgroundImage = null;
            this.pbYAxisColor3.Font = null;
            this.pbYAxisColor3.ImageLocation = null;
            this.pbYAxisColor3.Name = "pbYAxisColor3";
            this.pbYAxisColor3.TabStop = false;
            this.pbYAxisColor3.Click += new System.EventHandler(this.pbYAxisColor3_Click);
            // 
            // pbYAxisColor2
            // 
            this.pbYAxisColor2.AccessibleDescription = null;
            this.pbYAxisColor2.AccessibleName = null;
            resources.ApplyResources(this.pbYAxisColor2, "pbYAxisColor2");
            this.pbYAxisColor2.BackColor = System.Drawing.Color.Red;
            this.pbYAxisColor2.BackgroundImage = null;
            this.pbYAxisColor2.Font = null;
            this.pbYAxisColor2.ImageLocation = null;
            this.pbYAxisColor2.Name = "pbYAxisColor2";
            this.pbYAxisColor2.TabStop = false;
            this.pbYAxisColor2.Click += new System.EventHandler(this.pbYAxisColor2_Click);
            // 
            // pbYAxisColor1
            // 
            this.pbYAxisColor1.AccessibleDescription = null;
            this.pbYAxisColor1.AccessibleName = null;
            resources.ApplyResources(this.pbYAxisColor1, "pbYAxisColor1");
            this.pbYAxisColor1.BackColor = System.Drawing.Color.Blue;
            this.pbYAxisColor1.BackgroundImage = null;
            this.pbYAxisColor1.Font = null;
            this.pbYAxisColor1.ImageLocation = null;
            this.pbYAxisColor1.Name = "pbYAxisColor1";
            this.pbYAxisColor1.TabStop = false;
            this.pbYAxisColor1.Click += new System.EventHandler(this.pbYAxisColor1_Click);
            // 
            // pbYAxisColor0
            // 
            this.pbYAxisColor0.AccessibleDescription = null;
            this.pbYAxisColor0.AccessibleName = null;
            resources.ApplyResources(this.pbYAxisColor0, "pbYAxisColor0");
            this.pbYAxisColor0.BackColor = System.Drawing.Color.Black;
            this.pbYAxisColor0.BackgroundImage = null;
            this.pbYAxisColor0.Font = null;
            this.pbYAxisColor0.ImageLocation = null;
            this.pbYAxisColor0.Name = "pbYAxisColor0";
            this.pbYAxisColor0.TabStop = false;
            this.pbYAxisColor0.Click += new System.EventHandler(this.pbYAxisColor0_Click);
            // 
            // cbYAxis7
            // 
            this.cbYAxis7.AccessibleDescription = null;
            this.cbYAxis7.AccessibleName = null;
            resources.ApplyResources(this.cbYAxis7, "cbYAxis7");
            this.cbYAxis7.BackgroundImage = null;
            this.cbYAxis7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxis7.Font = null;
            this.cbYAxis7.FormattingEnabled = true;
            this.cbYAxis7.Name = "cbYAxis7";
            this.cbYAxis7.SelectedIndexChanged += new System.EventHandler(this.cbYAxis7_SelectedIndexChanged);
            // 
            // cbYAxis6
            // 
            this.cbYAxis6.AccessibleDescription = null;
            this.cbYAxis6.AccessibleName = null;
            resources.ApplyResources(this.cbYAxis6, "cbYAxis6");
            this.cbYAxis6.BackgroundImage = null;
            this.cbYAxis6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxis6.Font = null;
            this.cbYAxis6.FormattingEnabled = true;
            this.cbYAxis6.Name = "cbYAxis6";
            this.cbYAxis6.SelectedIndexChanged += new System.EventHandler(this.cbYAxis6_SelectedIndexChanged);
            // 
            // cbYAxis5
            // 
            this.cbYAxis5.AccessibleDescription = null;
            this.cbYAxis5.AccessibleName = null;
            resources.ApplyResources(this.cbYAxis5, "cbYAxis5");
            this.cbYAxis5.BackgroundImage = null;
            this.cbYAxis5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxis5.Font = null;
            this.cbYAxis5.FormattingEnabled = true;
            this.cbYAxis5.Name = "cbYAxis5";
            this.cbYAxis5.SelectedIndexChanged += new System.EventHandler(this.cbYAxis5_SelectedIndexChanged);
            // 
            // cbYAxis4
            // 
            this.cbYAxis4.AccessibleDescription = null;
            this.cbYAxis4.AccessibleName = null;
            resources.ApplyResources(this.cbYAxis4, "cbYAxis4");
            this.cbYAxis4.BackgroundImage = null;
            this.cbYAxis4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxis4.Font = null;
            this.cbYAxis4.FormattingEnabled = true;
            this.cbYAxis4.Name = "cbYAxis4";
            this.cbYAxis4.SelectedIndexChanged += new System.EventHandler(this.cbYAxis4_SelectedIndexChanged);
            // 
            // cbYAxis3
            // 
            this.cbYAxis3.AccessibleDescription = null;
            this.cbYAxis3.AccessibleName = null;
            resources.ApplyResources(this.cbYAxis3, "cbYAxis3");
            this.cbYAxis3.BackgroundImage = null;
            this.cbYAxis3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxis3.Font = null;
            this.cbYAxis3.FormattingEnabled = true;
            this.cbYAxis3.Name = "cbYAxis3";
            this.cbYAxis3.SelectedIndexChanged += new System.EventHandler(this.cbYAxis3_SelectedIndexChanged);
            // 
            // cbYAxis2
            // 
            this.cbYAxis2.AccessibleDescription = null;
            this.cbYAxis2.AccessibleName = null;
            resources.ApplyResources(this.cbYAxis2, "cbYAxis2");
            this.cbYAxis2.BackgroundImage = null;
            this.cbYAxis2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxis2.Font = null;
            this.cbYAxis2.FormattingEnabled = true;
            this.cbYAxis2.Name = "cbYAxis2";
            this.cbYAxis2.SelectedIndexChanged += new System.EventHandler(this.cbYAxis2_SelectedIndexChanged);
            // 
            // cbYAxis1
            // 
            this.cbYAxis1.AccessibleDescription = null;
            this.cbYAxis1.AccessibleName = null;
            resources.ApplyResources(this.cbYAxis1, "cbYAxis1");
            this.cbYAxis1.BackgroundImage = null;
            this.cbYAxis1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxis1.Font = null;
            this.cbYAxis1.FormattingEnabled = true;
            this.cbYAxis1.Name = "cbYAxis1";
            this.cbYAxis1.SelectedIndexChanged += new System.EventHandler(this.cbYAxis1_SelectedIndexChanged);
            // 
            // cbYAxis0
            // 
            this.cbYAxis0.AccessibleDescription = null;
            this.cbYAxis0.AccessibleName = null;
            resources.ApplyResources(this.cbYAxis0, "cbYAxis0");
            this.cbYAxis0.BackgroundImage = null;
            this.cbYAxis0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYAxis0.Font = null;
            this.cbYAxis0.FormattingEnabled = true;
            this.cbYAxis0.Name = "cbYAxis0";
            this.cbYAxis0.SelectedIndexChanged += new System.EventHandler(this.cbYAxis0_SelectedIndexChanged);
            // 
            // lblYAxisValuesRight
            // 
            this.lblYAxisValuesRight.AccessibleDescription = null;
            this.lblYAxisValuesRight.AccessibleName = null;
            resources.ApplyResources(this.lblYAxisValuesRight, "lblYAxisValuesRight");
            this.lblYAxisValuesRight.Name = "lblYAxisValuesRight";
            // 
            // lblYAxisValuesLeft
            // 
            this.lblYAxisValuesLeft.AccessibleDescription = null;
            this.lblYAxisValuesLeft.AccessibleName = null;
            resources.ApplyResources(this.lblYAxisValuesLeft, "lblYAxisValuesLeft");
            this.lblYAxisValuesLeft.Name = "lblYAxisValuesLeft";
            // 
            // cbXAxis
            // 
            this.cbXAxis.AccessibleDescription = null;
            this.cbXAxis.AccessibleName = null;
            resources.ApplyResources(this.cbXAxis, "cbXAxis");
            this.cbXAxis.BackgroundImage = null;
            this.cbXAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbXAxis.Font = null;
            this.cbXAxis.FormattingEnabled = true;
            this.cbXAxis.Name = "cbXAxis";
            // 
            // lblXAxisValue
            // 
            this.lblXAxisValue.AccessibleDescription = null;
            this.lblXAxisValue.AccessibleName = null;
            resources.ApplyResources(this.lblXAxisValue, "lblXAxisValue");
            this.lblXAxisValue.Name = "lblXAxisValue";
            // 
            // tpAdvanced
            // 
            this.tpAdvanced.AccessibleDescription = null;
            this.tpAdvanced.AccessibleName = null;
            resources.ApplyResources(this.tpAdvanced, "tpAdvanced");
            this.tpAdvanced.BackgroundImage = null;
            this.tpAdvanced.Controls.Add(this.lblAnnotations);
            this.tpAdvanced.Controls.Add(this.cbShowMinMaxAvg);
            this.tpAdvanced.Controls.Add(this.lbSelectedYAxis7);
            this.tpAdvanced.Controls.Add(this.lbSelectedYAxis6);
            this.tpAdvanced.Controls.Add(this.lbSelectedYAxis5);
            this.tpAdvanced.Controls.Add(this.lbSelectedYAxis4);
            this.tpAdvanced.Controls.Add(this.lbSelectedYAxis3);
            this.tpAdvanced.Controls.Add(this.lbSelectedYAxis2);
            this.tpAdvanced.Controls.Add(this.lbSelectedYAxis1);
            this.tpAdvanced.Controls.Add(this.lbSelectedYAxis0);
            this.tpAdvanced.Controls.Add(this.label2);
            this.tpAdvanced.Controls.Add(this.label1);
            this.tpAdvanced.Controls.Add(this.txtScaleMax7);
            this.tpAdvanced.Controls.Add(this.txtScaleMin7);
            this.tpAdvanced.Controls.Add(this.cboxAutoScale7);
            this.tpAdvanced.Controls.Add(this.txtScaleMax6);
            this.tpAdvanced.Controls.Add(this.txtScaleMin6);
            this.tpAdvanced.Controls.Add(this.cboxAutoScale6);
            this.tpAdvanced.Controls.Add(this.txtScaleMax5);
            this.tpAdvanced.Controls.Add(this.txtScaleMin5);
            this.tpAdvanced.Controls.Add(this.cboxAutoScale5);
            this.tpAdvanced.Controls.Add(this.txtScaleMax4);
            this.tpAdvanced.Controls.Add(this.txtScaleMin4);
            this.tpAdvanced.Controls.Add(this.cboxAutoScale4);
            this.tpAdvanced.Controls.Add(this.txtScaleMax3);
            this.tpAdvanced.Controls.Add(this.txtScaleMin3);
            this.tpAdvanced.Controls.Add(this.cboxAutoScale3);
            this.tpAdvanced.Controls.Add(this.txtScaleMax2);
            this.tpAdvanced.Controls.Add(this.txtScaleMin2);
            this.tpAdvanced.Controls.Add(this.cboxAutoScale2);
            this.tpAdvanced.Controls.Add(this.txtScaleMax1);
            this.tpAdvanced.Controls.Add(this.txtScaleMin1);
            this.tpAdvanced.Controls.Add(this.cboxAutoScale1);
            this.tpAdvanced.Controls.Add(this.txtScaleMax0);
            this.tpAdvanced.Controls.Add(this.txtScaleMin0);
            this.tpAdvanced.Controls.Add(this.cboxAutoScale0);
            resources.ApplyResources(this.tpAdvanced, "tpAdvanced");
            this.tpAdvanced.Name = "tpAdvanced";
            this.tpAdvanced.UseVisualStyleBackColor = true;
            // 
            // lbSelectedYAxis7
            // 
            this.lbSelectedYAxis7.AutoEllipsis = true;
            resources.ApplyResources(this.lbSelectedYAxis7, "lbSelectedYAxis7");
            this.lbSelectedYAxis7.Font = null;
            this.lbSelectedYAxis7.Name = "lbSelectedYAxis7";
            // 
            // lbSelectedYAxis6
            // 
            this.lbSelectedYAxis6.AutoEllipsis = true;
            resources.ApplyResources(this.lbSelectedYAxis6, "lbSelectedYAxis6");
            this.lbSelectedYAxis6.Font = null;
            this.lbSelectedYAxis6.Name = "lbSelectedYAxis6";
            // 
            // lbSelectedYAxis5
            // 
            this.lbSelectedYAxis5.AutoEllipsis = true;
            resources.ApplyResources(this.lbSelectedYAxis5, "lbSelectedYAxis5");
            this.lbSelectedYAxis5.Font = null;
            this.lbSelectedYAxis5.Name = "lbSelectedYAxis5";
            // 
            // lbSelectedYAxis4
            // 
            this.lbSelectedYAxis4.AutoEllipsis = true;
            resources.ApplyResources(this.lbSelectedYAxis4, "lbSelectedYAxis4");
            this.lbSelectedYAxis4.Font = null;
            this.lbSelectedYAxis4.Name = "lbSelectedYAxis4";
            // 
            // lbSelectedYAxis3
            // 
            this.lbSelectedYAxis3.AutoEllipsis = true;
            resources.ApplyResources(this.lbSelectedYAxis3, "lbSelectedYAxis3");
            this.lbSelectedYAxis3.Font = null;
            this.lbSelectedYAxis3.Name = "lbSelectedYAxis3";
            // 
            // lbSelectedYAxis2
            // 
            this.lbSelectedYAxis2.AutoEllipsis = true;
            resources.ApplyResources(this.lbSelectedYAxis2, "lbSelectedYAxis2");
            this.lbSelectedYAxis2.Font = null;
            this.lbSelectedYAxis2.Name = "lbSelectedYAxis2";
            // 
            // lbSelectedYAxis1
            // 
            this.lbSelectedYAxis1.AutoEllipsis = true;
            resources.ApplyResources(this.lbSelectedYAxis1, "lbSelectedYAxis1");
            this.lbSelectedYAxis1.Font = null;
            this.lbSelectedYAxis1.Name = "lbSelectedYAxis1";
            // 
            // lbSelectedYAxis0
            // 
            this.lbSelectedYAxis0.AutoEllipsis = true;
            resources.ApplyResources(this.lbSelectedYAxis0, "lbSelectedYAxis0");
            this.lbSelectedYAxis0.Font = null;
            this.lbSelectedYAxis0.Name = "lbSelectedYAxis0";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtScaleMax7
            // 
            this.txtScaleMax7.AccessibleDescription = null;
            this.txtScaleMax7.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMax7, "txtScaleMax7");
            this.txtScaleMax7.BackgroundImage = null;
            this.txtScaleMax7.Font = null;
            this.txtScaleMax7.Name = "txtScaleMax7";
            // 
            // txtScaleMin7
            // 
            this.txtScaleMin7.AccessibleDescription = null;
            this.txtScaleMin7.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMin7, "txtScaleMin7");
            this.txtScaleMin7.BackgroundImage = null;
            this.txtScaleMin7.Font = null;
            this.txtScaleMin7.Name = "txtScaleMin7";
            // 
            // cboxAutoScale7
            // 
            this.cboxAutoScale7.AccessibleDescription = null;
            this.cboxAutoScale7.AccessibleName = null;
            resources.ApplyResources(this.cboxAutoScale7, "cboxAutoScale7");
            this.cboxAutoScale7.BackgroundImage = null;
            this.cboxAutoScale7.Font = null;
            this.cboxAutoScale7.Name = "cboxAutoScale7";
            this.cboxAutoScale7.UseVisualStyleBackColor = true;
            this.cboxAutoScale7.CheckedChanged += new System.EventHandler(this.cboxAutoScale7_CheckedChanged);
            // 
            // txtScaleMax6
            // 
            this.txtScaleMax6.AccessibleDescription = null;
            this.txtScaleMax6.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMax6, "txtScaleMax6");
            this.txtScaleMax6.BackgroundImage = null;
            this.txtScaleMax6.Font = null;
            this.txtScaleMax6.Name = "txtScaleMax6";
            // 
            // txtScaleMin6
            // 
            this.txtScaleMin6.AccessibleDescription = null;
            this.txtScaleMin6.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMin6, "txtScaleMin6");
            this.txtScaleMin6.BackgroundImage = null;
            this.txtScaleMin6.Font = null;
            this.txtScaleMin6.Name = "txtScaleMin6";
            // 
            // cboxAutoScale6
            // 
            this.cboxAutoScale6.AccessibleDescription = null;
            this.cboxAutoScale6.AccessibleName = null;
            resources.ApplyResources(this.cboxAutoScale6, "cboxAutoScale6");
            this.cboxAutoScale6.BackgroundImage = null;
            this.cboxAutoScale6.Font = null;
            this.cboxAutoScale6.Name = "cboxAutoScale6";
            this.cboxAutoScale6.UseVisualStyleBackColor = true;
            this.cboxAutoScale6.CheckedChanged += new System.EventHandler(this.cboxAutoScale6_CheckedChanged);
            // 
            // txtScaleMax5
            // 
            this.txtScaleMax5.AccessibleDescription = null;
            this.txtScaleMax5.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMax5, "txtScaleMax5");
            this.txtScaleMax5.BackgroundImage = null;
            this.txtScaleMax5.Font = null;
            this.txtScaleMax5.Name = "txtScaleMax5";
            // 
            // txtScaleMin5
            // 
            this.txtScaleMin5.AccessibleDescription = null;
            this.txtScaleMin5.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMin5, "txtScaleMin5");
            this.txtScaleMin5.BackgroundImage = null;
            this.txtScaleMin5.Font = null;
            this.txtScaleMin5.Name = "txtScaleMin5";
            // 
            // cboxAutoScale5
            // 
            this.cboxAutoScale5.AccessibleDescription = null;
            this.cboxAutoScale5.AccessibleName = null;
            resources.ApplyResources(this.cboxAutoScale5, "cboxAutoScale5");
            this.cboxAutoScale5.BackgroundImage = null;
            this.cboxAutoScale5.Font = null;
            this.cboxAutoScale5.Name = "cboxAutoScale5";
            this.cboxAutoScale5.UseVisualStyleBackColor = true;
            this.cboxAutoScale5.CheckedChanged += new System.EventHandler(this.cboxAutoScale5_CheckedChanged);
            // 
            // txtScaleMax4
            // 
            this.txtScaleMax4.AccessibleDescription = null;
            this.txtScaleMax4.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMax4, "txtScaleMax4");
            this.txtScaleMax4.BackgroundImage = null;
            this.txtScaleMax4.Font = null;
            this.txtScaleMax4.Name = "txtScaleMax4";
            // 
            // txtScaleMin4
            // 
            this.txtScaleMin4.AccessibleDescription = null;
            this.txtScaleMin4.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMin4, "txtScaleMin4");
            this.txtScaleMin4.BackgroundImage = null;
            this.txtScaleMin4.Font = null;
            this.txtScaleMin4.Name = "txtScaleMin4";
            // 
            // cboxAutoScale4
            // 
            this.cboxAutoScale4.AccessibleDescription = null;
            this.cboxAutoScale4.AccessibleName = null;
            resources.ApplyResources(this.cboxAutoScale4, "cboxAutoScale4");
            this.cboxAutoScale4.BackgroundImage = null;
            this.cboxAutoScale4.Font = null;
            this.cboxAutoScale4.Name = "cboxAutoScale4";
            this.cboxAutoScale4.UseVisualStyleBackColor = true;
            this.cboxAutoScale4.CheckedChanged += new System.EventHandler(this.cboxAutoScale4_CheckedChanged);
            // 
            // txtScaleMax3
            // 
            this.txtScaleMax3.AccessibleDescription = null;
            this.txtScaleMax3.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMax3, "txtScaleMax3");
            this.txtScaleMax3.BackgroundImage = null;
            this.txtScaleMax3.Font = null;
            this.txtScaleMax3.Name = "txtScaleMax3";
            // 
            // txtScaleMin3
            // 
            this.txtScaleMin3.AccessibleDescription = null;
            this.txtScaleMin3.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMin3, "txtScaleMin3");
            this.txtScaleMin3.BackgroundImage = null;
            this.txtScaleMin3.Font = null;
            this.txtScaleMin3.Name = "txtScaleMin3";
            // 
            // cboxAutoScale3
            // 
            this.cboxAutoScale3.AccessibleDescription = null;
            this.cboxAutoScale3.AccessibleName = null;
            resources.ApplyResources(this.cboxAutoScale3, "cboxAutoScale3");
            this.cboxAutoScale3.BackgroundImage = null;
            this.cboxAutoScale3.Font = null;
            this.cboxAutoScale3.Name = "cboxAutoScale3";
            this.cboxAutoScale3.UseVisualStyleBackColor = true;
            this.cboxAutoScale3.CheckedChanged += new System.EventHandler(this.cboxAutoScale3_CheckedChanged);
            // 
            // txtScaleMax2
            // 
            this.txtScaleMax2.AccessibleDescription = null;
            this.txtScaleMax2.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMax2, "txtScaleMax2");
            this.txtScaleMax2.BackgroundImage = null;
            this.txtScaleMax2.Font = null;
            this.txtScaleMax2.Name = "txtScaleMax2";
            // 
            // txtScaleMin2
            // 
            this.txtScaleMin2.AccessibleDescription = null;
            this.txtScaleMin2.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMin2, "txtScaleMin2");
            this.txtScaleMin2.BackgroundImage = null;
            this.txtScaleMin2.Font = null;
            this.txtScaleMin2.Name = "txtScaleMin2";
            // 
            // cboxAutoScale2
            // 
            this.cboxAutoScale2.AccessibleDescription = null;
            this.cboxAutoScale2.AccessibleName = null;
            resources.ApplyResources(this.cboxAutoScale2, "cboxAutoScale2");
            this.cboxAutoScale2.BackgroundImage = null;
            this.cboxAutoScale2.Font = null;
            this.cboxAutoScale2.Name = "cboxAutoScale2";
            this.cboxAutoScale2.UseVisualStyleBackColor = true;
            this.cboxAutoScale2.CheckedChanged += new System.EventHandler(this.cboxAutoScale2_CheckedChanged);
            // 
            // txtScaleMax1
            // 
            this.txtScaleMax1.AccessibleDescription = null;
            this.txtScaleMax1.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMax1, "txtScaleMax1");
            this.txtScaleMax1.BackgroundImage = null;
            this.txtScaleMax1.Font = null;
            this.txtScaleMax1.Name = "txtScaleMax1";
            // 
            // txtScaleMin1
            // 
            this.txtScaleMin1.AccessibleDescription = null;
            this.txtScaleMin1.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMin1, "txtScaleMin1");
            this.txtScaleMin1.BackgroundImage = null;
            this.txtScaleMin1.Font = null;
            this.txtScaleMin1.Name = "txtScaleMin1";
            // 
            // cboxAutoScale1
            // 
            this.cboxAutoScale1.AccessibleDescription = null;
            this.cboxAutoScale1.AccessibleName = null;
            resources.ApplyResources(this.cboxAutoScale1, "cboxAutoScale1");
            this.cboxAutoScale1.BackgroundImage = null;
            this.cboxAutoScale1.Font = null;
            this.cboxAutoScale1.Name = "cboxAutoScale1";
            this.cboxAutoScale1.UseVisualStyleBackColor = true;
            this.cboxAutoScale1.CheckedChanged += new System.EventHandler(this.cboxAutoScale1_CheckedChanged);
            // 
            // txtScaleMax0
            // 
            this.txtScaleMax0.AccessibleDescription = null;
            this.txtScaleMax0.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMax0, "txtScaleMax0");
            this.txtScaleMax0.BackgroundImage = null;
            this.txtScaleMax0.Font = null;
            this.txtScaleMax0.Name = "txtScaleMax0";
            // 
            // txtScaleMin0
            // 
            this.txtScaleMin0.AccessibleDescription = null;
            this.txtScaleMin0.AccessibleName = null;
            resources.ApplyResources(this.txtScaleMin0, "txtScaleMin0");
            this.txtScaleMin0.BackgroundImage = null;
            this.txtScaleMin0.Font = null;
            this.txtScaleMin0.Name = "txtScaleMin0";
            // 
            // cboxAutoScale0
            // 
            this.cboxAutoScale0.AccessibleDescription = null;
            this.cboxAutoScale0.AccessibleName = null;
            resources.ApplyResources(this.cboxAutoScale0, "cboxAutoScale0");
            this.cboxAutoScale0.BackgroundImage = null;
            this.cboxAutoScale0.Font = null;
            this.cboxAutoScale0.Name = "cboxAutoScale0";
            this.cboxAutoScale0.UseVisualStyleBackColor = true;
            this.cboxAutoScale0.CheckedChanged += new System.EventHandler(this.cboxAutoScale0_CheckedChanged);
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = null;
            this.btnSave.AccessibleName = null;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackgroundImage = null;
            this.btnSave.Font = null;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbShowMinMaxAvg
            // 
            resources.ApplyResources(this.cbShowMinMaxAvg, "cbShowMinMaxAvg");
            this.cbShowMinMaxAvg.Name = "cbShowMinMaxAvg";
            this.cbShowMinMaxAvg.UseVisualStyleBackColor = true;
            // 
            // lblAnnotations
            // 
            resources.ApplyResources(this.lblAnnotations, "lblAnnotations");
            this.lblAnnotations.Name = "lblAnnotations";
            // 
            // GraphSettingsDlg
            // 
            this.AcceptButton = this.btnSave;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabControl1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphSettingsDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.GraphSettingsDlg_Load);
            this.tabControl1.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYAxisColor0)).EndInit();
            this.tpAdvanced.ResumeLayout(false);
            this.tpAdvanced.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblYAxisValuesLeft;
        private System.Windows.Forms.ComboBox cbXAxis;
        private System.Windows.Forms.Label lblXAxisValue;
        private System.Windows.Forms.ComboBox cbYAxis6;
        private System.Windows.Forms.ComboBox cbYAxis5;
        private System.Windows.Forms.ComboBox cbYAxis4;
        private System.Windows.Forms.ComboBox cbYAxis3;
        private System.Windows.Forms.ComboBox cbYAxis2;
        private System.Windows.Forms.ComboBox cbYAxis1;
        private System.Windows.Forms.ComboBox cbYAxis0;
        private System.Windows.Forms.ComboBox cbYAxis7;
        private System.Windows.Forms.Label lblYAxisValuesRight;
        private System.Windows.Forms.PictureBox pbYAxisColor0;
        private System.Windows.Forms.ComboBox cbYAxisSymbol0;
        private System.Windows.Forms.PictureBox pbYAxisColor7;
        private System.Windows.Forms.PictureBox pbYAxisColor6;
        private System.Windows.Forms.PictureBox pbYAxisColor5;
        private System.Windows.Forms.PictureBox pbYAxisColor4;
        private System.Windows.Forms.PictureBox pbYAxisColor3;
        private System.Windows.Forms.PictureBox pbYAxisColor2;
        private System.Windows.Forms.PictureBox pbYAxisColor1;
        private System.Windows.Forms.ComboBox cbYAxisSymbol7;
        private System.Windows.Forms.ComboBox cbYAxisSymbol6;
        private System.Windows.Forms.ComboBox cbYAxisSymbol5;
        private System.Windows.Forms.ComboBox cbYAxisSymbol4;
        private System.Windows.Forms.ComboBox cbYAxisSymbol3;
        private System.Windows.Forms.ComboBox cbYAxisSymbol2;
        private System.Windows.Forms.ComboBox cbYAxisSymbol1;
        private System.Windows.Forms.TabPage tpAdvanced;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtScaleMax7;
        private System.Windows.Forms.TextBox txtScaleMin7;
        private System.Windows.Forms.CheckBox cboxAutoScale7;
        private System.Windows.Forms.TextBox txtScaleMax6;
        private System.Windows.Forms.TextBox txtScaleMin6;
        private System.Windows.Forms.CheckBox cboxAutoScale6;
        private System.Windows.Forms.TextBox txtScaleMax5;
        private System.Windows.Forms.TextBox txtScaleMin5;
        private System.Windows.Forms.CheckBox cboxAutoScale5;
        private System.Windows.Forms.TextBox txtScaleMax4;
        private System.Windows.Forms.TextBox txtScaleMin4;
        private System.Windows.Forms.CheckBox cboxAutoScale4;
        private System.Windows.Forms.TextBox txtScaleMax3;
        private System.Windows.Forms.TextBox txtScaleMin3;
        private System.Windows.Forms.CheckBox cboxAutoScale3;
        private System.Windows.Forms.TextBox txtScaleMax2;
        private System.Windows.Forms.TextBox txtScaleMin2;
        private System.Windows.Forms.CheckBox cboxAutoScale2;
        private System.Windows.Forms.TextBox txtScaleMax1;
        private System.Windows.Forms.TextBox txtScaleMin1;
        private System.Windows.Forms.CheckBox cboxAutoScale1;
        private System.Windows.Forms.TextBox txtScaleMax0;
        private System.Windows.Forms.TextBox txtScaleMin0;
        private System.Windows.Forms.CheckBox cboxAutoScale0;
        private System.Windows.Forms.Label lbSelectedYAxis5;
        private System.Windows.Forms.Label lbSelectedYAxis4;
        private System.Windows.Forms.Label lbSelectedYAxis3;
        private System.Windows.Forms.Label lbSelectedYAxis2;
        private System.Windows.Forms.Label lbSelectedYAxis1;
        private System.Windows.Forms.Label lbSelectedYAxis0;
        private System.Windows.Forms.Label lbSelectedYAxis7;
        private System.Windows.Forms.Label lbSelectedYAxis6;
        private System.Windows.Forms.Label lblAnnotations;
        private System.Windows.Forms.CheckBox cbShowMinMaxAvg;
    }
}
