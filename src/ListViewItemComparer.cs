/*
 * Orders ListView rows when a column is sorted. The column index and direction, set by the
 * constructor or by SetSortDetails, decide how Compare ranks two items. Rows are compared by the
 * text of that subitem. In columns headed A, A* or L, L*, the AssigneeUser flags in each row's Tag
 * override the text order. Descending order is produced by flipping the sign of the ascending
 * result.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace beldeVan{
    class ListViewItemComparer: IComparer 
    {
        public ListViewItemComparer(int column, SortOrder sortOrder) 
        {
            SetSortDetails(column, sortOrder);
        }

        public void SetSortDetails(int column, SortOrder sortOrder) {
            _iColumn = column;
            _sortOrder = sortOrder;
        }

        public int Compare(object x, object y) 
        {
            int result = 0;

            // With SortOrder.None or a negative column, every pair returns 0.
            if (_sortOrder != SortOrder.None && _iColumn >= 0) 
            {
                ListViewItem item_1 = x as ListViewItem;
                ListViewItem item_2 = y as ListViewItem;

                if (item_1 != null && item_2 != null) 
                {
                    // Rows without the column compare equal.
                    if (item_1.SubItems.Count > _iColumn && item_2.SubItems.Count > _iColumn) 
                    {
                        // String.Compare here uses the current culture's rules, so the text order
                        // can differ between machines with different culture settings.
                        result = String.Compare(item_1.SubItems[_iColumn].Text, item_2.SubItems[_iColumn].Text);

                        // For Assignee Selection list
                        if (_iColumn > 1)
                        {
                            ListView assigneeList = item_1.ListView;
                            if (assigneeList.Columns[_iColumn].Text == "A" || assigneeList.Columns[_iColumn].Text == "A*")
                            {
                                // move assignee to the top of the list
                                AssigneeUser item_1_Data = item_1.Tag as AssigneeUser;
                                AssigneeUser item_2_Data = item_2.Tag as AssigneeUser;
                                // A flagged row ranks above an unflagged one: ascending gives it
                                // 1, so it sorts after, and the descending flip below turns that
                                // into -1. When both rows or neither are flagged, the text result
                                // stands.
                                if (item_1_Data.IsAssignee == true && item_2_Data.IsAssignee != true)
                                {
                                    result = 1;     // item_1 greater then item_2
                                }
                                else if (item_1_Data.IsAssignee != true && item_2_Data.IsAssignee == true)
                                {
                                    result = -1;     // item_1 lesser then item_2
                                }
                            }
                            else if (assigneeList.Columns[_iColumn].Text == "L" || assigneeList.Columns[_iColumn].Text == "L*")
                            {
                                // move listener to the top of the list
                                AssigneeUser item_1_Data = item_1.Tag as AssigneeUser;
                                AssigneeUser item_2_Data = item_2.Tag as AssigneeUser;
                                if (item_1_Data.IsListener == true && item_2_Data.IsListener != true)
                                {
                                    result = 1;     // item_1 greater then item_2
                                }
                                else if (item_1_Data.IsListener != true && item_2_Data.IsListener == true)
                                {
                                    result = -1;     // item_1 lesser then item_2
                                }
                            }
                        }
                    }
                }


                if (_sortOrder == SortOrder.Descending) 
                {
                    // Only the sign is reversed: 5 becomes -1, -3 becomes 1, and 0 stays 0.
                    if (result != 0) result = result < 0 ? 1 : -1;
                }
            }
            return result;
        }
        #region Private 

        /// <summary>
        /// A negative column or SortOrder.None makes Compare return 0 for every pair, as checked at
        /// its start.
        /// </summary>
        int _iColumn =-1; 
        System.Windows.Forms.SortOrder _sortOrder = SortOrder.None;

        #endregion
    }
}
