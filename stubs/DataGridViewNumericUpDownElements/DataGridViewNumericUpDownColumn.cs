// Stand-in for the outside DataGridViewNumericUpDownElements library, which no package registry
// serves. Written from this program's callers: a grid column with Maximum, Minimum, Increment and
// DecimalPlaces, whose cells show their number with DecimalPlaces decimals and are edited through a
// NumericUpDown set from the column; the value a cell commits is the decimal number.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DataGridViewNumericUpDownElements
{
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell()) { }

        public decimal Maximum { get; set; } = 100;
        public decimal Minimum { get; set; }
        public decimal Increment { get; set; } = 1;
        public int DecimalPlaces { get; set; }
    }

    public class DataGridViewNumericUpDownCell : DataGridViewCell
    {
        DataGridViewNumericUpDownColumn Column => (DataGridViewNumericUpDownColumn)OwningColumn;

        public override Type EditType => typeof(NumericUpDownEditingControl);
        public override Type ValueType => typeof(decimal);
        public override Type FormattedValueType => typeof(string);

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return value == null ? "" : Convert.ToDecimal(value).ToString("F" + Column.DecimalPlaces);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return decimal.Parse((string)formattedValue);
        }

        // A digit or minus sign typed on the cell starts editing it.
        public override bool KeyEntersEditMode(KeyEventArgs e) =>
            (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 || e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9
                || e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract) && !e.Alt && !e.Control;

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            NumericUpDown editor = (NumericUpDown)DataGridView.EditingControl;
            editor.Minimum = Column.Minimum;
            editor.Maximum = Column.Maximum;
            editor.Increment = Column.Increment;
            editor.DecimalPlaces = Column.DecimalPlaces;
            object value = GetValue(rowIndex);
            editor.Value = Math.Min(Column.Maximum, Math.Max(Column.Minimum, value == null ? 0 : Convert.ToDecimal(value)));
        }

        // Mono's grid keeps an editing control of a type it does not know after the edit, and would
        // read the next cell's edit from it; it is let go the way Mono's own cells do. .NET's base
        // method does that itself.
        public override void DetachEditingControl()
        {
            typeof(DataGridView).GetProperty("EditingControlInternal", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(DataGridView, null);
            base.DetachEditingControl();
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor))
                graphics.FillRectangle(back, cellBounds);
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            TextRenderer.DrawText(graphics, (string)formattedValue, cellStyle.Font, cellBounds,
                selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }
    }

    public class NumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor => Cursors.Default;
        public bool RepositionEditingControlOnValueChange => false;

        public object EditingControlFormattedValue
        {
            get => GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
            set
            {
                if (Text != (string)value) Text = (string)value;
            }
        }

        // The typed text, kept between Minimum and Maximum; text that is no number leaves the value.
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) =>
            (decimal.TryParse(Text, out decimal typed) ? Math.Min(Maximum, Math.Max(Minimum, typed)) : Value).ToString("F" + DecimalPlaces);

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) => Font = dataGridViewCellStyle.Font;

        // The arrow keys step the number; every other key is left to the grid when it wants it.
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || !dataGridViewWantsInputKey;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll) Select(0, Text.Length);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditingControlValueChanged = true;
            EditingControlDataGridView?.NotifyCurrentCellDirty(true);
        }
    }
}
