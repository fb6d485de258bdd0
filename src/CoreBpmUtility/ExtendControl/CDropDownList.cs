/*
 * A ComboBox that carries the field name, field type, SQL operator and data source settings
 * exposed through IControl. The Text and Value setters select an item by display text or by
 * CListItem value, then call OnSelectedIndexChanged directly.
 */
using System;
using System.Windows.Forms;
using CoreBpm.Utility;
using CoreBpmUtility.SqlFilter;

namespace CoreBpmUtility.ExtendControl
{
    public class CDropDownList : ComboBox,IControl
    {
        public CDropDownList()
        {
            
        }
        private string m_fieldName;

        public string FieldName
        {
            get { return this.m_fieldName; }
            set { this.m_fieldName = value; }
        }
        private FieldType m_fieldType = FieldType.String;

        public FieldType FieldType
        {
            get
            {
                return this.m_fieldType;
            }
            set
            {
                this.m_fieldType = value;
            }
        }

        private SqlOperators m_sqlOperator = SqlOperators.Equal;

        public SqlOperators Operator
        {
            get
            {
                return this.m_sqlOperator;
            }
            set
            {
                this.m_sqlOperator = value;
            }
        }

        string dataSourceId;
        public string DataSourceID
        {
            get
            {
                return dataSourceId;
            }
            set
            {
                this.dataSourceId = value;
            }
        }
        DataSourceType dataSourceType;
        public DataSourceType DataSourceType
        {
            get
            {
                return dataSourceType;
            }
            set
            {
                this.dataSourceType = value;
            }
        }
        
       
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
               // FindStringExact returns -1 when no item matches, which clears the selection.
               // OnSelectedIndexChanged is called with null args, so handlers run even if the
               // index did not change.
               int index= FindStringExact(value); 
               base.SelectedIndex = index;
               this.OnSelectedIndexChanged(null);
            }
        }

        public string Value
        {
            get
            {
                // No selection, or a selected item that is not a CListItem, reads as the empty
                // string.
                CListItem item = this.SelectedItem as CListItem;
                if (item == null)
                {
                    return "";
                }
                else
                {
                    return item.Value;
                }
            }
            set
            {
                // index counts every item, CListItem or not, so it matches the position in Items;
                // items ["a", CListItem with Value "x"] and value "x" select index 1. The first
                // match wins, and no match leaves the selection as it was.
                int index = 0;

                foreach (var i in this.Items)
                {
                    CListItem item = i as CListItem;
                    if (item != null)
                    {
                        if (item.Value == value)
                        {
                            base.SelectedIndex = index;
                            this.OnSelectedIndexChanged(null);
                            break;
                        }
                    }
                    index++;
                }
            }
        }
    }
}
