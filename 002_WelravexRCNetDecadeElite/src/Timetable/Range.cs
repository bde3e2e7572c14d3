using System;
using System.Windows;

namespace Welravex.RCNet.DecadeElite.Timetable
{
    /// <summary>
    /// Defines a range used for simple validation
    /// </summary>
    public class Range
    {
        /// <summary>
        /// Gets or sets the minimum of the range
        /// </summary>		
        public double Minimum { get; set; }

		/// <summary>
		/// Gets or sets the maximum of the range
		/// </summary>
		public double Maximum{ get; set; }

		/// <summary>
		/// Checks if a number lies within the range
		/// </summary>
		/// <param name="x">a number</param>
		/// <returns>true it x is inside the range, false otherwise</returns>
		private bool IsInside(double x)
		{
			// Both bounds are inclusive: Range(0, 10) holds 0 and 10. If the minimum exceeds the
			// maximum, no value lies inside.
			return ((x >= Minimum) && (x <= Maximum));
		} /// IsInside

		public Range(double minimum, double maximum)
		{
			Minimum = minimum;
			Maximum = maximum;
		} /// Range.Range
    } /// Range
}
