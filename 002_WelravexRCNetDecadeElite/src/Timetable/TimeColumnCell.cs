using System.Windows.Forms;
using System.Drawing;
using System.Linq.Expressions;
using System.Drawing.Drawing2D;


namespace Welravex.RCNet.DecadeElite.Timetable
{
	/// <summary>
	/// Provides a cell for 'Time' column
	/// Is really needed just to draw approprioate icon on a cell
	/// </summary>
	class TimeColumnCell : DataGridViewTextBoxCell
	{
		#region Contructors

		public TimeColumnCell()
		{
			
		}

		#endregion

		#region Private part

		/// <summary>
		/// Gets the location and size of the error icon with respect to the bounds
		/// of the cell.
		/// </summary>
		/// <param name="graphics">The Graphics used to draw the cell</param>
		/// <param name="cellStyle">The DataGridViewCellStyle in effect for this cell</param>
		/// <param name="rowIndex">The index of the cell's parent row</param>
		/// <returns>A Rectangle respresenting the bounds of the error icon</returns>
		protected override Rectangle GetErrorIconBounds(
				Graphics graphics,
				DataGridViewCellStyle cellStyle,
				int rowIndex)
		{
			Rectangle result = base.GetErrorIconBounds(graphics, cellStyle, rowIndex);
			if (!string.IsNullOrEmpty(this.ErrorText))
			{
				// Shifted right only when an error is shown. The time column's style reserves 25
				// px of right padding for it, so the icon stays clear of the right-aligned time
				// text.
				result.X += 20; // move the icon a bit
			}
			return result;
		}   

		#endregion
	}
}
