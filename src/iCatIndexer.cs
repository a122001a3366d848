/*
 * Walks a folder tree for files whose names end in the registered extensions, either counting them
 * or indexing them, and keeps an XML log of each indexing run. A log file is opened or created
 * through the Filename constructor or setter. When a log is open, each Index call appends one
 * Entry element holding the path, the extension patterns and the final totals, and CloseIndexLog
 * writes those entries to disk. Process handles the start folder and hands each subfolder that is
 * not excluded to ProcessSubDirectory, which recurses; both add into the shared m_files and
 * m_directories counters and raise FileIndexed and DirectoryProcessed. Errors are wrapped with a
 * location message and rethrown through UnknownException at each level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;

namespace PrineVan
{
    public class iCatIndexer
    {
        #region Delegates
        public delegate void IndexedFileEventHandler(object sender, IndexedFileEventArgs e);
        public delegate void DirectoryProcessedEventHandler(object sender, DirectoryProcessedEventArgs e);
        #endregion
        #region Private Variables
        /// <summary>
        /// Written into the version attribute of a newly created log root and of each Entry.
        /// </summary>
        private const string m_classVersion = "1.0.0";
        /// <summary>
        /// Backing delegates for the two events; they are null while nobody subscribes, which is
        /// why Process checks them before raising.
        /// </summary>
        private iCatIndexer.IndexedFileEventHandler eventIndexedFile;
        private iCatIndexer.DirectoryProcessedEventHandler eventDirectoryProcessed;
        /// <summary>
        /// Set at the start of Process and cleared in its finally; Cancel clears it early, and both
        /// the FileIndexed raising and the recursion in ProcessSubDirectory check it.
        /// </summary>
        public bool m_active = false;
        protected String m_filename;
        /// <summary>
        /// The open log document; null means no log is open, and CreateLogEntry then records
        /// nothing.
        /// </summary>
        protected XmlDocument m_xmlDOM;
        /// <summary>
        /// Entry element of the current indexing run, which AddLogEntry appends to; null before the
        /// first run and after CloseIndexLog.
        /// </summary>
        protected XmlElement m_xmlEntry;
        /// <summary>
        /// Version attribute read from the root of an existing log.
        /// </summary>
        private String m_idxVersion;
        /// <summary>
        /// Last error message, set by UnknownException or when the log file was not found.
        /// </summary>
        private String m_error;
        private Int32 m_currentfile;
        /// <summary>
        /// Holds iCatFileType entries in insertion order; duplicates are allowed, and a repeated
        /// extension gets its files counted and raised once per entry.
        /// </summary>
        private ArrayList m_colFileTypes;
        /// <summary>
        /// Path fragments compared case-insensitively against each subfolder's full path during a
        /// run.
        /// </summary>
        private ArrayList m_colExcludedDirectories;
        private String m_path;
        public String m_extension = "*.jpg";
        /// <summary>
        /// Both counters are reset by each Process call. m_files sums the matches per file type
        /// over all visited folders, and m_directories sums the subfolders found, counted before
        /// the exclusion check.
        /// </summary>
        public Int32 m_files=0;
        public Int32 m_directories=0;
        #endregion
        #region Constructors
        /// <summary>
        /// Leaves no log open (IsInitialized is false), so runs still scan and raise events but
        /// write no log entries until Filename is set.
        /// </summary>
        public iCatIndexer()
        {
            m_xmlDOM = null;
            try
            {
                m_colFileTypes = new ArrayList();
                m_colExcludedDirectories = new ArrayList();
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/iCatIndexer", ex);
                UnknownException(exOuter);
            }

        }
        /// <summary>
        /// Opens Filename as the log, creating the file when it does not exist; if opening fails,
        /// construction throws the wrapped error.
        /// </summary>
        public iCatIndexer(String Filename)
        {
            //Constructor, Creates a new XMLDocument
            try
            {
                m_xmlDOM = null;
                m_colFileTypes = new ArrayList();
                m_colExcludedDirectories = new ArrayList();
                m_filename = Filename;
                OpenIndexLog();
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/iCatIndexer(Filename)", ex);
                UnknownException(exOuter);
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// Add and remove lock on the instance. Handlers run on the thread that called Index, once
        /// per matching file while m_active holds.
        /// </summary>
        public event iCatIndexer.IndexedFileEventHandler FileIndexed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                eventIndexedFile = (IndexedFileEventHandler)System.Delegate.Combine(eventIndexedFile, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                eventIndexedFile = (IndexedFileEventHandler)System.Delegate.Remove(eventIndexedFile, value);
            }
        }
        /// <summary>
        /// Raised with a folder's full path and the m_files total at that moment, before that
        /// folder's subfolders are visited.
        /// </summary>
        public event iCatIndexer.DirectoryProcessedEventHandler DirectoryProcessed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                eventDirectoryProcessed = (DirectoryProcessedEventHandler)System.Delegate.Combine(eventDirectoryProcessed, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                eventDirectoryProcessed = (DirectoryProcessedEventHandler)System.Delegate.Remove(eventDirectoryProcessed, value);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// True only while a run is in progress, for example when read from inside a FileIndexed
        /// handler.
        /// </summary>
        public Boolean Active
        {
            get
            {
                return m_active;
            }
        }
        public String Filename
        {
            get
            {
                return m_filename;
            }
            // Any open log is saved and closed first, so earlier entries go to the old file. The
            // new file is then opened or created, and an XML file there whose root is not a log is
            // overwritten.
            set
            {
                try
                {
                    if (m_xmlDOM != null)
                    {
                        CloseIndexLog();
                    }
                    m_filename = value;
                    OpenIndexLog();
                }
                catch (Exception ex)
                {
                    UnknownException(ex);
                }
            }
        }
        /// <summary>
        /// True while a log document is open, meaning after a successful open and before
        /// CloseIndexLog.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                if (m_xmlDOM == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// Root folder for Process. It must name an existing folder before Index or CountFiles; a
        /// null or missing path makes the run log an Error (when a log is open) and throw.
        /// </summary>
        public String Path
        {
            get
            {
                return m_path;
            }
            set
            {
                m_path = value;
            }
        }
        /// <summary>
        /// Returns the live list, so callers can change the types directly; every element must be
        /// an iCatFileType, because Process casts each one to it.
        /// </summary>
        public ArrayList FileTypes
        {
            get
            {
                return (m_colFileTypes);
            }
        }
        /// <summary>
        /// Files found by the latest run, or the count so far while a run is in progress.
        /// </summary>
        public Int32 Files
        {
            get
            {
                return (m_files);
            }
        }
        public Int32 Directories
        {
            get
            {
                return (m_directories);
            }
        }
        #endregion
        #region Methods
        #region Private

        /// <summary>
        /// Loads m_filename into a fresh document. Only FileNotFoundException leads to a new log;
        /// other load errors, such as a missing folder or malformed XML, are wrapped and thrown. A
        /// loaded file whose root is not iCatIndexerLog is wiped and rewritten on disk by
        /// Initialize.
        /// </summary>
        private void OpenIndexLog()
        {
            m_xmlDOM = new XmlDocument();

            try
            {
                m_xmlDOM.Load(m_filename);
            }
            catch (FileNotFoundException ex)
            {
                m_error = ex.Message;
                CreateIndexerLog();
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/OpenIndexLog", ex);
                UnknownException(exOuter);
            }
            try
            {
                //Check if the file is an index log
                String strTag = m_xmlDOM.DocumentElement.Name;
                if (strTag == "iCatIndexerLog")
                {
                    //It is... get the version of the log
                    m_idxVersion = m_xmlDOM.DocumentElement.GetAttribute("version");
                }
                else
                {
                    //it's not an indexerlog, so clear everything and create one
                    Initialize();
                }
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/OpenIndexLog1", ex);
                UnknownException(exOuter);
            }
        }
        /// <summary>
        /// Discards every node of the open log, past entries included, then rebuilds the empty root
        /// and saves it over m_filename at once. It needs an open log; with none, the null
        /// reference error is wrapped and thrown.
        /// </summary>
        public void Initialize()
        {
            try
            {
                //Clear everything and create a new root
                m_xmlDOM.RemoveAll();
                CreateIndexerLog();
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/Initialize", ex);
                UnknownException(exOuter);
            }
        }
        /// <summary>
        /// Expects an empty document: it adds the xml declaration, then the root, and only then can
        /// SetAttribute reach DocumentElement. The empty log is saved immediately.
        /// </summary>
        private void CreateIndexerLog()
        {
            try
            {
                //Add a standard XML header
                m_xmlDOM.AppendChild(m_xmlDOM.CreateProcessingInstruction("xml", "version=\"1.0\""));

                //Add the iCatIndexerLog tag
                m_xmlDOM.AppendChild(m_xmlDOM.CreateNode(XmlNodeType.Element, "iCatIndexerLog", ""));
                m_xmlDOM.DocumentElement.SetAttribute("version", "", m_classVersion);

                //Save the file
                m_xmlDOM.Save(m_filename);
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/CreateIndexerLog", ex);
                UnknownException(exOuter);
            }
        }
        /// <summary>
        /// Because this always throws, every catch that calls it still ends its method with an
        /// exception. An error from a deep folder arrives inside several wrappers and is found by
        /// following InnerException.
        /// </summary>
        private void UnknownException(Exception ex)
        {
            //Sets m_error to the exception message and throws it
            m_error = ex.Message;
            throw ex;
        }
        #endregion
        #region Files/Folders/Log
        /// <summary>
        /// Passing false indexes only the start folder's files, but its immediate subfolders are
        /// still added to Directories.
        /// </summary>
        public int Index(bool ProcessSubDirectories)
        {
            //This kicks off the process of indexing the path
            try
            {
                Process(true, ProcessSubDirectories);
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/Index(ProcessSubDirectories)", ex);
                UnknownException(exOuter);
            }

            return (m_files);
        }
        /// <summary>
        /// Same as Index(true).
        /// </summary>
        public int Index()
        {
            try
            {
                Process(true, true);
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/Index", ex);
                UnknownException(exOuter);
            }

            return (m_files);
        }
        /// <summary>
        /// Top-level scan of m_path. bRaiseEvent true means index: write a log entry and raise
        /// FileIndexed per file; false means count only. Both count into m_files and m_directories.
        /// m_active is set here and cleared in finally, so a Cancel during the run stops further
        /// FileIndexed events and deeper recursion.
        /// </summary>
        private int Process(bool bRaiseEvent, bool bProcessSubDirectories)
        {

            m_active = true;
            int iIndexedFiles = 0;
            try
            {

                System.IO.DirectoryInfo objDir;
                FileInfo[] objFileArray;
                DirectoryInfo[] objDirArray;

                // Counters are reset and kept on every run, so an indexing run returns and logs
                // its own Files_Indexed and Directories_Indexed totals.
                //clear the counters
                m_files = 0;
                m_directories = 0;
                if (bRaiseEvent)
                {
                    //Add the log details
                    CreateLogEntry();
                    AddLogEntry("Index_Path", m_path);

                    //Create a concat string of all the extensions and 
                    //Add the log details
                    StringBuilder objSB = new StringBuilder();
                    // With the types .jpg and .png this logs "*.jpg|*.png|", trailing separator
                    // included; with no types it logs an empty string.
                    foreach (iCatFileType colType in m_colFileTypes)
                    {
                        objSB.Append("*" + colType.Extension + "|");
                    }

                    //store it in the log
                    AddLogEntry("Index_Extensions", objSB.ToString());
                }

                //Create a directoryInfo object
                objDir = new System.IO.DirectoryInfo(m_path);


                // Each type runs its own search, so an extension without a dot such as "jpg" also
                // matches "photojpg". With no types, no files are counted, but folders are still
                // walked and counted.
                foreach (iCatFileType iFileType in m_colFileTypes)
                {

                    //get the array of files by extension
                    objFileArray = objDir.GetFiles("*" + iFileType.Extension);
                    m_files += objFileArray.Length;

                    if (bRaiseEvent)
                    {
                        iIndexedFiles += objFileArray.Length;
                        foreach (FileInfo f in objFileArray)
                        {
                            // A Cancel from a handler stops the later events here, but the
                            // remaining files of this folder are already in m_files.
                            if (m_active)
                            {

                                //Raise the event
                                if (eventIndexedFile != null)
                                    eventIndexedFile(this, new IndexedFileEventArgs(f, iFileType.Category));

                            }
                        }
                    }
                }
                // Non-short-circuit OR: counting always reports the folder, while indexing reports
                // it only when it held at least one matching file, to a DirectoryProcessed
                // subscriber if there is one.
                if ((!bRaiseEvent | iIndexedFiles > 0) && eventDirectoryProcessed != null)
                {
                    // At the start folder m_files is still this folder's own count, because it was
                    // reset above; for example, 2 .jpg files and 1 .png file give 3.
                    eventDirectoryProcessed(this, new DirectoryProcessedEventArgs(objDir.FullName, m_files));
                }

                #region Recurse
                //Get folders and process the files within them
                objDirArray = objDir.GetDirectories();

                // Adds every immediate subfolder, whether it is excluded, unreadable or left
                // unprocessed.
                m_directories += objDirArray.Length;

                foreach (DirectoryInfo objSubDir in objDirArray)
                {
                    //Check for excluded
                    bool bExclude = false;
                    foreach (string sDir in m_colExcludedDirectories)
                    {
                        // Exclusion is a case-insensitive substring test on the full path, so
                        // "temp" also excludes "C:\Attempts". One that the indexed path itself holds
                        // excludes nothing below it.
                        if (objSubDir.FullName.ToLower().IndexOf(sDir.ToLower()) >= 0 && m_path.ToLower().IndexOf(sDir.ToLower()) < 0)
                        {
                            bExclude = true;
                        }
                    }

                    // Cancellation is not checked here: after a Cancel, each remaining top-level
                    // subfolder is still searched for its own files, without FileIndexed events
                    // and without going deeper.
                    if (bExclude == false & true == bProcessSubDirectories)
                    {
                        try
                        {
                            //recurse
                            ProcessSubDirectory(objSubDir, bRaiseEvent);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            //Do Nothing
                        }
                        catch (Exception ex)
                        {

                            // Rethrown unwrapped; the outer catch below adds the Process wrapper.
                            UnknownException(ex);
                        }


                    }
                }

                #endregion

                //Finish the event with log files
                if (bRaiseEvent)
                {
                    // Worked case: a start folder with 3 matches and subfolders A (3 matches, no
                    // children) and B (none) logs Directories_Indexed 2 and Files_Indexed 6.
                    // DirectoryProcessed fires for the start folder with 3 and for A with 6, and B
                    // is skipped in indexing mode.
                    AddLogEntry("Directories_Indexed", m_directories.ToString());
                    AddLogEntry("Files_Indexed", m_files.ToString());
                }



                return (m_files);

            }
            catch (Exception ex)
            {
                // The failure is recorded in the current entry when one exists, and then the
                // wrapped error is thrown. If recording fails, a differently wrapped error is
                // thrown instead.
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/Process(b,b)", ex);
                try
                {
                    AddLogEntry("Error", ex.Message);
                }
                catch (Exception)
                {
                    Exception exOut2 = new Exception("Unhandled Exception in iCatIndex/Process/AddLogEntry", exOuter);
                    UnknownException(exOut2);
                }

                //Throw it to the immediate calling procedure
                UnknownException(exOuter);

                return (0);
            }
            finally
            {
                // Runs on success and on failure, so Active is false once Index or CountFiles
                // returns or throws.
                m_active = false;
            }

        }
        /// <summary>
        /// Handles one subfolder and recurses into its children, adding to the shared m_files and
        /// m_directories. It returns only this folder's own match count. If access is denied
        /// anywhere in this folder, the folder ends quietly, and the counts and events made before
        /// the denial stand.
        /// </summary>
        private int ProcessSubDirectory(DirectoryInfo objDir, bool bRaiseEvent)
        {
            //private procedure called by the public Process() function
            //and called recursively

            int iCount = 0;
            int iIndexedFiles = 0;
            try
            {
                DirectoryInfo[] objDirArray;
                FileInfo[] objFileArray;

                //Get all the array of extensions
                foreach (iCatFileType iFileType in m_colFileTypes)
                {
                    objFileArray = objDir.GetFiles("*" + iFileType.Extension);
                    iCount += objFileArray.Length;
                    m_files += objFileArray.Length;

                    if (bRaiseEvent)
                    {
                        iIndexedFiles += objFileArray.Length;
                        foreach (FileInfo objFile in objFileArray)
                        {
                            if (m_active)
                            {
                                // Raised here but not in Process, so this counts only files below
                                // the start folder.
                                m_currentfile++;
                                //Raise the event
                                if (eventIndexedFile != null)
                                    eventIndexedFile(this, new IndexedFileEventArgs(objFile, iFileType.Category));
                            }
                        }
                    }
                }

                if ((!bRaiseEvent | iIndexedFiles > 0) && eventDirectoryProcessed != null)
                {
                    // The reported count is the running m_files total, not this folder's count.
                    eventDirectoryProcessed(this, new DirectoryProcessedEventArgs(objDir.FullName, m_files));
                }

                //Get the array of directories
                objDirArray = objDir.GetDirectories();

                m_directories += objDirArray.Length;

                //locate files in each dir
                foreach (DirectoryInfo objSubDir in objDirArray)
                {
                    //Check for excluded
                    bool bExclude = false;
                    foreach (string sDir in m_colExcludedDirectories)
                    {
                        if (objSubDir.FullName.ToLower().IndexOf(sDir.ToLower()) >= 0 && m_path.ToLower().IndexOf(sDir.ToLower()) < 0)
                        {
                            bExclude = true;
                        }
                    }

                    // Descent here depends on m_active rather than on a subdirectory flag; Process
                    // already decided whether to descend at all.
                    if (bExclude == false & true == m_active)
                    {
                        try
                        {
                            //Recursive call
                            ProcessSubDirectory(objSubDir, bRaiseEvent);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            //Do Nothing
                        }
                        catch (Exception ex)
                        {
                            // This throw happens inside the outer try, so the catch below wraps it
                            // once more.
                            Exception exOuter = new Exception("Unhandled Exception in iCatIndex/ProcessSubDirectory", ex);
                            UnknownException(exOuter);
                        }

                    }
                }

            }
            catch (UnauthorizedAccessException)
            {
                //Do Nothing
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/ProcessSubDirectory", ex);
                UnknownException(exOuter);

            }

            return (iCount);

        }

        /// <summary>
        /// Runs Process without a log entry or FileIndexed events, for example to size a later
        /// Index run; passing false counts only the start folder's files.
        /// </summary>
        public Int32 CountFiles(bool ProcessSubDirectories)
        {
            //To count files only, rather than to process them
            //it returns the number of files it finds, including subfolders

            try
            {
                Process(false, ProcessSubDirectories);
            }
            catch (UnauthorizedAccessException)
            {
                //Do nothing
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/CountFiles(ProcessSubDir)", ex);
                UnknownException(exOuter);
            }


            return (m_files);
        }
        /// <summary>
        /// Same as CountFiles(true).
        /// </summary>
        public Int32 CountFiles()
        {
            //To count files only, rather than to process them
            //it returns the number of files it finds, including subfolders
            try
            {
                Process(false, true);
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/CountFiles", ex);
                UnknownException(exOuter);
            }

            return (m_files);
        }

        /// <summary>
        /// Entries added by runs are written to disk here. Afterwards IsInitialized is false,
        /// Filename is null, and AddLogEntry drops entries until a new Filename is set; with no log
        /// open the call does nothing.
        /// </summary>
        public void CloseIndexLog()
        {
            //Saves and destroys objects
            try
            {
                if (m_xmlDOM != null)
                {
                    m_xmlDOM.Save(m_filename);
                    m_xmlDOM = null;    //be sure this gets run... if it errors catch it below
                    m_filename = null;
                    m_xmlEntry = null;
                }
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/CloseIndexLog", ex);
                UnknownException(exOuter);
            }
        }
        /// <summary>
        /// Writes pending entries to m_filename when a log is open.
        /// </summary>
        protected void Finalize()
        {
            //Calls close object to release hard objects
            CloseIndexLog();
        }
        /// <summary>
        /// Starts the Entry element for one indexing run, stamped with local time in the current
        /// culture's format, and makes it the target of AddLogEntry. Without an open log it leaves
        /// m_xmlEntry as it was.
        /// </summary>
        private void CreateLogEntry()
        {
            try
            {
                if (m_xmlDOM != null)
                {
                    //creates a new log entry
                    m_xmlEntry = m_xmlDOM.CreateElement("Entry");
                    m_xmlEntry.SetAttribute("type", "Index");
                    m_xmlEntry.SetAttribute("version", m_classVersion);
                    m_xmlEntry.SetAttribute("date", System.DateTime.Now.ToString());

                    m_xmlDOM.DocumentElement.AppendChild(m_xmlEntry);

                }
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/CreateLogEntry", ex);
                UnknownException(exOuter);
            }

        }
        /// <summary>
        /// Appends an element named ElementName, holding ElementValue as text and its own
        /// timestamp, under the current entry. ElementName must be a valid XML name, and a null
        /// value throws a wrapped error.
        /// </summary>
        private void AddLogEntry(String ElementName, String ElementValue)
        {
            try
            {
                // Before the first CreateLogEntry and after CloseIndexLog, entries are dropped
                // silently, including Cancel from a constructor-created indexer that has not run yet.
                if (m_xmlEntry != null)
                {
                    //adds an element to the current log entry
                    XmlElement xmlNode = null;
                    xmlNode = m_xmlDOM.CreateElement(ElementName);
                    xmlNode.InnerText = ElementValue.ToString();
                    xmlNode.SetAttribute("date", System.DateTime.Now.ToString());

                    m_xmlEntry.AppendChild(xmlNode);
                }
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/AddLogEntry", ex);
                UnknownException(exOuter);
            }
        }

        #endregion
        #region Public
        /// <summary>
        /// Can be called from a FileIndexed handler or another thread. The running Process still
        /// finishes its counting, logs its totals and returns normally.
        /// </summary>
        public void Cancel()
        {
            AddLogEntry("UserAction", "Cancel");
            m_active = false;
        }
        #region File Types
        /// <summary>
        /// Neither duplicates nor a missing leading dot are checked; Process turns Extension into
        /// the search pattern "*" plus Extension.
        /// </summary>
        public void AddFileType(String Extension, iCatFileType.FileCategories FileCategory)
        {
            try
            {
                m_colFileTypes.Add(new iCatFileType(Extension, FileCategory));
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/AddFileType", ex);
                UnknownException(exOuter);
            }

        }
        public void AddFileType(iCatFileType FileType)
        {
            try
            {
                m_colFileTypes.Add(FileType);
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/AddFileType(FileType)", ex);
                UnknownException(exOuter);
            }

        }
        /// <summary>
        /// Removes the first entry whose Extension (compared case-sensitively) and Category both
        /// equal the given ones, since struct equality compares field values; a missing entry is
        /// ignored.
        /// </summary>
        public void RemoveFileType(String Extension, iCatFileType.FileCategories FileCategory)
        {
            try
            {
                m_colFileTypes.Remove(new iCatFileType(Extension, FileCategory));
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/RemoveFileType", ex);
                UnknownException(exOuter);
            }

        }
        public void RemoveFileType(iCatFileType FileType)
        {
            try
            {
                m_colFileTypes.Remove(FileType);
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/RemoveFileType(FileType)", ex);
                UnknownException(exOuter);
            }

        }
        public void RemoveAllFileTypes()
        {
            try
            {
                m_colFileTypes.Clear();
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/RemoveAllFileTypes", ex);
                UnknownException(exOuter);
            }

        }
        #endregion
        #region Excluded directories
        /// <summary>
        /// Fragments are stored as given; matching lowercases both sides at search time.
        /// </summary>
        public void AddExcludedDirectory(String Directory)
        {
            try
            {
                // A folder this machine does not have comes as "", which would match every path.
                if (Directory != "")
                {
                    m_colExcludedDirectories.Add(Directory);
                }
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/AddExcludedDirectory", ex);
                UnknownException(exOuter);
            }
        }
        /// <summary>
        /// Removal needs the exact string that was added, case included, even though matching
        /// ignores case; only the first copy is removed.
        /// </summary>
        public void RemoveExcludedDirectory(String Directory)
        {
            try
            {
                m_colExcludedDirectories.Remove(Directory);
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/RemoveExcludedDirectory", ex);
                UnknownException(exOuter);
            }

        }
        public void RemoveAllExcludedDirectories()
        {
            try
            {
                m_colExcludedDirectories.Clear();
            }
            catch (Exception ex)
            {
                Exception exOuter = new Exception("Unhandled Exception in iCatIndex/RemoveAllExcludedDirectories", ex);
                UnknownException(exOuter);
            }

        }
        #endregion
        #endregion
        #endregion
    }
}
