/*
 * A dialog that edits a list of objects: a list box on the left and a property grid showing the
 * selected item. The dialog keeps its own list (_items) next to the list box items. Add and remove
 * update both lists, and GetItems reads _items. A changed property is checked against the
 * canChange callback and written back to its old value if refused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CoreBpm.Utility.Control
{
    /// <summary>
    /// 列表编辑对话框：左边是各项，右边的属性表编辑选中的项。确定后 GetItems 给出编辑结果。
    /// </summary>
    public class ListEditorDialog : Form
    {
        private List<object> _items;
        private Func<object> _createItem;
        private Func<object, string, bool> _canChange;

        private ListBox lstItems;
        private PropertyGrid pgItem;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnOK;
        private Button btnCancel;

        /// <param name="items">要编辑的项</param>
        /// <param name="displayMember">列表中显示的属性</param>
        /// <param name="createItem">新建一项；为 null 时不能增删</param>
        /// <param name="canChange">能否修改某项的某属性（属性名为 null 表示删除）；为 null 时都可以</param>
        public ListEditorDialog(IEnumerable items, string displayMember, Func<object> createItem, Func<object, string, bool> canChange)
        {
            InitializeComponent();
            // Copies the sequence into a new list, so add and remove never touch the caller's
            // collection. The item objects themselves are shared, so property edits land on them
            // directly.
            _items = items == null ? new List<object>() : items.Cast<object>().ToList();
            _createItem = createItem;
            _canChange = canChange;
            // Without a factory, adding and removing are hidden.
            btnAdd.Visible = btnRemove.Visible = createItem != null;
            lstItems.DisplayMember = displayMember;
            lstItems.Items.AddRange(_items.ToArray());
            // Selecting index 0 raises SelectedIndexChanged, which fills the property grid.
            if (lstItems.Items.Count > 0)
                lstItems.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.lstItems = new ListBox();
            this.pgItem = new PropertyGrid();
            this.btnAdd = new Button();
            this.btnRemove = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lstItems
            // 
            this.lstItems.Location = new System.Drawing.Point(8, 8);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(180, 280);
            this.lstItems.SelectedIndexChanged += new EventHandler(this.lstItems_SelectedIndexChanged);
            // 
            // pgItem
            // 
            this.pgItem.Location = new System.Drawing.Point(196, 8);
            this.pgItem.Name = "pgItem";
            this.pgItem.Size = new System.Drawing.Size(280, 310);
            this.pgItem.PropertyValueChanged += new PropertyValueChangedEventHandler(this.pgItem_PropertyValueChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(8, 295);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(85, 23);
            this.btnAdd.Text = "增加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(103, 295);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(85, 23);
            this.btnRemove.Text = "删除";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(310, 328);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(396, 328);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.Text = "取消";
            // 
            // ListEditorDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(484, 360);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.pgItem);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListEditorDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 编辑后的各项
        /// </summary>
        public List<T> GetItems<T>()
        {
            // Every item must be a T, or the cast throws.
            return _items.Cast<T>().ToList();
        }

        private bool CanChange(object item, string propertyName)
        {
            // A null callback allows every change.
            return _canChange == null || _canChange(item, propertyName);
        }

        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            pgItem.SelectedObject = lstItems.SelectedItem;
        }

        /// <summary>
        /// 不允许的修改被撤回
        /// </summary>
        private void pgItem_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            object item = pgItem.SelectedObject;
            // The grid has already applied the new value, so a refused change is undone by writing
            // OldValue back through the same descriptor.
            if (!CanChange(item, e.ChangedItem.PropertyDescriptor.Name))
                e.ChangedItem.PropertyDescriptor.SetValue(item, e.OldValue);
            // Assigning the item back to its own slot makes the list box redraw its display text.
            lstItems.Items[lstItems.SelectedIndex] = item;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            object item = _createItem();
            _items.Add(item);
            // Add returns the new index. Selecting it shows the new item in the grid.
            lstItems.SelectedIndex = lstItems.Items.Add(item);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            object item = lstItems.SelectedItem;
            // A null property name asks whether the item may be removed.
            if (item == null || !CanChange(item, null)) return;
            _items.Remove(item);
            lstItems.Items.Remove(item);
            // Clears the grid so it no longer shows the removed item.
            pgItem.SelectedObject = null;
        }
    }
}
