using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace PrineVan
{

	/// <summary>
	/// Summary description for iCatCatalog.
	/// This is the main file which enables all of the file tracking. It works by 
	/// creating a library of xml documents in which to store file meta data.
	/// </summary>
	public class iCatCatalog
	{
		/// <summary>
		/// Raised by Prune once per directory whose stored index_time equals the prune time, after
		/// that directory's file_info statuses have been updated.
		/// </summary>
		public delegate void DirectoryPrunedEventHandler(object sender, DirectoryPrunedEventArgs e);
        
		/// <summary>
		/// local constants
		/// </summary>
		private const string m_classVersion = "1.0.0";
        
		/// <summary>
		/// Contains a reference to the DirectoryPruned event.
		/// </summary>
		public event DirectoryPrunedEventHandler DirectoryPruned;			


		/************************
		 * iCatCatalog Positional Properties *
		 ************************/
		/// <summary>
		/// This is the main file name for the new catalog.
		/// </summary>
		protected string m_filename;

		/// <summary>
		/// This is the root of the Document Object Model in which the catalog 
		/// is held as it is manipulated.
		/// </summary>
		protected XmlDocument m_xmlDOM;

		/// <summary>
		/// Indicates whether the catalog is initialized or not.
		/// </summary>
		protected bool m_initialized;


		/************************
		 * iCatCatalog Properties *
		 ************************/
		/// <summary>
		/// This is the catalog version.
		/// </summary>
		private string m_catVersion;


		/// <summary>
		/// Contains the text of the most recent error that has occurred.
		/// </summary>
		private string m_error;


		/// <summary>
		/// This variable contains the current data store.
		/// </summary>
		private XmlNode m_xmlDataStore;

		/// <summary>
		/// This variable contains the directory list for the current data store.
		/// </summary>
		private XmlNode m_xmlDirectoryList;

		/// <summary>
		/// This constructor initializes member variables.
		/// </summary>
		public iCatCatalog()
		{
		}

		/// <summary>
		/// Loads the catalog at once, creating and saving an empty one if the file does not exist.
		/// </summary>
		public iCatCatalog(string Filename)
		{
			this.Filename = Filename;
			OpenCatalog();
		}

		public string Filename
		{
			get {return m_filename;}
			set {	m_filename = value;	}
		}

		/// <summary>
		/// Indicates whether the catalog is initialized or not.
		/// </summary>
		public bool IsInitialized
		{
			get {return m_initialized;}
			set {m_initialized = value;}
		}

		/// <summary>
		/// Open a previously created/persisted Catalog for management.
		/// </summary>
		private void OpenCatalog()
		{
			// A fresh document is created on every open, so any unsaved changes in an earlier
			// document are dropped.
			m_xmlDOM = new XmlDocument();
			try
			{
				m_xmlDOM.Load(m_filename);
			}
			catch(FileNotFoundException e)
			{
				m_error = e.Message;
				// Only a missing file leads to a new catalog; any other load failure is rethrown.
				CreateCatalog();
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/OpenCatalog: " + e.Message, e);
				UnknownException(ex);
			}

			try
			{
				// A catalog with no DataStore children yet counts as not initialized.
				IsInitialized = m_xmlDOM.DocumentElement.HasChildNodes;
				string sRootName = m_xmlDOM.DocumentElement.Name;
				// The version is read only when the root is DataStores; otherwise m_catVersion
				// keeps its earlier value.
				if(sRootName == "DataStores")
					m_catVersion = m_xmlDOM.DocumentElement.GetAttribute("version");
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/OpenCatalog", e);
				UnknownException(ex);
			}
		}

		/// <summary>
		/// Erases all entries in the currently opened catalog/database.
		/// </summary>
		public void Initialize()
		{
			try
			{
				// Removes the version attribute as well as every DataStore, and writes the empty
				// root to disk straight away. A store that is open is opened again, empty, in it.
				m_xmlDOM.DocumentElement.RemoveAll();
				m_xmlDOM.Save(m_filename);
				if(m_xmlDataStore != null)
					OpenDataStore(new iCatDataStore(m_xmlDataStore.Attributes["volume_name"].Value, m_xmlDataStore.Attributes["volume_serialnumber"].Value, m_xmlDataStore.Attributes["device_id"].Value));
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/Initialize", e);
				UnknownException(ex);
			}
		}
        
		/// <summary>
		/// Create a new Catalog.
		/// </summary>
		private void CreateCatalog()
		{
			try
			{
				m_xmlDOM.AppendChild(m_xmlDOM.CreateProcessingInstruction("xml", "version=\"1.0\""));
				m_xmlDOM.AppendChild(m_xmlDOM.CreateNode(XmlNodeType.Element,"DataStores", ""));
                
				// EncodeName leaves "1.0.0" unchanged, because dots and digits are valid after the
				// first name character.
				m_xmlDOM.DocumentElement.SetAttribute("version", "", System.Xml.XmlConvert.EncodeName(m_classVersion));

				m_xmlDOM.Save(m_filename);
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/CreateCatalog", e);
				UnknownException(ex);
			}
		}

		/// <summary>
		/// Private routine that records the error message and rethrows the exception.
		/// </summary>
		/// <param name="e"></param>
		private void UnknownException(Exception e)
		{
			m_error = e.Message;
			// Rethrowing from here resets the stack trace, but the wrapped inner exception keeps
			// the original one.
			throw e;
		}


		/// <summary>
		/// Indexes the file under category "none"; Prune and Search still match it by extension and
		/// location, but not by category.
		/// </summary>
		public void UpdateCatalog(FileInfo File)
		{
			try
			{
				UpdateCatalog(File, DateTime.Now, iCatFileType.FileCategories.None);
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/UpdateCatalog(File)", e);
				UnknownException(ex);
			}
		}

        
		public void UpdateCatalog(FileInfo File, DateTime IndexTime)
		{
			try
			{
				UpdateCatalog(File, IndexTime, iCatFileType.FileCategories.None);
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/UpdateCatalog(File,Time)", e);
				UnknownException(ex);
			}
		}
    
		/// <summary>
		/// This routine will add or update any iCat file to the passed in catalog.
		/// </summary>
		/// <param name="File">The name of the file being cataloged</param>
		/// <param name="IndexTime">The date / time the file was cataloged</param>
		/// <param name="FileCat">The iCat Category the type of file being cataloged corresponds to.</param>
		public void UpdateCatalog(FileInfo File, DateTime IndexTime, iCatFileType.FileCategories FileCat)
		{
			// Does nothing unless OpenDataStore has been called; the file is silently skipped when
			// no store is open.
			try
			{
				if(m_xmlDataStore != null)
				{
					iCatFile CurFile;
					// The fingerprint is computed here by reading the whole file, before any node
					// is created.
					CurFile = new iCatFile(File);

					string sFileName = File.Name.ToLower();
					string sLocation = File.DirectoryName.ToLower();
					string sMD5Hash = CurFile.MD5Digest;
					// Stored times use the "G" format, and Prune compares them as strings, so the
					// prune time has to be the same DateTime, to the second, formatted under the
					// same culture.
					string sTimeStamp = IndexTime.ToString("G");
					string sExtension = File.Extension.ToLower();
					string sCategory;

					switch(FileCat)
					{
						case iCatFileType.FileCategories.Image:
							sCategory = "Image";
							break;
						case iCatFileType.FileCategories.Music:
							sCategory = "Music";
							break;
						default:
							sCategory = "none";
							break;
					}

					XmlElement xmlFileInfoElement;
					xmlFileInfoElement = m_xmlDOM.CreateElement("file_info");
					xmlFileInfoElement.SetAttribute("name", sFileName);
					xmlFileInfoElement.SetAttribute("location", sLocation);
					xmlFileInfoElement.SetAttribute("index_time", sTimeStamp);
					xmlFileInfoElement.SetAttribute("status", "Indexed");
					xmlFileInfoElement.SetAttribute("extension", sExtension);
					xmlFileInfoElement.SetAttribute("category", sCategory);

					// Files are grouped by content: copies with the same MD5 share one file
					// element, and each path is a separate file_info child.
					XmlNode xmlFileElement = m_xmlDataStore.SelectSingleNode("file[@fingerprint=\"" + sMD5Hash + "\"]");
					if(xmlFileElement == null)
					{
						XmlElement xmlNewFileElement = m_xmlDOM.CreateElement("file");
						xmlNewFileElement.SetAttribute("version", System.Xml.XmlConvert.EncodeName(m_classVersion));
						xmlNewFileElement.SetAttribute("extension", sExtension);
						xmlNewFileElement.SetAttribute("fingerprint", sMD5Hash);
						xmlNewFileElement.SetAttribute("category", sCategory);
						xmlNewFileElement.AppendChild(xmlFileInfoElement);
						m_xmlDataStore.AppendChild(xmlNewFileElement);
					}
					else
					{
						// Name and location were lowercased above, so this match ignores case;
						// "Photo.JPG" and "photo.jpg" in the same folder are one entry.
						XmlNode xmlFileInfoMatch = xmlFileElement.SelectSingleNode("file_info[@name=\"" + sFileName + "\" and @location=\"" + sLocation + "\"]");
						if(xmlFileInfoMatch == null)
						{
							xmlFileElement.AppendChild(xmlFileInfoElement);
						}
						else
						{
							// A re-indexed path keeps its original node and only gets a new time
							// and status, which clears a NotFound left by Prune.
							xmlFileInfoMatch.Attributes["index_time"].Value = sTimeStamp;
							xmlFileInfoMatch.Attributes["status"].Value = "Indexed";
						}
					}
				}
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/OpenDataStore", e);
				UnknownException(ex);
			}
		}

		public void UpdateDirectoryList(string Directory)
		{
			try
			{
				// An empty type list records only the directory and its time, so Prune finds no
				// file_type to check under it.
				UpdateDirectoryList(Directory, DateTime.Now, new ArrayList());
			}
			catch(Exception e)
			{
				UnknownException(e);
			}
        
		}

		public void UpdateDirectoryList(string Directory, DateTime IndexTime, ArrayList FileTypes)
		{
			try
			{
				string sDirectory = Directory.ToLower();
				string sIndexTime = IndexTime.ToString("G");
            
				if(m_xmlDirectoryList != null)
				{
					// Paths are lowercased before storing and matching, so directory lookups
					// ignore case.
					XmlNode xmlDir = m_xmlDirectoryList.SelectSingleNode("directory[@path=\"" + sDirectory + "\"]");


					// Directory does not exist in the catalog
					if(xmlDir == null)
					{
						// Add directory to index.
						XmlElement xmlNewDir = m_xmlDOM.CreateElement("directory");
						xmlNewDir.SetAttribute("path", sDirectory);
						xmlNewDir.SetAttribute("index_time", sIndexTime);
						foreach(iCatFileType f in FileTypes)
						{
							string sExt = f.Extension.ToLower();
							string sCat = f.Category.ToString();
							XmlElement xmlType = m_xmlDOM.CreateElement("file_type");
							xmlType.SetAttribute("extension", sExt);
							xmlType.SetAttribute("category", sCat);
							xmlType.SetAttribute("index_time", sIndexTime);
							xmlNewDir.AppendChild(xmlType);
						}

						m_xmlDirectoryList.AppendChild(xmlNewDir);
					}
					else
					{
						// Only the types passed in get the new time; types not scanned this run
						// keep their old time, and Prune skips them.
						xmlDir.Attributes["index_time"].Value = sIndexTime;
						foreach(iCatFileType f in FileTypes)
						{
							string sExt = f.Extension.ToLower();
							string sCat = f.Category.ToString();

							XmlNode xmlType = xmlDir.SelectSingleNode("file_type[@extension=\"" + sExt + "\"]");
							if(xmlType == null)
							{
								XmlElement xmlNewType = m_xmlDOM.CreateElement("file_type");
								xmlNewType.SetAttribute("extension", sExt);
								xmlNewType.SetAttribute("category", sCat);
								xmlNewType.SetAttribute("index_time", sIndexTime);
								xmlDir.AppendChild(xmlNewType);
							}
							else
							{
								xmlType.Attributes["index_time"].Value = sIndexTime;
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/UpdateDirectoryList", e);
				UnknownException(ex);
			}
		}


		public void CloseCatalog()
		{
			try
			{
				m_xmlDOM.Save(m_filename);
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/CloseCatalog", e);
				UnknownException(ex);
			}
		}

		/// <summary>
		/// Opens (or creates) the data store for the volume the given path resides on.
		/// </summary>
		/// <param name="sPath"></param>
		public void OpenDataStore(string sPath)
		{
			try
			{
				// The current store and directory list are dropped first, so the old store stays
				// unset if the lookup below throws.
				if(m_xmlDataStore != null)
					m_xmlDataStore = null;

				string sVolumeName;
				string sDeviceId;
				string sSerialNumber;

				// Is this a unc path?
				if(sPath.StartsWith(@"\"))
				{
					sVolumeName = sPath.ToLower();
					sSerialNumber = sPath.ToLower();
					sDeviceId = sPath.ToLower();
				}
				else
				{
					iCatDriveInfo objInfo = new iCatDriveInfo(sPath);

					sVolumeName	= objInfo.VolumeName.ToLower();
					sDeviceId		= objInfo.DeviceID.ToLower();
					sSerialNumber	= objInfo.VolumeSerialNumber.ToLower();
					// An unlabelled drive uses its device id, such as "c:", as the store name.
					if(objInfo.VolumeName == "")
					{
						sVolumeName = sDeviceId;
					}
				}

				// Get the data store node from myDoc
				m_xmlDataStore = m_xmlDOM.DocumentElement.SelectSingleNode("DataStore[@volume_name=\"" + sVolumeName + "\" and @volume_serialnumber=\"" + sSerialNumber + "\"]");
				if(m_xmlDataStore == null)
				{
					XmlElement xmlNewDataStore = m_xmlDOM.CreateElement("DataStore");
					xmlNewDataStore.SetAttribute("volume_name", sVolumeName);
					xmlNewDataStore.SetAttribute("volume_serialnumber", sSerialNumber);
					xmlNewDataStore.SetAttribute("device_id", sDeviceId);
					m_xmlDataStore = m_xmlDOM.DocumentElement.AppendChild(xmlNewDataStore);
				}

				if(m_xmlDirectoryList != null)
					m_xmlDirectoryList = null;

				m_xmlDirectoryList = m_xmlDataStore.SelectSingleNode("DirectoryList");
				if(m_xmlDirectoryList == null)
				{
					XmlElement xmlNewDirList = m_xmlDOM.CreateElement("DirectoryList");
					m_xmlDirectoryList = m_xmlDataStore.AppendChild(xmlNewDirList);
				}

			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/OpenDataStore", e);
				UnknownException(ex);
			}
		}

		/// <summary>
		/// Looks a store up by the given name and serial as they are, without lowercasing.
		/// </summary>
		public void OpenDataStore(iCatDataStore objDS)
		{
			try
			{
				if(m_xmlDataStore != null)
					m_xmlDataStore = null;

				// Get the data store node from myDoc
				m_xmlDataStore = m_xmlDOM.DocumentElement.SelectSingleNode("DataStore[@volume_name=\"" + objDS.Name + "\" and @volume_serialnumber=\"" + objDS.SerialNumber + "\"]");
				if(m_xmlDataStore == null)
				{
					XmlElement xmlNewDataStore = m_xmlDOM.CreateElement("DataStore");
					xmlNewDataStore.SetAttribute("volume_name", objDS.Name);
					xmlNewDataStore.SetAttribute("volume_serialnumber", objDS.SerialNumber);
					xmlNewDataStore.SetAttribute("device_id", objDS.DeviceID);
					m_xmlDataStore = m_xmlDOM.DocumentElement.AppendChild(xmlNewDataStore);
				}

				if(m_xmlDirectoryList != null)
					m_xmlDirectoryList = null;

				m_xmlDirectoryList = m_xmlDataStore.SelectSingleNode("DirectoryList");
				if(m_xmlDirectoryList == null)
				{
					XmlElement xmlNewDirList = m_xmlDOM.CreateElement("DirectoryList");
					m_xmlDirectoryList = m_xmlDataStore.AppendChild(xmlNewDirList);
				}

			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/OpenDataStore(objDS)", e);
				UnknownException(ex);
			}
		}

		public void CloseDataStore()
		{
			try
			{
				m_xmlDataStore = null;
				m_xmlDirectoryList = null;
				
				// Saving here writes every store in the document, not only the one being closed.
				m_xmlDOM.Save(m_filename);
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/CloseDataStore", e);
				UnknownException(ex);
			}
		}

		/// <summary>
		/// Returns null, not an empty list, when the catalog has no stores.
		/// </summary>
		public ArrayList ListDataStores()
		{
			ArrayList alDatastoreList = new ArrayList();

			try
			{
				if(m_xmlDOM != null)
				{
					if(m_xmlDOM.DocumentElement.HasChildNodes)
					{
						foreach(XmlNode xmlNode in m_xmlDOM.DocumentElement.ChildNodes)
						{
							string sVolumeName	= xmlNode.Attributes["volume_name"].Value;
							string sSerialNumber= xmlNode.Attributes["volume_serialnumber"].Value;
							string sDeviceId	= xmlNode.Attributes["device_id"].Value;
           
							iCatDataStore objDataStore = new iCatDataStore(sVolumeName, sSerialNumber, sDeviceId);
							alDatastoreList.Add(objDataStore);
						}
						return alDatastoreList;
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/ListDataStores", e);
				UnknownException(ex);
				return null;
			}
		}


		public XmlNode GetDataStore(iCatDataStore objDS)
		{
			try
			{
				if(m_xmlDOM == null)
					OpenCatalog();

				// Closing first saves the whole document to disk before switching stores.
				if(m_xmlDataStore != null)
					CloseDataStore();
				OpenDataStore(objDS);
				return m_xmlDataStore;
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/GetDataStore", e);
				UnknownException(ex);
				return null;
			}
		}
        
		public XmlDocument GetCatalogShell()
		{
			try
			{
				XmlDocument objDOM = new XmlDocument();
				objDOM.AppendChild(objDOM.CreateProcessingInstruction("xml", "version=\"1.0\""));
				objDOM.AppendChild(objDOM.CreateNode(XmlNodeType.Element,"DataStores", ""));
				// Unlike CreateCatalog, the version is not passed through EncodeName, which for
				// "1.0.0" gives the same value.
				objDOM.DocumentElement.SetAttribute("version", "", m_classVersion);
				return objDOM;
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/GetCatalogShell", e);
				UnknownException(ex);
				return null;
			}
		}



		/// <summary>
		/// Marks as NotFound every file_info under a directory indexed at IndexTime whose own time
		/// differs, meaning the scan at that time did not reach it; nothing is removed here.
		/// </summary>
		public void Prune (DateTime IndexTime)
		{
			try
			{
				if(m_xmlDOM != null && m_xmlDataStore != null)
				{
					// Convert the IndexTime object to a string representation.
					string sIndexTime = IndexTime.ToString("G");
            
					// Get a list of directories from the catalog with the same time stamp
					// as the current one passed in.
					XmlNodeList xmlDirectoryList = m_xmlDirectoryList.SelectNodes("directory[@index_time=\"" + sIndexTime + "\"]");
          
					// Loop through the list of directories, pruning each.
					foreach(XmlNode xmlDir in xmlDirectoryList)
					{
						string sDirectory = xmlDir.Attributes["path"].Value;
            
						// Get a list of file_types from the catalog that have the same time 
						// stamp as the current one passed in.
						XmlNodeList xmlFileTypeList = xmlDir.SelectNodes("file_type[@index_time='" + sIndexTime + "']");
            
						// Loop through the list of file_types, pruning each.
						foreach(XmlNode xmlType in xmlFileTypeList)
						{
							// Get the extension of the file type. This is the particular file extension that we
							// are going to prune here.
							string sExtension = xmlType.Attributes["extension"].Value.ToLower();
              
							// Get any file_info(s) which match the parameters, so we know which ones to mark as not found.
							XmlNodeList xmlFileInfo = m_xmlDataStore.SelectNodes(".//file_info[@location=\"" + sDirectory + "\" and @extension = \"" + sExtension + "\"]");
              
							// Loop though the list of file_info(s) that we found that need to be marked as 'NotFound'
							foreach(XmlNode xmlFileInfoNode in xmlFileInfo)
							{
								// Get the time that this file_info node was last touched (by the current catalog engine running)
								string sFileInfoTime = xmlFileInfoNode.Attributes["index_time"].Value;

								// If the process has not touched this file_info node, go ahead and mark it as not having been
								// found by changing its status
								if(sFileInfoTime != sIndexTime)
								{
									xmlFileInfoNode.Attributes["status"].Value = "NotFound";
								}
							}
						}
						if(DirectoryPruned != null)
							DirectoryPruned(this, new DirectoryPrunedEventArgs(sDirectory));
					}
				}
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/Prune", e);
				UnknownException(ex);
			}
		}

		/// <summary>
		/// Builds an XPath string literal for the given value, quoting it safely.
		/// </summary>
		private static string XPathLiteral(string sValue)
		{
			if(sValue == null)
				return "''";
			// XPath 1.0 has no escape inside a literal, so the value goes in quotes it does not
			// contain.
			if(sValue.IndexOf('\'') < 0)
				return "'" + sValue + "'";
			if(sValue.IndexOf('"') < 0)
				return "\"" + sValue + "\"";
			// When the value has both quote kinds it is split at each apostrophe, so a'b"c becomes
			// concat('a',"'",'b"c').
			return "concat('" + sValue.Replace("'", "',\"'\",'") + "')";
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="SearchTerm"></param>
		/// <param name="SearchImages"></param>
		/// <param name="SearchMusic"></param>
		/// <returns></returns>
		public XmlDocument Search(string SearchTerm, bool SearchImages, bool SearchMusic)
		{
			try
			{
				if(m_xmlDOM != null)
				{
					XmlDocument objSearchDOM = new XmlDocument();
					objSearchDOM.AppendChild(objSearchDOM.CreateProcessingInstruction("xml", "version=\"1.0\""));
					objSearchDOM.AppendChild(objSearchDOM.CreateNode(XmlNodeType.Element,"search_results", ""));
					objSearchDOM.DocumentElement.SetAttribute("search_term", SearchTerm);
            
					XmlNodeList xnl;
            
					// Images
					if(SearchImages)
					{
						// contains() is case sensitive and stored names are lowercase, so the term
						// is lowercased too.
						xnl = m_xmlDOM.SelectNodes("//file_info[contains(@name," + XPathLiteral(SearchTerm.ToLower()) + ") and @category='Image']");
						foreach(XmlNode xn in xnl)
						{
							// A shallow import copies the attributes but not the children, so a
							// directory result has no file_type elements.
							XmlNode xmlNewNode = objSearchDOM.ImportNode(xn, false);
							XmlAttribute xmlNewAttrib = objSearchDOM.CreateAttribute("data_store");
							// file_info sits under file, which sits under DataStore, so two steps
							// up reaches the store.
							xmlNewAttrib.Value = xn.ParentNode.ParentNode.Attributes["volume_name"].Value;
							xmlNewNode.Attributes.Append(xmlNewAttrib);
							objSearchDOM.DocumentElement.AppendChild(xmlNewNode);
						}
					}

					// Music
					if(SearchMusic)
					{
						xnl = m_xmlDOM.SelectNodes("//file_info[contains(@name," + XPathLiteral(SearchTerm.ToLower()) + ") and @category='Music']");
						foreach(XmlNode xn in xnl)
						{
							XmlNode xmlNewNode = objSearchDOM.ImportNode(xn, false);
							XmlAttribute xmlNewAttrib = objSearchDOM.CreateAttribute("data_store");
							xmlNewAttrib.Value = xn.ParentNode.ParentNode.Attributes["volume_name"].Value;
							xmlNewNode.Attributes.Append(xmlNewAttrib);
							objSearchDOM.DocumentElement.AppendChild(xmlNewNode);
						}
					}

					// Directories
					xnl = m_xmlDOM.SelectNodes("//directory[contains(@path," + XPathLiteral(SearchTerm.ToLower()) + ")]");
					foreach(XmlNode xn in xnl)
					{
						XmlNode xmlNewNode = objSearchDOM.ImportNode(xn, false);
						XmlAttribute xmlNewAttrib = objSearchDOM.CreateAttribute("data_store");
						// directory sits under DirectoryList, which sits under DataStore, so two
						// steps up reaches the store here too.
						xmlNewAttrib.Value = xn.ParentNode.ParentNode.Attributes["volume_name"].Value;
						xmlNewNode.Attributes.Append(xmlNewAttrib);
						objSearchDOM.DocumentElement.AppendChild(xmlNewNode);
					}
					return objSearchDOM;
				}
				else
				{
					return null;
				}
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/Search", e);
				UnknownException(ex);
				return null;
			}
		}


		/// <summary>
		/// Removes every NotFound entry in all stores but does not save; a file element can be left
		/// with no file_info children.
		/// </summary>
		public void DeepPrune()
		{
			try
			{
				if(m_xmlDOM != null)
				{
					// Delete all file_info elements that have a status of 'NotFound'
					XmlNodeList xmlNotFoundList = m_xmlDOM.SelectNodes("//file_info[@status='NotFound']");

					// Loop through the list of file_info nodes found above and remove the node.
					foreach(XmlNode xmlNode in xmlNotFoundList)
					{
						xmlNode.ParentNode.RemoveChild(xmlNode);
					}
				}
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/DeepPrune", e);
				UnknownException(ex);
			}
		}

		/// <summary>
		/// Verifies that an incoming string is escaped before it is inserted into the catalog.
		/// </summary>
		/// <param name="sValue">The string to inspect for Xml escapables. See http://www.w3.org/TR/REC-xml#sec-predefined-ent for an explanation.</param>
		/// <returns>The original string escaped for use in the xml document</returns>
		public string XmlEscape(string sValue)
		{
			string strReturn;

			try
			{
				// Entities already present are marked first so they are not escaped twice; "&amp;"
				// stays "&amp;" while a bare "&" becomes "&amp;".
				strReturn = sValue.Replace("&amp;", "putamphere;amp;");
				strReturn = strReturn.Replace("&quot;", "putamphere;quot;");
				strReturn = strReturn.Replace("&apos;", "putamphere;apos;");
				strReturn = strReturn.Replace("&gt;", "putamphere;gt;");
				strReturn = strReturn.Replace("&lt;", "putamphere;lt;");
				
				strReturn = strReturn.Replace("&", "putamphere;amp;");
				strReturn = strReturn.Replace("\"", "putamphere;quot;");
				strReturn = strReturn.Replace("'", "putamphere;apos;");
				strReturn = strReturn.Replace(">", "putamphere;gt;");
				strReturn = strReturn.Replace("<", "putamphere;lt;");
				// The marker becomes "&" only after every bare "&" has been replaced, so the
				// entities added here are not changed again.
				strReturn = strReturn.Replace("putamphere;", "&");
				
				return strReturn;
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/XmlEscape", e);
				UnknownException(ex);
				return sValue;
			}
		}

		/// <summary>
		/// Un-escapes a string from XmlEscape.
		/// </summary>
		/// <param name="sValue">The string we want to un-escape</param>
		/// <returns>The unescaped string</returns>
		public string XmlUnEscape(string sValue)
		{
			string strReturn;

			try
			{
				strReturn = sValue.Replace("&quot;", "\"");
				strReturn = strReturn.Replace("&apos;", "'");
				strReturn = strReturn.Replace("&gt;", ">");
				strReturn = strReturn.Replace("&lt;", "<");
				// "&amp;" is decoded last, so "&amp;gt;" comes back as "&gt;", not ">".
				strReturn = strReturn.Replace("&amp;", "&");

				return strReturn;
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatCatalog/XmlUnEscape", e);
				UnknownException(ex);
				return sValue;
			}
		}


	}
	
	/// <summary>
	/// Summary description for DirectoryPrunedEventArgs.
	/// </summary>
	public class DirectoryPrunedEventArgs : EventArgs
	{
		private string m_directory;

		public string Directory
		{
			get {return m_directory;}
		}

		public DirectoryPrunedEventArgs(string sDirectory)
		{
			m_directory = sDirectory;
		}



	}
}
