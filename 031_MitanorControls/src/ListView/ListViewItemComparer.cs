using System;
using System.Collections;
using System.Windows.Forms;

namespace Mitanor.Controls.ListView
{
    /// <summary>
    /// Compares two ListViewItems on the text of one column, as text or, when a value type is
    /// given, as that type (for example DateTime); text that cannot be converted sorts as text.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int column;
        private SortOrder order;
        private Type valueType;

        public ListViewItemComparer(int column, SortOrder order)
            : this(column, order, typeof(string))
        {
        }

        public ListViewItemComparer(int column, SortOrder order, Type valueType)
        {
            this.column = column;
            this.order = order;
            this.valueType = valueType;
        }

        public int Compare(object x, object y)
        {
            string textX = GetText((ListViewItem)x);
            string textY = GetText((ListViewItem)y);
            int result;

            try
            {
                if (valueType == null || valueType == typeof(string))
                {
                    result = String.Compare(textX, textY);
                }
                else
                {
                    result = ((IComparable)Convert.ChangeType(textX, valueType)).CompareTo(Convert.ChangeType(textY, valueType));
                }
            }
            catch (FormatException)
            {
                result = String.Compare(textX, textY);
            }

            return order == SortOrder.Descending ? -result : result;
        }

        private string GetText(ListViewItem item)
        {
            // A row with fewer cells than the column sorts as empty text.
            return column < item.SubItems.Count ? item.SubItems[column].Text : string.Empty;
        }
    }
}
