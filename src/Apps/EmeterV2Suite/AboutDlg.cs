/*
 * Shows an About box whose layout and texts come from the form's resource file. When it loads, it
 * fills in the version of the executing assembly, and clicking either link label starts a process
 * named by that label's text.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace Hyperion.Apps.EmeterV2Suite
{
	/// <summary>
	/// Summary description for AboutDlg.
	/// </summary>
	public class AboutDlg : System.Windows.Forms.Form
	{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label lblAboutHeader;
    private System.Windows.Forms.Label lblAboutCopyright;
    private System.Windows.Forms.LinkLabel llblWebsite;
    private System.Windows.Forms.Label lblVersion;

		private System.Windows.Forms.Label lblSpecialThanks;
		private System.Windows.Forms.Label lblContributor;
		private System.Windows.Forms.LinkLabel llblContributor;

    protected override void Dispose( bool disposing )
    {
      if (disposing)
      {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDlg));
      this.lblAboutHeader = new System.Windows.Forms.Label();
      this.lblAboutCopyright = new System.Windows.Forms.Label();
      this.llblWebsite = new System.Windows.Forms.LinkLabel();
      this.lblVersion = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblSpecialThanks = new System.Windows.Forms.Label();
			this.lblContributor = new System.Windows.Forms.Label();
			this.llblContributor = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // lblAboutHeader
      // 
      this.lblAboutHeader.AccessibleDescription = null;
      this.lblAboutHeader.AccessibleName = null;
      resources.ApplyResources(this.lblAboutHeader, "lblAboutHeader");
      this.lblAboutHeader.Name = "lblAboutHeader";
      // 
      // lblAboutCopyright
      // 
      this.lblAboutCopyright.AccessibleDescription = null;
      this.lblAboutCopyright.AccessibleName = null;
      resources.ApplyResources(this.lblAboutCopyright, "lblAboutCopyright");
      this.lblAboutCopyright.Font = null;
      this.lblAboutCopyright.Name = "lblAboutCopyright";
      this.lblAboutCopyright.UseWaitCursor = true;
      // 
      // llblWebsite
      // 
			this.llblWebsite.AccessibleDescription = null;
			this.llblWebsite.AccessibleName = null;
			resources.ApplyResources(this.llblWebsite, "llblWebsite");
			this.llblWebsite.Font = null;
			this.llblWebsite.Name = "llblWebsite";
			this.llblWebsite.TabStop = true;
			this.llblWebsite.UseWaitCursor = true;
			this.llblWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblWebsite_LinkClicked);
      // 
      // lblVersion
      // 
      this.lblVersion.AccessibleDescription = null;
      this.lblVersion.AccessibleName = null;
      resources.ApplyResources(this.lblVersion, "lblVersion");
      this.lblVersion.Font = null;
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.UseWaitCursor = true;
      // 
      // pictureBox1
      // 
      this.pictureBox1.AccessibleDescription = null;
      this.pictureBox1.AccessibleName = null;
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Font = null;
      this.pictureBox1.ImageLocation = null;
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      this.pictureBox1.UseWaitCursor = true;
			// 
			// lblSpecialThanks
			// 
			resources.ApplyResources(this.lblSpecialThanks, "lblSpecialThanks");
			this.lblSpecialThanks.Name = "lblSpecialThanks";
			// 
			// lblContributor
			// 
			resources.ApplyResources(this.lblContributor, "lblContributor");
			this.lblContributor.Name = "lblContributor";
			// 
			// llblContributor
			// 
			resources.ApplyResources(this.llblContributor, "llblContributor");
			this.llblContributor.Name = "llblContributor";
			this.llblContributor.TabStop = true;
			this.llblContributor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblContributor_LinkClicked);
			// 
			// AboutDlg
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = null;
			this.Controls.Add(this.llblContributor);
			this.Controls.Add(this.lblContributor);
			this.Controls.Add(this.lblSpecialThanks);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.llblWebsite);
			this.Controls.Add(this.lblAboutCopyright);
			this.Controls.Add(this.lblAboutHeader);
			this.Controls.Add(this.pictureBox1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDlg";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.AboutDlg_Load);
			((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public AboutDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Uses the label's visible text, which is set from resources, as the file name to start,
		/// so changing that resource text changes what is launched. Disposing right after Start
		/// releases only this Process object; the started program keeps running.
		/// </summary>
		private void llblWebsite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process myProcess = new Process();
			myProcess.StartInfo.FileName = llblWebsite.Text;
			myProcess.Start();		
			myProcess.Dispose();
		}

    private void AboutDlg_Load(object sender, System.EventArgs e)
    {
      lblVersion.Text = "Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }

		/// <summary>
		/// Works like the website link but uses the contributor label's text.
		/// </summary>
		private void llblContributor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process myProcess = new Process();
			myProcess.StartInfo.FileName = llblContributor.Text;
			myProcess.Start();		
			myProcess.Dispose();
		}
	}
}
