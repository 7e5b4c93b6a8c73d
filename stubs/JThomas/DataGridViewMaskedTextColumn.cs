// Stand-in for JThomas.Controls' DataGridViewMaskedTextColumn: a DataGridView column whose cells
// edit through a MaskedTextBox with the column's Mask.
using System;
using System.Windows.Forms;

namespace JThomas.Controls
{
    public class DataGridViewMaskedTextColumn : DataGridViewColumn
    {
        public string Mask { get; set; } = "";

        public DataGridViewMaskedTextColumn() : base(new DataGridViewMaskedTextCell())
        {
        }

        public override object Clone()
        {
            DataGridViewMaskedTextColumn column = (DataGridViewMaskedTextColumn)base.Clone();
            column.Mask = Mask;
            return column;
        }
    }

    public class DataGridViewMaskedTextCell : DataGridViewTextBoxCell
    {
        public override Type EditType => typeof(DataGridViewMaskedTextEditingControl);

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell swaps in its own TextBox here (its grid places the control itself,
            // and its DataGridViewCell base only checks); .NET's base places the MaskedTextBox.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            MaskedTextBox box = (MaskedTextBox)DataGridView.EditingControl;
            box.Mask = ((DataGridViewMaskedTextColumn)OwningColumn).Mask;
            box.Text = Convert.ToString(initialFormattedValue);
        }
    }

    public class DataGridViewMaskedTextEditingControl : MaskedTextBox, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor => Cursors.IBeam;
        public bool RepositionEditingControlOnValueChange => false;

        public object EditingControlFormattedValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return Text;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
        }

        /// <summary>The box keeps the keys that move within its text; the grid gets the rest.</summary>
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                SelectAll();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }
}
