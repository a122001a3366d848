/*
 * Lets the user pick a folder, set exclusions and build a file catalog from it. The constructor
 * opens the catalog and the index log and subscribes to the indexer's two progress events.
 * Selecting a directory sets the indexer's Path, counts its contents and enables Catalog Files,
 * which opens the data store and runs Index on the UI thread. Each progress event writes to the
 * status bar, stores file data in the catalog and calls DoEvents, so a Cancel click can set a flag
 * that the handlers pass on to the indexer. Dispose closes the catalog and the index log.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrineVan
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
      private System.Windows.Forms.StatusBar statusBar1;
      private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
      private System.Windows.Forms.TextBox textBox1;
      private System.Windows.Forms.Button button1;
      private System.Windows.Forms.ListBox listBox1;
      private System.Windows.Forms.Button btnInitCat;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label lblStatus;
      /// <summary>
      /// Opened in the constructor and closed in Dispose; FileIndexed writes each file into it
      /// while a data store is open.
      /// </summary>
      public iCatCatalog objCatalog;
      private System.Windows.Forms.Button btnSelectDirectory;
      private System.Windows.Forms.Button btnCatalogFiles;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Button btnExcludeDirectory;
      private System.Windows.Forms.CheckBox chkTempInternet;
      /// <summary>
      /// Source of the FileIndexed and DirectoryProcessed events; it collects excluded directories
      /// for the life of the form.
      /// </summary>
      public iCatIndexer objIndexer;
      private System.Windows.Forms.CheckBox chkExcludeSystem;
      private System.Windows.Forms.CheckBox chkExcludeApplication;
      /// <summary>
      /// Makes sure the two temporary-internet exclusions are added only once, by whichever of the
      /// two button handlers gets there first.
      /// </summary>
      public bool m_tempInternetAdded;
      /// <summary>
      /// Backing field for CancelProcessing: Cancel sets it, each catalog run clears it, and both
      /// event handlers read it.
      /// </summary>
      public bool m_cancelprocessing;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

         lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         lblStatus.Text = "Welcome to iCat\nStarting Program";
         lblStatus.Text += "\nOpening Catalog";

         //Initialize Catalog File
         objCatalog = new iCatCatalog( "iCatCatalog.xml");

         //Check temporary internet files
         chkTempInternet.Checked = true;

         //Initialize Indexer
         objIndexer = new iCatIndexer("iCatIndexLog.xml");


         //Add File Indexed Event Handler
         objIndexer.FileIndexed += new iCatIndexer.IndexedFileEventHandler(this.objIndexer_FileIndexed);
         objIndexer.DirectoryProcessed += new iCatIndexer.DirectoryProcessedEventHandler(this.objIndexer_DirectoryProcessed);

         //Clear startup textbox
         textBox1.Text = "Select a Folder";
         statusBar1.Text = "Initializing Form";
         // Stays disabled until btnSelectDirectory_Click sets a Path and enables it.
         btnCatalogFiles.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
         //Close Catalog and Index Log
         objCatalog.CloseCatalog();
         // These run whether disposing is true or false.
         objIndexer.CloseIndexLog();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         this.statusBar1 = new System.Windows.Forms.StatusBar();
         this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
         this.textBox1 = new System.Windows.Forms.TextBox();
         this.button1 = new System.Windows.Forms.Button();
         this.listBox1 = new System.Windows.Forms.ListBox();
         this.btnInitCat = new System.Windows.Forms.Button();
         this.lblStatus = new System.Windows.Forms.Label();
         this.btnSelectDirectory = new System.Windows.Forms.Button();
         this.btnCatalogFiles = new System.Windows.Forms.Button();
         this.btnCancel = new System.Windows.Forms.Button();
         this.btnExcludeDirectory = new System.Windows.Forms.Button();
         this.chkTempInternet = new System.Windows.Forms.CheckBox();
         this.chkExcludeSystem = new System.Windows.Forms.CheckBox();
         this.chkExcludeApplication = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // statusBar1
         // 
         this.statusBar1.Location = new System.Drawing.Point(0, 251);
         this.statusBar1.Name = "statusBar1";
         this.statusBar1.Size = new System.Drawing.Size(576, 22);
         this.statusBar1.TabIndex = 0;
         this.statusBar1.Text = "statusBar1";
         // 
         // textBox1
         // 
         this.textBox1.Location = new System.Drawing.Point(8, 32);
         this.textBox1.Name = "textBox1";
         this.textBox1.Size = new System.Drawing.Size(160, 20);
         this.textBox1.TabIndex = 1;
         this.textBox1.Text = "textBox1";
         // 
         // button1
         // 
         this.button1.Location = new System.Drawing.Point(208, 32);
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size(80, 24);
         this.button1.TabIndex = 2;
         this.button1.Text = "Current Test";
         this.button1.Click += new System.EventHandler(this.button1_Click);
         // 
         // listBox1
         // 
         this.listBox1.Location = new System.Drawing.Point(8, 64);
         this.listBox1.Name = "listBox1";
         this.listBox1.Size = new System.Drawing.Size(176, 121);
         this.listBox1.TabIndex = 3;
         // 
         // btnInitCat
         // 
         this.btnInitCat.Location = new System.Drawing.Point(440, 16);
         this.btnInitCat.Name = "btnInitCat";
         this.btnInitCat.Size = new System.Drawing.Size(120, 24);
         this.btnInitCat.TabIndex = 4;
         this.btnInitCat.Text = "Initialize Catalog";
         this.btnInitCat.Click += new System.EventHandler(this.btnInitCat_Click);
         // 
         // lblStatus
         // 
         this.lblStatus.Location = new System.Drawing.Point(216, 72);
         this.lblStatus.Name = "lblStatus";
         this.lblStatus.Size = new System.Drawing.Size(200, 120);
         this.lblStatus.TabIndex = 5;
         this.lblStatus.Text = "lblStatus";
         // 
         // btnSelectDirectory
         // 
         this.btnSelectDirectory.Location = new System.Drawing.Point(440, 40);
         this.btnSelectDirectory.Name = "btnSelectDirectory";
         this.btnSelectDirectory.Size = new System.Drawing.Size(120, 24);
         this.btnSelectDirectory.TabIndex = 6;
         this.btnSelectDirectory.Text = "Select Directory";
         this.btnSelectDirectory.Click += new System.EventHandler(this.btnSelectDirectory_Click);
         // 
         // btnCatalogFiles
         // 
         this.btnCatalogFiles.Location = new System.Drawing.Point(440, 64);
         this.btnCatalogFiles.Name = "btnCatalogFiles";
         this.btnCatalogFiles.Size = new System.Drawing.Size(120, 24);
         this.btnCatalogFiles.TabIndex = 7;
         this.btnCatalogFiles.Text = "Catalog Files";
         this.btnCatalogFiles.Click += new System.EventHandler(this.btnCatalogFiles_Click);
         // 
         // btnCancel
         // 
         this.btnCancel.Location = new System.Drawing.Point(248, 200);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(120, 24);
         this.btnCancel.TabIndex = 8;
         this.btnCancel.Text = "Cancel";
         this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
         // 
         // btnExcludeDirectory
         // 
         this.btnExcludeDirectory.Location = new System.Drawing.Point(440, 88);
         this.btnExcludeDirectory.Name = "btnExcludeDirectory";
         this.btnExcludeDirectory.Size = new System.Drawing.Size(120, 32);
         this.btnExcludeDirectory.TabIndex = 9;
         this.btnExcludeDirectory.Text = "Select Directory to Exclude";
         this.btnExcludeDirectory.Click += new System.EventHandler(this.btnExcludeDirectory_Click);
         // 
         // chkTempInternet
         // 
         this.chkTempInternet.Location = new System.Drawing.Point(440, 128);
         this.chkTempInternet.Name = "chkTempInternet";
         this.chkTempInternet.Size = new System.Drawing.Size(120, 32);
         this.chkTempInternet.TabIndex = 10;
         this.chkTempInternet.Text = "Exclude Temporary Internet Files";
         this.chkTempInternet.CheckedChanged += new System.EventHandler(this.chkTempInternet_CheckedChanged);
         // 
         // chkExcludeSystem
         // 
         this.chkExcludeSystem.Location = new System.Drawing.Point(440, 160);
         this.chkExcludeSystem.Name = "chkExcludeSystem";
         this.chkExcludeSystem.Size = new System.Drawing.Size(120, 32);
         this.chkExcludeSystem.TabIndex = 11;
         this.chkExcludeSystem.Text = "Exclude System Directory";
         this.chkExcludeSystem.CheckedChanged += new System.EventHandler(this.chkExcludeSystem_CheckedChanged);
         // 
         // chkExcludeApplication
         // 
         this.chkExcludeApplication.Location = new System.Drawing.Point(440, 192);
         this.chkExcludeApplication.Name = "chkExcludeApplication";
         this.chkExcludeApplication.Size = new System.Drawing.Size(120, 40);
         this.chkExcludeApplication.TabIndex = 12;
         this.chkExcludeApplication.Text = "Exclude Application Directories";
         this.chkExcludeApplication.CheckedChanged += new System.EventHandler(this.chkExcludeApplication_CheckedChanged);
         // 
         // Form1
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(576, 273);
         this.Controls.Add(this.chkExcludeApplication);
         this.Controls.Add(this.chkExcludeSystem);
         this.Controls.Add(this.chkTempInternet);
         this.Controls.Add(this.btnExcludeDirectory);
         this.Controls.Add(this.btnCancel);
         this.Controls.Add(this.btnCatalogFiles);
         this.Controls.Add(this.btnSelectDirectory);
         this.Controls.Add(this.lblStatus);
         this.Controls.Add(this.btnInitCat);
         this.Controls.Add(this.listBox1);
         this.Controls.Add(this.button1);
         this.Controls.Add(this.textBox1);
         this.Controls.Add(this.statusBar1);
         this.Name = "Form1";
         this.Text = "Form1";
         this.ResumeLayout(false);

      }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main1() 
		{
			Application.Run(new Form1());
		}

      #region Buttons and Menu

      private void button1_Click(object sender, System.EventArgs e)
      {
         // Show is non-modal and returns at once, so several of these forms can be open together.
         iCatalog findForm = new iCatalog();
         findForm.Show();
      }
      #endregion

      private void objIndexer_FileIndexed(object sender, IndexedFileEventArgs e)
      {
         statusBar1.Text = e.FileInformation.Name + " to be Processed";
         objCatalog.UpdateCatalog(e.FileInformation);
         // Index runs on the UI thread, so this lets the Cancel click be handled mid-run; other
         // clicks get through too, which is why the button handlers check Active.
         Application.DoEvents();

         //Check for cancel
         if (CancelProcessing == true)
         {
            // Only asks the indexer to stop; the flag stays true until the next run clears it.
            objIndexer.Cancel();

         }

      }

      private void btnInitCat_Click(object sender, System.EventArgs e)
      {
         objCatalog.Initialize();
      }

      private void btnSelectDirectory_Click(object sender, System.EventArgs e)
      {
         // A click let through by DoEvents while Index runs is ignored, so the run keeps its path
         // and its active flag.
         if (objIndexer.Active)
         {
            return;
         }
         DialogResult result = folderBrowserDialog1.ShowDialog();
         if (result == DialogResult.OK)
         {
            objIndexer.Path = folderBrowserDialog1.SelectedPath;
            
            //Temp Internet Files ==> Some products exclusively search this directory
            if (m_tempInternetAdded == false & chkTempInternet.Checked == true)
            {
               objIndexer.AddExcludedDirectory("Temporary Internet");
               //Firefox Temp Cache
               objIndexer.AddExcludedDirectory("Firefox\\Profile");

               m_tempInternetAdded = true;
            }
            
            // Runs after Path is set, so the counts reported on the next lines are for the newly
            // selected folder.
            objIndexer.CountFiles();
            lblStatus.Text += "\nSelected Directory: '" + folderBrowserDialog1.SelectedPath + "'";
            lblStatus.Text += "\nThere are " + objIndexer.Files + " files and " + objIndexer.Directories + " directories to process";
            
            
            statusBar1.Text = "Please select Catalog Files";
            btnCatalogFiles.Enabled = true;

            //Get Drive information
            try
            {
               // Any exception from the drive lookup is swallowed, so selecting a directory still
               // completes.
               iCatDriveInfo diInfo = new iCatDriveInfo();
               diInfo.Path = folderBrowserDialog1.SelectedPath;
               diInfo.Path = folderBrowserDialog1.SelectedPath;
            }
            catch(Exception)
            {
               //Do Nothing
            }
         }
      }

      private void btnCatalogFiles_Click(object sender, System.EventArgs e)
      {
         if (objIndexer.Active)
         {
            return;
         }
         try
         {
            // Handles the case where the box was checked after the directory was selected.
            if (m_tempInternetAdded == false & chkTempInternet.Checked == true)
            {
               objIndexer.AddExcludedDirectory("Temporary Internet");
               //Firefox Temp Cache
               objIndexer.AddExcludedDirectory("Firefox\\Profile");

               m_tempInternetAdded = true;
            }
            // Clears a cancel left over from an earlier run so this run does not stop at its first
            // event.
            CancelProcessing = false;
            // The data store is opened for the indexer's current Path before Index raises
            // FileIndexed, which writes through UpdateCatalog, and closed even when Index fails.
            objCatalog.OpenDataStore(objIndexer.Path);
            try
            {
               objIndexer.Index();
            }
            finally
            {
               objCatalog.CloseDataStore();
            }
         }
         catch( Exception x)
         {
            // Errors from opening the store or indexing are shown in the label and not rethrown.
            lblStatus.Text += "\nAn Error Occured\n" + x.Message;
            statusBar1.Text = "An error occured";
         }

      }

      private void objIndexer_DirectoryProcessed(object sender, DirectoryProcessedEventArgs e)
      {
         statusBar1.Text = e.File + ": " + e.Directory;
         // Same message pumping as in the FileIndexed handler, so Cancel can take effect between
         // directories.
         Application.DoEvents();
         
        //Check for cancel
         if (CancelProcessing == true)
         {
            objIndexer.Cancel();

         }

      }

      public bool CancelProcessing
      {
         get
         {
            return m_cancelprocessing;
         }
         set
         {
            m_cancelprocessing = value;
         }
      }

      private void btnCancel_Click(object sender, System.EventArgs e)
      {
         // Has effect only when one of the indexer's event handlers next reads the flag.
         CancelProcessing = true;
      }


      private void btnExcludeDirectory_Click(object sender, System.EventArgs e)
      {
         try
         {
            DialogResult result = folderBrowserDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
               
               // The list shows only directories excluded through this button, not those added by
               // the checkboxes.
               listBox1.Items.Add(folderBrowserDialog1.SelectedPath);
               objIndexer.AddExcludedDirectory(folderBrowserDialog1.SelectedPath);
            }
         }
         catch(Exception x)
         {
            lblStatus.Text = x.Message;
         }
      }

      private void chkExcludeSystem_CheckedChanged(object sender, System.EventArgs e)
      {
         if (chkExcludeSystem.Checked == true)
         {
            // Adds both system-directory values, even when they give the same path.
            objIndexer.AddExcludedDirectory(Environment.SystemDirectory);
            objIndexer.AddExcludedDirectory(Environment.GetFolderPath(Environment.SpecialFolder.System));            
         }
      }

      private void chkExcludeApplication_CheckedChanged(object sender, System.EventArgs e)
      {
         if (chkExcludeApplication.Checked == true)
         {
            // Adds five special folders; unchecking the box does not remove them.
            objIndexer.AddExcludedDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            objIndexer.AddExcludedDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles));
            objIndexer.AddExcludedDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            objIndexer.AddExcludedDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            objIndexer.AddExcludedDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
         }
      }

      /// <summary>
      /// Does nothing; the box is read only by the two button handlers.
      /// </summary>
      private void chkTempInternet_CheckedChanged(object sender, System.EventArgs e)
      {
      
      }

	}
}
