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
				return String.Compare(((ListViewItem) x).SubItems[m_column].Text, ((ListViewItem) y).SubItems[m_column].Text);
			}
			catch(Exception e)
			{
				throw new Exception("Unhandled Exception in ListViewItemComparer/Compare", e);
			}
		}
	}
}
