namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using Welravex.RCNet.DecadeElite.Attributes;

    /// <summary>
    /// IRCKeyIdentification生成のユーティリティクラス
    /// </summary>
    static class RCKeyIdentificationFactory
    {
        /// <summary>
        /// IRCKeyIdentificationを生成する
        /// </summary>
        /// <param name="memberInfo">リソースとして提供するプロパティないしメソッド</param>
        /// <returns>生成されたIRCKeyIdentificationのインスタンス、memberInfoがnullの場合はnull</returns>
        /// <remarks>
        /// A method gives an RCKeyIdentification with AccessMode Method. A property gives a class
        /// chosen by its type (bool, int, double, string) and its attributes:
        /// PossibleValues before Formatting before Limit; DefaultValue or Qualifier alone give the
        /// class with a default value, no attribute the plain one. Other property types give an
        /// RCKeyIdentification; other members throw in its constructor.
        /// </remarks>
        public static IRCKeyIdentification Create(MemberInfo memberInfo)
        {
            // An unknown id arrives as null and is described by null.
            if (memberInfo == null)
            {
                return null;
            }

            PropertyInfo pi = memberInfo as PropertyInfo;
            if (pi == null)
            {
                return new RCKeyIdentification(memberInfo);
            }

            bool hasPossibleValues = pi.HasCustomAttribute(typeof(PossibleValuesAttribute));
            bool hasFormatting = pi.HasCustomAttribute(typeof(FormattingAttribute));
            bool hasLimit = pi.HasCustomAttribute(typeof(LimitAttribute));
            bool hasDefault = pi.HasCustomAttribute(typeof(DefaultValueAttribute)) || pi.HasCustomAttribute(typeof(QualifierAttribute));
            Type t = pi.PropertyType;

            if (t == typeof(bool))
            {
                if (hasDefault)
                {
                    return new RCKeyIdentificationBoolEx(pi);
                }
                return new RCKeyIdentificationBool(pi);
            }

            if (t == typeof(double))
            {
                // No class combines possible values with limits; the possible values are the stricter rule.
                if (hasPossibleValues)
                {
                    if (hasFormatting)
                    {
                        return new RCKeyIdentificationDefSubPosFormattingDouble(pi);
                    }
                    return new RCKeyIdentificationDefSubPosDouble(pi);
                }
                if (hasFormatting)
                {
                    if (hasLimit)
                    {
                        return new RCKeyIdentificationDefSubFormattingLimitDouble(pi);
                    }
                    return new RCKeyIdentificationDefSubFormattingDouble(pi);
                }
                if (hasLimit)
                {
                    return new RCKeyIdentificationDefSubLimitDouble(pi);
                }
                if (hasDefault)
                {
                    return new RCKeyIdentificationDoubleEx(pi);
                }
                return new RCKeyIdentificationDouble(pi);
            }

            if (t == typeof(int))
            {
                if (hasPossibleValues)
                {
                    if (hasFormatting)
                    {
                        return new RCKeyIdentificationDefSubPosFormattingInt(pi);
                    }
                    return new RCKeyIdentificationDefSubPosInt(pi);
                }
                if (hasFormatting)
                {
                    if (hasLimit)
                    {
                        return new RCKeyIdentificationDefSubFormattingLimitInt(pi);
                    }
                    return new RCKeyIdentificationDefSubFormattingInt(pi);
                }
                if (hasLimit)
                {
                    return new RCKeyIdentificationDefSubLimitInt(pi);
                }
                // There is no int class of its own, as there is for bool and double.
                if (hasDefault)
                {
                    return new RCKeyIdentificationDefSub<int>(pi);
                }
                return new RCKeyIdentification(pi);
            }

            if (t == typeof(string))
            {
                if (hasPossibleValues)
                {
                    return new RCKeyIdentificationDefSubPosString(pi);
                }
                if (hasDefault)
                {
                    return new RCKeyIdentificationDefSub<string>(pi);
                }
                return new RCKeyIdentification(pi);
            }

            // No key value exists for other types; they get name, unit and access mode only.
            return new RCKeyIdentification(pi);
        }
    }
}
