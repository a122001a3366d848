using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrineVan.Tests
{
	/// <summary>
	/// The program keeps its files in its own folder (Application.StartupPath). Under dotnet test
	/// that is the test host's, so the tests put the report stylesheets there and remove what they
	/// put there when they end. They work from another folder, as a program started from elsewhere.
	/// </summary>
	public class ProgramFolder : IDisposable
	{
		private static readonly string[] DataFiles = {"iCatalog.xml", "iCatalogLog.xml", "iCatalogSettings.xml", "report_temp.xml"};
		private readonly string m_testFolder = Environment.CurrentDirectory;
		private readonly List<string> m_copied = new List<string>();

		public ProgramFolder()
		{
			foreach (string xsl in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.xsl"))
			{
				m_copied.Add(Path.Combine(Application.StartupPath, Path.GetFileName(xsl)));
				File.Copy(xsl, m_copied.Last(), true);
			}
			Environment.CurrentDirectory = Session.Folder();
		}

		public static void ClearData()
		{
			foreach (string file in DataFiles)
				File.Delete(Path.Combine(Application.StartupPath, file));
		}

		public void Dispose()
		{
			Environment.CurrentDirectory = m_testFolder;
			m_copied.ForEach(File.Delete);
			ClearData();
		}
	}

	[CollectionDefinition("Program")]
	public class ProgramCollection : ICollectionFixture<ProgramFolder>
	{
	}

	/// <summary>
	/// The program's main window, started as iCatalog.Main starts it, and driven through its own
	/// handlers. A modal box or dialog would wait for a user: the session keeps its text in Boxes,
	/// closes a box, and answers a dialog with Answer (closing it answers Cancel).
	/// </summary>
	public sealed class Session : IDisposable
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
		public readonly List<string> Boxes = new List<string>();
		public DialogResult Answer = DialogResult.OK;
		public readonly iCatalog Form;
		public readonly iCatUserInterface UI;
		private readonly Timer m_watch = new Timer();

		public Session(bool FreshData = true)
		{
			if (FreshData)
				ProgramFolder.ClearData();
			m_watch.Interval = 100;
			m_watch.Tick += CloseModal;
			m_watch.Start();
			Form = new iCatalog();
			Form.Show();
			UI = Get<iCatUserInterface>("iCatUI");
		}

		public T Get<T>(string Field)
		{
			return (T) typeof(iCatalog).GetField(Field, Private).GetValue(Form);
		}

		public void Click(string Handler, EventArgs Args = null)
		{
			typeof(iCatalog).GetMethod(Handler, Private).Invoke(Form, new object[] {null, Args ?? EventArgs.Empty});
		}

		/// <summary>Catalogs a folder as a user does: types it in, then presses Start Catalog.</summary>
		public void Catalog(string Folder)
		{
			Get<TextBox>("txtSelectedDirectory").Text = Folder;
			Click("btnStartCatalog_Click");
		}

		/// <summary>Runs a report as a user does: picks it and its stores, names the file, then presses Run Report.</summary>
		public void RunReport(string Report, string File, int Source, int Compare = -1)
		{
			Get<TabControl>("iCatTabs").SelectedIndex = 1;
			ComboBox reports = Get<ComboBox>("cmbReportList");
			reports.SelectedIndex = reports.Items.IndexOf(Report);
			Get<ListBox>("lstSource").SetSelected(Source, true);
			if (Compare >= 0)
				Get<ListBox>("lstDestination").SetSelected(Compare, true);
			// The save dialog keeps the name given before it is answered.
			Get<SaveFileDialog>("iCatFileDialog").FileName = File;
			Click("btnRunReport_Click");
		}

		public static T[] Open<T>() where T : System.Windows.Forms.Form
		{
			return Application.OpenForms.OfType<T>().ToArray();
		}

		private void CloseModal(object sender, EventArgs e)
		{
			foreach (System.Windows.Forms.Form modal in Open<System.Windows.Forms.Form>().Where(f => f.Modal))
			{
				FieldInfo text = modal.GetType().GetField("msgbox_text", Private);
				Boxes.Add(text != null ? (string) text.GetValue(modal) : modal.Text);
				if (text == null && Answer == DialogResult.OK)
					((Button) modal.AcceptButton).PerformClick();
				else
					modal.Close();
			}
		}

		public void Dispose()
		{
			foreach (System.Windows.Forms.Form other in Open<System.Windows.Forms.Form>().Where(f => f != Form))
				other.Dispose();
			Form.Dispose();
			m_watch.Dispose();
		}

		/// <summary>The test run's folders, under one folder that each run starts anew.</summary>
		private static readonly string Folders = Path.Combine(Path.GetTempPath(), "iCatalog.Tests");

		static Session()
		{
			if (Directory.Exists(Folders))
				Directory.Delete(Folders, true);
		}

		/// <summary>A new folder holding the given files; each file's content is its own name.</summary>
		public static string Folder(params string[] Files)
		{
			string folder = Path.Combine(Folders, "icat" + Guid.NewGuid().ToString("N").Substring(0, 12));
			foreach (string file in Files)
			{
				string path = Path.Combine(folder, file);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, Path.GetFileName(file));
			}
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>The catalog file as the program saved it.</summary>
		public static XmlDocument SavedCatalog()
		{
			XmlDocument catalog = new XmlDocument();
			catalog.Load(Path.Combine(Application.StartupPath, "iCatalog.xml"));
			return catalog;
		}

		public static string[] Names(XmlNode Node, string XPath)
		{
			return Node.SelectNodes(XPath).Cast<XmlNode>().Select(n => n.Attributes["name"].Value).OrderBy(n => n).ToArray();
		}
	}
}
