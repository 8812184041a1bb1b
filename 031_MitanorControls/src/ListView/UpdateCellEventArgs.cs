using System;

namespace Mitanor.Controls.ListView
{
    /// <summary>
    /// Raised by PaseoAdvancedListView when an edited cell is committed. The cell already shows
    /// NewText; setting CancelEdit puts the previous text back.
    /// </summary>
    public class UpdateCellEventArgs : EventArgs
    {
        private int itemIndex;
        private int subItemIndex;
        private string newText;
        private int comboBoxSelectedItem;
        private PaseoEditingControlType columHeaderType;
        private bool cancelEdit;

        public int ItemIndex { get { return this.itemIndex; } }
        public int SubItemIndex { get { return this.subItemIndex; } }
        public string NewText { get { return this.newText; } }

        /// <summary>
        /// The integer value of the selected combo item (an enum or a bool), or -1 when the editor
        /// is not a combo or nothing is selected.
        /// </summary>
        public int ComboBoxSelectedItem { get { return this.comboBoxSelectedItem; } }
        public PaseoEditingControlType ColumHeaderType { get { return this.columHeaderType; } }

        public bool CancelEdit
        {
            get { return this.cancelEdit; }
            set { this.cancelEdit = value; }
        }

        public UpdateCellEventArgs(int itemIndex, int subItemIndex, string newText, int comboBoxSelectedItem, PaseoEditingControlType columHeaderType)
        {
            this.itemIndex = itemIndex;
            this.subItemIndex = subItemIndex;
            this.newText = newText;
            this.comboBoxSelectedItem = comboBoxSelectedItem;
            this.columHeaderType = columHeaderType;
        }
    }
}
