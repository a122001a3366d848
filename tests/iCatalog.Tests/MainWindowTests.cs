/*
 * Drives the program end to end through Session, which opens the main window, invokes its handlers
 * by name, catalogs folders, runs reports and gathers message boxes in Boxes. Most tests end by
 * asserting that Boxes is empty, so any message box fails them. Saved catalogs are read only after
 * the using block has disposed the session. Collection("Program") puts these tests in one xUnit
 * collection with Form1Tests, so none of them run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace PrineVan.Tests
{
	/// <summary>What the program does, each driven through its main window.</summary>
	[Collection("Program")]
	public class MainWindowTests
	{
		[Fact]
		public void StartShowsTheWindowWithItsTabsAndHelpAboutShowsTheVersion()
		{
			using (Session s = new Session())
			{
				Assert.True(s.Form.Visible);
				// The tabs must be exactly these three, in this order.
				Assert.Equal(new[] {"Catalog Files", "Generate Reports", "Search Catalog"}, s.Get<TabControl>("iCatTabs").TabPages.Cast<TabPage>().Select(p => p.Text));
				s.Click("menuAbout_Click");
				Assert.Contains(Session.Open<iCatalogAbout>().Single().Controls.Cast<Control>(), c => c.Text.Contains("1.0.0"));
				Assert.Empty(s.Boxes);
			}
		}

		[Fact]
		public void CatalogFilesWritesEachJpgAndItsFolder()
		{
			string folder = Session.Folder("a.jpg", "b.jpg", "notes.txt");
			using (Session s = new Session())
			{
				s.Catalog(folder);
				// notes.txt has no registered type, so only the two jpg files are expected in the
				// saved store.
				Assert.Equal("Cataloging Complete", s.Get<StatusBar>("iCatStatus").Text);
				Assert.Empty(s.Boxes);
			}
			XmlNode store = Session.SavedCatalog().SelectSingleNode("/DataStores/DataStore");
			Assert.Equal(new[] {"a.jpg", "b.jpg"}, Session.Names(store, "file/file_info"));
			foreach (XmlNode info in store.SelectNodes("file/file_info"))
			{
				Assert.Equal(folder.ToLower(), info.Attributes["location"].Value);
				// The fingerprint expected is the lowercase hex MD5 of the file's UTF-8 name, so
				// files that share a name share a fingerprint.
				string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(info.Attributes["name"].Value)).Select(b => b.ToString("x2")));
				Assert.Equal(md5, info.ParentNode.Attributes["fingerprint"].Value);
			}
			Assert.NotNull(store.SelectSingleNode("DirectoryList/directory[@path='" + folder.ToLower() + "']"));
		}

		[Fact]
		public void AnExcludedFolderIsSkippedAndItsSiblingsAreCataloged()
		{
			string folder = Session.Folder("a.jpg", "keep/b.jpg", "skip/c.jpg");
			using (Session s = new Session())
			{
				// As the + button does once its folder browser answers.
				s.Get<ListBox>("lstExcludedDirectories").Items.Add(Path.Combine(folder, "skip"));
				// Called after editing the list directly and before the run, as the + button's
				// path does.
				s.UI.IndexerOptionsChanged();
				s.Catalog(folder);
				Assert.Empty(s.Boxes);
			}
			Assert.Equal(new[] {"a.jpg", "b.jpg"}, Session.Names(Session.SavedCatalog(), "//file_info"));
		}

		[Fact]
		public void SearchResultsSortByTheClickedColumn()
		{
			string folder = Session.Folder("b.jpg", "z/a.jpg");
			string term = Path.GetFileName(folder);
			// Both file names now contain the folder's own name, so the search also finds the
			// folder and its z subfolder: four rows, the folder rows with empty first text.
			File.Move(Path.Combine(folder, "b.jpg"), Path.Combine(folder, "b" + term + ".jpg"));
			File.Move(Path.Combine(folder, "z", "a.jpg"), Path.Combine(folder, "z", "a" + term + ".jpg"));
			using (Session s = new Session())
			{
				s.Catalog(folder);
				// Index 2 selects the Search Catalog tab.
				s.Get<TabControl>("iCatTabs").SelectedIndex = 2;
				s.Get<TextBox>("txtSearch").Text = term;
				s.Click("btnSearch_Click");
				ListView results = s.Get<ListView>("lsvSearchResults");
				Assert.Equal(4, results.Items.Count);
				foreach (int column in new[] {0, 1})
				{
					s.Click("lsvSearchResults_ColumnClick", new ColumnClickEventArgs(column));
					string[] texts = results.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
					// ListViewItemComparer uses String.Compare, which follows the current culture,
					// so the expected order uses the same culture.
					Assert.Equal(texts.OrderBy(t => t, StringComparer.CurrentCulture), texts);
				}
				// By path the file in the folder itself comes before the one in its subfolder.
				Assert.Equal(new[] {"b" + term + ".jpg", "a" + term + ".jpg"}, results.Items.Cast<ListViewItem>().Select(i => i.Text).Where(t => t != ""));
				// Once sorted, the list sorts each new row as it is added, before its other columns are there.
				s.Click("lsvSearchResults_ColumnClick", new ColumnClickEventArgs(2));
				s.Get<TextBox>("txtSearch").Text = ".jpg";
				s.Click("btnSearch_Click");
				// The second search adds rows while the list is sorted by column 2; the comparer
				// treats their missing columns as empty text, so both files still appear.
				Assert.Equal(new[] {"a" + term + ".jpg", "b" + term + ".jpg"}, results.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
				Assert.Empty(s.Boxes);
			}
		}

		[Fact]
		public void RunReportWritesTheListReportOfTheChosenStore()
		{
			string folder = Session.Folder("a.jpg", "b.jpg");
			string report = Path.Combine(folder, "report.html");
			string html;
			using (Session s = new Session())
			{
				s.Catalog(folder);
				s.RunReport("File List", report, 0);
				html = File.ReadAllText(report);
				// A second run whose save dialog is cancelled writes nothing.
				File.Delete(report);
				// Cancel answers the save dialog in the second run.
				s.Answer = DialogResult.Cancel;
				s.RunReport("File List", report, 0);
				Assert.False(File.Exists(report));
			}
			foreach (string name in new[] {"a.jpg", "b.jpg"})
				Assert.Contains("<td>" + name + "</td><td>" + folder.ToLower() + "</td><td>Image</td><td>Indexed</td>", html);
		}

		[Fact]
		public void CompareReportListsTheSourceFilesWhoseContentTheCompareStoreLacks()
		{
			// shared.jpg in both folders gets the same fingerprint, so only a.jpg lacks a match in
			// the compare store.
			string source = Session.Folder("shared.jpg", "a.jpg"), compare = Session.Folder("shared.jpg", "b.jpg");
			string report = Path.Combine(source, "report.xml");
			using (Session s = new Session())
			{
				s.Catalog(source);
				// Written with backslashes the path is taken as a UNC path, and so as a store of its own.
				s.Catalog(compare.Replace('/', '\\'));
				// The indexes 0 and 1 pick the source and compare stores, in the order they were
				// cataloged.
				s.RunReport("Files Missing from Another Datastore", report, 0, 1);
			}
			XmlDocument missing = new XmlDocument();
			missing.Load(report);
			Assert.Equal(new[] {"a.jpg"}, Session.Names(missing, "/missing_files/file/file_info"));
		}

		[Fact]
		public void RemoveDeletedFilesLeavesNoEntryForADeletedFile()
		{
			string folder = Session.Folder("a.jpg", "b.jpg");
			using (Session s = new Session())
			{
				s.Catalog(folder);
				File.Delete(Path.Combine(folder, "b.jpg"));
				// Index times are kept to the second; the second run must come in a later one.
				Thread.Sleep(1100);
				// Run again after the delete, b.jpg is not reached and is marked NotFound.
				s.Catalog(folder);
				Assert.Equal("NotFound", Session.SavedCatalog().SelectSingleNode("//file_info[@name='b.jpg']/@status").Value);
				// As the menu does once its confirmation is answered with OK.
				s.UI.DeepPrune();
				Assert.Empty(s.Boxes);
			}
			Assert.Equal(new[] {"a.jpg"}, Session.Names(Session.SavedCatalog(), "//file_info"));
		}

		[Fact]
		public void CheckForUpdatesShowsANewerVersionOnly()
		{
			string served = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test's base directory to the first folder that holds the status
			// file.
			while (!File.Exists(Path.Combine(served, "stubs", "update-server", "iCatalogVersionStatus.xml")))
				served = Path.GetDirectoryName(served.TrimEnd('/'));
			served = Path.Combine(served, "stubs", "update-server", "iCatalogVersionStatus.xml");
			XmlDocument status = new XmlDocument();
			status.Load(served);
			string original = File.ReadAllText(served);
			using (Session s = new Session())
			{
				// The start's own check may have opened one already.
				Array.ForEach(Session.Open<iCatalogUpdate>(), f => f.Dispose());
				s.UI.CheckForUpdates(true);
				string[] shown = Session.Open<iCatalogUpdate>().Single().Controls.Cast<Control>().Select(c => c.Text).ToArray();
				Assert.Contains(shown, t => t.Contains(status.DocumentElement.GetAttribute("current_version")));
				// The file stores line breaks as the text CRLF, which the dialog must show as real
				// line breaks.
				Assert.Contains(status.DocumentElement.FirstChild.Value.Replace("CRLF", Environment.NewLine), shown);
				Assert.Contains(status.DocumentElement.GetAttribute("download_url"), shown);
				Array.ForEach(Session.Open<iCatalogUpdate>(), f => f.Dispose());
				try
				{
					// With the served version equal to the running one, no dialog may open; the
					// finally block restores the file whatever happens.
					status.DocumentElement.SetAttribute("current_version", s.UI.Version);
					status.Save(served);
					s.UI.CheckForUpdates(true);
					Assert.Empty(Session.Open<iCatalogUpdate>());
				}
				finally
				{
					File.WriteAllText(served, original);
				}
				Assert.Empty(s.Boxes);
			}
		}

		[Fact]
		public void SettingsSavedOnCloseAreLoadedAtTheNextStart()
		{
			// Every one of these eleven boxes is flipped, so each saved value differs from its
			// starting state.
			string[] checks = {"chkDigitalImages", "chkRawImages", "chkWebImages", "chkMP3", "chkiTunes", "chkWMA", "chkDigitalAudio", "chkSubDirs", "chkTempInternet", "chkExcludeSystem", "chkExcludeApplication"};
			bool[] set;
			// A private field, read and written through reflection to check that the last check
			// date is saved and loaded.
			System.Reflection.FieldInfo checkDate = typeof(iCatUserInterface).GetField("m_dateVersionCheck", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			using (Session s = new Session())
			{
				foreach (string check in checks)
					s.Get<CheckBox>(check).Checked = !s.Get<CheckBox>(check).Checked;
				set = checks.Select(c => s.Get<CheckBox>(c).Checked).ToArray();
				s.UI.IndexPath = "/photos/2004";
				s.Get<MenuItem>("menuUpdates").Checked = false;
				checkDate.SetValue(s.UI, "1/2/2004");
			}
			// Closing the session is expected to write the settings file beside the program.
			Assert.True(File.Exists(Path.Combine(Application.StartupPath, "iCatalogSettings.xml")));
			using (Session s = new Session(false))
			{
				Assert.Equal(set, checks.Select(c => s.Get<CheckBox>(c).Checked));
				Assert.Equal("/photos/2004", s.UI.IndexPath);
				Assert.False(s.Get<MenuItem>("menuUpdates").Checked);
				Assert.Equal("1/2/2004", checkDate.GetValue(s.UI));
				Assert.Empty(s.Boxes);
			}
		}
	}
}
