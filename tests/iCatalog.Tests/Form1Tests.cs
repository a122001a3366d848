using System;
using System.Reflection;
using Xunit;

namespace PrineVan.Tests
{
	/// <summary>The old test form, which nothing opens, driven through its own handlers.</summary>
	[Collection("Program")]
	public class Form1Tests
	{
		[Fact]
		public void ACatalogFilesClickDuringARunStartsNoSecondRun()
		{
			using (Form1 form = new Form1())
			{
				int files = 0;
				MethodInfo click = typeof(Form1).GetMethod("btnCatalogFiles_Click", BindingFlags.NonPublic | BindingFlags.Instance);
				form.objIndexer.Path = Session.Folder("a.jpg", "b.jpg");
				form.objIndexer.AddFileType(".jpg", iCatFileType.FileCategories.Image);
				// As a click that the run's DoEvents lets through while it indexes its first file.
				form.objIndexer.FileIndexed += (s, e) => { if (files++ == 0) click.Invoke(form, new object[] {null, EventArgs.Empty}); };
				click.Invoke(form, new object[] {null, EventArgs.Empty});
				Assert.Equal(2, files);
			}
		}
	}
}
