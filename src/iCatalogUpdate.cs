using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace PrineVan
{
	/// <summary>
	/// iCatalogUpdate tells the user that a newer version is available and where to get it.
	/// </summary>
	public class iCatalogUpdate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.LinkLabel lnkDownload;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="iCatalogUpdate"/> class.
		/// </summary>
		/// <param name="CurrentVersion">The version the update server offers.</param>
		/// <param name="DownloadURL">The address the new version is downloaded from.</param>
		/// <param name="Description">What the new version brings.</param>
		public iCatalogUpdate(string CurrentVersion, string DownloadURL, string Description)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.lblVersion.Text = "iCatalog version " + CurrentVersion + " is available";
			this.txtDescription.Text = Description;
			this.lnkDownload.Text = DownloadURL;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblVersion = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lnkDownload = new System.Windows.Forms.LinkLabel();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVersion.Location = new System.Drawing.Point(16, 16);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(352, 20);
			this.lblVersion.TabIndex = 0;
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(16, 44);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ReadOnly = true;
			this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDescription.Size = new System.Drawing.Size(352, 96);
			this.txtDescription.TabIndex = 1;
			this.txtDescription.Text = "";
			// 
			// lnkDownload
			// 
			this.lnkDownload.Location = new System.Drawing.Point(16, 152);
			this.lnkDownload.Name = "lnkDownload";
			this.lnkDownload.Size = new System.Drawing.Size(352, 16);
			this.lnkDownload.TabIndex = 2;
			this.lnkDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownload_LinkClicked);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(296, 180);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 24);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// iCatalogUpdate
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 216);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnClose,
																		  this.lnkDownload,
																		  this.txtDescription,
																		  this.lblVersion});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "iCatalogUpdate";
			this.Text = "iCatalog Update";
			this.ResumeLayout(false);

		}
		#endregion

		private void lnkDownload_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Opens the download address with the shell's default handler.
				Process.Start(this.lnkDownload.Text);
			}
			catch(Exception err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message, "iCatalog Update");
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
