using System;
using System.Collections;
using System.Windows.Forms;

namespace PrineVan
{
	/// <summary>
	/// Orders two ListViewItems by the text of one column, for the search results' column clicks.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int m_column;

		public ListViewItemComparer(int Column)
		{
			m_column = Column;
		}

		public int Compare(object x, object y)
		{
			try
			{
				return String.Compare(ColumnText((ListViewItem) x), ColumnText((ListViewItem) y));
			}
			catch(Exception e)
			{
				throw new Exception("Unhandled Exception in ListViewItemComparer/Compare", e);
			}
		}

		/// <summary>
		/// The column's text; a row that is sorted while it is being added has no such column yet, and compares as empty text.
		/// </summary>
		private string ColumnText(ListViewItem Item)
		{
			return m_column < Item.SubItems.Count ? Item.SubItems[m_column].Text : "";
		}
	}
}
