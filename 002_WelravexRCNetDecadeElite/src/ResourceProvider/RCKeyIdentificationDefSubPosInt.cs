/*
 * Exposes the allowed int values collected by the base class as an int array.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// int型のPossibleValue持つRCKeyIdentificationクラス
    /// </summary>
    /// <remarks>
    /// RCKeyIdentificationDefSubPosを継承している。
    /// </remarks>
    class RCKeyIdentificationDefSubPosInt : RCKeyIdentificationDefSubPos<int>, IRCKeyIdentificationPossibleValuesInt
    {
        /// <summary>
        /// All the work happens in the base constructors, and each entry of PossibleValuesAttribute
        /// must be an int for the cast in the base loop to succeed.
        /// </summary>
        public RCKeyIdentificationDefSubPosInt(PropertyInfo propertyInfo) : base(propertyInfo) { }

        #region IRCKeyIdentificationPossibleValuesInt Members

        /// <summary>
        /// PossibleValues
        /// </summary>
        public int[] PossibleValues
        {
            // Returns a new copy on every read.
            get { return possibleValues.ToArray(); }
        }

        #endregion
    }
}
