/*
 * Checked list box that acts as an IControl by mapping its checked CListItem entries to one
 * comma-separated string. Items that are not CListItem are skipped when reading and are unchecked
 * when writing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CoreBpm.Utility;
using CoreBpmUtility.SqlFilter;

namespace CoreBpmUtility.ExtendControl
{
    public class CCheckBoxList : CheckedListBox, IControl
    {
        private FieldType m_fieldType = FieldType.String;
        private SqlOperators m_Operator = SqlOperators.Equal;

        public string FieldName { get; set; }

        public FieldType FieldType
        {
            get { return m_fieldType; }
            set { m_fieldType = value; }
        }

        public SqlOperators Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        public string DataSourceID { get; set; }

        public DataSourceType DataSourceType { get; set; }

        /// <summary>
        /// 选中项的值，用逗号连接；没有选中时为空串。赋值时选中值在列表中的项。
        /// </summary>
        public string Value
        {
            get
            {
                List<string> values = new List<string>();
                foreach (object item in CheckedItems)
                {
                    CListItem listItem = item as CListItem;
                    if (listItem != null)
                        values.Add(listItem.Value);
                }
                // Values come out in list order, not in the order they were checked.
                return string.Join(",", values);
            }
            set
            {
                // Example: items with values 1, 2, 3 and Value "3,1" check the first and third,
                // and reading back gives "1,3". Matching is exact, so " 1" does not match 1. A
                // null or empty string leaves checked only items whose value is empty.
                string[] values = (value ?? "").Split(',');
                for (int i = 0; i < Items.Count; i++)
                {
                    CListItem listItem = Items[i] as CListItem;
                    SetItemChecked(i, listItem != null && Array.IndexOf(values, listItem.Value) >= 0);
                }
            }
        }
    }
}
