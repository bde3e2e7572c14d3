namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using System.Globalization;

    /// <summary>
    /// プロパティの値をRCNetのインターフェース(IRCKeyValue)として提供するクラスの基底クラス
    /// </summary>
    /// <typeparam name="T">値の型</typeparam>
    abstract class RCKeyValueBase<T> : IRCKeyValueEx, IRCKeyValueValue
    {
        #region IRCKeyValueEx Members

        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        #endregion

        /// <summary>
        /// Value; also implements the Value of the matching IRCKeyValueXxx interface in the derived classes.
        /// </summary>
        public T Value { get; set; }

        #region IRCKeyValueValue Members

        /// <summary>
        /// Returns the value boxed as T.
        /// </summary>
        public object GetValue()
        {
            return Value;
        }

        /// <summary>
        /// Sets the value from an object.
        /// </summary>
        /// <remarks>
        /// null gives default(T). A value of another type is converted with the invariant culture, and
        /// one that cannot be converted throws InvalidCastException, FormatException or OverflowException.
        /// </remarks>
        public void SetValue(object value)
        {
            if (value == null)
            {
                Value = default(T);
            }
            else if (value is T)
            {
                Value = (T)value;
            }
            else
            {
                Value = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        #endregion
    }
}
