/*
 * Connects the Windows Forms controls a form hands in to an indexer and a catalog, and drives
 * counting, cataloging, searching, report generation, update checks and settings storage. Events
 * from the indexer and catalog come back into the handlers here, which write to the catalog, move
 * the progress bar, update the status bar, pump messages with Application.DoEvents and pass on
 * cancellation. Shared flags steer the work: m_catalogActive switches the directory handler
 * between counting and cataloging, m_updateIndexerOptions marks the file-type and exclusion lists
 * for a rebuild before the next run, and m_cancel, set by Cancel, is polled inside the handlers.
 * Report stylesheets are found in the startup folder and kept in m_colReports in the same order as
 * the report combo, whose selected index picks one to run against the data stores chosen in two
 * list boxes. Almost every public method catches its own exceptions and passes them to
 * ExceptionHandler, which needs StatusBar to be assigned.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;

namespace PrineVan
{
	/// <summary>iCatalog User Interface Class</summary>
	///
	/// <remarks>
	/// <para>Provides the class definition for the user interface component 
	/// for the iCatalog project.  This class is instantiated by the form class
	/// and provides UI hooks for the major proceedures defined in the iCatCatalog
	/// and iCatIndexer Classes.  All trapped Exceptions can be relayed to the 
	/// user interface for display.</para>
	/// </remarks>
	public class iCatUserInterface
	{
		#region iCatUserInterface Definition
		/// <summary>
		/// Runs before the form has assigned any controls, so it only builds the report list, the
		/// indexer and the catalog; any method that reads a control or calls WriteStatus needs the
		/// matching property set first.
		/// </summary>
		public iCatUserInterface ()
		{
			try
			{
				// Created ahead of InitializeMembers, so the report list exists even if building
				// the indexer or catalog throws.
				m_colReports = new ArrayList();
				InitializeMembers ();	
			}
			catch (Exception exToCatch) 
			{
				Exception myEx = new Exception ("Unhandled Exception in iCatUI/iCatUserInterface", exToCatch);
				ExceptionHandler (myEx);	
			} 	
		}
		#endregion
	
		#region iCatUserInterface Constants
			/// <summary>
			/// Each of these three file names is joined to Application.StartupPath with a
			/// backslash, so the files sit beside the executable.
			/// </summary>
			private const string CATALOG_FILE = "iCatalog.xml";
			private const string LOG_FILE = "iCatalogLog.xml";
			private const string SETTINGS_FILE = "iCatalogSettings.xml";
			/// <summary>
			/// Fetched by CheckForUpdates; its root element must carry current_version and
			/// download_url attributes, and its first child must be a CDATA section.
			/// </summary>
			private const string CHECK_UPDATE_URL = "https://www.updates.example/iCatalogVersionStatus.xml";
			/// <summary>
			/// Compared with the remote current_version by plain string inequality, so any
			/// difference at all counts as an update.
			/// </summary>
			private const string APPLICATION_VERSION = "1.0.0";
			private const string APPLICATION_URL = "http://icatalog.example";
			private const string SUPPORT_URL = "http://icatalogsupport.example";
			private const string USERGUIDE_URL = "iCatalogUserGuide.pdf";
		#endregion 
		#region iCatUserInterface Members
		/// <summary>
		/// Date of the last successful update check, stored as text in the current culture's short
		/// date format ("d") and read back with DateTime.Parse; it is persisted as the check_date
		/// attribute in the settings file.
		/// </summary>
		protected string m_dateVersionCheck;
		protected StatusBar m_status;
		protected ProgressBar m_progress;
		protected iCatCatalog m_catalog;
		protected XmlDocument m_settings;
		protected iCatIndexer m_indexer;
		protected CheckBox m_chkDigitalImg;
		protected CheckBox m_chkRawImg;
		protected CheckBox m_chkWebImg;
		protected CheckBox m_chkMP3;
		protected CheckBox m_chkiTunes;
		protected CheckBox m_chkWMA;
		protected CheckBox m_chkDigitalAudio;
		protected CheckBox m_chkSubdirs;
		protected CheckBox m_chkTempInet;
		protected CheckBox m_chkExSys;
		protected CheckBox m_chkExApp;
		protected ComboBox m_cmbReports;
		private System.Windows.Forms.ListBox m_lstSource;
		private System.Windows.Forms.ListBox m_lstDestination;
		private System.Windows.Forms.ListBox m_lstExDirs;
		private System.Windows.Forms.Label m_lblSource;
		private System.Windows.Forms.Label m_lblDestination;
		private System.Windows.Forms.ListView m_lsvSearchResults;
		private System.Windows.Forms.SaveFileDialog m_saveFile;
		private System.Windows.Forms.MenuItem m_menuUpdate;

		/// <summary>
		/// Dirty flag that makes CountFiles and CatalogFiles rebuild the indexer's type and
		/// exclusion lists from the checkboxes; it is set on construction, by IndexerOptionsChanged
		/// and by the IndexPath setter.
		/// </summary>
		protected bool m_updateIndexerOptions;
		/// <summary>
		/// Folder that is counted and indexed, and the argument passed to OpenDataStore.
		/// </summary>
		protected string m_path;
		/// <summary>
		/// File total from the last CountFiles; it becomes the progress maximum for cataloging and
		/// appears in each per-file status message.
		/// </summary>
		protected int m_files;
		/// <summary>
		/// Reset at the start of CatalogFiles and counted only while m_catalogActive is true;
		/// before pruning it becomes both the progress maximum and value, so the bar starts full
		/// and drains.
		/// </summary>
		protected int m_directories;
		/// <summary>
		/// False while counting and true while cataloging; Indexer_DirectoryProcessed branches on
		/// it.
		/// </summary>
		protected bool m_catalogActive;
		/// <summary>
		/// iCatReport objects added in step with the ReportList items, so a combo index doubles as
		/// an index into this list in RunReport and SelectReport.
		/// </summary>
		protected ArrayList m_colReports;
		/// <summary>
		/// Last list returned by ListDataStores when the data store boxes were filled; it may be
		/// null.
		/// </summary>
		protected ArrayList m_colDataStores;
		/// <summary>
		/// Set by Cancel, polled after every indexer event and cleared at the end of CatalogFiles,
		/// whether the run succeeded or failed.
		/// </summary>
		protected bool m_cancel;
		/// <summary>
		/// Taken once just before indexing starts and passed to every UpdateCatalog and
		/// UpdateDirectoryList call and to Prune, so a whole run shares one timestamp.
		/// </summary>
		protected DateTime m_indexTime;
		#endregion
		#region Accessors and Mutators

		/// <summary>
		/// Its Checked state turns on the periodic check in CheckForUpdates and is saved as
		/// menu_check_for_updates.
		/// </summary>
		public MenuItem UpdateMenu
		{
			get {return m_menuUpdate;}
			set {m_menuUpdate = value;}
		}
		public System.Windows.Forms.SaveFileDialog SaveFileDialog
		{
			get {return m_saveFile;}
			set {m_saveFile = value;}
		}
		/// <summary>
		/// Hook to the Search Results List View
		/// </summary>
		public System.Windows.Forms.ListView SearchResults
		{
			get 
			{ 
				return m_lsvSearchResults;
			}
			set 
			{ 
				m_lsvSearchResults = value;
			}
		}
		/// <summary>
		/// Hook to the Status Bar
		/// </summary>
		public StatusBar StatusBar
		{
			get 
			{ 
				return m_status;
			}
			set 
			{ 
				m_status = value;
			}
		}
		/// <summary>
		/// Hook to the Progress Bar
		/// </summary>
		public ProgressBar ProgressBar
		{
			get 
			{ 
				return m_progress;
			}
			set 
			{ 
				m_progress = value;
			}
		}
		/// <summary>
		/// Hook to the Reports Combo Box
		/// </summary>
		public System.Windows.Forms.ComboBox ReportList
		{
			get 
			{ 
				return m_cmbReports;
			}
			set 
			{ 
				m_cmbReports = value;
			}
		}
		/// <summary>
		/// Filled by UpdateDataStoreLists with the same text in the same order as the source box;
		/// RunReport reads its SelectedIndices as positions in ListDataStores.
		/// </summary>
		public System.Windows.Forms.ListBox DestinationDataStores
		{
			get {return m_lstDestination;}
			set {m_lstDestination = value;}
		}
		public System.Windows.Forms.ListBox SourceDataStores
		{
			get {return m_lstSource;}
			set {m_lstSource = value;}
		}
		/// <summary>
		/// SetIndexerOptions reads each item as a string and adds it to the indexer's exclusions.
		/// </summary>
		public System.Windows.Forms.ListBox ExcludedDirectories
		{
			get {return m_lstExDirs;}
			set {m_lstExDirs = value;}
		}
		public System.Windows.Forms.Label SourceLabel
		{
			get {return m_lblSource;}
			set {m_lblSource = value;}
		}
		public System.Windows.Forms.Label DestinationLabel
		{
			get {return m_lblDestination;}
			set {m_lblDestination = value;}
		}
		/// <summary>
		/// This checkbox and the other file-type and exclusion checkboxes are read only by
		/// SetIndexerOptions when the options are dirty, and are also saved and loaded by the
		/// settings methods.
		/// </summary>
		public System.Windows.Forms.CheckBox DigitalImageCheck
		{
			get {return m_chkDigitalImg;}
			set {m_chkDigitalImg = value;}
		}
		public System.Windows.Forms.CheckBox RawImageCheck
		{
			get {return m_chkRawImg;}
			set {m_chkRawImg = value;}
		}
		public System.Windows.Forms.CheckBox WebImageCheck
		{
			get {return m_chkWebImg;}
			set {m_chkWebImg = value;}
		}
		public System.Windows.Forms.CheckBox MP3Check
		{
			get {return m_chkMP3;}
			set {m_chkMP3 = value;}
		}
		public System.Windows.Forms.CheckBox iTunesCheck
		{
			get {return m_chkiTunes;}
			set {m_chkiTunes = value;}
		}
		public System.Windows.Forms.CheckBox WMACheck
		{
			get {return m_chkWMA;}
			set {m_chkWMA = value;}
		}
		public System.Windows.Forms.CheckBox DigitalAudioCheck
		{
			get {return m_chkDigitalAudio;}
			set {m_chkDigitalAudio = value;}
		}
		/// <summary>
		/// Unlike the type and exclusion boxes, this one is read straight into each CountFiles and
		/// Index call and is not part of the options rebuild.
		/// </summary>
		public System.Windows.Forms.CheckBox SubdirectoriesCheck
		{
			get {return m_chkSubdirs;}
			set {m_chkSubdirs = value;}
		}
		public System.Windows.Forms.CheckBox TemporaryInternetCheck
		{
			get {return m_chkTempInet;}
			set {m_chkTempInet = value;}
		}
		public System.Windows.Forms.CheckBox SystemDirectoriesCheck
		{
			get {return m_chkExSys;}
			set {m_chkExSys = value;}
		}
		public System.Windows.Forms.CheckBox AppDirectoriesCheck
		{
			get {return m_chkExApp;}
			set {m_chkExApp = value;}
		}
		/// <summary>
		/// Constant string that CheckForUpdates compares with the remote version.
		/// </summary>
		public string Version 
		{
			get {return APPLICATION_VERSION;}
		}
		public string ApplicationURL
		{
			get {return APPLICATION_URL;}
		}
		public string SupportURL
		{
			get {return SUPPORT_URL;}
		}
		public string UserGuideURL
		{
			get {return USERGUIDE_URL;}
		}
		#endregion
		#region Shared Procedures
		/// <summary>
		/// Hook into the Status Bar
		/// </summary>
		public void WriteStatus (string sStatusText)
		{
			// Progress messages and ExceptionHandler both come through here, so an unassigned
			// StatusBar throws NullReferenceException.
			StatusBar.Text = sStatusText;	
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Sets the options dirty flag instead of calling SetIndexerOptions, because the checkboxes
		/// that method reads are still unassigned while the constructor runs; the first CountFiles
		/// or CatalogFiles does the rebuild.
		/// </summary>
		protected void InitializeMembers ()
		{
			try
			{
				// Step 1) Instantiate the Indexer Class
				m_indexer = new iCatIndexer (Application.StartupPath+"\\"+LOG_FILE);
				m_catalog = new iCatCatalog (Application.StartupPath+"\\"+CATALOG_FILE);
				// Step 2) Hook up the Indexer Events to the Event Handlers
				m_indexer.FileIndexed += new iCatIndexer.IndexedFileEventHandler(Indexer_FileIndexed);
				// Subscribing these events routes indexer and catalog progress into the handlers
				// below; they fire during CountFiles, Index and Prune.
				m_indexer.DirectoryProcessed += new iCatIndexer.DirectoryProcessedEventHandler(Indexer_DirectoryProcessed);
				m_catalog.DirectoryPruned += new iCatCatalog.DirectoryPrunedEventHandler(Catalog_DirectoryPruned);
				// Step 3) Set the Indexer Options
				m_updateIndexerOptions = true;
			}
			catch (Exception exToCatch) 
			{
				Exception myEx = new Exception ("Unhandled Exception in iCatUI/InitializeMembers", exToCatch);
				ExceptionHandler (myEx);	
			} 
		}

		protected void Indexer_DirectoryProcessed (Object sender , DirectoryProcessedEventArgs e)
		{
			try 
			{
				// Pumps pending window messages first, so a Cancel click can set m_cancel before
				// the flag is tested below.
				Application.DoEvents();	
				if (m_catalogActive)
				{
					// During cataloging, records the directory with this run's timestamp and the
					// current type list, and counts it toward the prune progress maximum.
					m_catalog.UpdateDirectoryList (e.Directory,m_indexTime,m_indexer.FileTypes);
					m_directories++;
				}
				else
				{
					// Update the Progress Bar
					ProgressBar.Increment (1);
					// While counting, the total is unknown and CountFiles has set the maximum to
					// 100, so the bar cycles as an activity indicator: a value of 99 goes to 100
					// on increment and is then set back to 1.
					if (ProgressBar.Value >= 100) 
					{
						ProgressBar.Value = 1;
					}
					// Write the Status Window
					WriteStatus ("iCatalog will index "+e.File+" files (Processed " + e.Directory + ")");
				}
				
				if (m_cancel)
				{
					// Cancellation takes effect only here, between events, by asking the indexer
					// to stop; the indexer decides how quickly it does.
					m_indexer.Cancel ();
				}
			} 
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 
		}
		/// <summary>
		/// Fired once per indexed file; each file is written to the catalog with the run timestamp
		/// and the category chosen for its extension in SetIndexerOptions.
		/// </summary>
		protected void Indexer_FileIndexed (Object sender , IndexedFileEventArgs e)
		{

			try 
			{
				// If UpdateCatalog throws, the error goes to ExceptionHandler, which shows a
				// message box, and no cancel is sent; the next file's event still runs.
				m_catalog.UpdateCatalog (e.FileInformation,m_indexTime,e.FileCategory);	
				// Update the Progress Bar
				m_progress.Increment (1);
				// Write the Status Window
				WriteStatus ("Cataloging " + m_files + " Files (Processed:" + e.FileInformation.Name + ")");
				// Called after the status text changes so the update is painted and a Cancel click
				// is processed before m_cancel is tested.
				Application.DoEvents();

				// Test if the Cancel Button was Pressed 
				if (m_cancel)
				{
					m_indexer.Cancel ();
				}
			} 
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 

		}

		/// <summary>
		/// Fired by Prune; CatalogFiles has set the bar to full at m_directories, so each pruned
		/// directory steps it down one, e.g. 40 directories give 40, 39, 38 and so on.
		/// </summary>
		protected void Catalog_DirectoryPruned (Object sender , DirectoryPrunedEventArgs e)
		{			
			try			
			{
				// Update the Progress Bar
				ProgressBar.Increment (-1);
				// Holds the value at zero if more directories are pruned than were counted.
				if (ProgressBar.Value < 0) 
				{
					ProgressBar.Value = 0;
				}	
				Application.DoEvents();
			} 
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 
		}
		#endregion
		/// <summary>
		/// Sets the File Types and Excluded Directories of the Indexer
		/// </summary>
		protected void SetIndexerOptions ()
		{
			// Rebuilds both lists from scratch each time it runs, so unticking a box removes its
			// extensions; an exception partway through leaves the lists partly rebuilt.
			try 
			{
				m_indexer.RemoveAllFileTypes();
				// Image Types
				if (m_chkDigitalImg.Checked) 
				{
					// Extensions are written in lower case with a leading dot; image groups map to
					// the Image category and audio groups to Music.
					m_indexer.AddFileType (".jpg",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".jpeg",iCatFileType.FileCategories.Image);
				}
				if (m_chkRawImg.Checked)
				{
					m_indexer.AddFileType (".crw",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".cr2",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".dcr",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".mrw",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".nef",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".pcd",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".pef",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".raw",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".srf",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".x3f",iCatFileType.FileCategories.Image);
				}
				if (m_chkWebImg.Checked)
				{
					m_indexer.AddFileType (".png",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".bmp",iCatFileType.FileCategories.Image);
					m_indexer.AddFileType (".gif",iCatFileType.FileCategories.Image);
				}
				// Music Types
				if (m_chkMP3.Checked) 
				{
					m_indexer.AddFileType (".mp3",iCatFileType.FileCategories.Music);
				}
				if (m_chkiTunes.Checked) 
				{
					m_indexer.AddFileType (".m4p",iCatFileType.FileCategories.Music);
					m_indexer.AddFileType (".m4a",iCatFileType.FileCategories.Music);
					m_indexer.AddFileType (".aac",iCatFileType.FileCategories.Music);
				}
				if (m_chkWMA.Checked) 
				{
					m_indexer.AddFileType (".wma",iCatFileType.FileCategories.Music);
				}
				if (m_chkDigitalAudio.Checked)
				{
					m_indexer.AddFileType (".wav",iCatFileType.FileCategories.Music);
					m_indexer.AddFileType (".midi",iCatFileType.FileCategories.Music);
					m_indexer.AddFileType (".ra",iCatFileType.FileCategories.Music);
				}

				//Excluded Directories
				m_indexer.RemoveAllExcludedDirectories();
				if (m_chkTempInet.Checked)
				{
					// Exclusions mix partial folder names such as this one with the full
					// special-folder paths below; how they are matched is up to the indexer.
					m_indexer.AddExcludedDirectory ("Temporary Internet");
					m_indexer.AddExcludedDirectory ("Firefox\\Profile");
					m_indexer.AddExcludedDirectory (Environment.GetFolderPath (Environment.SpecialFolder.InternetCache));
				}
				// Skipped when the system folder path is empty, so the Substring below never runs
				// on an empty string.
				if (m_chkExSys.Checked && Environment.GetFolderPath (Environment.SpecialFolder.System) != "") 
				{
					m_indexer.AddExcludedDirectory (Environment.GetFolderPath (Environment.SpecialFolder.System));
					// Starting the search at index 4 skips the backslash after the drive letter;
					// for "C:\WINDOWS\system32" the next backslash is at 10, so the parent
					// "C:\WINDOWS" is excluded too; a path with no later backslash gives -1, and
					// Substring then throws into the catch below.
					int iPos = Environment.GetFolderPath (Environment.SpecialFolder.System).IndexOf ("\\",4);
					m_indexer.AddExcludedDirectory (Environment.GetFolderPath (Environment.SpecialFolder.System).Substring(0,iPos));
				}
				if (m_chkExApp.Checked)
				{
					m_indexer.AddExcludedDirectory (Environment.GetFolderPath (Environment.SpecialFolder.ProgramFiles));
					m_indexer.AddExcludedDirectory (Environment.GetFolderPath (Environment.SpecialFolder.Programs));
					m_indexer.AddExcludedDirectory (Environment.GetFolderPath (Environment.SpecialFolder.CommonProgramFiles));
					m_indexer.AddExcludedDirectory (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData));
					m_indexer.AddExcludedDirectory (Environment.GetFolderPath (Environment.SpecialFolder.CommonApplicationData));
					m_indexer.AddExcludedDirectory (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData));
					// Plain name fragments cover per-user settings and data folders wherever they
					// appear in a path.
					m_indexer.AddExcludedDirectory ("Local Settings");
					m_indexer.AddExcludedDirectory ("Application Data");
					
				}
				
				// Pick up User Excluded Directories
				foreach (string sDir in this.ExcludedDirectories.Items)
				{
					// Items added by the user are appended after the built-in exclusions.
					m_indexer.AddExcludedDirectory (sDir);
				}				
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);	
			} 
		}

		/// <summary>
		/// Only marks the options dirty; the rebuild waits until the next CountFiles or
		/// CatalogFiles.
		/// </summary>
		public void IndexerOptionsChanged () 
		{
			m_updateIndexerOptions = true;
		}

		protected void UpdateExcludedDirectories ()
		{
			
		}
		/// <summary>
		/// Sets the index path
		/// </summary>
		public string IndexPath 
		{
			get 
			{
				return m_path;	
			}
			set 
			{
				// A new path also marks the options dirty, so the next CatalogFiles recounts
				// before it indexes.
				m_path = value;
				this.IndexerOptionsChanged();
			}
		}
		/// <summary>
		/// Counts the Number of Files In the Indexing Path
		/// </summary>
		public void CountFiles ()
		{
			try 
			{
				// Count mode tells Indexer_DirectoryProcessed to cycle the bar rather than write
				// to the catalog.
				m_catalogActive = false;
				// The temporary maximum of 100 is what makes the bar wrap while directories are
				// counted.
				ProgressBar.Maximum = 100;
				WriteStatus ("Counting Files to be Indexed");
				if (m_updateIndexerOptions == true) 
				{
					SetIndexerOptions ();
				}
				// Handed to the indexer on every count, because the IndexPath setter only stores
				// the value locally.
				m_indexer.Path = m_path;
				m_files = m_indexer.CountFiles (m_chkSubdirs.Checked);
				WriteStatus ("iCatalog will index " + m_files + " files");
				// Once the total is known, the range becomes 0 to m_files, so each FileIndexed
				// event moves the bar one step toward full; with zero files the range is 0 to 0.
				ProgressBar.Maximum = m_files;
				ProgressBar.Minimum = 0;
				ProgressBar.Value = 0;
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 
		}
		/// <summary>
		/// Performs the Cataloging Function on the serlected directory
		/// </summary>
		public void CatalogFiles ()
		{
			try 
			{
				// Cleared before indexing so the prune progress maximum counts only this run's
				// directories.
				m_directories = 0;
				// Make Sure Parameters Exist
				WriteStatus ("Checking Options");
				// When options are dirty, the lists are rebuilt and the files recounted, so the
				// progress maximum matches the files the new options select.
				if (m_updateIndexerOptions == true) 
				{
					SetIndexerOptions ();
					this.CountFiles ();
				}
				// Open the Catalog
				m_catalogActive = true;
				WriteStatus ("Opening Data Store");
				m_catalog.OpenDataStore (this.IndexPath);
				//Start Up the Indexer
				m_indexTime = DateTime.Now;
				WriteStatus ("Cataloging Files");
				// The steps after this call run once Index returns, either when indexing finishes
				// or after a cancel.
				m_indexer.Index (m_chkSubdirs.Checked);
				//Shut everyting off and clean up the mess
				if (m_cancel==false) 
				{
					// A cancelled run skips this block, so Prune is not called; the data store is
					// still closed below.
					ProgressBar.Maximum = m_directories;
					ProgressBar.Value = m_directories;
					WriteStatus ("Please wait; identifying any deleted files");
					m_catalog.Prune (m_indexTime);
				}
				WriteStatus ("Closing Data Store");
				m_catalog.CloseDataStore();
				WriteStatus ("Cataloging Complete");
				// Resetting both flags lets the next run start uncancelled, with the directory
				// handler back in count mode.
				m_cancel = false;
				m_catalogActive = false;
			}
			catch (Exception exToCatch) 
			{
				// On failure, the same flags are reset before the error is shown, and the data
				// store is closed anyway; an exception thrown by that close here goes back to the
				// caller.
				m_catalogActive = false;
				m_cancel = false;
				ExceptionHandler (exToCatch);
				m_catalog.CloseDataStore();
			} 
		}
		/// <summary>
		/// Initializes the Reports Section of the User Interface
		/// </summary>
		public void InitializeReports ()
		{
			// Zero Out the Combo Box
			this.ReportList.Items.Clear();
			// Get the List of Reports in the Report Directory
			DirectoryInfo myDir = new DirectoryInfo (Application.StartupPath);
			// Get a Collection of the Report Stylesheets
			FileInfo[] myFiles = myDir.GetFiles("*.xsl");		
			// Establish Generic  Variables
			XmlDocument wrkXML;
			// Fills the report combo from every *.xsl file in the startup folder whose
			// report_application variable reads "icatalog"; the Clear and GetFiles calls before
			// the loop are outside any try, so their errors reach the caller, while errors for one
			// file only skip that file.
			XmlNamespaceManager wrkNS;
			XmlElement wrkElement;
			string wrkApp;
			string wrkName;
			string wrkType;
			string wrkOutput;
			string wrkSourceLabel;
			string wrkCompareLabel;
			string wrkSourceSelection;
			string wrkCompareSelection;
			// Cycle Through the Report Stylesheets Looking for iCatalog-esque Reports
			foreach (FileInfo myFile in myFiles) 
			{
				// Load each Report and look for the attribute calling it an iCatalog Report
				wrkXML = new XmlDocument();
				// The loop body reuses the working variables, and each is reassigned before it is
				// read, so nothing carries over from the previous stylesheet.
				try 
				{
					try 
					{
						// A file that fails to load is only reported in the status bar; its
						// document stays empty, so the null DocumentElement check below skips it.
						wrkXML.Load(myFile.FullName);
					}
					catch 
					{
						this.WriteStatus ("Error: Unable to Open " + myFile.Name);	
					}
					if (wrkXML.DocumentElement != null)
					{
						// Set up the XML Namespace Handler
						wrkNS = new XmlNamespaceManager (wrkXML.NameTable);
						// Binds the xsl prefix to the XSLT namespace so the XPath queries can find
						// the top-level xsl:variable elements under the stylesheet root.
						wrkNS.AddNamespace ("xsl", "http://www.w3.org/1999/XSL/Transform");			
						// Look for the Application Name
						wrkElement = (XmlElement) wrkXML.DocumentElement.SelectSingleNode("xsl:variable[@name='report_application']",wrkNS);
						if (wrkElement != null)
						{
							wrkApp = wrkElement.InnerText;
						}
						else 
						{		
							wrkApp = "";
						}
						// Matched case-insensitively; a stylesheet without this variable gets an
						// empty string and is left out with no message.
						if (wrkApp.ToLower() == "icatalog") 
						{
							//Look for the User Viewable Report Name
							wrkElement = (XmlElement) wrkXML.DocumentElement.SelectSingleNode("xsl:variable[@name='report_name']",wrkNS);
							if (wrkElement != null)
							{
								wrkName = wrkElement.InnerText;
							}
							else 
							{
								wrkName = "";
							}
							// A missing report_name gives an empty name, which still appears as a
							// blank combo entry.
							iCatReport wrkReport = new iCatReport (myFile.FullName,wrkName);
							//Look for the report type:  List or Compare
							wrkElement = (XmlElement) wrkXML.DocumentElement.SelectSingleNode("xsl:variable[@name='report_type']",wrkNS);
							if (wrkElement != null)
							{
								wrkType = wrkElement.InnerText;
							}
							else
							{
								wrkType = "";
							}
							// A missing or unrecognised type falls back to List; the output type,
							// source selection and compare selection below also fall back to html,
							// Single and Single.
							switch (wrkType.ToLower()) 
							{
								case "list":
									wrkReport.ReportType = iCatReport.iCatReportTypes.List;
									break;
								case "compare":
									wrkReport.ReportType = iCatReport.iCatReportTypes.Compare;
									break;
								default:
									wrkReport.ReportType = iCatReport.iCatReportTypes.List;
									break;
							}
							//Look for the output type:  HTML/XML
							wrkElement = (XmlElement) wrkXML.DocumentElement.SelectSingleNode("xsl:variable[@name='report_output']",wrkNS);
							if (wrkElement != null)
							{
								wrkOutput = wrkElement.InnerText;
							}
							else
							{
								wrkOutput = "";
							}
							switch (wrkOutput.ToLower()) 
							{
								case "html":
									wrkReport.SaveType = iCatReport.iCatSaveTypes.html;
									break;
								case "xml":
									wrkReport.SaveType = iCatReport.iCatSaveTypes.xml;
									break;
								default:
									wrkReport.SaveType = iCatReport.iCatSaveTypes.html;
									break;
							}
							//Look for the Source List Label
							wrkElement = (XmlElement) wrkXML.DocumentElement.SelectSingleNode("xsl:variable[@name='report_source_label']",wrkNS);
							if (wrkElement != null)
							{
								wrkSourceLabel = wrkElement.InnerText;
							}
							else
							{
								wrkSourceLabel = "";
							}
							// Empty labels are stored as they are; SelectReport replaces them with
							// default prompt text.
							wrkReport.SourceLabel = wrkSourceLabel;
							//Look for the Compare List Label
							wrkElement = (XmlElement) wrkXML.DocumentElement.SelectSingleNode("xsl:variable[@name='report_compare_label']",wrkNS);
							if (wrkElement != null)
							{
								wrkCompareLabel = wrkElement.InnerText;
							}
							else
							{
								wrkCompareLabel = "";
							}
							wrkReport.CompareLabel = wrkCompareLabel;
							//Look for the Source Selection Variable
							wrkElement = (XmlElement) wrkXML.DocumentElement.SelectSingleNode("xsl:variable[@name='report_source_selection']",wrkNS);
							if (wrkElement != null)
							{
								wrkSourceSelection = wrkElement.InnerText;
							}
							else
							{
								wrkSourceSelection = "";
							}
							switch (wrkSourceSelection.ToLower()) 
							{
								case "single":
									wrkReport.SourceSelection = iCatReport.iCatSelectionTypes.Single;
									break;
								case "multiple":
									wrkReport.SourceSelection = iCatReport.iCatSelectionTypes.Multiple;
									break;
								default:
									wrkReport.SourceSelection = iCatReport.iCatSelectionTypes.Single;
									break;
							}
							//Look for the Compare Selection Variable
							wrkElement = (XmlElement) wrkXML.DocumentElement.SelectSingleNode("xsl:variable[@name='report_compare_selection']",wrkNS);
							if (wrkElement != null)
							{
								wrkCompareSelection = wrkElement.InnerText;
							}
							else
							{
								wrkCompareSelection = "";
							}
							switch (wrkCompareSelection.ToLower()) 
							{
								case "single":
									wrkReport.CompareSelection = iCatReport.iCatSelectionTypes.Single;
									break;
								case "multiple":
									wrkReport.CompareSelection = iCatReport.iCatSelectionTypes.Multiple;
									break;
								default:
									wrkReport.CompareSelection = iCatReport.iCatSelectionTypes.Single;
									break;
							}
							//Add the item to the list and collection
							this.ReportList.Items.Add (wrkName);
							m_colReports.Add (wrkReport);
						}
					}
				}
				catch (FileNotFoundException exToCatch) 
				{
					// Both catch blocks show the error and let the loop go on to the next
					// stylesheet.
					ExceptionHandler (exToCatch);
				}
				catch (Exception exToCatch) 
				{
					ExceptionHandler (exToCatch);
				} 
			}

			//Initialize the Combo List
			try 
			{
				// Create Initial List for Sources and Destinations
				this.UpdateDataStoreLists ();
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 
		}
		/// <summary>
		/// Runs the Report and writes it to an HTML or XML output file
		/// </summary>
		public void RunReport ()
		{
			try 
			{
				//Determine the Selected Report
				int iIndex = this.ReportList.SelectedIndex;
				// With no report selected, SelectedIndex is -1 and this indexer throws
				// ArgumentOutOfRangeException, which is shown by ExceptionHandler.
				iCatReport wrkReport = (iCatReport) m_colReports[iIndex];
				//Load in the Data Stores
				XmlDocument myCatalog;
				// Starts from an empty catalog shell and adds a deep copy of each selected data
				// store under its root element.
				myCatalog = m_catalog.GetCatalogShell ();
				XmlNode myNode;
				iCatDataStore myStore;
				XmlAttribute myAttribute;
				foreach (Int32 iItem in this.SourceDataStores.SelectedIndices) 
				{
					// Selected list positions are used as indices into a fresh ListDataStores
					// call, so they are correct only while it returns stores in the order
					// UpdateDataStoreLists showed them.
					myStore = (iCatDataStore) m_catalog.ListDataStores()[iItem];
					myNode = m_catalog.GetDataStore (myStore);
					myAttribute = myCatalog.CreateAttribute ("report");
					myAttribute.Value = "source";
					// AppendChild returns the imported node, and the attribute report="source" is
					// added to it so the stylesheet can tell source stores from compare stores.
					myCatalog.DocumentElement.AppendChild (myCatalog.ImportNode (myNode,true)).Attributes.Append (myAttribute);
				}
				XmlAttribute myAttribute2;
				foreach (Int32 iItem in this.DestinationDataStores.SelectedIndices) 
				{
					myStore = (iCatDataStore) m_catalog.ListDataStores()[iItem];
					myNode = m_catalog.GetDataStore (myStore);
					myAttribute2 = myCatalog.CreateAttribute ("report");
					myAttribute2.Value = "compare";
					// Compare stores get the same treatment, tagged report="compare".
					myCatalog.DocumentElement.AppendChild (myCatalog.ImportNode (myNode,true)).Attributes.Append (myAttribute2);
				}
				// The combined document is also written to report_temp.xml in the startup folder;
				// this method does not read it back.
				myCatalog.Save (Application.StartupPath + "\\report_temp.xml");
				// Transform the Report
				XslTransform wrkTransformation = new XslTransform();
				wrkTransformation.Load (wrkReport.StyleSheet);
				// Prepare the Save File Dialog
				this.SaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				// The save filter follows the stylesheet's output type, html or xml.
				if (wrkReport.SaveType == iCatReport.iCatSaveTypes.html) 
				{
					this.SaveFileDialog.Filter = "HTML Web Page|*.html";
				}
				else 
				{
					this.SaveFileDialog.Filter = "XML Report File|*.xml";
				}
				this.SaveFileDialog.Title = "Select the File Name for the Report to be Created";
				// Nothing is written when the dialog is cancelled or returns an empty file name.
				if (this.SaveFileDialog.ShowDialog() == DialogResult.OK && this.SaveFileDialog.FileName != "") 
				{
					XmlTextWriter wrkWriter = new XmlTextWriter (this.SaveFileDialog.FileName,Encoding.UTF8);
					XmlElement wrkElement = myCatalog.DocumentElement;
					XPathNavigator wrkNav = wrkElement.CreateNavigator();
					// Only XML output gets an XML declaration before the transform's output; HTML
					// output gets none.
					if (wrkReport.SaveType == iCatReport.iCatSaveTypes.xml) 
					{
						wrkWriter.WriteProcessingInstruction ("xml","version=\"1.0\" encoding=\"utf-8\"");
					}
					this.WriteStatus ("Creating Report.  This may take a few minutes.");
					Application.DoEvents();
					try
					{
						// Transforms from a navigator over the combined root element, with no
						// argument list or resolver; the finally block closes the writer even if
						// the transform throws.
						wrkTransformation.Transform (wrkNav,null,wrkWriter,null);
					}
					finally
					{
						wrkWriter.Close();
					}
					// Opens the finished report with whatever program the shell associates with
					// its extension.
					Process.Start (this.SaveFileDialog.FileName);
				}

			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			}
		}
		/// <summary>
		/// Updates the Data Store Lists on the Reporting Tab
		/// </summary>
		public void UpdateDataStoreLists ()
		{
			//Create Initial List for Sources and Destinations
			try 
			{
				// Both boxes are cleared and refilled with identical "name (device/serial)" text
				// in ListDataStores order, which is the order RunReport depends on; a null list
				// leaves both boxes empty.
				this.SourceDataStores.Items.Clear ();
				this.DestinationDataStores.Items.Clear ();
				ArrayList col = m_catalog.ListDataStores();
				if (col != null) 
				{
					foreach (iCatDataStore myDS in col)
					{
						this.SourceDataStores.Items.Add (myDS.Name + " (" + myDS.DeviceID + "/" + myDS.SerialNumber + ")");
						this.DestinationDataStores.Items.Add (myDS.Name + " (" + myDS.DeviceID + "/" + myDS.SerialNumber + ")");
					}
				}
				m_colDataStores = col;
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 
		}
		/// <summary>
		/// Sets the Selection Rules for a Report
		/// </summary>
		/// <param name="iReportIndex">Selected Report Index</param>
		public void SelectReport (Int32 iReportIndex)
		{
			try 
			{
				// Uses the same index as the combo, so the entry comes from m_colReports in the
				// order InitializeReports added it.
				iCatReport myReport = (iCatReport) m_colReports[iReportIndex];
				// List reports use only source stores, so the compare list and its label are
				// hidden.
				if (myReport.ReportType == iCatReport.iCatReportTypes.List) 
				{
					this.DestinationDataStores.Visible = false;
					this.DestinationLabel.Visible = false;
				}
				else 
				{
					this.DestinationDataStores.Visible = true;
					this.DestinationLabel.Visible = true;
				}
				//Set Labels for Source and Destination
				if ( (myReport.SourceLabel != null) & (myReport.SourceLabel != ""))
				{
					this.SourceLabel.Text = myReport.SourceLabel;
				}
				else
				{
					this.SourceLabel.Text = "Select the Source Datastore";
				}
				if ( (myReport.CompareLabel != null) & (myReport.CompareLabel != ""))
				{
					this.DestinationLabel.Text = myReport.CompareLabel;
				}
				else
				{
					this.DestinationLabel.Text = "Select the Compare Datastore";
				}
				//Set Selection rules for Source and Destination
				if (myReport.SourceSelection == iCatReport.iCatSelectionTypes.Multiple) 
				{
					// MultiSimple lets each click toggle an item; One limits SelectedIndices to at
					// most one entry, which is what RunReport then iterates.
					this.SourceDataStores.SelectionMode = SelectionMode.MultiSimple;
				}
				else 
				{
					this.SourceDataStores.SelectionMode = SelectionMode.One;
				}
				if (myReport.CompareSelection == iCatReport.iCatSelectionTypes.Multiple) 
				{
					this.DestinationDataStores.SelectionMode = SelectionMode.MultiSimple;
				}
				else 
				{
					this.DestinationDataStores.SelectionMode = SelectionMode.One;
				}
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 

		}
		/// <summary>
		/// Write out the Fully Qualified Exception Message Stack Trace
		/// </summary>
		/// <param name="ex">Exception to process</param>
		public void ExceptionHandler (Exception ex)
		{
			// Write to the Status Bar
			WriteStatus ("An Error Occured: " + ex.Message);
			// Invoke a MessageBox Script 
			MessageBox.Show (ex.Message + Environment.NewLine + (ex.InnerException != null ? ex.InnerException.Message : "") + Environment.NewLine + ex.StackTrace);
		}
		/// <summary>
		/// Stops the Indexing and Cleans up the Differencing Database
		/// </summary>
		public void Cancel ()
		{
			// Only sets the flag; the indexer is stopped at the next FileIndexed or
			// DirectoryProcessed event, and CatalogFiles then skips Prune.
			m_cancel = true;
		}
		/// <summary>
		/// Initiates a Search on the Catalog
		/// </summary>
		/// <param name="SearchTerm">Text Searched For</param>
		/// <param name="SearchImages">True/False</param>
		/// <param name="SearchMusic">True/False</param>
		public void Search (string SearchTerm,bool SearchImages,bool SearchMusic)
		{
			try 
			{
				// A null result leaves the existing results list untouched; otherwise the list is
				// cleared and refilled.
				XmlDocument wrkResults = m_catalog.Search (SearchTerm, SearchImages, SearchMusic);
				if (wrkResults != null) 
				{
					//Display results in search results listview
					this.SearchResults.Items.Clear();
					ListViewItem wrkItem;
					foreach (XmlNode wrkNode in wrkResults.DocumentElement.ChildNodes) 	
					{
						// file_info nodes fill name, location and category columns; directory
						// nodes leave the name blank and show the path; any other node name is
						// ignored.
						switch (wrkNode.Name)
						{
							case "file_info":
								// A missing attribute throws NullReferenceException, leaving the
								// rows added so far and reporting the error.
								wrkItem = this.SearchResults.Items.Add (wrkNode.Attributes["name"].Value);
								wrkItem.SubItems.Add (wrkNode.Attributes["location"].Value);
								wrkItem.SubItems.Add (wrkNode.Attributes["category"].Value);
								break;
							case "directory":
								wrkItem = this.SearchResults.Items.Add ("");
								wrkItem.SubItems.Add (wrkNode.Attributes["path"].Value);
								wrkItem.SubItems.Add ("directory");
								break;
						}
					}
				}
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);	
			} 
		}
		/// <summary>
		/// Check the Web to see if updates are available
		/// </summary>
		public void CheckForUpdates (bool CheckNow)
		{
			try 
			{
				//Check that the Menu is Checked and that an Interval has passed so the System Isn't Hit Too Often
				if (this.UpdateMenu.Checked | CheckNow) 
				{
					DateTime wrkDate;
					// With no stored date, a fixed date long in the past is used, so the 30-day
					// test below passes at once.
					if (m_dateVersionCheck == null | m_dateVersionCheck == "")
					{
						wrkDate = DateTime.Parse ("01/01/2000");
					} 
					else 
					{
						wrkDate = DateTime.Parse (m_dateVersionCheck);
					}
					// Due once 30 days have passed since the stored date: a check 10 days ago
					// gives a limit 20 days ahead, so the fetch is skipped unless CheckNow is
					// true.
					if (wrkDate.AddDays(30) <= DateTime.Now | CheckNow) 
					{
						XmlDocument wrkVersionXML = new XmlDocument();
						//Pull up the Current Version
						XmlReaderSettings wrkReaderSettings = new XmlReaderSettings();
						// DTDs in the downloaded document are ignored rather than processed.
						wrkReaderSettings.DtdProcessing = DtdProcessing.Ignore;
						// A WebException raised while fetching is caught and dropped with no
						// message, and m_dateVersionCheck keeps its old value, so the next call
						// tries again.
						using (XmlReader wrkReader = XmlReader.Create (CHECK_UPDATE_URL, wrkReaderSettings))
						{
							wrkVersionXML.Load (wrkReader);
						}
						//Pull out the version, url and description elements
						string wrkCurrentVersion = wrkVersionXML.DocumentElement.GetAttribute("current_version");
						string wrkDownloadURL = wrkVersionXML.DocumentElement.GetAttribute ("download_url");
						// A first child that is not a CDATA section causes an
						// InvalidCastException, which is shown by ExceptionHandler.
						XmlCDataSection wrkDescription = (XmlCDataSection) wrkVersionXML.DocumentElement.FirstChild;
						string wrkUpdateDescription = wrkDescription.Value;
						// Each literal "CRLF" token in the description becomes a line break.
						wrkUpdateDescription = wrkUpdateDescription.Replace ("CRLF",Environment.NewLine);
						// Recorded only after the version file has been fetched and parsed;
						// SaveSettings must run for the date to outlive the session.
						m_dateVersionCheck = DateTime.Now.ToString("d");
						//Test to see if it is the same
						if (wrkCurrentVersion != APPLICATION_VERSION) 
						{
							iCatalogUpdate wrkUpdate = new iCatalogUpdate (wrkCurrentVersion,wrkDownloadURL,wrkUpdateDescription);
							wrkUpdate.Show ();		
						}
					}
				}
			} 
			catch (WebException) 
			{
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);	
			} 
		}
		/// <summary>
		/// Saves the User Settings in iCatalogSettings.xml
		/// </summary>
		public void SaveSettings ()
		{
			// Starts from a new empty document, so when the file is missing, CreateSettings can
			// build its skeleton into this same document before the values are filled in.
			m_settings = new XmlDocument();
			try 
			{
				m_settings.Load (Application.StartupPath+"\\"+SETTINGS_FILE);	
			}
			catch (FileNotFoundException) 
			{
				//If settings file does not exist, then create it
				this.CreateSettings();
			}
			catch (Exception exToCatch) 
			{
				// Other load errors are shown, and the block below still runs; with no root
				// element it throws NullReferenceException, which is then reported.
				ExceptionHandler (exToCatch);	
			} 
			try
			{
				// Each element is found by name directly under the root and gets "True" or "False"
				// from Boolean.ToString; a missing element throws NullReferenceException before
				// anything is saved.
				XmlNode wrkNode = m_settings.DocumentElement.SelectSingleNode("check_digital_images");
				wrkNode.InnerText = this.DigitalImageCheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_raw_digital_images");
				wrkNode.InnerText = this.RawImageCheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_web_images");
				wrkNode.InnerText = this.WebImageCheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_mp3_music");
				wrkNode.InnerText = this.MP3Check.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_itunes_music");
				wrkNode.InnerText = this.iTunesCheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_windows_music");
				wrkNode.InnerText = this.WMACheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_digital_audio_music");
				wrkNode.InnerText = this.DigitalAudioCheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("selected_directory");
				wrkNode.InnerText = this.IndexPath;
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_subdirectories");
				wrkNode.InnerText = this.SubdirectoriesCheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_exclude_temp_internet");
				wrkNode.InnerText = this.TemporaryInternetCheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_exclude_system");
				wrkNode.InnerText = this.SystemDirectoriesCheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_exclude_app_directories");
				wrkNode.InnerText = this.AppDirectoriesCheck.Checked.ToString();
				wrkNode = m_settings.DocumentElement.SelectSingleNode("menu_check_for_updates");
				wrkNode.InnerText = this.UpdateMenu.Checked.ToString();
				// The last-check date goes in the check_date attribute that CreateSettings puts on
				// this element; after saving, m_settings is set to null.
				wrkNode.Attributes["check_date"].Value = m_dateVersionCheck;
				//Save it
				m_settings.Save (Application.StartupPath+"\\"+SETTINGS_FILE);
				//Kill It	
				m_settings = null;
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);	
			} 
		}
		/// <summary>
		/// Loads the User Settings in iCatalogSettings.xml
		/// </summary>
		public void LoadSettings ()
		{
			// A missing file is ignored, leaving the controls as they are; other errors are shown.
			m_settings = new XmlDocument();
			try 
			{
				m_settings.Load (Application.StartupPath+"\\"+SETTINGS_FILE);	
				//Load in
				XmlNode wrkNode = m_settings.DocumentElement.SelectSingleNode("check_digital_images");
					// Convert.ToBoolean accepts "True" or "False" in any case; empty text throws
					// FormatException, so settings after that element are not applied, while
					// earlier ones stay applied.
					this.DigitalImageCheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_raw_digital_images");
				this.RawImageCheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_web_images");
				this.WebImageCheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_mp3_music");
				this.MP3Check.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_itunes_music");
				this.iTunesCheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_windows_music");
				this.WMACheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_digital_audio_music");
				this.DigitalAudioCheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("selected_directory");
				// Goes through the IndexPath setter, so loading a path also marks the indexer
				// options dirty.
				this.IndexPath = wrkNode.InnerText;
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_subdirectories");
				this.SubdirectoriesCheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_exclude_temp_internet");
				this.TemporaryInternetCheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_exclude_system");
				this.SystemDirectoriesCheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("check_exclude_app_directories");
				this.AppDirectoriesCheck.Checked = Convert.ToBoolean(wrkNode.InnerText);
				wrkNode = m_settings.DocumentElement.SelectSingleNode("menu_check_for_updates");
				this.UpdateMenu.Checked = Convert.ToBoolean(wrkNode.InnerText);
				// The date is kept as text and parsed only when CheckForUpdates runs.
				m_dateVersionCheck = wrkNode.Attributes["check_date"].Value;
				//Kill It	
				m_settings = null;
			}
			catch (FileNotFoundException) 
			{
 			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);	
			} 
		}
		/// <summary>
		/// Creates iCatalogSettings.xml
		/// </summary>
		public void CreateSettings ()
		{
			try 
			{
				// Expects m_settings to be the empty document SaveSettings just created; it writes
				// the XML declaration first, then the root element.
				m_settings.AppendChild (m_settings.CreateProcessingInstruction("xml","version=\"1.0\""));
				m_settings.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"iCatalogSettings",""));
				// XmlConvert.EncodeName turns the space into _x0020_, so the stored version
				// attribute reads "RC_x0020_1.0".
				m_settings.DocumentElement.SetAttribute ("version","",XmlConvert.EncodeName("RC 1.0"));
				// Every setting element starts empty; SaveSettings fills them right after this
				// method returns.
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_digital_images",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_raw_digital_images",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_web_images",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_mp3_music",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_itunes_music",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_windows_music",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_digital_audio_music",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"selected_directory",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_subdirectories",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_exclude_temp_internet",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_exclude_system",""));
				m_settings.DocumentElement.AppendChild (m_settings.CreateNode (XmlNodeType.Element,"check_exclude_app_directories",""));
				// Built with CreateElement so the check_date attribute that SaveSettings and
				// LoadSettings index by name is present.
				XmlElement newElement = m_settings.CreateElement ("menu_check_for_updates");
				newElement.SetAttribute ("check_date","");
				m_settings.DocumentElement.AppendChild (newElement);
                // Saved at once, so the file exists even if filling in the values later fails.
                m_settings.Save(Application.StartupPath + "\\"+SETTINGS_FILE);
			}
			catch (Exception exToCatch)
			{
				ExceptionHandler (exToCatch);	
			} 
		}
		/// <summary>
		/// Placeholder to clean up the memebers of the Class
		/// </summary>
		protected void Finalize ()
		{
		}
		/// <summary>
		/// Proceedurally execute check routines to remove files and folders from the Catalog
		/// that no longer exist.
		/// </summary>
		public void DeepPrune ()
		{
			try 
			{
				// Pruning is left to the catalog; any error is shown instead of being thrown to
				// the form.
				m_catalog.DeepPrune();
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 
		}
		/// <summary>
		/// Closes the Catalog and the Index Log Files
		/// </summary>
		public void Close ()
		{
			try 
			{
				// Closed in this order, data store, catalog, then index log; an exception at any
				// step skips the remaining closes.
				m_catalog.CloseDataStore();
				m_catalog.CloseCatalog();
				m_indexer.CloseIndexLog();
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 
		}
		/// <summary>
		/// Clears out the Index Log File
		/// </summary>
		public void ClearIndexLog ()
		{
			try 
			{
				// Calls the indexer's Initialize to clear the index log; errors are shown rather
				// than rethrown.
				m_indexer.Initialize();
			}
			catch (Exception exToCatch) 
			{
				ExceptionHandler (exToCatch);
			} 
		}
		/// <summary>
		/// Hook to the CatalogActive flag
		/// </summary>
		public Boolean CatalogActive 
		{
			// True only from just before the data store opens until CatalogFiles ends or fails.
			get {return m_catalogActive;}
		}
	}
}
