/*
 * Describes one property, method or method parameter as a RapidControl key identification, filling
 * ID, Name, Unit and AccessMode from reflection data and from NameAttribute and UnitAttribute. The
 * base class sets ID and starts Name and Unit as empty strings, and each constructor here then
 * overwrites them from what the member or parameter carries. Subclasses that pass a PropertyInfo
 * to base bind to the MemberInfo constructor, so they get this property handling before adding
 * their own data.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using Welravex.RCNet.DecadeElite.Attributes;
    using Agilent.RapidControl.Types;

    /// <summary>
    /// プロパティをIRCKeyIdentificationとして提供するためのクラス
    /// </summary>
    /// <remarks>
    /// RCKeyIdentificationはIRCKeyIdentificationAccessModeを実装する。<br/>
    /// 引数に<see cref="MemberInfo"/>を受け入れるコンストラクタの引数に、
    /// <see cref="MethodInfo"/>型を渡すとされてた場合はAccessModeで
    /// <see cref="eKeyIdentificationAccessModeTypes.Method"/>が指定される。
    /// </remarks>
    class RCKeyIdentification : RCKeyIdentificationBase, IRCKeyIdentificationAccessModeEx
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">IDプロパティの初期値</param>
        public RCKeyIdentification(string id) : base(id) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="memberInfo">設定値取り出し命令を実現したいプロパティ</param>
        /// <remarks>
        /// memberInfoの名前がIDとして使用される<br/>
        /// memberInfoが<see cref="PropertyInfo"/>の場合、以下の属性がサポートされる
        /// <see cref="NameAttribute"/>
        /// <see cref="UnitAttribute"/>
        /// 未サポート
        /// InvisibleAttribute
        /// </remarks>
        public RCKeyIdentification(MemberInfo memberInfo) : base(memberInfo.Name)
        {
            // Only properties get Name, Unit and AccessMode from metadata. ID already holds
            // memberInfo.Name from the base constructor.
            if (memberInfo is PropertyInfo)
            {
                PropertyInfo pi = (PropertyInfo)memberInfo;
                NameAttribute nameAttr;

                // A NameAttribute overrides the display name. Without one, Name falls back to the
                // property name, so a property Gain with no attribute shows as Gain.
                if (AttributeHelper.GetCustomAttribute<PropertyInfo, NameAttribute>(pi, out nameAttr))
                {
                    Name = nameAttr.Name;
                }
                else
                {
                    Name = memberInfo.Name;
                }

                UnitAttribute unitAttr;
                // Without a UnitAttribute, Unit is set to empty, which is the same value the base
                // constructor already gave it.
                if (AttributeHelper.GetCustomAttribute<PropertyInfo, UnitAttribute>(pi, out unitAttr))
                {
                    Unit = unitAttr.Unit;
                }
                else
                {
                    Unit = string.Empty;
                }

                // Access mode follows the accessors: a getter and setter give ReadWrite, a getter
                // only gives Read, and a setter only gives Write. CanRead and CanWrite report only
                // whether an accessor exists, so a private setter still counts.
                if (pi.CanRead && pi.CanWrite)
                {
                    AccessMode = eKeyIdentificationAccessModeTypes.ReadWrite;                    
                }
                else if (pi.CanRead)
                {
                    AccessMode = eKeyIdentificationAccessModeTypes.Read;
                }
                else if (pi.CanWrite)
                {
                    AccessMode = eKeyIdentificationAccessModeTypes.Write;                    
                }
            }
            else if (memberInfo is MethodInfo)
            {
                // Methods keep the empty Name and Unit from the base constructor, and only
                // AccessMode is set.
                AccessMode = eKeyIdentificationAccessModeTypes.Method;
            }
            else
            {
                // Fields, events, constructors and every other member kind are rejected with
                // RCFatalException.
                throw new RCFatalException(new NotSupportedException("type of member is not supported"));
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parameterInfo">パラメータを表すParameterInfoのインスタンス</param>
        /// <remarks>
        /// ParameterInfoのNameがID、
        /// ParameterInfoからNameAttribute,UnitAttributeを取得することでName,Unitが設定される。
        /// </remarks>
        public RCKeyIdentification(ParameterInfo parameterInfo) : base(parameterInfo.Name)
        {
            ID = parameterInfo.Name;

            NameAttribute nameAttr;
            // Unlike the property path, a missing NameAttribute leaves Name empty instead of using
            // the parameter name. Unit likewise stays empty without a UnitAttribute, and
            // AccessMode is never assigned for parameters, so it keeps the enum default.
            if (AttributeHelper.GetCustomAttribute<ParameterInfo, NameAttribute>(parameterInfo, out nameAttr))
            {
                Name = nameAttr.Name;
            }

            UnitAttribute unitAttr;
            if (AttributeHelper.GetCustomAttribute<ParameterInfo, UnitAttribute>(parameterInfo, out unitAttr))
            {
                Unit = unitAttr.Unit;
            }
        }

        #region IRCKeyIdentificationAccessModeEx Members

        /// <summary>
        /// AccessMode
        /// </summary>
        public eKeyIdentificationAccessModeTypes AccessMode { get; set; }

        #endregion
    }
}
