/*
 * Main window of a media cataloging program. It builds the controls, gives each one to an
 * iCatUserInterface object held in iCatUI, and then forwards every user action to that object.
 * InitializeUserInterface sets iCatUI's properties to these controls, so it needs both the
 * controls from InitializeComponent and the iCatUI instance to exist first. Only after that does
 * the constructor load settings and report styles, check for updates and apply the indexer
 * options. Every handler except btnStopCatalog_Click catches its own exceptions and hands them to
 * iCatUI.ExceptionHandler, so a failing action leaves the form open. Dispose saves settings and
 * then closes iCatUI.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace PrineVan
{
	/// <summary>
	/// iCatalog is a simple interface for cataloging images and music.
	/// </summary>
	public class iCatalog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in the constructor after InitializeComponent and used by every handler and by
		/// Dispose, so none of them can run before it exists.
		/// </summary>
		private iCatUserInterface iCatUI;
		private System.Windows.Forms.MainMenu iCatMenu;
		private System.Windows.Forms.FolderBrowserDialog iCatFolderBrowser;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuAbout;
		/// <summary>
		/// Shared status bar: the constructor writes start-up failures here, and iCatUI gets the
		/// same control through its StatusBar property.
		/// </summary>
		private System.Windows.Forms.StatusBar iCatStatus;
		private System.Windows.Forms.TabControl iCatTabs;
		private System.Windows.Forms.TabPage tabCatalog;
		private System.Windows.Forms.TabPage tabReports;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox chkExcludeApplication;
		private System.Windows.Forms.CheckBox chkExcludeSystem;
		private System.Windows.Forms.CheckBox chkTempInternet;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox chkWebImages;
		private System.Windows.Forms.CheckBox chkRawImages;
		private System.Windows.Forms.CheckBox chkDigitalImages;
		private System.Windows.Forms.CheckBox chkDigitalAudio;
		private System.Windows.Forms.CheckBox chkWMA;
		private System.Windows.Forms.CheckBox chkiTunes;
		private System.Windows.Forms.CheckBox chkMP3;
		private System.Windows.Forms.ProgressBar iCatProgressBar;
		private System.Windows.Forms.CheckBox chkSubDirs;
		private System.Windows.Forms.Button btnSelectDirectory;
		private System.Windows.Forms.TextBox txtSelectedDirectory;
		/// <summary>
		/// Starts hidden and disabled; btnStartCatalog_Click shows it only for the length of one
		/// CatalogFiles call.
		/// </summary>
		private System.Windows.Forms.Button btnStopCatalog;
		/// <summary>
		/// Starts disabled and is enabled by the first directory pick or any change to the
		/// directory text.
		/// </summary>
		private System.Windows.Forms.Button btnStartCatalog;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.ComboBox cmbReportList;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ListBox lstSource;
		private System.Windows.Forms.ListBox lstDestination;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.Label lblDestination;
		private System.Windows.Forms.Button btnRunReport;
		private System.Windows.Forms.SaveFileDialog iCatFileDialog;
		/// <summary>
		/// Both sides work on this one ListBox: the form adds and removes paths directly, and
		/// iCatUI holds it as ExcludedDirectories.
		/// </summary>
		private System.Windows.Forms.ListBox lstExcludedDirectories;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Button btnExcludeDirectory;
		private System.Windows.Forms.Button btnRemoveExcludedDirectory;
		private System.Windows.Forms.ToolTip iCatToolTip;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ColumnHeader colFile;
		private System.Windows.Forms.ColumnHeader colPath;
		private System.Windows.Forms.ListView lsvSearchResults;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.CheckBox chkImages;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.CheckBox chkMusic;
		private System.Windows.Forms.ColumnHeader colType;
		private System.Windows.Forms.TabPage tabSearch;
		private System.Windows.Forms.MenuItem menuSettings;
		private System.Windows.Forms.MenuItem menuUpdates;
		private System.Windows.Forms.MenuItem menuSupport;
		private System.Windows.Forms.MenuItem menuDeepPrune;
		private System.Windows.Forms.MenuItem menuClearLog;
		private System.Windows.Forms.MenuItem menuUserGuide;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="iCatalog"/> class.
		/// </summary>
		public iCatalog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Creating iCatUI and giving it the controls is the only start-up step whose failure
			// ends the program; each of the later steps fails on its own.
			try
			{
				iCatUI = new iCatUserInterface();
				this.InitializeUserInterface();
			}
			catch(Exception err)
			{
				// The user is told the reason before the application exits; no message loop runs
				// yet, so the process itself is ended.
				System.Windows.Forms.MessageBox.Show("Unable to initialize Application.  Visit http://icatalog.example for support. " + Environment.NewLine + "Error: " + err.Message, "Error Initializing iCatalog");
				// Exit code 1 tells the caller that start-up failed.
				System.Environment.Exit(1);
			}

			// Each of the next four steps has its own try. A failure in one is reported and the
			// following steps still run.
			try
			{
				iCatUI.LoadSettings();
			}
			catch(Exception)
			{
				// Each failing step below overwrites this same status text, so only the last
				// failure's message stays visible.
				this.iCatStatus.Text = "Trouble Loading Settings for iCatalog";
			}

			try
			{
				iCatUI.InitializeReports();
			}
			catch(Exception)
			{
				this.iCatStatus.Text = "Trouble Initializing Report Styles for iCatalog";
			}

			try
			{
				// Passes false at start-up; menuUpdates_click passes true when the user turns the
				// option back on.
				iCatUI.CheckForUpdates(false);
			}
			catch(Exception)
			{
				this.iCatStatus.Text = "Trouble Checking for iCatalog Updates";
			}

			try
			{
				// Also called from every option handler below, so it runs once here before the
				// user has changed anything. Its errors go to ExceptionHandler rather than to the
				// status bar.
				iCatUI.IndexerOptionsChanged();
			}
			catch(Exception err)
			{
				iCatUI.ExceptionHandler(err);
			}
		}


		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Application.Run shows the form and runs the message loop until the form closes.
			// WinForms dialogs such as FolderBrowserDialog need the [STAThread] apartment set on
			// Main.
			System.Windows.Forms.Application.Run(new iCatalog());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed clean-up runs only when disposing is true. Settings are saved before iCatUI
			// is closed, so the save happens while iCatUI is still open.
			if (disposing)
			{
				iCatUI.SaveSettings();
				iCatUI.Close();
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
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(iCatalog));
			this.iCatFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.iCatMenu = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuSettings = new System.Windows.Forms.MenuItem();
			this.menuUpdates = new System.Windows.Forms.MenuItem();
			this.menuDeepPrune = new System.Windows.Forms.MenuItem();
			this.menuClearLog = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.menuUserGuide = new System.Windows.Forms.MenuItem();
			this.menuSupport = new System.Windows.Forms.MenuItem();
			this.iCatStatus = new System.Windows.Forms.StatusBar();
			this.iCatTabs = new System.Windows.Forms.TabControl();
			this.tabCatalog = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.btnExcludeDirectory = new System.Windows.Forms.Button();
			this.btnRemoveExcludedDirectory = new System.Windows.Forms.Button();
			this.lstExcludedDirectories = new System.Windows.Forms.ListBox();
			this.chkExcludeApplication = new System.Windows.Forms.CheckBox();
			this.chkExcludeSystem = new System.Windows.Forms.CheckBox();
			this.chkTempInternet = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtSelectedDirectory = new System.Windows.Forms.TextBox();
			this.btnSelectDirectory = new System.Windows.Forms.Button();
			this.chkSubDirs = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnStopCatalog = new System.Windows.Forms.Button();
			this.btnStartCatalog = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkDigitalAudio = new System.Windows.Forms.CheckBox();
			this.chkWMA = new System.Windows.Forms.CheckBox();
			this.chkiTunes = new System.Windows.Forms.CheckBox();
			this.chkMP3 = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkWebImages = new System.Windows.Forms.CheckBox();
			this.chkRawImages = new System.Windows.Forms.CheckBox();
			this.chkDigitalImages = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.iCatProgressBar = new System.Windows.Forms.ProgressBar();
			this.tabReports = new System.Windows.Forms.TabPage();
			this.panel5 = new System.Windows.Forms.Panel();
			this.btnRunReport = new System.Windows.Forms.Button();
			this.lblDestination = new System.Windows.Forms.Label();
			this.lblSource = new System.Windows.Forms.Label();
			this.lstDestination = new System.Windows.Forms.ListBox();
			this.lstSource = new System.Windows.Forms.ListBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.cmbReportList = new System.Windows.Forms.ComboBox();
			this.tabSearch = new System.Windows.Forms.TabPage();
			this.panel8 = new System.Windows.Forms.Panel();
			this.lsvSearchResults = new System.Windows.Forms.ListView();
			this.colFile = new System.Windows.Forms.ColumnHeader();
			this.colPath = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.label10 = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.btnSearch = new System.Windows.Forms.Button();
			this.panel9 = new System.Windows.Forms.Panel();
			this.chkMusic = new System.Windows.Forms.CheckBox();
			this.chkImages = new System.Windows.Forms.CheckBox();
			this.iCatFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.iCatToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.iCatTabs.SuspendLayout();
			this.tabCatalog.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.panel6.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabReports.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabSearch.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel9.SuspendLayout();
			this.SuspendLayout();
			// 
			// iCatMenu
			// 
			this.iCatMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuFile,
																					 this.menuSettings,
																					 this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuExit});
			this.menuFile.Text = "File";
			// 
			// menuExit
			// 
			this.menuExit.Index = 0;
			this.menuExit.Text = "Exit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuSettings
			// 
			this.menuSettings.Index = 1;
			this.menuSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuUpdates,
																						 this.menuDeepPrune,
																						 this.menuClearLog});
			this.menuSettings.Text = "Tools";
			// 
			// menuUpdates
			// 
			this.menuUpdates.Checked = true;
			this.menuUpdates.Index = 0;
			this.menuUpdates.Text = "Check for Updates";
			this.menuUpdates.Click += new System.EventHandler(this.menuUpdates_click);
			// 
			// menuDeepPrune
			// 
			this.menuDeepPrune.Index = 1;
			this.menuDeepPrune.Text = "Remove Deleted Files from Catalog";
			this.menuDeepPrune.Click += new System.EventHandler(this.menuDeepPrune_Click);
			// 
			// menuClearLog
			// 
			this.menuClearLog.Index = 2;
			this.menuClearLog.Text = "Clear Log Entries";
			this.menuClearLog.Click += new System.EventHandler(this.menuClearLog_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 2;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuAbout,
																					 this.menuUserGuide,
																					 this.menuSupport});
			this.menuHelp.Text = "Help";
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 0;
			this.menuAbout.Text = "About iCatalog";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// menuUserGuide
			// 
			this.menuUserGuide.Index = 1;
			this.menuUserGuide.Text = "User Guide";
			this.menuUserGuide.Click += new System.EventHandler(this.menuUserGuide_Click);
			// 
			// menuSupport
			// 
			this.menuSupport.Index = 2;
			this.menuSupport.Text = "iCatalog Suport Site";
			this.menuSupport.Click += new System.EventHandler(this.menuSupport_Click);
			// 
			// iCatStatus
			// 
			this.iCatStatus.Location = new System.Drawing.Point(0, 371);
			this.iCatStatus.Name = "iCatStatus";
			this.iCatStatus.Size = new System.Drawing.Size(624, 22);
			this.iCatStatus.TabIndex = 0;
			this.iCatStatus.Text = "iCatalog";
			// 
			// iCatTabs
			// 
			this.iCatTabs.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.tabCatalog,
																				   this.tabReports,
																				   this.tabSearch});
			this.iCatTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.iCatTabs.Location = new System.Drawing.Point(0, 0);
			this.iCatTabs.Name = "iCatTabs";
			this.iCatTabs.SelectedIndex = 0;
			this.iCatTabs.Size = new System.Drawing.Size(624, 371);
			this.iCatTabs.TabIndex = 1;
			this.iCatTabs.SelectedIndexChanged += new System.EventHandler(this.iCatTabs_SelectedIndexChanged);
			// 
			// tabCatalog
			// 
			this.tabCatalog.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.panel3,
																					 this.panel2,
																					 this.panel1,
																					 this.iCatProgressBar});
			this.tabCatalog.Location = new System.Drawing.Point(4, 22);
			this.tabCatalog.Name = "tabCatalog";
			this.tabCatalog.Size = new System.Drawing.Size(616, 345);
			this.tabCatalog.TabIndex = 0;
			this.tabCatalog.Text = "Catalog Files";
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.groupBox4,
																				 this.groupBox3,
																				 this.label2});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.DockPadding.All = 5;
			this.panel3.Location = new System.Drawing.Point(193, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(255, 322);
			this.panel3.TabIndex = 5;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.panel6,
																					 this.lstExcludedDirectories,
																					 this.chkExcludeApplication,
																					 this.chkExcludeSystem,
																					 this.chkTempInternet});
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox4.Location = new System.Drawing.Point(5, 85);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(245, 211);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Do Not Catalog Files In";
			// 
			// panel6
			// 
			this.panel6.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnExcludeDirectory,
																				 this.btnRemoveExcludedDirectory});
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(3, 175);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(239, 33);
			this.panel6.TabIndex = 19;
			// 
			// btnExcludeDirectory
			// 
			this.btnExcludeDirectory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExcludeDirectory.BackgroundImage")));
			this.btnExcludeDirectory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnExcludeDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExcludeDirectory.Location = new System.Drawing.Point(0, 0);
			this.btnExcludeDirectory.Name = "btnExcludeDirectory";
			this.btnExcludeDirectory.Size = new System.Drawing.Size(24, 24);
			this.btnExcludeDirectory.TabIndex = 19;
			this.btnExcludeDirectory.Click += new System.EventHandler(this.btnExcludeDirectory_Click);
			// 
			// btnRemoveExcludedDirectory
			// 
			this.btnRemoveExcludedDirectory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveExcludedDirectory.BackgroundImage")));
			this.btnRemoveExcludedDirectory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRemoveExcludedDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRemoveExcludedDirectory.Location = new System.Drawing.Point(24, 0);
			this.btnRemoveExcludedDirectory.Name = "btnRemoveExcludedDirectory";
			this.btnRemoveExcludedDirectory.Size = new System.Drawing.Size(24, 24);
			this.btnRemoveExcludedDirectory.TabIndex = 18;
			this.btnRemoveExcludedDirectory.Click += new System.EventHandler(this.btnRemoveExcludedDirectory_Click);
			// 
			// lstExcludedDirectories
			// 
			this.lstExcludedDirectories.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstExcludedDirectories.Location = new System.Drawing.Point(3, 80);
			this.lstExcludedDirectories.Name = "lstExcludedDirectories";
			this.lstExcludedDirectories.Size = new System.Drawing.Size(239, 95);
			this.lstExcludedDirectories.TabIndex = 18;
			// 
			// chkExcludeApplication
			// 
			this.chkExcludeApplication.Checked = true;
			this.chkExcludeApplication.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkExcludeApplication.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkExcludeApplication.Location = new System.Drawing.Point(3, 56);
			this.chkExcludeApplication.Name = "chkExcludeApplication";
			this.chkExcludeApplication.Size = new System.Drawing.Size(239, 24);
			this.chkExcludeApplication.TabIndex = 15;
			this.chkExcludeApplication.Text = "Exclude Application Directories";
			this.chkExcludeApplication.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// chkExcludeSystem
			// 
			this.chkExcludeSystem.Checked = true;
			this.chkExcludeSystem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkExcludeSystem.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkExcludeSystem.Location = new System.Drawing.Point(3, 40);
			this.chkExcludeSystem.Name = "chkExcludeSystem";
			this.chkExcludeSystem.Size = new System.Drawing.Size(239, 16);
			this.chkExcludeSystem.TabIndex = 14;
			this.chkExcludeSystem.Text = "Exclude System Directory";
			this.chkExcludeSystem.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// chkTempInternet
			// 
			this.chkTempInternet.Checked = true;
			this.chkTempInternet.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTempInternet.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkTempInternet.Location = new System.Drawing.Point(3, 16);
			this.chkTempInternet.Name = "chkTempInternet";
			this.chkTempInternet.Size = new System.Drawing.Size(239, 24);
			this.chkTempInternet.TabIndex = 13;
			this.chkTempInternet.Text = "Exclude Temporary Internet Files";
			this.chkTempInternet.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtSelectedDirectory,
																					this.btnSelectDirectory,
																					this.chkSubDirs});
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox3.Location = new System.Drawing.Point(5, 21);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(245, 64);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Selected Directory";
			// 
			// txtSelectedDirectory
			// 
			this.txtSelectedDirectory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSelectedDirectory.Location = new System.Drawing.Point(3, 16);
			this.txtSelectedDirectory.Name = "txtSelectedDirectory";
			this.txtSelectedDirectory.Size = new System.Drawing.Size(215, 20);
			this.txtSelectedDirectory.TabIndex = 5;
			this.txtSelectedDirectory.Text = "Please Select a Directory";
			this.txtSelectedDirectory.TextChanged += new System.EventHandler(this.txtSelectedDirectory_TextChanged);
			// 
			// btnSelectDirectory
			// 
			this.btnSelectDirectory.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSelectDirectory.Location = new System.Drawing.Point(218, 16);
			this.btnSelectDirectory.Name = "btnSelectDirectory";
			this.btnSelectDirectory.Size = new System.Drawing.Size(24, 21);
			this.btnSelectDirectory.TabIndex = 4;
			this.btnSelectDirectory.Text = "...";
			this.btnSelectDirectory.Click += new System.EventHandler(this.btnSelectDirectory_Click);
			// 
			// chkSubDirs
			// 
			this.chkSubDirs.Checked = true;
			this.chkSubDirs.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSubDirs.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.chkSubDirs.Location = new System.Drawing.Point(3, 37);
			this.chkSubDirs.Name = "chkSubDirs";
			this.chkSubDirs.Size = new System.Drawing.Size(239, 24);
			this.chkSubDirs.TabIndex = 3;
			this.chkSubDirs.Text = "Include Subdirectories";
			this.chkSubDirs.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(5, 5);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Catalog Files In";
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnStopCatalog,
																				 this.btnStartCatalog,
																				 this.label7,
																				 this.label5,
																				 this.label6,
																				 this.label4,
																				 this.label3});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.DockPadding.All = 5;
			this.panel2.Location = new System.Drawing.Point(448, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(168, 322);
			this.panel2.TabIndex = 4;
			// 
			// btnStopCatalog
			// 
			this.btnStopCatalog.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnStopCatalog.Enabled = false;
			this.btnStopCatalog.Image = ((System.Drawing.Image)(resources.GetObject("btnStopCatalog.Image")));
			this.btnStopCatalog.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnStopCatalog.Location = new System.Drawing.Point(5, 164);
			this.btnStopCatalog.Name = "btnStopCatalog";
			this.btnStopCatalog.Size = new System.Drawing.Size(158, 24);
			this.btnStopCatalog.TabIndex = 6;
			this.btnStopCatalog.Text = "Stop Catalog";
			this.btnStopCatalog.Visible = false;
			this.btnStopCatalog.Click += new System.EventHandler(this.btnStopCatalog_Click);
			// 
			// btnStartCatalog
			// 
			this.btnStartCatalog.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnStartCatalog.Enabled = false;
			this.btnStartCatalog.Image = ((System.Drawing.Image)(resources.GetObject("btnStartCatalog.Image")));
			this.btnStartCatalog.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnStartCatalog.Location = new System.Drawing.Point(5, 140);
			this.btnStartCatalog.Name = "btnStartCatalog";
			this.btnStartCatalog.Size = new System.Drawing.Size(158, 24);
			this.btnStartCatalog.TabIndex = 5;
			this.btnStartCatalog.Text = "Start Catalog";
			this.btnStartCatalog.Click += new System.EventHandler(this.btnStartCatalog_Click);
			// 
			// label7
			// 
			this.label7.Dock = System.Windows.Forms.DockStyle.Top;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(5, 117);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(158, 23);
			this.label7.TabIndex = 4;
			this.label7.Text = "Step 3";
			// 
			// label5
			// 
			this.label5.Dock = System.Windows.Forms.DockStyle.Top;
			this.label5.Location = new System.Drawing.Point(5, 84);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(158, 33);
			this.label5.TabIndex = 3;
			this.label5.Text = "Select the directories to catalog";
			// 
			// label6
			// 
			this.label6.Dock = System.Windows.Forms.DockStyle.Top;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(5, 61);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(158, 23);
			this.label6.TabIndex = 2;
			this.label6.Text = "Step 2";
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Location = new System.Drawing.Point(5, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(158, 33);
			this.label4.TabIndex = 1;
			this.label4.Text = "Select the types of media to catalog";
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(5, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(158, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "Step 1";
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.groupBox2,
																				 this.groupBox1,
																				 this.label1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.DockPadding.All = 5;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(193, 322);
			this.panel1.TabIndex = 3;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chkDigitalAudio,
																					this.chkWMA,
																					this.chkiTunes,
																					this.chkMP3});
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(5, 121);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(183, 127);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Catalog Music";
			// 
			// chkDigitalAudio
			// 
			this.chkDigitalAudio.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDigitalAudio.Location = new System.Drawing.Point(3, 88);
			this.chkDigitalAudio.Name = "chkDigitalAudio";
			this.chkDigitalAudio.Size = new System.Drawing.Size(177, 32);
			this.chkDigitalAudio.TabIndex = 3;
			this.chkDigitalAudio.Text = "Digital Audio (.WAV, .MIDI, .RA)";
			this.chkDigitalAudio.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// chkWMA
			// 
			this.chkWMA.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkWMA.Location = new System.Drawing.Point(3, 64);
			this.chkWMA.Name = "chkWMA";
			this.chkWMA.Size = new System.Drawing.Size(177, 24);
			this.chkWMA.TabIndex = 2;
			this.chkWMA.Text = "Windows Media (.WMA)";
			this.chkWMA.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// chkiTunes
			// 
			this.chkiTunes.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkiTunes.Location = new System.Drawing.Point(3, 40);
			this.chkiTunes.Name = "chkiTunes";
			this.chkiTunes.Size = new System.Drawing.Size(177, 24);
			this.chkiTunes.TabIndex = 1;
			this.chkiTunes.Text = "iTunes (.M4P, .M4A, .AAC)";
			this.chkiTunes.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// chkMP3
			// 
			this.chkMP3.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkMP3.Location = new System.Drawing.Point(3, 16);
			this.chkMP3.Name = "chkMP3";
			this.chkMP3.Size = new System.Drawing.Size(177, 24);
			this.chkMP3.TabIndex = 0;
			this.chkMP3.Text = "MP3 Files";
			this.chkMP3.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chkWebImages,
																					this.chkRawImages,
																					this.chkDigitalImages});
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(5, 21);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(183, 100);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Catalog Images";
			// 
			// chkWebImages
			// 
			this.chkWebImages.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkWebImages.Location = new System.Drawing.Point(3, 64);
			this.chkWebImages.Name = "chkWebImages";
			this.chkWebImages.Size = new System.Drawing.Size(177, 32);
			this.chkWebImages.TabIndex = 2;
			this.chkWebImages.Text = "Web Images (.GIF, .BMP, .PNG)";
			this.chkWebImages.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// chkRawImages
			// 
			this.chkRawImages.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkRawImages.Location = new System.Drawing.Point(3, 40);
			this.chkRawImages.Name = "chkRawImages";
			this.chkRawImages.Size = new System.Drawing.Size(177, 24);
			this.chkRawImages.TabIndex = 1;
			this.chkRawImages.Text = "Raw Digital Images";
			this.chkRawImages.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// chkDigitalImages
			// 
			this.chkDigitalImages.Checked = true;
			this.chkDigitalImages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDigitalImages.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkDigitalImages.Location = new System.Drawing.Point(3, 16);
			this.chkDigitalImages.Name = "chkDigitalImages";
			this.chkDigitalImages.Size = new System.Drawing.Size(177, 24);
			this.chkDigitalImages.TabIndex = 0;
			this.chkDigitalImages.Text = "Digital Images (.JPG)";
			this.chkDigitalImages.CheckedChanged += new System.EventHandler(this.IndexerOptions_Changed);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "What to Catalog";
			// 
			// iCatProgressBar
			// 
			this.iCatProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.iCatProgressBar.Location = new System.Drawing.Point(0, 322);
			this.iCatProgressBar.Name = "iCatProgressBar";
			this.iCatProgressBar.Size = new System.Drawing.Size(616, 23);
			this.iCatProgressBar.TabIndex = 2;
			// 
			// tabReports
			// 
			this.tabReports.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.panel5,
																					this.panel4});
			this.tabReports.Location = new System.Drawing.Point(4, 22);
			this.tabReports.Name = "tabReports";
			this.tabReports.Size = new System.Drawing.Size(616, 345);
			this.tabReports.TabIndex = 1;
			this.tabReports.Text = "Generate Reports";
			// 
			// panel5
			// 
			this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnRunReport,
																				 this.lblDestination,
																				 this.lblSource,
																				 this.lstDestination,
																				 this.lstSource});
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 40);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(616, 305);
			this.panel5.TabIndex = 1;
			// 
			// btnRunReport
			// 
			this.btnRunReport.Image = ((System.Drawing.Image)(resources.GetObject("btnRunReport.Image")));
			this.btnRunReport.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnRunReport.Location = new System.Drawing.Point(216, 232);
			this.btnRunReport.Name = "btnRunReport";
			this.btnRunReport.Size = new System.Drawing.Size(144, 24);
			this.btnRunReport.TabIndex = 4;
			this.btnRunReport.Text = "Run Report";
			this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
			// 
			// lblDestination
			// 
			this.lblDestination.AutoSize = true;
			this.lblDestination.Location = new System.Drawing.Point(320, 24);
			this.lblDestination.Name = "lblDestination";
			this.lblDestination.Size = new System.Drawing.Size(166, 16);
			this.lblDestination.TabIndex = 3;
			this.lblDestination.Text = "Select the Destination Datastore";
			this.lblDestination.Visible = false;
			// 
			// lblSource
			// 
			this.lblSource.AutoSize = true;
			this.lblSource.Location = new System.Drawing.Point(16, 24);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(146, 16);
			this.lblSource.TabIndex = 2;
			this.lblSource.Text = "Select the Source Datastore";
			// 
			// lstDestination
			// 
			this.lstDestination.Location = new System.Drawing.Point(320, 48);
			this.lstDestination.Name = "lstDestination";
			this.lstDestination.Size = new System.Drawing.Size(264, 173);
			this.lstDestination.TabIndex = 1;
			this.lstDestination.Visible = false;
			// 
			// lstSource
			// 
			this.lstSource.Location = new System.Drawing.Point(16, 48);
			this.lstSource.Name = "lstSource";
			this.lstSource.Size = new System.Drawing.Size(264, 173);
			this.lstSource.TabIndex = 0;
			// 
			// panel4
			// 
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.label8,
																				 this.cmbReportList});
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(616, 40);
			this.panel4.TabIndex = 0;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(72, 8);
			this.label8.Name = "label8";
			this.label8.TabIndex = 1;
			this.label8.Text = "Select a Report";
			// 
			// cmbReportList
			// 
			this.cmbReportList.Location = new System.Drawing.Point(176, 8);
			this.cmbReportList.Name = "cmbReportList";
			this.cmbReportList.Size = new System.Drawing.Size(320, 21);
			this.cmbReportList.TabIndex = 0;
			this.cmbReportList.SelectedIndexChanged += new System.EventHandler(this.cmbReportList_SelectedIndexChanged);
			// 
			// tabSearch
			// 
			this.tabSearch.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.panel8,
																					this.panel7});
			this.tabSearch.Location = new System.Drawing.Point(4, 22);
			this.tabSearch.Name = "tabSearch";
			this.tabSearch.Size = new System.Drawing.Size(616, 345);
			this.tabSearch.TabIndex = 2;
			this.tabSearch.Text = "Search Catalog";
			// 
			// panel8
			// 
			this.panel8.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lsvSearchResults,
																				 this.label10});
			this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel8.Location = new System.Drawing.Point(0, 56);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(616, 289);
			this.panel8.TabIndex = 3;
			// 
			// lsvSearchResults
			// 
			this.lsvSearchResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.colFile,
																							   this.colPath,
																							   this.colType});
			this.lsvSearchResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lsvSearchResults.FullRowSelect = true;
			this.lsvSearchResults.GridLines = true;
			this.lsvSearchResults.Location = new System.Drawing.Point(0, 23);
			this.lsvSearchResults.Name = "lsvSearchResults";
			this.lsvSearchResults.Size = new System.Drawing.Size(616, 266);
			this.lsvSearchResults.TabIndex = 4;
			this.lsvSearchResults.View = System.Windows.Forms.View.Details;
			this.lsvSearchResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvSearchResults_ColumnClick);
			// 
			// colFile
			// 
			this.colFile.Text = "File Name";
			this.colFile.Width = 126;
			// 
			// colPath
			// 
			this.colPath.Text = "Directory Path";
			this.colPath.Width = 367;
			// 
			// colType
			// 
			this.colType.Text = "Item Type";
			this.colType.Width = 59;
			// 
			// label10
			// 
			this.label10.Dock = System.Windows.Forms.DockStyle.Top;
			this.label10.Location = new System.Drawing.Point(0, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(616, 23);
			this.label10.TabIndex = 3;
			this.label10.Text = "Search Results";
			// 
			// panel7
			// 
			this.panel7.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.txtSearch,
																				 this.label9,
																				 this.btnSearch,
																				 this.panel9});
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(616, 56);
			this.panel7.TabIndex = 2;
			// 
			// txtSearch
			// 
			this.txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtSearch.Location = new System.Drawing.Point(112, 0);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(392, 20);
			this.txtSearch.TabIndex = 6;
			this.txtSearch.Text = "";
			this.iCatToolTip.SetToolTip(this.txtSearch, "The Search Term is case sensitive and does not support wild cards");
			// 
			// label9
			// 
			this.label9.Dock = System.Windows.Forms.DockStyle.Left;
			this.label9.Location = new System.Drawing.Point(0, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(112, 24);
			this.label9.TabIndex = 5;
			this.label9.Text = "Enter Search Term";
			// 
			// btnSearch
			// 
			this.btnSearch.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
			this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.btnSearch.Location = new System.Drawing.Point(504, 0);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(112, 24);
			this.btnSearch.TabIndex = 4;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// panel9
			// 
			this.panel9.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.chkMusic,
																				 this.chkImages});
			this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel9.Location = new System.Drawing.Point(0, 24);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(616, 32);
			this.panel9.TabIndex = 3;
			// 
			// chkMusic
			// 
			this.chkMusic.Checked = true;
			this.chkMusic.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkMusic.Location = new System.Drawing.Point(224, 0);
			this.chkMusic.Name = "chkMusic";
			this.chkMusic.Size = new System.Drawing.Size(96, 16);
			this.chkMusic.TabIndex = 1;
			this.chkMusic.Text = "Search Music";
			// 
			// chkImages
			// 
			this.chkImages.Checked = true;
			this.chkImages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkImages.Location = new System.Drawing.Point(112, 0);
			this.chkImages.Name = "chkImages";
			this.chkImages.Size = new System.Drawing.Size(100, 16);
			this.chkImages.TabIndex = 0;
			this.chkImages.Text = "Search Images";
			// 
			// iCatalog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 393);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.iCatTabs,
																		  this.iCatStatus});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.iCatMenu;
			this.Name = "iCatalog";
			this.Text = "iCatalog";
			this.iCatTabs.ResumeLayout(false);
			this.tabCatalog.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabReports.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.tabSearch.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Initializes the user interface.
		/// </summary>
		public void InitializeUserInterface()
		{
			// Controls are reference types, so iCatUI and the form's fields point at the same
			// objects, and a change made by either side shows on screen.
			try
			{
				this.iCatUI.StatusBar = iCatStatus;
				this.iCatUI.ProgressBar = this.iCatProgressBar;
				this.iCatUI.UpdateMenu = this.menuUpdates;
				this.iCatUI.DigitalImageCheck = this.chkDigitalImages;
				this.iCatUI.RawImageCheck = this.chkRawImages;
				this.iCatUI.WebImageCheck = this.chkWebImages;
				this.iCatUI.MP3Check = this.chkMP3;
				this.iCatUI.iTunesCheck = this.chkiTunes;
				this.iCatUI.WMACheck = this.chkWMA;
				this.iCatUI.DigitalAudioCheck = this.chkDigitalAudio;
				this.iCatUI.SubdirectoriesCheck = this.chkSubDirs;
				this.iCatUI.TemporaryInternetCheck = this.chkTempInternet;
				this.iCatUI.SystemDirectoriesCheck = this.chkExcludeSystem;
				this.iCatUI.AppDirectoriesCheck = this.chkExcludeApplication;
				this.iCatUI.ExcludedDirectories = this.lstExcludedDirectories;
				this.iCatUI.ReportList = this.cmbReportList;
				this.iCatUI.SourceDataStores = this.lstSource;
				this.iCatUI.DestinationDataStores = this.lstDestination;
				this.iCatUI.SourceLabel = this.lblSource;
				this.iCatUI.DestinationLabel = this.lblDestination;
				this.iCatUI.SaveFileDialog = this.iCatFileDialog;
				this.iCatUI.SearchResults = this.lsvSearchResults;
				// These two buttons show only a background image and no text, so the tooltips are
				// their only label.
				this.iCatToolTip.SetToolTip(this.btnExcludeDirectory, "Click to manually add a directory to exclude");
				this.iCatToolTip.SetToolTip(this.btnRemoveExcludedDirectory, "Select a directory from the list box and click to remove");
			}
			catch(Exception err)
			{
				// This catch handles the error itself. The constructor's catch around this call
				// therefore never sees it, and start-up continues.
				iCatUI.ExceptionHandler(err);
			}
		}

		/// <summary>
		/// Method to handle any change to indexer options on the user interface.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void IndexerOptions_Changed(object sender, System.EventArgs e)
		{
			// Shared CheckedChanged handler for the eleven checkboxes on the catalog tab. The
			// designer sets Checked before it attaches this handler, so the handler does not fire
			// during InitializeComponent, while iCatUI is still null.
			try
			{
				this.iCatUI.IndexerOptionsChanged();
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		/// <summary>
		/// Method to handle any change to the selected tab.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void iCatTabs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Index 1 is Generate Reports, since iCatTabs holds Catalog, Reports and Search in
				// that order. The data store lists are refreshed each time that tab is opened.
				if (this.iCatTabs.SelectedIndex == 1)
				{
					this.iCatUI.UpdateDataStoreLists();
				}
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		/// <summary>
		/// Method to handle selection of a new directory to be cataloged.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnSelectDirectory_Click(object sender, System.EventArgs e)
		{
			try
			{
				// ShowDialog blocks until the dialog closes. Any result other than OK leaves the
				// path and the Start button as they were.
				System.Windows.Forms.DialogResult response = this.iCatFolderBrowser.ShowDialog();
				if (response == System.Windows.Forms.DialogResult.OK)
				{
					// Setting Text raises txtSelectedDirectory_TextChanged, which stores
					// IndexPath, calls IndexerOptionsChanged and enables Start. If the same folder
					// is picked again, the text does not change, no event fires, and only the next
					// two lines run.
					this.txtSelectedDirectory.Text = this.iCatFolderBrowser.SelectedPath;
					iCatUI.IndexerOptionsChanged();
					this.btnStartCatalog.Enabled = true;
				}
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		/// <summary>
		/// Method to handle event when the selected directory for the catalog changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void txtSelectedDirectory_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Runs on every edit, whether typed or picked, so a single typed character is
				// enough to enable Start.
				this.iCatUI.IndexPath = this.txtSelectedDirectory.Text;
				this.iCatUI.IndexerOptionsChanged();
				this.btnStartCatalog.Enabled = true;
			}
			catch(Exception err)
			{
				iCatUI.ExceptionHandler(err);
			}
		}

		/// <summary>
		/// Method to handle event when user presses Start Catalog button.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnStartCatalog_Click(object sender, System.EventArgs e)
		{
			try
			{
				// While iCatUI reports an active run, a click does nothing.
				if (!this.iCatUI.CatalogActive)
				{
					// The Stop button is shown only while CatalogFiles is running. It is hidden
					// again when that call returns, with or without an exception.
					this.btnStopCatalog.Visible = true;
					this.btnStopCatalog.Enabled = true;
					try
					{
						this.iCatUI.CatalogFiles();
					}
					finally
					{
						this.btnStopCatalog.Visible = false;
						this.btnStopCatalog.Enabled = false;
					}
				}
			}
			catch(Exception err)
			{
				// Keeps the original error as InnerException and adds the handler's name to the
				// message.
				Exception ex = new Exception("Unhandled Exception in iCatalog:btnStartCatalog_Click: " + err.Message, err);
				this.iCatUI.ExceptionHandler(ex);
			}
		}

		private void btnRunReport_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.iCatUI.RunReport();
			}
			catch(Exception err)
			{
				iCatUI.ExceptionHandler(err);
			}
		}

		private void cmbReportList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// SelectedIndex can be -1 when nothing is selected; that value is passed on
				// unchanged.
				this.iCatUI.SelectReport(this.cmbReportList.SelectedIndex);
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		private void btnStopCatalog_Click(object sender, System.EventArgs e)
		{
			// Only asks iCatUI to stop. The button is hidden again by the finally block in
			// btnStartCatalog_Click once CatalogFiles returns.
			this.iCatUI.Cancel();
		}

		private void btnExcludeDirectory_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.DialogResult response = this.iCatFolderBrowser.ShowDialog();
				if (response == System.Windows.Forms.DialogResult.OK)
				{
					// Paths are added as picked, so choosing the same folder twice lists it twice.
					// iCatUI is then told, because it reads this same ListBox.
					this.lstExcludedDirectories.Items.Add(this.iCatFolderBrowser.SelectedPath);
					iCatUI.IndexerOptionsChanged();
				}
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		private void btnRemoveExcludedDirectory_Click(object sender, System.EventArgs e)
		{
			try
			{
				// SelectedIndex is -1 when no row is selected, and the click then does nothing.
				if (this.lstExcludedDirectories.SelectedIndex > -1)
				{
					this.lstExcludedDirectories.Items.RemoveAt(this.lstExcludedDirectories.SelectedIndex);
					iCatUI.IndexerOptionsChanged();
				}
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Passes the raw text and both checkbox states; the call still runs when both
				// boxes are unchecked.
				this.iCatUI.Search(this.txtSearch.Text, this.chkImages.Checked, this.chkMusic.Checked);
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		private void lsvSearchResults_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Each header click installs a new comparer for that column index: 0 is File Name, 1
			// is Directory Path and 2 is Item Type.
			try
			{
				// Create a comparer for creating sorted views in a ListView
				this.lsvSearchResults.ListViewItemSorter = new ListViewItemComparer(e.Column);

				// Sort the view
				this.lsvSearchResults.Sort();
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}
		
		private void menuUpdates_click(object sender, System.EventArgs e)
		{
			try
			{
				// The menu starts checked. Turning it off only clears the check; turning it on
				// also runs an update check right away, with true.
				if (this.menuUpdates.Checked == true)
				{
					this.menuUpdates.Checked = false;
				}
				else
				{
					this.menuUpdates.Checked = true;
					this.iCatUI.CheckForUpdates(true);
				}
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		private void menuSupport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Process.Start with a URL string opens it through the shell's default handler.
				// Both catches below hand the error to ExceptionHandler in the same way.
				Process.Start(this.iCatUI.SupportURL);
			}
			catch(System.ComponentModel.Win32Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		private void menuUserGuide_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the user guide beside the program with the shell's default handler.
				Process.Start(Application.StartupPath + "\\" + this.iCatUI.UserGuideURL);
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Closing the main form ends Application.Run in Main and disposes the form, and
				// Dispose is where settings are saved.
				this.Close();
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}
		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each click creates a new modeless About form and passes it iCatUI, so repeated
				// clicks open more than one window.
				iCatalogAbout aboutForm = new PrineVan.iCatalogAbout(iCatUI);
				aboutForm.Show();
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		private void menuDeepPrune_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only OK continues. Cancel, or closing the box, returns Cancel and nothing is
				// removed.
				DialogResult result = System.Windows.Forms.MessageBox.Show("This operation will remove information from the catalog for any files that are no longer present (i.e. have been deleted)", "Please Confirm", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
				if(result == DialogResult.OK)
				{
					iCatUI.DeepPrune();
				}
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}

		private void menuClearLog_Click(object sender, System.EventArgs e)
		{
			try
			{
				DialogResult result = System.Windows.Forms.MessageBox.Show("This operation will remove all log entries", "Please Confirm", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
				if(result == DialogResult.OK)
				{
					// Runs only after the user confirms with OK.
					this.iCatUI.ClearIndexLog();
				}
			}
			catch(Exception err)
			{
				this.iCatUI.ExceptionHandler(err);
			}
		}
	}
}
