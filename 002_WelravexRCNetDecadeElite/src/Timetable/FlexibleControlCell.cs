/*
 * A DataGridView text cell whose CellType decides which editing control the grid hosts: a combo
 * box for Combo, and a text box for every other kind. Values are held as strings, and new rows
 * start with an empty string.
 */
using System;
using System.Windows.Forms;

namespace Welravex.RCNet.DecadeElite.Timetable
{
  internal class FlexibleControlCell : DataGridViewTextBoxCell
  {
    public enum ECellType
    {
        Edit,
        Combo,
        CheckBox,
        Other
    }

    public FlexibleControlCell()
        : base()
    {
        // Every new cell starts as Edit until a caller changes it.
        this.CellType = ECellType.Edit;
    }

    public ECellType CellType
    {
        get;
        set;
    }

    /// <summary>
    /// Without copying CellType here, a clone would keep the constructor's Edit value. The grid
    /// uses clones, for example when it builds cells from a template.
    /// </summary>
    public override object Clone()
    {
        FlexibleControlCell flexibleControlCell = base.Clone() as FlexibleControlCell;
        if (flexibleControlCell != null)
        {
            flexibleControlCell.CellType = this.CellType;
        }
        return flexibleControlCell;
    }

    public override void InitializeEditingControl(
      int rowIndex,
      object initialFormattedValue,
      DataGridViewCellStyle dataGridViewCellStyle)
    {
      base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
    }

    /// <summary>
    /// CheckBox and Other fall through to the text box editor.
    /// </summary>
    public override Type EditType
    {
        get
        {
            if (this.CellType == ECellType.Combo)
            {
                return typeof(DataGridViewComboBoxEditingControl);
            }
            else
            {
                return typeof(DataGridViewTextBoxEditingControl);
            }
        }
    }

    public override Type ValueType
    {
        get
        {
            return typeof(string);
        }
    }

    /// <summary>
    /// New rows start with an empty string, not null, which matches the string ValueType.
    /// </summary>
    public override object DefaultNewRowValue
    {
        get
        {
            return string.Empty;
        }
    }
  }
}
