/*
 * Exercises iCatalog's catalog against a catalog file of each test's own: a test builds an
 * iCatCatalog over m_file, opens the shared Store, and feeds it files through UpdateCatalog and
 * UpdateDirectoryList. It then checks either the live node from GetDataStore or the file reloaded
 * from disk. The tests pin down how copies share one file node, how Prune and DeepPrune treat
 * entries a run did not reach, how Search filters by category and how the escaping helpers treat
 * entities. xUnit builds one instance per test, so m_file is worked out again for each one.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace PrineVan.Tests
{
	/// <summary>The catalog's rules, on a catalog file of the test's own.</summary>
	public class CatalogTests
	{
		/// <summary>
		/// Shared by every test as a static; AStoreOpenedByItsValuesIsListed expects ListDataStores
		/// to return exactly one entry equal to it.
		/// </summary>
		private static readonly iCatDataStore Store = new iCatDataStore("photos", "1a2b", "/p");
		private readonly string m_file = Path.Combine(Session.Folder(), "catalog.xml");

		/// <summary>
		/// Wraps the file types in the ArrayList form UpdateDirectoryList takes; called with no
		/// arguments, it gives the empty list the search test passes.
		/// </summary>
		private static ArrayList Types(params iCatFileType[] Types)
		{
			return new ArrayList(Types);
		}

		[Fact]
		public void ANewCatalogFileIsCreatedWithItsVersion()
		{
			// Constructing over a path with no file is expected to write that file with a
			// DataStores root at once, while IsInitialized stays false.
			iCatCatalog catalog = new iCatCatalog(m_file);
			Assert.False(catalog.IsInitialized);
			XmlDocument saved = new XmlDocument();
			saved.Load(m_file);
			Assert.Equal("DataStores", saved.DocumentElement.Name);
			Assert.Equal("1.0.0", XmlConvert.DecodeName(saved.DocumentElement.GetAttribute("version")));
		}

		[Fact]
		public void CopiesShareOneFileAndReindexingUpdatesTheirEntry()
		{
			// Two files named a.jpg, one in the folder and one in its copy subfolder.
			string folder = Session.Folder("a.jpg", "copy/a.jpg");
			iCatCatalog catalog = new iCatCatalog(m_file);
			catalog.OpenDataStore(Store);
			DateTime first = new DateTime(2004, 5, 1, 10, 0, 0);
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "a.jpg")), first, iCatFileType.FileCategories.Image);
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "copy", "a.jpg")), first, iCatFileType.FileCategories.Image);
			XmlNode store = catalog.GetDataStore(Store);
			// Same name, one file node with a file_info for each location.
			Assert.Single(store.SelectNodes("file"));
			Assert.Equal(2, store.SelectNodes("file/file_info").Count);
			// Locations are kept lowercased, so the lookup picks out the top-level copy's entry
			// and marks it NotFound by hand.
			XmlNode info = store.SelectSingleNode("file/file_info[@location='" + folder.ToLower() + "']");
			info.Attributes["status"].Value = "NotFound";
			// Indexing the same file an hour later must update that entry in place: the count
			// stays 2, index_time takes the new time in the "G" format and the status returns to
			// Indexed.
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "a.jpg")), first.AddHours(1), iCatFileType.FileCategories.Image);
			Assert.Equal(2, store.SelectNodes("file/file_info").Count);
			Assert.Equal(first.AddHours(1).ToString("G"), info.Attributes["index_time"].Value);
			Assert.Equal("Indexed", info.Attributes["status"].Value);
		}

		[Fact]
		public void InitializeEmptiesTheCatalogAndAnOpenStoreTakesWhatIsIndexedAfter()
		{
			string folder = Session.Folder("a.jpg", "b.jpg");
			iCatCatalog catalog = new iCatCatalog(m_file);
			catalog.OpenDataStore(Store);
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "a.jpg")));
			// Initialize empties the catalog, yet the store opened before it still takes b.jpg,
			// and CloseDataStore then writes only b.jpg to disk.
			catalog.Initialize();
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "b.jpg")));
			catalog.CloseDataStore();
			XmlDocument saved = new XmlDocument();
			saved.Load(m_file);
			Assert.Equal(new[] {"b.jpg"}, Session.Names(saved, "//file_info"));
		}

		[Fact]
		public void PruneMarksWhatARunDidNotReachAndDeepPruneRemovesIt()
		{
			string folder = Session.Folder("kept.jpg", "gone.jpg");
			iCatCatalog catalog = new iCatCatalog(m_file);
			catalog.OpenDataStore(Store);
			DateTime first = new DateTime(2004, 5, 1, 10, 0, 0), second = first.AddDays(1);
			ArrayList jpg = Types(new iCatFileType(".jpg", iCatFileType.FileCategories.Image));
			catalog.UpdateDirectoryList(folder, first, jpg);
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "kept.jpg")), first, iCatFileType.FileCategories.Image);
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "gone.jpg")), first, iCatFileType.FileCategories.Image);
			// Trace: the first run reaches both files, but the second run, a day later, reaches
			// only kept.jpg. Prune(second) must therefore mark gone.jpg NotFound, and DeepPrune
			// must then drop its entry.
			catalog.UpdateDirectoryList(folder, second, jpg);
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "kept.jpg")), second, iCatFileType.FileCategories.Image);
			catalog.Prune(second);
			XmlNode store = catalog.GetDataStore(Store);
			Assert.Equal("Indexed", store.SelectSingleNode("file/file_info[@name='kept.jpg']/@status").Value);
			Assert.Equal("NotFound", store.SelectSingleNode("file/file_info[@name='gone.jpg']/@status").Value);
			catalog.DeepPrune();
			Assert.Equal(new[] {"kept.jpg"}, Session.Names(store, "file/file_info"));
		}

		[Fact]
		public void SearchFindsNamesPerCategoryAndFoldersWithTheirStore()
		{
			string folder = Session.Folder("sunset.jpg", "sunny.mp3");
			iCatCatalog catalog = new iCatCatalog(m_file);
			catalog.OpenDataStore(Store);
			DateTime time = DateTime.Now;
			catalog.UpdateDirectoryList(folder, time, Types());
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "sunset.jpg")), time, iCatFileType.FileCategories.Image);
			catalog.UpdateCatalog(new FileInfo(Path.Combine(folder, "sunny.mp3")), time, iCatFileType.FileCategories.Music);
			// The flags choose categories: (true, false) gives images, (false, true) gives music,
			// and both give both. "SUN" still matching shows that name matching ignores case.
			Assert.Equal(new[] {"sunset.jpg"}, Session.Names(catalog.Search("sun", true, false), "//file_info"));
			Assert.Equal(new[] {"sunny.mp3"}, Session.Names(catalog.Search("sun", false, true), "//file_info"));
			Assert.Equal(new[] {"sunny.mp3", "sunset.jpg"}, Session.Names(catalog.Search("SUN", true, true), "//file_info"));
			// With both flags false, the folder's own name is expected to find its directory
			// entry, lowercased, and every data_store attribute names the Store's first value.
			XmlDocument found = catalog.Search(Path.GetFileName(folder), false, false);
			Assert.Equal(folder.ToLower(), found.SelectSingleNode("//directory/@path").Value);
			Assert.Equal(new[] {"photos"}, found.SelectNodes("//@data_store").Cast<XmlNode>().Select(a => a.Value).Distinct());
		}

		[Fact]
		public void EscapeAndUnEscapeEachEntity()
		{
			iCatCatalog catalog = new iCatCatalog(m_file);
			// A bare & becomes &amp;, but text that is already &amp; is left as it is and not
			// escaped twice.
			Assert.Equal("&amp;&lt;&gt;&quot;&apos; &amp;", catalog.XmlEscape("&<>\"' &amp;"));
			Assert.Equal("&<>\"'", catalog.XmlUnEscape("&amp;&lt;&gt;&quot;&apos;"));
			// Unescaping is a single pass: &amp;gt; becomes &gt; and goes no further to >.
			Assert.Equal("&gt; &lt;", catalog.XmlUnEscape("&amp;gt; &amp;lt;"));
		}

		[Fact]
		public void AStoreOpenedByItsValuesIsListed()
		{
			iCatCatalog catalog = new iCatCatalog(m_file);
			catalog.OpenDataStore(Store);
			Assert.Equal(new object[] {Store}, catalog.ListDataStores().ToArray());
		}
	}
}
