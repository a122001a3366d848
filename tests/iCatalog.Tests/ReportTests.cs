/*
 * Writes three report stylesheets into the program's folder, then opens the main window and
 * switches to the report tab. It checks how picking each report changes the comparison list, the
 * list labels and their selection modes. Membership in the Program collection gives it the shared
 * folder fixture and keeps it from running beside the other tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PrineVan.Tests
{
	/// <summary>How the variables of a stylesheet beside the program set up the Generate Reports tab.</summary>
	[Collection("Program")]
	public class ReportTests
	{
		/// <summary>
		/// Writes a minimal XSLT root holding the given variables, overwriting any file of that
		/// name.
		/// </summary>
		private static void Write(string Name, string Variables)
		{
			File.WriteAllText(Path.Combine(Application.StartupPath, Name), "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" + Variables + "</xsl:stylesheet>");
		}

		private static string Variable(string Name, string Value)
		{
			// Prefixes the name with report_, so Variable("name", "Test Plain") gives
			// <xsl:variable name="report_name">Test Plain</xsl:variable>.
			return "<xsl:variable name=\"report_" + Name + "\">" + Value + "</xsl:variable>";
		}

		[Fact]
		public void StylesheetVariablesSetTheReportListLabelsAndSelection()
		{
			// The asserts below need ICATALOG to be listed, and both Multiple and MULTIPLE to give
			// MultiSimple.
			Write("test_compare.xsl", Variable("application", "ICATALOG") + Variable("name", "Test Compare") + Variable("type", "Compare") + Variable("source_label", "Card") + Variable("compare_label", "Disk") + Variable("source_selection", "Multiple") + Variable("compare_selection", "MULTIPLE"));
			Write("test_plain.xsl", Variable("application", "iCatalog") + Variable("name", "Test Plain"));
			// A report naming another application must stay out of the report list.
			Write("test_other.xsl", Variable("application", "Other") + Variable("name", "Test Other"));
			try
			{
				using (Session s = new Session())
				{
					s.Get<TabControl>("iCatTabs").SelectedIndex = 1;
					ComboBox reports = s.Get<ComboBox>("cmbReportList");
					ListBox source = s.Get<ListBox>("lstSource"), compare = s.Get<ListBox>("lstDestination");
					Label sourceLabel = s.Get<Label>("lblSource"), compareLabel = s.Get<Label>("lblDestination");
					Assert.DoesNotContain("Test Other", reports.Items.Cast<string>());

					reports.SelectedIndex = reports.Items.IndexOf("Test Compare");
					Assert.True(compare.Visible);
					Assert.Equal(new[] {"Card", "Disk"}, new[] {sourceLabel.Text, compareLabel.Text});
					Assert.Equal(new[] {SelectionMode.MultiSimple, SelectionMode.MultiSimple}, new[] {source.SelectionMode, compare.SelectionMode});

					// A report with no type, labels or selections falls back to one source list
					// with the default label and single selection.
					reports.SelectedIndex = reports.Items.IndexOf("Test Plain");
					Assert.False(compare.Visible);
					Assert.Equal("Select the Source Datastore", sourceLabel.Text);
					Assert.Equal(SelectionMode.One, source.SelectionMode);
					// Switching reports must not raise any message box.
					Assert.Empty(s.Boxes);
				}
			}
			finally
			{
				// These deletes run even when an assert throws, so later sessions never list these
				// reports.
				foreach (string name in new[] {"test_compare.xsl", "test_plain.xsl", "test_other.xsl"})
					File.Delete(Path.Combine(Application.StartupPath, name));
			}
		}
	}
}
