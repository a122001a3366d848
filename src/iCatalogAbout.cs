using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrineVan
{
	/// <summary>
	/// iCatalogAbout shows the program's name, version and web address.
	/// </summary>
	public class iCatalogAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblURL;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="iCatalogAbout"/> class.
		/// </summary>
		/// <param name="iCatUI">The interface object that holds the version and address.</param>
		public iCatalogAbout(iCatUserInterface iCatUI)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.lblVersion.Text = "Version " + iCatUI.Version;
			this.lblURL.Text = iCatUI.ApplicationURL;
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
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblURL = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblName.Location = new System.Drawing.Point(16, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(256, 24);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "iCatalog";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 48);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(256, 16);
			this.lblVersion.TabIndex = 1;
			// 
			// lblURL
			// 
			this.lblURL.Location = new System.Drawing.Point(16, 72);
			this.lblURL.Name = "lblURL";
			this.lblURL.Size = new System.Drawing.Size(256, 16);
			this.lblURL.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(200, 104);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(72, 24);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// iCatalogAbout
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 144);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnClose,
																		  this.lblURL,
																		  this.lblVersion,
																		  this.lblName});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "iCatalogAbout";
			this.Text = "About iCatalog";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
