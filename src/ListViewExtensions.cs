#region

using System.Windows.Forms;

#endregion

namespace Plnnr
{
    public static class ListViewExtensions
    {
        private const char Up = '▲';
        private const char Down = '▼';

        /// <summary>Shows the sort direction on the sorted column's header and clears it from the others.</summary>
        public static void SetSortIcon(this ListView listView, int column, SortOrder order)
        {
            for (var i = 0; i < listView.Columns.Count; i++)
            {
                var text = listView.Columns[i].Text.TrimEnd(Up, Down, ' ');
                if (i == column && order != SortOrder.None)
                    text += " " + (order == SortOrder.Ascending ? Up : Down);
                listView.Columns[i].Text = text;
            }
        }
    }
}
