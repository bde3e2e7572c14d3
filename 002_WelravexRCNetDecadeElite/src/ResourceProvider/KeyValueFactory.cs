/*
 * Builds RapidControl key-value objects from plain .NET values. Create asks CreateKeyValue for an
 * empty instance that matches the runtime type of the value, then sets its ID and stores the value
 * in it. CreateKeyValue supports bool, double, int and string, checked in that order, and throws
 * RCFatalException for any other type.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using Agilent.RapidControl.Types;

    /// <summary>
    /// IRCKeyValue生成のユーティリティクラス
    /// </summary>
    static class KeyValueFactory
    {
        /// <summary>
        /// IRCKeyValueを生成する
        /// </summary>
        /// <param name="id">生成するKeyValueインスタンスのID</param>
        /// <param name="value">初期値</param>
        /// <returns>生成されたKeyValueのインスタンス</returns>
        /// <remarks>valueの型に応じて、IRCKeyValueXxx型のインスタンスを生成する。</remarks>
        public static IRCKeyValueEx Create(string id, object value)
        {
            // value must not be null, because its runtime type is read with GetType. For example,
            // Create("Gain", 2.5) passes typeof(double) and gets back an RCKeyValueDouble.
            IRCKeyValueEx ret = CreateKeyValue(value.GetType());

            if (ret != null)
            {
                // The ID and value are set on the new instance, and the value is stored through
                // the IRCKeyValueValue view of the same object.
                ret
                    .ID = id;
                ((IRCKeyValueValue)ret).SetValue(value);
            }

            return ret;
        }

        /// <summary>
        /// IRCKeyValueを生成する
        /// </summary>
        /// <param name="t">値の型</param>
        /// <returns>生成されたKeyValueのインスタンス</returns>
        /// <remarks>
        /// 引数の型に応じて、IRCKeyValueXxx型のインスタンスを生成する。<br/>
        /// 生成されたIRCKeyValueは全てのフィールドがデフォルト値で初期化される
        /// </remarks>
        /// <exception cref="RCFatalException">対応していないタイプのため、IRCKeyValueインスタンスを生成できなかった場合に発生する</exception>
        public static IRCKeyValueEx CreateKeyValue(Type t)
        {
            IRCKeyValueEx ret;

            // IsAssignableFrom asks whether a bool fits in t, so t may be bool itself or a type
            // that bool derives from or implements. When t accepts more than one of the four
            // types, the first branch in this order wins.
            if (t.IsAssignableFrom(typeof(bool)))
            {
                ret = new RCKeyValueBool();
            }
            else if (t.IsAssignableFrom(typeof(double)))
            {
                ret = new RCKeyValueDouble();
            }
            else if (t.IsAssignableFrom(typeof(int)))
            {
                ret = new RCKeyValueInt();
            }
            else if (t.IsAssignableFrom(typeof(string)))
            {
                ret = new RCKeyValueString();
            }
            else
            {
                // Any other type, for example long or float, ends here, and the
                // NotSupportedException naming the type is wrapped in RCFatalException.
                throw new RCFatalException(
                    new NotSupportedException(string.Format("There is no implementation of IRCKeyValueEx that supports the type '{0}'.", t))
                    );
            }

            return ret;
        }
    }
}
