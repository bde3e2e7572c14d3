namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using Agilent.RapidControl.KeyValueInterfaces;

    /// <summary>
    /// double型の値を提供するIRCKeyValue
    /// </summary>
    /// <remarks>
    /// IRCKeyValueの実装の詳細はクラスの基底を参照する。
    /// </remarks>
    class RCKeyValueDouble : RCKeyValueBase<double>, IRCKeyValueDouble
    {
    }
}
