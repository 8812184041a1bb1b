using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace Mitanor.Controls.ListView
{
    /// <summary>
    /// A details list view whose cells are edited in place with the editor of their
    /// PaseoColumnHeader. A commit writes the new text in the cell and raises OnUpdateCell;
    /// the handler may set CancelEdit to put the old text back. Enter or leaving the editor
    /// commits, Escape cancels. Sub items may carry an image (SetImageToSubItem), drawn when
    /// UseSubItemsImages is on.
    /// </summary>
    public class PaseoAdvancedListView : System.Windows.Forms.ListView
    {
        private const int DEFAULT_MARGIN = 7;

        private bool enableItemEdition;
        private bool doubleClickActivation;
        private bool useSubItemsImages;
        private ImageList comboBoxItemsImageList;

        private Control editingControl;
        private ListViewItem editedItem;
        private int editedSubItem;
        private string editedOldText;

        public event EventHandler EditingControlEnter;
        public event EventHandler EditingControlLeave;
        public event UpdateCellEventHandler OnUpdateCell;

        public PaseoAdvancedListView()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
        }

        [DefaultValue(false)]
        public bool EnableItemEdition
        {
            get { return this.enableItemEdition; }
            set { this.enableItemEdition = value; }
        }

        [DefaultValue(false)]
        public bool DoubleClickActivation
        {
            get { return this.doubleClickActivation; }
            set { this.doubleClickActivation = value; }
        }

        [DefaultValue(false)]
        public bool UseSubItemsImages
        {
            get { return this.useSubItemsImages; }
            set
            {
                this.useSubItemsImages = value;
                this.OwnerDraw = value;
                this.Invalidate();
            }
        }

        public ImageList ComboBoxItemsImageList
        {
            get { return this.comboBoxItemsImageList; }
            set { this.comboBoxItemsImageList = value; }
        }

        /// <summary>
        /// Sets each column to the width of its widest text (header or cell) plus the column's
        /// margin, with room for an image where images are shown.
        /// </summary>
        public void AutoArrangeColumns()
        {
            foreach (ColumnHeader column in this.Columns)
            {
                PaseoColumnHeader pch = column as PaseoColumnHeader;
                int margin = pch != null ? pch.AutoSizeMarginOffset : DEFAULT_MARGIN;
                int width = TextRenderer.MeasureText(column.Text, this.Font).Width;

                foreach (ListViewItem lvi in this.Items)
                {
                    if (column.Index < lvi.SubItems.Count)
                    {
                        int cellWidth = TextRenderer.MeasureText(lvi.SubItems[column.Index].Text, this.Font).Width;
                        if (GetImageIndex(lvi, column.Index) >= 0 && this.SmallImageList != null)
                        {
                            cellWidth += this.SmallImageList.ImageSize.Width;
                        }
                        width = Math.Max(width, cellWidth);
                    }
                }

                column.Width = width + margin;
            }
        }

        /// <summary>
        /// Opens the editor of the cell's column over the cell. Nothing happens when editing is
        /// off or the column has no editor.
        /// </summary>
        public void EditItem(SubItemEventArgs e)
        {
            EndEditing(true);

            if (!this.enableItemEdition || e.Item == null || e.SubItem < 0 || e.SubItem >= this.Columns.Count)
            {
                return;
            }

            PaseoColumnHeader pch = this.Columns[e.SubItem] as PaseoColumnHeader;
            if (pch == null || pch.EditingControl == null)
            {
                return;
            }

            Control control = pch.EditingControl;
            string text = e.SubItem < e.Item.SubItems.Count ? e.Item.SubItems[e.SubItem].Text : string.Empty;

            if (control.Parent != this)
            {
                this.Controls.Add(control);
            }
            control.Bounds = GetCellBounds(e.Item, e.SubItem);

            if (control is UIComboBox)
            {
                UIComboBox combo = (UIComboBox)control;
                if (combo.ImageList == null && this.comboBoxItemsImageList != null)
                {
                    combo.ImageList = this.comboBoxItemsImageList;
                }
                foreach (UIComboBoxItem comboItem in combo.Items)
                {
                    if (comboItem.Text == text)
                    {
                        combo.SelectedItem = comboItem;
                    }
                }
            }
            else
            {
                control.Text = text;
            }

            this.editingControl = control;
            this.editedItem = e.Item;
            this.editedSubItem = e.SubItem;
            this.editedOldText = text;

            control.KeyDown += new KeyEventHandler(EditingControl_KeyDown);
            control.Leave += new EventHandler(EditingControl_Leave);
            control.Visible = true;
            control.BringToFront();
            control.Focus();

            if (EditingControlEnter != null)
            {
                EditingControlEnter(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Closes the open editor; with acceptChanges a changed text is written to the cell and
        /// OnUpdateCell is raised.
        /// </summary>
        public void EndEditing(bool acceptChanges)
        {
            if (this.editingControl == null)
            {
                return;
            }

            Control control = this.editingControl;
            ListViewItem item = this.editedItem;
            int subItem = this.editedSubItem;
            this.editingControl = null;
            this.editedItem = null;

            control.KeyDown -= new KeyEventHandler(EditingControl_KeyDown);
            control.Leave -= new EventHandler(EditingControl_Leave);
            control.Visible = false;

            if (acceptChanges && item.ListView == this)
            {
                string newText = control.Text;
                int comboValue = -1;

                if (control is UIComboBox)
                {
                    UIComboBoxItem selected = ((UIComboBox)control).SelectedItem;
                    if (selected != null)
                    {
                        newText = selected.Text;
                        if (selected.Value is Enum || selected.Value is bool || selected.Value is int)
                        {
                            comboValue = Convert.ToInt32(selected.Value);
                        }
                    }
                }

                if (newText != this.editedOldText)
                {
                    while (item.SubItems.Count <= subItem)
                    {
                        item.SubItems.Add(string.Empty);
                    }
                    item.SubItems[subItem].Text = newText;

                    PaseoColumnHeader pch = (PaseoColumnHeader)this.Columns[subItem];
                    UpdateCellEventArgs args = new UpdateCellEventArgs(item.Index, subItem, newText, comboValue, pch.EditingControlType);
                    if (OnUpdateCell != null)
                    {
                        OnUpdateCell(this, args);
                    }
                    if (args.CancelEdit)
                    {
                        item.SubItems[subItem].Text = this.editedOldText;
                    }
                }
            }

            if (EditingControlLeave != null)
            {
                EditingControlLeave(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Writes the text of a cell and the index, in SmallImageList, of the image drawn before
        /// it (-1 for none).
        /// </summary>
        public void SetImageToSubItem(int item, int subItem, string text, int imageIndex)
        {
            ListViewItem lvi = this.Items[item];
            lvi.SubItems[subItem].Text = text;
            lvi.SubItems[subItem].Tag = imageIndex;
            this.Invalidate();
        }

        private int GetImageIndex(ListViewItem lvi, int subItem)
        {
            if (subItem == 0)
            {
                return lvi.ImageIndex;
            }
            if (this.useSubItemsImages && lvi.SubItems[subItem].Tag is int)
            {
                return (int)lvi.SubItems[subItem].Tag;
            }
            return -1;
        }

        private Rectangle GetCellBounds(ListViewItem item, int subItem)
        {
            Rectangle row = item.Bounds;
            int left = row.Left;
            for (int i = 0; i < subItem; i++)
            {
                left += this.Columns[i].Width;
            }
            return new Rectangle(left, row.Top, this.Columns[subItem].Width, row.Height);
        }

        private void EditAt(Point location)
        {
            ListViewItem item = this.GetItemAt(location.X, location.Y);
            if (item == null)
            {
                return;
            }

            int left = item.Bounds.Left;
            for (int i = 0; i < this.Columns.Count; i++)
            {
                left += this.Columns[i].Width;
                if (location.X < left)
                {
                    EditItem(new SubItemEventArgs(item, i));
                    return;
                }
            }
        }

        private void EditingControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                EndEditing(true);
                this.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                EndEditing(false);
                this.Focus();
            }
        }

        private void EditingControl_Leave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (this.doubleClickActivation && e.Button == MouseButtons.Left)
            {
                EditAt(e.Location);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!this.doubleClickActivation && e.Button == MouseButtons.Left)
            {
                EditAt(e.Location);
            }
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            EndEditing(true);
            base.OnColumnWidthChanged(e);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In details view the cells are drawn one by one in OnDrawSubItem.
            e.DrawDefault = this.View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            bool selected = e.Item.Selected;
            Rectangle bounds = e.Bounds;
            if (e.ColumnIndex == 0 && this.Columns.Count > 0)
            {
                bounds.Width = this.Columns[0].Width;
            }

            using (SolidBrush back = new SolidBrush(selected ? SystemColors.Highlight : this.BackColor))
            {
                e.Graphics.FillRectangle(back, bounds);
            }

            int imageIndex = GetImageIndex(e.Item, e.ColumnIndex);
            if (imageIndex >= 0 && this.SmallImageList != null && imageIndex < this.SmallImageList.Images.Count)
            {
                e.Graphics.DrawImage(this.SmallImageList.Images[imageIndex], bounds.Left + 1, bounds.Top + (bounds.Height - this.SmallImageList.ImageSize.Height) / 2);
                int imageWidth = this.SmallImageList.ImageSize.Width + 2;
                bounds.X += imageWidth;
                bounds.Width -= imageWidth;
            }

            Color foreColor = selected ? SystemColors.HighlightText : e.Item.ForeColor;
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, this.Font, bounds, foreColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            base.OnDrawSubItem(e);
        }

        protected override void Dispose(bool disposing)
        {
            this.editingControl = null;
            base.Dispose(disposing);
        }
    }
}
