/*
 * Exposes the allowed double values collected by the base class as a double array.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// double型のPossibleValueを提供するクラス
    /// </summary>
    /// <remarks>
    /// RCKeyIdentificationDefSubPosを継承している。
    /// </remarks>
    class RCKeyIdentificationDefSubPosDouble : RCKeyIdentificationDefSubPos<double>, IRCKeyIdentificationPossibleValuesDouble
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo"></param>
        public RCKeyIdentificationDefSubPosDouble(PropertyInfo propertyInfo) : base(propertyInfo) { }

        #region IRCKeyIdentificationPossibleValuesDouble Members

        /// <summary>
        /// PossibleValues
        /// </summary>
        public double[] PossibleValues
        {
            // Each read copies the list into a new array, so changing the returned array does not
            // alter the stored values.
            get { return possibleValues.ToArray(); }
        }

        #endregion
    }
}
