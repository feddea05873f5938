/*
 * Lets the user choose which measured value a connected device's LCD shows at each of eight
 * positions. Assigning RDU opens the connection, subscribes to LCDReceived and starts ReadLCD on a
 * new thread; the reply becomes an LCDConfiguration and is marshalled to the UI thread to select
 * the combo entries. Apply copies the eight selected indexes into a byte buffer, gives it to the
 * connection and starts WriteLCD on another thread before closing. Each combo item's index is the
 * byte code exchanged with the device, so item order must match the device codes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Hyperion.IO.Serial.RDU;

namespace Hyperion.Apps.EmeterV2Suite
{
  /// <summary>
  /// Summary description for LCDConfigurationDlg.
  /// </summary>
  public class LCDConfigurationDlg : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.ComboBox cboLCD_Pos_1;
    private System.Windows.Forms.Button cmdApply;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.ComboBox cboLCD_Pos_8;
    private System.Windows.Forms.ComboBox cboLCD_Pos_7;
    private System.Windows.Forms.ComboBox cboLCD_Pos_6;
    private System.Windows.Forms.ComboBox cboLCD_Pos_5;
    private System.Windows.Forms.ComboBox cboLCD_Pos_4;
    private System.Windows.Forms.ComboBox cboLCD_Pos_3;
    private System.Windows.Forms.ComboBox cboLCD_Pos_2;
    /// <summary>
    /// Holds the last configuration read from the device, or the one created on the first write; it
    /// is null until one of those happens.
    /// </summary>
    private LCDConfiguration m_rduLCDConfiguration;
    private Connection m_rdu;
		

    protected override void Dispose( bool disposing )
    {
      if (disposing)
      {
        // Detached here too, for a reply that never came.
        if (m_rdu != null)
          m_rdu.LCDReceived -= new LCDReceivedEventHandler(m_rdu_LCDReceived);
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.cboLCD_Pos_8 = new System.Windows.Forms.ComboBox();
      this.cboLCD_Pos_7 = new System.Windows.Forms.ComboBox();
      this.cboLCD_Pos_6 = new System.Windows.Forms.ComboBox();
      this.cboLCD_Pos_5 = new System.Windows.Forms.ComboBox();
      this.cboLCD_Pos_4 = new System.Windows.Forms.ComboBox();
      this.cboLCD_Pos_3 = new System.Windows.Forms.ComboBox();
      this.cboLCD_Pos_2 = new System.Windows.Forms.ComboBox();
      this.cboLCD_Pos_1 = new System.Windows.Forms.ComboBox();
      this.cmdApply = new System.Windows.Forms.Button();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.BackColor = System.Drawing.SystemColors.InactiveCaption;
      this.groupBox1.Controls.Add(this.cboLCD_Pos_8);
      this.groupBox1.Controls.Add(this.cboLCD_Pos_7);
      this.groupBox1.Controls.Add(this.cboLCD_Pos_6);
      this.groupBox1.Controls.Add(this.cboLCD_Pos_5);
      this.groupBox1.Controls.Add(this.cboLCD_Pos_4);
      this.groupBox1.Controls.Add(this.cboLCD_Pos_3);
      this.groupBox1.Controls.Add(this.cboLCD_Pos_2);
      this.groupBox1.Controls.Add(this.cboLCD_Pos_1);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(406, 136);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "LCD";
      // 
      // cboLCD_Pos_8
      // 
      this.cboLCD_Pos_8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLCD_Pos_8.FormattingEnabled = true;
      this.cboLCD_Pos_8.Location = new System.Drawing.Point(215, 100);
      this.cboLCD_Pos_8.Name = "cboLCD_Pos_8";
      this.cboLCD_Pos_8.Size = new System.Drawing.Size(180, 21);
      this.cboLCD_Pos_8.TabIndex = 7;
      // 
      // cboLCD_Pos_7
      // 
      this.cboLCD_Pos_7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLCD_Pos_7.FormattingEnabled = true;
      this.cboLCD_Pos_7.Location = new System.Drawing.Point(215, 73);
      this.cboLCD_Pos_7.Name = "cboLCD_Pos_7";
      this.cboLCD_Pos_7.Size = new System.Drawing.Size(180, 21);
      this.cboLCD_Pos_7.TabIndex = 6;
      // 
      // cboLCD_Pos_6
      // 
      this.cboLCD_Pos_6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLCD_Pos_6.FormattingEnabled = true;
      this.cboLCD_Pos_6.Location = new System.Drawing.Point(215, 46);
      this.cboLCD_Pos_6.Name = "cboLCD_Pos_6";
      this.cboLCD_Pos_6.Size = new System.Drawing.Size(180, 21);
      this.cboLCD_Pos_6.TabIndex = 5;
      // 
      // cboLCD_Pos_5
      // 
      this.cboLCD_Pos_5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLCD_Pos_5.FormattingEnabled = true;
      this.cboLCD_Pos_5.Location = new System.Drawing.Point(215, 19);
      this.cboLCD_Pos_5.Name = "cboLCD_Pos_5";
      this.cboLCD_Pos_5.Size = new System.Drawing.Size(180, 21);
      this.cboLCD_Pos_5.TabIndex = 4;
      // 
      // cboLCD_Pos_4
      // 
      this.cboLCD_Pos_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLCD_Pos_4.FormattingEnabled = true;
      this.cboLCD_Pos_4.Location = new System.Drawing.Point(9, 100);
      this.cboLCD_Pos_4.Name = "cboLCD_Pos_4";
      this.cboLCD_Pos_4.Size = new System.Drawing.Size(180, 21);
      this.cboLCD_Pos_4.TabIndex = 3;
      // 
      // cboLCD_Pos_3
      // 
      this.cboLCD_Pos_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLCD_Pos_3.FormattingEnabled = true;
      this.cboLCD_Pos_3.Location = new System.Drawing.Point(9, 73);
      this.cboLCD_Pos_3.Name = "cboLCD_Pos_3";
      this.cboLCD_Pos_3.Size = new System.Drawing.Size(180, 21);
      this.cboLCD_Pos_3.TabIndex = 2;
      // 
      // cboLCD_Pos_2
      // 
      this.cboLCD_Pos_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLCD_Pos_2.FormattingEnabled = true;
      this.cboLCD_Pos_2.Location = new System.Drawing.Point(9, 46);
      this.cboLCD_Pos_2.Name = "cboLCD_Pos_2";
      this.cboLCD_Pos_2.Size = new System.Drawing.Size(180, 21);
      this.cboLCD_Pos_2.TabIndex = 1;
      // 
      // cboLCD_Pos_1
      // 
      this.cboLCD_Pos_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLCD_Pos_1.FormattingEnabled = true;
      this.cboLCD_Pos_1.Location = new System.Drawing.Point(9, 19);
      this.cboLCD_Pos_1.Name = "cboLCD_Pos_1";
      this.cboLCD_Pos_1.Size = new System.Drawing.Size(180, 21);
      this.cboLCD_Pos_1.TabIndex = 0;
      // 
      // cmdApply
      // 
      this.cmdApply.Location = new System.Drawing.Point(332, 169);
      this.cmdApply.Name = "cmdApply";
      this.cmdApply.Size = new System.Drawing.Size(75, 23);
      this.cmdApply.TabIndex = 1;
      this.cmdApply.Text = "Apply";
      this.cmdApply.UseVisualStyleBackColor = true;
      this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
      // 
      // cmdCancel
      // 
      this.cmdCancel.Location = new System.Drawing.Point(251, 169);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(75, 23);
      this.cmdCancel.TabIndex = 2;
      this.cmdCancel.Text = "Cancel";
      this.cmdCancel.UseVisualStyleBackColor = true;
      this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
      // 
      // LCDConfigurationDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(431, 201);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.cmdApply);
      this.Controls.Add(this.groupBox1);
      this.Name = "LCDConfigurationDlg";
      this.Text = "Configure LCD";
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
		#endregion

    private delegate void UpdateLCDConfigurationInterfaceCallback(LCDConfiguration conf);

    /// <summary>
    /// Runs on whatever thread raises LCDReceived; off the UI thread it re-enters itself through
    /// Invoke, so the combo boxes are only touched by the thread that owns them.
    /// </summary>
    private void UpdateConfigurationInterface(LCDConfiguration conf)
    {
      if (cboLCD_Pos_1.InvokeRequired)
      {
        this.Invoke(new UpdateLCDConfigurationInterfaceCallback(UpdateConfigurationInterface), new object[]{conf});
      }
      else
      {
        // Each byte selects the item at that index, so 5 selects "RPM"; a byte above 22 falls
        // outside the 23 items and makes the SelectedIndex setter throw.
        cboLCD_Pos_1.SelectedIndex = conf.GetLCDConfiguration()[0];
        cboLCD_Pos_2.SelectedIndex = conf.GetLCDConfiguration()[1];
        cboLCD_Pos_3.SelectedIndex = conf.GetLCDConfiguration()[2];
        cboLCD_Pos_4.SelectedIndex = conf.GetLCDConfiguration()[3];
        cboLCD_Pos_5.SelectedIndex = conf.GetLCDConfiguration()[4];
        cboLCD_Pos_6.SelectedIndex = conf.GetLCDConfiguration()[5];
        cboLCD_Pos_7.SelectedIndex = conf.GetLCDConfiguration()[6];
        cboLCD_Pos_8.SelectedIndex = conf.GetLCDConfiguration()[7];
      }
    }
		
    /// <summary>
    /// Write-only; setting it starts reading the device's configuration at once, and the reply
    /// replaces the "-- OFF --" defaults when it arrives.
    /// </summary>
    public Connection RDU
    {
      set 
      { 
        m_rdu = value;
        ReadConfig();
      }
    }

    // reads the LCD configuration from the device on a background thread
    private void ReadConfig()
    {
      if ((m_rdu != null) && m_rdu.Open())
      {
        // Subscribes before the thread starts so an early reply is not missed; the handler
        // unsubscribes itself.
        m_rdu.LCDReceived +=new LCDReceivedEventHandler(m_rdu_LCDReceived);
        System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(m_rdu.ReadLCD));
        t.Start();
      }
    }

    private void m_rdu_LCDReceived(object sender, LCDReceivedEventArgs e)
    {
      // Unsubscribes first, so each read delivers to this form at most once; when LCDData is null
      // the combos keep their current selections.
      m_rdu.LCDReceived -=new LCDReceivedEventHandler(m_rdu_LCDReceived);
      if (e.LCDData != null)
      {
        m_rduLCDConfiguration = new LCDConfiguration(e.LCDData);
        UpdateConfigurationInterface(m_rduLCDConfiguration);
      }
    }

    public LCDConfigurationDlg()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      //
      // add items to the combo boxes
      //
      populateCombo(cboLCD_Pos_1);
      populateCombo(cboLCD_Pos_2);
      populateCombo(cboLCD_Pos_3);
      populateCombo(cboLCD_Pos_4);
      populateCombo(cboLCD_Pos_5);
      populateCombo(cboLCD_Pos_6);
      populateCombo(cboLCD_Pos_7);
      populateCombo(cboLCD_Pos_8);
    }

    private void populateCombo(ComboBox cbo)
    {
      // Clears the list first so a second call does not duplicate it; each item's position is its
      // device code, as the trailing numbers show.
      cbo.Items.Clear();
      cbo.Items.Add("-- OFF --");//0
      cbo.Items.Add("Volts");//1
      cbo.Items.Add("Amps");//2
      cbo.Items.Add("mAh out");//3
      cbo.Items.Add("mAh in");//4
      cbo.Items.Add("RPM");//5
      cbo.Items.Add("Time");//6
      cbo.Items.Add("Height");//7
      cbo.Items.Add("Temp 1");//8
      cbo.Items.Add("Temp 2");//9
      cbo.Items.Add("Temp 3");//10
      cbo.Items.Add("Throttle PW");//11
      cbo.Items.Add("Ambient temp");//12
      cbo.Items.Add("Watts");//13
      cbo.Items.Add("Volts Min");//14
      cbo.Items.Add("Volts Max");//15
      cbo.Items.Add("Amps Max");//16
      cbo.Items.Add("Temp 1 Max");//17
      cbo.Items.Add("Temp 2 Max");//18
      cbo.Items.Add("Temp 3 Max");//19
      cbo.Items.Add("RPM Max");//20
      cbo.Items.Add("Height Max");//21
      cbo.Items.Add("Barometric pressure");//22
      cbo.SelectedIndex = 0;
    }

    private void WriteConfiguration()
    {
      // load configuration object and sent it to the RDU
      if ((m_rdu != null) && m_rdu.Open())
      {
        // Nine bytes are allocated although only the first eight are filled below; the last one
        // stays 0.
        byte[] lcdData = new byte[9];
        if (m_rduLCDConfiguration == null)
        {
          // With no earlier read, the object is created from this buffer before the selections are
          // copied in and set again.
          m_rduLCDConfiguration = new LCDConfiguration(lcdData);
        }
        lcdData[0] = (byte) cboLCD_Pos_1.SelectedIndex;
        lcdData[1] = (byte) cboLCD_Pos_2.SelectedIndex;
        lcdData[2] = (byte) cboLCD_Pos_3.SelectedIndex;
        lcdData[3] = (byte) cboLCD_Pos_4.SelectedIndex;
        lcdData[4] = (byte) cboLCD_Pos_5.SelectedIndex;
        lcdData[5] = (byte) cboLCD_Pos_6.SelectedIndex;
        lcdData[6] = (byte) cboLCD_Pos_7.SelectedIndex;
        lcdData[7] = (byte) cboLCD_Pos_8.SelectedIndex;
        m_rduLCDConfiguration.SetLCDConfiguration(lcdData);
        // The bytes are handed to the connection beforehand because WriteLCD, run on its own
        // thread, takes no argument.
        m_rdu.LCDConfiguration = m_rduLCDConfiguration.GetLCDConfiguration();
        System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(m_rdu.WriteLCD));
        t.Start();
      }
      else
      {
        MessageBox.Show(LocalizedStrings.Config_Connection_MissingMessage, LocalizedStrings.Config_Connection_MissingTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void cmdApply_Click(object sender, System.EventArgs e)
    {
      // The form closes right after the write thread starts, without waiting for the write to
      // finish or report a result.
      WriteConfiguration();
      Close();
    }

    private void cmdCancel_Click(object sender, System.EventArgs e)
    {
      Close();
    }
  }
}
