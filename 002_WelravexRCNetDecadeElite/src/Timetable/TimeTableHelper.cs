using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;      

namespace Welravex.RCNet.DecadeElite.Timetable
{
	/// <summary>
	/// Stores datarow in (time | action | value) format
	/// </summary>
	/// <remarks>Used for DataGridView</remarks>
    internal class TimeTableHelper : IComparable
    {
		#region Private

		/// <summary>
		/// Holds the time normalized to seconds when it parses, and the raw input otherwise.
		/// </summary>
		private string timeString; // time string
		private int timeValue; // time value in seconds
		private Exception timeException; // info about the time format error

        #endregion

        #region API

		/// <summary>
		/// Gets or sets the time of the row
		/// </summary>
        public string Time
        {
            get { return this.timeString; }

			set
			{
				try
				{
					// A parsed time is stored back as plain seconds, so "1:30" shows "90" and
					// "2m5s" shows "125".
					timeValue = StringToTime(value);
					timeString = timeValue.ToString();
					timeException = null;					
				}
				catch (Exception e)
				{
					// The raw text is kept so the user still sees what was typed. The exception
					// supplies the error text, and the time counts as 0.
					timeString = value;
					timeException = e;
					timeValue = 0;
				}
			} // set
        }// Time

		/// <summary>
		/// Gets or sets the action for the row
		/// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets the actions parameter if any
        /// </summary>
        public string ActionValue { get; set; }

		/// <summary>
		/// Gets the time of the row in seconds
		/// </summary>
		/// <returns>the time of the row in seconds</returns>
		public int TimeInSeconds()
		{
			return timeValue;
        }// TimeInSeconds

		/// <summary>
		/// Gets the description of a time conversion error if any
		/// </summary>
		/// <returns>text of the error or null if there is no error</returns>
		public string GetTimeFormatError()
		{
			return timeException != null ? timeException.Message : null;
        } // GetTimeFormatError

		/// <summary>
		/// Default constructor
		/// </summary>
		public TimeTableHelper()
		{
			this.timeString = String.Empty;
			this.timeValue = 0;
			// A row built this way has an empty time and reports no time error.
			this.timeException = null;			 
        } // TimeTableHelper

        public TimeTableHelper(string time, string action, string value)
		{
			// Goes through the property so that the time is parsed and normalized.
			Time = time;
			Action = action;
			ActionValue = value;			
        } // TimeTableHelper

		#endregion

		#region IComparable implementation

		public int CompareTo(object obj)
		{
			if (obj == null) return 1;

			TimeTableHelper other = obj as TimeTableHelper;
			if (other != null)
			{
				// Orders by seconds. A row with an invalid time compares equal to any row.
				if ((timeException == null) && (other.timeException == null))
				{
					return (this.TimeInSeconds() - other.TimeInSeconds());
				}
				else
				{
					return 0; // cannot compare if invalid time
				}
			}
			else
			{
				throw new Exception("Compared object is not a " + typeof(TimeTableHelper).Name);
			}
		} // CompareTo

		#endregion

        #region Private methods

		/// <summary>
        /// Interprets time string and converts it into value in seconds
        /// </summary>
        /// <param name="timeString">time string</param>
        /// <returns>value in seconds</returns>
        /// <exception cref="System.Exception">
        /// if cannot interpret string as time
        /// </exception>
        /// <remarks>
        /// time string should be in form hh:mm:ss, mm:ss, [h][m][s] 
        /// or it could contain only seconds;
        /// leading and trailing whitespaces are ignored 
        /// </remarks>
         public static int StringToTime(string timeString)
		{            
            int seconds = 0;
            // A null string throws here.
            timeString = timeString.Trim();
			if (string.IsNullOrEmpty(timeString))
			{
				throw new Exception("Time string may not be empty");
			}
			// The pattern is not anchored, so the match has to equal the whole string. Hours are
			// unbounded; minutes and seconds are two digits from 00 to 59.
			Regex regex = new Regex(@"(\d+):([0-5][0-9]):([0-5][0-9])");
            MatchCollection m = regex.Matches(timeString);
            if (m.Count == 0)
            {
                // mm:ss is tried only when no h:mm:ss match exists. For example, "5:07" gives 307.
                regex = new Regex(@"(\d+):([0-5][0-9])");
                m = regex.Matches(timeString);
            }
            // If a colon pattern matched only part of the string, as in "1:2:03", the unit format
            // is skipped and the seconds parse below throws.
            if (m.Count > 0)
			{
                // time format dd:dd:dd
				foreach (Match item in m)
				{
					if ((!string.IsNullOrEmpty(item.Value)) && (item.Value == timeString))
					{			                        
                        for (int i = 1; i < item.Groups.Count; i++)
                        {
                            // Adds base-60 digits left to right, so "1:02:03" gives
                            // ((1*60)+2)*60+3 = 3723.
                            seconds = seconds * 60;
                            seconds += Convert.ToInt32(item.Groups[i].ToString());
                        }
                        return seconds;
					}
				}
			}
			else
			{
                // time format dd[h][mm][ss]
                regex = new Regex(@"(\d+h)?([0-5]?\dm)?([0-5]?\ds)?");
                m = regex.Matches(timeString);
                foreach (Match item in m)
                {
                    if ((!string.IsNullOrEmpty(item.Value)) && (item.Value == timeString))
                    {
                        for (int i = 1; i < item.Groups.Count; i++)
                        {
                            string value = item.Groups[i].ToString();
                            if (!string.IsNullOrEmpty(value))
                            {
                                char unit = value[value.Length - 1];
                                // The unit letter is dropped before the digits are converted.
                                if ("hms".Contains(unit)) value = value.Remove(value.Length - 1);
                                int itemValue = Convert.ToInt32(value);
                                switch (unit)
                                {
                                    case 'h': itemValue *= 3600; break;
                                    case 'm': itemValue *= 60; break;
                                    // Seconds are added as they are.
                                    default: break;
                                }
                                seconds += itemValue;
                            }
                        }
                        return seconds;
                    }
                }
			}

			// time format in seconds only
			if (Int32.TryParse(timeString, out seconds))
			{
				return seconds;
			}
			else
			{
				throw new Exception("Invalid time format");
			}
            
        } // StringToTime	
        #endregion
    } // TimeTableHelper
}
