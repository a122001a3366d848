/*
 * Carries the data for the indexer's two events: the FileInfo of a matched file with the category
 * of the type that matched it, and a folder's full path with a file count.
 */
using System;
using System.IO;

namespace PrineVan
{
    public class IndexedFileEventArgs : EventArgs
    {
        private FileInfo m_file;
        private iCatFileType.FileCategories m_filecat;

        public System.IO.FileInfo FileInformation
        {
            get
            {
                //Returns the file information of the indexed file
                return (m_file);
            }
        }
        public iCatFileType.FileCategories FileCategory
        {
            get
            {
                //returns the file category of the indexed file
                return (m_filecat);
            }
        }

        /// <summary>
        /// Without a category, the file is reported as None.
        /// </summary>
        public IndexedFileEventArgs(FileInfo objFileInfo)
        {
            m_file = objFileInfo;
            m_filecat = iCatFileType.FileCategories.None;
        }

        /// <summary>
        /// iCatIndexer uses this form, passing the Category of the iCatFileType whose pattern
        /// matched.
        /// </summary>
        public IndexedFileEventArgs(FileInfo objFileInfo, iCatFileType.FileCategories FileCat)
        {
            m_file = objFileInfo;
            m_filecat = FileCat;
        }
    }

    public class DirectoryProcessedEventArgs : EventArgs
    {
        /// <summary>
        /// In events raised by iCatIndexer this holds the running total of files found so far in
        /// the run, not only this folder's matches.
        /// </summary>
        private Int32 m_file;
        private string m_directory;

        #region Properties
        public Int32 File
        {
            get
            {
                return (m_file);
            }
        }
        public string Directory
        {
            get
            {
                return (m_directory);
            }
        }
        #endregion
        #region Constructor
        public DirectoryProcessedEventArgs(String sDirectory, Int32 iFile)
        {
            m_directory = sDirectory;
            m_file = iFile;
        }
        #endregion
        #region Methods
        #endregion
    }
}
