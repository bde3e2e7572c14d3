// Stand-in for the data system's SDK (declarations the driver uses): key values, key identifications and resources.
using Agilent.RapidControl.KeyValueIdentificationInterfaces;
using Agilent.RapidControl.KeyValueInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.RapidControl.KeyValueInterfaces
{
    public interface IRCKeyValue
    {
        string ID { get; }
    }

    public interface IRCKeyValueBool : IRCKeyValue
    {
        bool Value { get; }
    }

    public interface IRCKeyValueInt : IRCKeyValue
    {
        int Value { get; }
    }

    public interface IRCKeyValueDouble : IRCKeyValue
    {
        double Value { get; }
    }

    public interface IRCKeyValueString : IRCKeyValue
    {
        string Value { get; }
    }

    public interface IRCKeyValueCollection
    {
        IRCKeyValue[] Entries { get; }
        IRCKeyValue AddNewEntry(string id);
    }
}

namespace Agilent.RapidControl.KeyValueIdentificationInterfaces
{
    public enum eKeyIdentificationAccessModeTypes
    {
        Read,
        Write,
        ReadWrite,
        Method
    }

    public interface IRCKeyIdentification
    {
        string ID { get; }
        string Name { get; }
    }

    public interface IRCKeyIdentificationCollection : IRCKeyIdentification
    {
        IRCKeyIdentification[] Entries { get; }
    }

    public interface IRCKeyIdentificationUnit
    {
        string Unit { get; }
    }

    public interface IRCKeyIdentificationAccessMode
    {
        eKeyIdentificationAccessModeTypes AccessMode { get; }
    }

    public interface IRCKeyIdentificationDefault
    {
        IRCKeyValue CreateDefaultValue();
    }

    public interface IRCKeyIdentificationSubItem
    {
        bool Optional { get; }
        bool Unique { get; }
    }

    public interface IRCKeyIdentificationBool
    {
    }

    public interface IRCKeyIdentificationDouble
    {
    }

    public interface IRCKeyIdentificationFormattingInt
    {
        int Increment { get; }
    }

    public interface IRCKeyIdentificationFormattingDouble
    {
        int DecimalPlaces { get; }
        double Increment { get; }
    }

    public interface IRCKeyIdentificationLimitInt
    {
        int MaxValue { get; }
        int MinValue { get; }
    }

    public interface IRCKeyIdentificationLimitDouble
    {
        double MaxValue { get; }
        double MinValue { get; }
    }

    public interface IRCKeyIdentificationPossibleValues
    {
    }

    public interface IRCKeyIdentificationPossibleValuesInt
    {
        int[] PossibleValues { get; }
    }

    public interface IRCKeyIdentificationPossibleValuesDouble
    {
        double[] PossibleValues { get; }
    }

    public interface IRCKeyIdentificationPossibleValuesNamedString
    {
    }

    public interface IRCKeyIdentificationPossibleValuesString
    {
        IRCKeyIdentificationPossibleValuesNamedString[] PossibleValues { get; }
    }
}

namespace Agilent.RapidControl.ResourceInterfaces
{
    public interface IRCResourceResult
    {
        EResourceResult ResourceResult { get; }
        string ResultString { get; }
    }

    public interface IRCResources
    {
        IRCResourceResult CheckResource(string id);
        bool CheckResources(string[] ids, out IRCResourceResult[] results);
        IRCResourceResult ExecuteResourceAction(string id, IRCKeyValueCollection inParameters, out IRCKeyValueCollection outParameters);
        bool GetResourceProperties(string[] ids, out IRCKeyValue[] values, out IRCResourceResult[] results);
        IRCResourceResult GetResourceProperty(string id, out IRCKeyValue value);
        bool SetResourceProperties(IRCKeyValue[] values, bool rollbackOnUnavailableProperties, out IRCResourceResult[] results);
        IRCResourceResult SetResourceProperty(IRCKeyValue value);
    }

    public interface IRCResourceDescriptions
    {
        IRCKeyIdentification GetResourceDescription(string id);
        IRCKeyIdentification[] GetResourceDescriptions(string strCategory);
        IRCKeyIdentification[] GetResourceDescriptions(string[] ids);
    }

    public interface IRCResourcesChangedEvent
    {
        event ObjectChangedEventHandler Changed;
    }

    public interface IRCResourcesProvider
    {
        void GetResourceInterface(string identifier, out IRCResources resources);
    }
}
