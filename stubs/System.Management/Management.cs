// Stand-in for the framework's System.Management (WMI), which Mono does not implement and these
// machines have no WMI service for. It holds only the members iCatDriveInfo calls and answers the
// Win32_LogicalDisk query from this machine's mounted volumes, read afresh on every Get():
// System.IO.DriveInfo gives the volume, its label and its type, and /proc/self/mountinfo the file
// system's device number (the serial number) and its source (the provider name). A DeviceID is
// the first two characters of a path ("C:" on Windows, "/h" for /home/... here), so it maps to the
// volume whose mount point is the longest prefix of it: an absolute path here maps to the root.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class ManagementObject
	{
		private Dictionary<string, object> m_properties = new Dictionary<string, object>();

		public object this[string PropertyName]
		{
			get {return m_properties[PropertyName];}
			internal set {m_properties[PropertyName] = value;}
		}
	}

	public class ManagementObjectCollection : IEnumerable, IDisposable
	{
		private ArrayList m_objects = new ArrayList();

		internal void Add(ManagementObject Object)
		{
			m_objects.Add(Object);
		}

		public IEnumerator GetEnumerator()
		{
			return m_objects.GetEnumerator();
		}

		public void Dispose()
		{
			m_objects.Clear();
		}
	}

	public class ManagementObjectSearcher : IDisposable
	{
		private string m_query;

		public ManagementObjectSearcher(string Query)
		{
			m_query = Query;
		}

		/// <summary>Holds nothing between queries, so there is nothing to release.</summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Runs the Win32_LogicalDisk query: every volume, or with "Where DeviceID = '...'" the
		/// volume that holds that id.
		/// </summary>
		public ManagementObjectCollection Get()
		{
			Match match = Regex.Match(m_query, @"^\s*SELECT\s+\*\s+FROM\s+Win32_LogicalDisk\s*(WHERE\s+DeviceID\s*=\s*'((?:[^'\\]|\\.)*)')?\s*$", RegexOptions.IgnoreCase);
			if(!match.Success)
				throw new NotSupportedException("Unsupported query: " + m_query);
			ManagementObjectCollection collection = new ManagementObjectCollection();
			if(!match.Groups[1].Success)
			{
				foreach(DriveInfo drive in DriveInfo.GetDrives())
					collection.Add(Describe(drive, drive.Name));
				return collection;
			}
			string deviceId = Regex.Replace(match.Groups[2].Value, @"\\(.)", "$1");
			DriveInfo best = null;
			foreach(DriveInfo drive in DriveInfo.GetDrives())
			{
				string mount = drive.Name.TrimEnd('/', '\\');
				if((deviceId.TrimEnd('/', '\\') + "/").StartsWith(mount + "/", StringComparison.OrdinalIgnoreCase)
					&& (best == null || mount.Length > best.Name.TrimEnd('/', '\\').Length))
					best = drive;
			}
			if(best != null)
				collection.Add(Describe(best, deviceId));
			return collection;
		}

		private static ManagementObject Describe(DriveInfo Drive, string DeviceID)
		{
			string serial = "";
			string source = "";
			string mount = Drive.Name.Length > 1 ? Drive.Name.TrimEnd('/') : Drive.Name;
			if(File.Exists("/proc/self/mountinfo"))
			{
				// Fields: id, parent, major:minor, root, mount point, ... " - " type, source, ...
				foreach(string line in File.ReadAllLines("/proc/self/mountinfo"))
				{
					string[] fields = line.Split(' ');
					int dash = Array.IndexOf(fields, "-");
					if(fields.Length > 4 && fields[4] == mount && dash > 0 && dash + 2 < fields.Length)
					{
						string[] device = fields[2].Split(':');
						serial = ((long.Parse(device[0]) << 20) | long.Parse(device[1])).ToString("X8");
						source = fields[dash + 2];
					}
				}
			}
			ManagementObject disk = new ManagementObject();
			disk["DeviceID"] = DeviceID;
			disk["VolumeName"] = Drive.IsReady ? Drive.VolumeLabel : "";
			disk["VolumeSerialNumber"] = serial;
			disk["Caption"] = Drive.Name;
			disk["Name"] = Drive.Name;
			disk["Description"] = Drive.DriveType + " disk" + (Drive.IsReady ? " (" + Drive.DriveFormat + ")" : "");
			disk["DriveType"] = (int) Drive.DriveType;
			disk["ProviderName"] = source;
			return disk;
		}
	}
}
