/*
 * Exercises iCatIndexer on folders of files, each indexer logging to m_log. The Indexer helper
 * registers .jpg as Image and .mp3 as Music, then records each FileIndexed as "name:category" in
 * m_files and each DirectoryProcessed folder in m_folders. Tests assert on those two lists and on
 * the counts the indexer returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace PrineVan.Tests
{
	/// <summary>The indexer's rules, with an index log of the test's own.</summary>
	public class IndexerTests
	{
		private readonly string m_log = Path.Combine(Session.Folder(), "log.xml");
		private readonly List<string> m_files = new List<string>();
		private readonly List<string> m_folders = new List<string>();

		private iCatIndexer Indexer(string Folder)
		{
			iCatIndexer indexer = new iCatIndexer(m_log);
			indexer.Path = Folder;
			indexer.AddFileType(".jpg", iCatFileType.FileCategories.Image);
			indexer.AddFileType(".mp3", iCatFileType.FileCategories.Music);
			indexer.FileIndexed += (s, e) => m_files.Add(e.FileInformation.Name + ":" + e.FileCategory);
			indexer.DirectoryProcessed += (s, e) => m_folders.Add(e.Directory);
			return indexer;
		}

		[Fact]
		public void CountFilesCountsMatchingFilesAndSubfolders()
		{
			// Non-recursive, a.jpg and b.mp3 count (c.txt has no registered type), giving 2 files
			// and 1 directory. Recursive adds d.jpg and e.jpg, giving 4 files and 2 directories.
			iCatIndexer indexer = Indexer(Session.Folder("a.jpg", "b.mp3", "c.txt", "sub/d.jpg", "sub/deeper/e.jpg"));
			Assert.Equal(2, indexer.CountFiles(false));
			Assert.Equal(1, indexer.Directories);
			Assert.Equal(4, indexer.CountFiles(true));
			Assert.Equal(2, indexer.Directories);
		}

		[Fact]
		public void IndexRaisesEachFileWithItsCategoryAndEachFolderWithHits()
		{
			string folder = Session.Folder("a.jpg", "b.mp3", "empty/c.txt", "sub/d.jpg");
			// Index returns the 3 matching files; empty holds only c.txt and raises no
			// DirectoryProcessed. Both lists are sorted first, because event order is not
			// asserted.
			Assert.Equal(3, Indexer(folder).Index(true));
			Assert.Equal(new[] {"a.jpg:Image", "b.mp3:Music", "d.jpg:Image"}, m_files.OrderBy(f => f));
			Assert.Equal(new[] {folder, Path.Combine(folder, "sub")}, m_folders.OrderBy(f => f));
		}

		[Fact]
		public void WithNoSubscribersCountingAndIndexingStillRun()
		{
			iCatIndexer indexer = new iCatIndexer(m_log);
			indexer.Path = Session.Folder("a.jpg", "sub/b.jpg");
			indexer.AddFileType(".jpg", iCatFileType.FileCategories.Image);
			Assert.Equal(2, indexer.CountFiles(true));
			Assert.Equal(2, indexer.Index(true));
		}

		[Fact]
		public void CancelStopsFurtherFiles()
		{
			iCatIndexer indexer = Indexer(Session.Folder("a.jpg", "b.jpg", "sub/c.jpg"));
			// Added after the recording handler, so the first file is recorded before Cancel stops
			// the rest.
			indexer.FileIndexed += (s, e) => indexer.Cancel();
			indexer.Index(true);
			Assert.Single(m_files);
		}

		[Fact]
		public void AnEmptyExclusionExcludesNothingAndMatchingIgnoresCase()
		{
			string folder = Session.Folder("a.jpg", "keep/b.jpg", "Skip/c.jpg");
			iCatIndexer indexer = Indexer(folder);
			// An empty entry must exclude nothing, and "SKIP" must still exclude the folder Skip.
			indexer.AddExcludedDirectory("");
			indexer.AddExcludedDirectory(Path.Combine(folder, "SKIP"));
			indexer.Index(true);
			Assert.Equal(new[] {"a.jpg:Image", "b.jpg:Image"}, m_files.OrderBy(f => f));
		}

		[Fact]
		public void EachRunWritesItsEntryAndInitializeEmptiesTheLog()
		{
			string folder = Session.Folder("a.jpg");
			iCatIndexer indexer = Indexer(folder);
			indexer.Index(true);
			indexer.Index(false);
			// The recursive and the non-recursive runs each append an Entry, written out by
			// CloseIndexLog.
			indexer.CloseIndexLog();
			XmlDocument log = new XmlDocument();
			log.Load(m_log);
			Assert.Equal(new[] {folder, folder}, log.SelectNodes("/iCatIndexerLog/Entry/Index_Path").Cast<XmlNode>().Select(n => n.InnerText));
			indexer = new iCatIndexer(m_log);
			// A new indexer over the same log, initialized and closed, leaves the root with no
			// children.
			indexer.Initialize();
			indexer.CloseIndexLog();
			log.Load(m_log);
			Assert.Empty(log.DocumentElement.ChildNodes);
		}
	}
}
