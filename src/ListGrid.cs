/*
 * DataGridView bound to its own list through a BindingList, so rows added or cleared with AddData
 * and ClearData show at once.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>A grid that shows the rows of its Datas list.</summary>
    public class ListGrid<T> : DataGridView
    {
        readonly BindingList<T> rows;

        public List<T> Datas { get; } = new List<T>();

        public ListGrid()
        {
            // Datas is the BindingList's storage; adding to Datas directly raises no change event,
            // so the grid would not update.
            rows = new BindingList<T>(Datas);
            DataSource = rows;
            ReadOnly = true;
            AllowUserToAddRows = false;
        }

        public void AddData(T data)
        {
            rows.Add(data);
        }

        public void ClearData()
        {
            rows.Clear();
        }
    }
}
