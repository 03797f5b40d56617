/*
 * Orders ListView rows by a culture-aware string comparison of one subitem's text, and negates
 * each result when the order is Descending, so the sort reverses.
 */
#region

using System.Collections;
using System.Windows.Forms;

#endregion

namespace Plnnr
{
    /// <summary>Compares two ListViewItems by the text of one subitem, reversed for Descending.</summary>
    public class ListViewItemComparer : IComparer
    {
        private readonly int column;
        private readonly SortOrder order;

        public ListViewItemComparer(int column, SortOrder order)
        {
            this.column = column;
            this.order = order;
        }

        public int Compare(object x, object y)
        {
            // Text is compared as strings, not numbers: "10" sorts before "9" because '1' comes
            // before '9'.
            var result = string.Compare(((ListViewItem) x).SubItems[column].Text, ((ListViewItem) y).SubItems[column].Text);
            return order == SortOrder.Descending ? -result : result;
        }
    }
}
