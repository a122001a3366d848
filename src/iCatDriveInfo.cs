using System;
using System.Management;

namespace PrineVan 
{
	/// <summary>
	/// iCatDriveInfo - This is a class to retrieve information about a particular
	/// drive on the system. This class can get information given either the drive
	/// itself or a valid file system location (i.e. Q:\path\to\some\file.jpg) and
	/// will retrieve vital details that a developer will need when creating a
	/// file management application.
	/// 
	/// Usage:
	/// iCatDriveInfo objDrive = new iCatDriveInfo(@"q:\path\to\some\file.jpg");
	/// or
	/// iCatDriveInfo objDrive = new iCatDriveInfo();
	/// objDrive .Path = @"q:\path\to\some\file.jpg";
	/// 
	/// </summary>
	public class iCatDriveInfo
	{
		/// <summary>
		/// Contains the type of drive that this instance refers to.
		/// </summary>
		public enum DriveTypes : int
		{
			/// <summary>
			/// A type that can not be determined.
			/// </summary>
			None				= 0,
			/// <summary>
			/// A drive with no root directory.
			/// </summary>
			NoRootDirectory		= 1,
			/// <summary>
			/// A disk drive that can be removed from the drive.
			/// </summary>
			RemovableDrive		= 2,
			/// <summary>
			/// A disk that can not be removed from the drive.
			/// </summary>
			LocalDisk			= 3,
			/// <summary>
			/// A drive referenced to by a UNC name 
			/// (i.e. \\server\dfs_share)
			/// </summary>
			NetworkDrive		= 4,
			/// <summary>
			/// A CD-ROM drive.
			/// </summary>
			CompactDisc			= 5,
			/// <summary>
			/// A RAM based drive.
			/// </summary>
			RamDrive			= 6
		}

		private string			m_driveName; // Name Caption Description
		private string			m_driveCaption;
		private string			m_driveDescription;
		private string			m_driveVolumeName;
		private string			m_driveVolumeSerialNumber;
		private string			m_error;
		private	string			m_path;
		DriveTypes				m_driveType;
		private string			m_deviceId; // DeviceID
		private string			m_providerName; // ProviderName
        

		/// <summary>
		/// Constructor. Creates a new instance of the iCatDriveInfo class with
		/// none of its member variables set.
		/// </summary>
		public iCatDriveInfo()
		{
			ClearMembers();
		}

		/// <summary>
		/// Constructor. Creates a new instance of the iCatDriveInfo class
		/// given the path that this library should be get information about.
		/// Once this routine is called all of its property accessors will be
		/// set for the drive that passed in.
		/// </summary>
		/// <param name="strPath">A fully qualified file path that you
		/// want to use this routine to get drive information on. I.E. 
		/// "Q:\DCIM\testfile.jpg" or
		/// "\\server\dfs\path\to\my\file.jpg"</param>
		public iCatDriveInfo(string strPath)
		{
			ClearMembers();
			GetDriveFromPath(strPath);
			m_path = strPath;
		}

		/// <summary>
		/// Allows you to set the path for this instance of the iCatDriveInfo
		/// class. Once the path is set this class will call this routine, which
		/// will in turn get and set all of the details that it can about the
		/// path.
		/// </summary>
		public string Path
		{
			set
			{
				ClearMembers();
				GetDriveFromPath(value);
				m_path = value;
			}
			get
			{
				return m_path;
			}
		}

		/// <summary>
		/// Determines the drive type that this instance of the iCatDriveInfo
		/// class refers to.
		/// </summary>
		public DriveTypes DriveType
		{
			get
			{
				return m_driveType;
			}
		}

		/// <summary>
		/// Gets the serial number of the volume related to the drive this instance
		/// of the iCatDriveInfo class is referring to.
		/// </summary>
		public string VolumeSerialNumber
		{
			get 
			{
				return m_driveVolumeSerialNumber;
			}
		}

		/// <summary>
		/// Gets the volume name (or volume label) of the volume related to the
		/// drive that this instance of the iCatDriveInfo class is referring to.
		/// </summary>
		public string VolumeName
		{
			get
			{
				return m_driveVolumeName;
			}
		}

		/// <summary>
		/// Obtains the drive name of the drive that this instance of the
		/// iCatDriveInfo class is refering to.
		/// </summary>
		public string DeviceID
		{
			get{return m_deviceId;}
		}

		/// <summary>
		/// If the drive this instance of the iCatDriveInfo class is referring to
		/// is a network drive (or if this instance is referring to a UNC path), 
		/// this property will allow you to access the provider, or server,  that
		/// the drive resides on.
		/// </summary>
		public string ProviderName
		{
			get{return m_providerName;}
		}

		/// <summary>
		/// Private routine that takes a fully qualified file path and obtains a
		/// management object off of it. The management object for the drive will
		/// allow you to get all of the details and properties about the drive.
		/// </summary>
		/// <param name="strPath">A valid path to a file on a particular drive.
		/// i.e. "q:\someother\path\textfile.ext" or
		/// "\\server\dfs\path\some\nother.file"</param>
		/// 
		private void GetDriveFromPath(string strPath)
		{
			try
			{
				// UNC paths start with a backslash and are not looked up, so every drive field
				// stays null.
				if(!strPath.StartsWith(@"\"))
				{
					// The first two characters are taken as the drive id, such as "q:"; a path
					// shorter than two characters throws.
					m_deviceId = strPath.Substring(0,2);
					// Backslashes and apostrophes are escaped because the id is placed inside a
					// quoted WQL string.
					string sQueryDeviceId = m_deviceId.Replace("\\", "\\\\").Replace("'", "\\'");
					ManagementObjectSearcher managementSearcher = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk Where DeviceID = '" + sQueryDeviceId + "'");
					ManagementObjectCollection managementCollection = managementSearcher.Get();
					foreach(ManagementObject disk in managementCollection)
					{
						// An unlabelled or empty drive can report a null VolumeName or serial, which
						// is taken as "".
						m_driveVolumeName = Convert.ToString(disk["VolumeName"]);
						m_driveVolumeSerialNumber = Convert.ToString(disk["VolumeSerialNumber"]);
						m_driveCaption = disk["Caption"].ToString();
						m_driveDescription = disk["Description"].ToString();
						m_driveName = disk["Name"].ToString();
						// The WMI DriveType number is cast straight to DriveTypes, whose values
						// follow the Win32_LogicalDisk codes 0 to 6.
						m_driveType = (DriveTypes) int.Parse(disk["DriveType"].ToString());
						if(m_driveType == DriveTypes.NetworkDrive)
						{
							m_providerName = disk["ProviderName"].ToString();
						}
						else
						{
							m_providerName = "";
						}
					}
					managementCollection.Dispose();
					managementSearcher.Dispose();
				}
				else
				{
					// No drive is known for a UNC path, so the members stay as ClearMembers left
					// them.
					return;
				}
			}
			catch(Exception e)
			{
				Exception ex = new Exception("Unhandled Exception in iCatDriveInfo/GetDriveFromPath", e);
				UnknownException(ex);
			}
		}

		/// <summary>
		/// Private routine that creates a management object referring to every
		/// drive that is on the system.
		/// </summary>
		/// <returns>A management object pointing to all of the drives present
		/// on the machine</returns>
		private ManagementObjectCollection getDrives()
		{
			ManagementObjectSearcher managementSearcher = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk ");
			ManagementObjectCollection managementCollection = managementSearcher.Get();
			return managementCollection;
		}

		/// <summary>
		/// Default unhandled error handling mechanism for all public routines 
		/// inside this class.
		/// </summary>
		/// <param name="ex">The exception that occurred.</param>
		private void UnknownException(Exception ex)
		{
			m_error = ex.Message;
			throw ex;
		}


		/// <summary>
		/// Resets every member, so nothing is kept from an earlier Path.
		/// </summary>
		private void ClearMembers()
		{
			m_deviceId = null;
			m_driveCaption = null;
			m_driveDescription = null;
			m_driveName = null;
			m_driveType = DriveTypes.None;
			m_driveVolumeName = null;
			m_driveVolumeSerialNumber = null;
			m_error = null;
			m_path = null;
			m_providerName = null;
		}
	}
}
