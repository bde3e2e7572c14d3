/*
 * Adapts driver objects that supply resources to the Rc.Net resource interfaces. A
 * ResourceProvider accepts providers for one resource interface id and stores them in a nested
 * ProviderAccessor. It forwards every check, get, set, execute and description call to that
 * accessor. The accessor resolves an id by matching it against the public instance property and
 * method names declared on each registered provider's type, then reads, writes or invokes that
 * member through reflection, with the reflected tables cached per type. A successful property
 * write raises the accessor's Changed event, which the outer provider raises again for its own
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welravex.RCNet.DecadeElite.Properties;
using Agilent.RapidControl.DriverInterfaces;
using Welravex.RCNet.DecadeElite.Attributes;
using Agilent.RapidControl.KeyValueIdentificationInterfaces;
using Agilent.RapidControl.KeyValueInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.GenericInterfaces;

namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    /// <summary>
    /// this class implements the Rc.Net-specific IRcResources /IRcResourcesChanged interfaces and thus works as an adapter
    /// for the driver implementation assemlby (which is platform-independent)
    /// the class provides an aditt /readt interfaces tailored for the internal assembly parts
    /// <seealso cref="Agilent.RapidControl.ResourceInterfaces.IRCResources"/>
    /// </summary>
    internal class ResourceProvider : IRCResources, IRCResourceDescriptions, IRCResourcesChangedEvent
    {
        /// <summary>
        /// Holds every registered provider; all IRCResources and IRCResourceDescriptions calls
        /// below are passed straight through to it.
        /// </summary>
        private ProviderAccessor registeredProvider;
        /// <summary>
        /// Normalized interface id fixed at construction; Register compares each provider's
        /// normalized id against it.
        /// </summary>
        private string resourceId;

        /// <summary>
        /// Initialized with an empty delegate so raising the event needs no null check when nobody
        /// has subscribed.
        /// </summary>
        public event ObjectChangedEventHandler Changed = delegate() { };

        public ResourceProvider( string resourceId ) 
        {
            this.registeredProvider = new ProviderAccessor();
            // Normalizing here means an id outside the five known names throws RCFatalException
            // and no provider is built; a differently cased id such as "Config" is stored as
            // "config".
            this.resourceId = GetCompatibleResourceInterfaceId(resourceId);
            // Raises this object's Changed whenever the accessor raises its own, so subscribers
            // hear about every successful property write.
            this.registeredProvider.Changed += new ObjectChangedEventHandler(delegate()
            {
                this.Changed();
            });
        }

        /// <summary>
        /// allows to register resources at the resource providers
        /// </summary>
        /// <param name="providerObject">the object that provides the resource</param>
        public void Register(IResourceProviderBase providerObject)
        {
            // Both sides are normalized, so "Status" and "status" match; a provider id outside the
            // known names throws from the normalization itself before the comparison.
            if(resourceId != GetCompatibleResourceInterfaceId(providerObject.ResourceId))
                throw new RCFatalException(String.Format("this {0}-provider does not support {1}-objects", resourceId, providerObject.ResourceId));

            // A provider implementing both interfaces is stored in both lists, properties first,
            // so the duplicate check during method registration skips the entry for itself already
            // in the property list.
            if(providerObject is IResourcePropertyProvider)
                this.registeredProvider.AddProperties((IResourcePropertyProvider)providerObject);

            // A provider implementing neither interface passes the id check but is stored nowhere
            // and exposes no resources.
            if(providerObject is IResourceMethodProvider)
                this.registeredProvider.AddMethods((IResourceMethodProvider)providerObject);

        }
        /// <summary>
        /// gets the compatible Rc.net resource interface id from the driver's resource descirptions
        /// </summary>
        /// <param name="resourceId">IDriverResourceProvider.ResourceId</param>
        /// <returns>the value that is passed to GetResourceInterface</returns>
        public static string GetCompatibleResourceInterfaceId( string resourceId )
        {
            // Matching is case-insensitive and the result is the lowercase name, e.g.
            // "Pretreatment" gives "pretreatment"; a null id throws NullReferenceException from
            // ToLowerInvariant.
            switch( resourceId.ToLowerInvariant() )
            {
                case "method":
                    return "method";
                case "config":
                    return "config";
                case "pretreatment":
                    return "pretreatment";
                case "status":
                    return "status";
                case "controling":
                    return "controling";
                default:
                    // Any other id is fatal, which also makes construction and Register throw.
                    throw new RCFatalException("unrecognized resource interface");
            }
        }

        #region IRCResources Members

        public IRCResourceResult CheckResource(string id)
        {
            return this.registeredProvider.CheckResource(id);
        }

        public bool CheckResources(string[] ids, out IRCResourceResult[] results)
        {
            return this.registeredProvider.CheckResources(ids, out results);
        }

        public IRCResourceResult ExecuteResourceAction(string id, IRCKeyValueCollection inParameters, out IRCKeyValueCollection outParameters)
        {
            return this.registeredProvider.ExecuteResourceAction(id, inParameters, out outParameters);
        }

        public bool GetResourceProperties(string[] ids, out IRCKeyValue[] values, out IRCResourceResult[] results)
        {
            return this.registeredProvider.GetResourceProperties(ids, out values, out results);
        }

        public IRCResourceResult GetResourceProperty(string id, out IRCKeyValue value)
        {
            return this.registeredProvider.GetResourceProperty(id, out value);
        }

        public bool SetResourceProperties(IRCKeyValue[] values, bool rollbackOnUnavailableProperties, out IRCResourceResult[] results)
        {
            return this.registeredProvider.SetResourceProperties(values, rollbackOnUnavailableProperties, out results);
        }

        public IRCResourceResult SetResourceProperty(IRCKeyValue value)
        {
            return this.registeredProvider.SetResourceProperty(value);

        }

        #endregion

        #region IRCResourceDescriptions Members

        /// <summary>
        /// Pure pass-through; for an unknown id the accessor hands a null member to the description
        /// factory.
        /// </summary>
        public IRCKeyIdentification GetResourceDescription(string id)
        {
            return this.registeredProvider.GetResourceDescription(id);
        }

        public IRCKeyIdentification[] GetResourceDescriptions(string strCategory)
        {
            return this.registeredProvider.GetResourceDescriptions(strCategory);
        }

        public IRCKeyIdentification[] GetResourceDescriptions(string[] ids)
        {
            return this.registeredProvider.GetResourceDescriptions(ids);
        }

        #endregion

        /// <summary>
        /// Keeps the registered providers in one list for property providers and one for method
        /// providers, and resolves resource ids against their reflected members. Lookup walks
        /// method providers first, then property providers, each in registration order, and the
        /// first member whose name equals the id wins. The duplicate check on adding keeps names
        /// unique across different providers.
        /// </summary>
        private class ProviderAccessor : IRCResources, IRCResourceDescriptions, IInternalProviderAccessor, IRCResourcesChangedEvent
        {
            /// <summary>
            /// DeclaredOnly limits the exposed resources to members declared on the provider's own
            /// runtime type, so members inherited from base classes are not resources.
            /// </summary>
            const System.Reflection.BindingFlags PublicInstPropsBinding = BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.SetProperty | BindingFlags.DeclaredOnly;
            const System.Reflection.BindingFlags PublicInstMethodsBinding = BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.DeclaredOnly;
            /// <summary>
            /// Insertion order matters: GetMemberInfo and GetMemberInfos walk these lists front to
            /// back.
            /// </summary>
            IList<IResourceMethodProvider> methodProviders = new List<IResourceMethodProvider>();
            IList<IResourcePropertyProvider> propertyProviders = new List<IResourcePropertyProvider>();

            public event ObjectChangedEventHandler Changed = delegate() { };

            /// <summary>
            /// A provider whose runtime type equals an already registered one takes over that slot
            /// without a duplicate check, since the same type yields the same names; e.g.
            /// registering a second instance of a settings class replaces the first and keeps its
            /// position.
            /// </summary>
            public void AddProperties( IResourcePropertyProvider propertyProvider)
            {
                for (int i = 0; i < propertyProviders.Count; i++)
                {
                    if(propertyProvider.GetType().Equals( propertyProviders[i].GetType() ) )
                    {
                        this.propertyProviders[i] = propertyProvider;
                        return;
                    }
                }
                // Only a new type is checked; a name clash with another provider's property or
                // method aborts the registration and leaves the list unchanged.
                if (!this.CheckForDuplicateIds(propertyProvider))
                    throw new RCFatalException(new ArgumentException("adding this property providers resource ids conflicts with another providers ids already added"));
                this.propertyProviders.Add(propertyProvider);
            }

            /// <summary>
            /// Same replace-by-type rule as AddProperties, applied to the method list.
            /// </summary>
            public void AddMethods( IResourceMethodProvider methodProvider )
            {
                // find existing method providers of the same object and replaces this object
                for (int i = 0; i < methodProviders.Count; i++)
                {
                    if (methodProvider.GetType().Equals(methodProviders[i].GetType()))
                    {
                        this.methodProviders[i] = methodProvider;
                        return;
                    }
                }

                // Same check; if this provider is already in the property list, that entry is
                // skipped by reference and not counted as a clash.
                if (!this.CheckForDuplicateIds(methodProvider))
                    throw new RCFatalException(new ArgumentException("adding this method providers resource ids conflicts with another providers ids already added"));
                this.methodProviders.Add(methodProvider);
            }

            #region Simple cache
            /// <summary>
            /// Static, so each provider type is reflected once and the tables are shared by every
            /// accessor; entries are never removed.
            /// </summary>
            private static readonly IDictionary<Type, IDictionary<string, PropertyInfo>>
                                    PropertyCache = new Dictionary<Type, IDictionary<string, PropertyInfo>>();
            private static readonly IDictionary<Type, IDictionary<string, MethodInfo>>
                                    MethodsCache = new Dictionary<Type, IDictionary<string, MethodInfo>>();
            #endregion

            /// <summary>
            /// returns a PropertyInfo/MethodInfo object matching the ID
            /// searches all prop/meth providers for the matching ID
            /// IMPORTANT to set the provider in the results (used for later get/set
            /// of the property/executes the method
            /// </summary>
            /// <param name="id">the id to search</param>
            /// <param name="providerObject">the provider the member was found and which methodinvoke/getvalue/setvalue has to be done</param>
            /// <returns>the property/method info -> eg to check for isOut</returns>
            public MemberInfo GetMemberInfo(string id, out IResourceProviderBase providerObject)
            {
                // The id must match a member name exactly and case-sensitively; the provider
                // owning the match is returned so callers read, write or invoke on that instance.
                foreach (IResourceMethodProvider provider in methodProviders)
                {
                    // check if obtaining member infos has been done before
                    foreach (KeyValuePair<string, MethodInfo> methInfoPair in GetPublicInstMethods(provider))
                    {
                        if (methInfoPair.Key == id)
                        {
                            providerObject = provider;
                            return methInfoPair.Value;
                        }
                    }
                }

                foreach (IResourcePropertyProvider provider in propertyProviders)
                {
                    // check if obtaining member infos has been done before
                    foreach (KeyValuePair<string, PropertyInfo> propInfoPair in GetPublicInstProperties(provider))
                    {
                        if (propInfoPair.Key == id)
                        {
                            providerObject = provider;
                            return propInfoPair.Value;
                        }
                    }
                }

                // Both outputs are null for an unknown id; the callers turn that into eUnknownID.
                providerObject = null;
                return null;
            }

            /// <summary>
            /// Collects every exposed member in the same order GetMemberInfo searches, methods
            /// first; used to list all descriptions.
            /// </summary>
            private MemberInfo[] GetMemberInfos()
            {
                List<MemberInfo> memberList = new List<MemberInfo>();
                foreach (IResourceMethodProvider provider in methodProviders)
                {
                    // check if obtaining member infos has been done before
                    foreach (KeyValuePair<string, MethodInfo> methInfoPair in GetPublicInstMethods(provider))
                    {
                        memberList.Add(methInfoPair.Value);
                    }
                }

                foreach (IResourcePropertyProvider provider in propertyProviders)
                {
                    // check if obtaining member infos has been done before
                    foreach (KeyValuePair<string, PropertyInfo> propInfoPair in GetPublicInstProperties(provider))
                    {
                        memberList.Add(propInfoPair.Value);
                    }
                }
                return memberList.ToArray();
            }

            /// <summary>
            /// checks with help of cache first before trying to get new properties via reflection
            /// </summary>
            private static IDictionary<string, PropertyInfo> GetPublicInstProperties(IResourcePropertyProvider providerObject)
            {

                IDictionary<string, PropertyInfo> value;
                Type providerObjectType = providerObject.GetType();
                // check if obtaining member infos has been done before
                if (!PropertyCache.TryGetValue(providerObjectType, out value))
                {
                    // Runs only on the first request for a type; later calls return the cached
                    // table.
                    PropertyInfo[] properties = providerObjectType.GetProperties(PublicInstPropsBinding);

                    value = new Dictionary<string, PropertyInfo>();
                    // Properties marked with DriverResourceIgnoreAttribute are left out, so their
                    // names can neither be resolved nor clash in the duplicate check.
                    foreach (PropertyInfo prop in properties)
                    {
                        // check for driver ignore attr
                        if(prop.GetCustomAttributes(typeof(DriverResourceIgnoreAttribute), true).Length == 0)
                            value.Add(prop.Name, prop);
                    }
                    PropertyCache.Add(providerObjectType, value);
                }
                return value;
            }

            /// <summary>
            /// checks with help of cache first before trying to get new methods via reflection
            /// </summary>
            private static IDictionary<string, MethodInfo> GetPublicInstMethods(IResourceMethodProvider providerObject)
            {
                IDictionary<string, MethodInfo> value;
                Type providerObjectType = providerObject.GetType();
                // check if obtaining member infos has been done before
                if (!MethodsCache.TryGetValue(providerObjectType, out value))
                {
                    // exclude methodinfos which are not methods but get/set method from public props
                    // cannot use isspecialname because event accessor methods have it too
                    MethodInfo[] methods = providerObjectType.GetMethods(PublicInstMethodsBinding).
                                                Where(x => !x.IsSpecialName).ToArray();

                    // Filtering on IsSpecialName drops every accessor method, property get/set and
                    // event add/remove alike, so only ordinary methods become actions.
                    value = new Dictionary<string, MethodInfo>();
                    // Names are the dictionary keys, so two overloads of one public method make
                    // Add throw ArgumentException the first time the type is reflected; only one
                    // member per name can be a resource.
                    foreach (MethodInfo meth in methods)
                    {
                        // check for driver ignore attr
                        if (meth.GetCustomAttributes(typeof(DriverResourceIgnoreAttribute), true).Length == 0)
                            value.Add(meth.Name, meth);
                    }
                    MethodsCache.Add(providerObjectType, value);
                }
                return value;
            }

            /// <summary>
            /// Unwraps the four supported key value kinds into boxed values for
            /// PropertyInfo.SetValue; any other kind is fatal and throws instead of returning a
            /// result code.
            /// </summary>
            private static object ConvertValue(IRCKeyValue keyValue )
            {
                if (keyValue is IRCKeyValueBool)
                    return ((IRCKeyValueBool)keyValue).Value;

                if (keyValue is IRCKeyValueInt)
                    return ((IRCKeyValueInt)keyValue).Value;

                if (keyValue is IRCKeyValueDouble)
                    return ((IRCKeyValueDouble)keyValue).Value;

                if (keyValue is IRCKeyValueString)
                    return ((IRCKeyValueString)keyValue).Value;

                throw new RCFatalException(new NotSupportedException("the key value type is not supported"));
            }

            #region IRCResources
            /// <summary>
            /// Only checks that the id names some property or method; it yields eOK or eUnknownID
            /// and no other code.
            /// </summary>
            public IRCResourceResult CheckResource(string id)
            {
                ResourceResult result = new ResourceResult(EResourceResult.eUnknownID);
                IResourceProviderBase provider;
                MemberInfo member = this.GetMemberInfo(id, out provider);
                if (member != null)
                {
                    result = new ResourceResult(EResourceResult.eOK);
                }
                return result;
            }

            /// <summary>
            /// Every id is checked with no early stop; results line up with ids by index, and
            /// success is false if any result is not eOK. Codes outside the listed set are fatal.
            /// </summary>
            public bool CheckResources(string[] ids, out IRCResourceResult[] results)
            {
                bool success = true;
                List<IRCResourceResult> res = new List<IRCResourceResult>(ids.Length);
                for( int i = 0; i < ids.Length; i++ )
                {
                    res.Add(this.CheckResource(ids[i]));
                    //8.4 spec doc
                    switch (res[i].ResourceResult)
                    {
                        case EResourceResult.eOK:
                            break;
                        case EResourceResult.eUnknownID:
                        case EResourceResult.eUnavailable:
                        case EResourceResult.eAccessDenied:
                        case EResourceResult.eInvalidArgument:
                        case EResourceResult.eInvalidType:
                        case EResourceResult.eInvalidValue:
                            success = false; break;
                        default:
                            throw new RCFatalException(new ArgumentOutOfRangeException());
                    }
                }

                results = res.ToArray();
                return success;
            }

            public IRCResourceResult ExecuteResourceAction(string id, IRCKeyValueCollection inParameters, out IRCKeyValueCollection outParameters)
            {
                // Created before any check so the out value is never null, even on the early error
                // returns; the collection receives this accessor.
                outParameters = new RCKeyValueCollection(this);

                IResourceProviderBase providerObject;
                MemberInfo memberInfo = this.GetMemberInfo(id, out providerObject);
                if(memberInfo == null )
                    return new ResourceResult(EResourceResult.eUnknownID);

                MethodInfo method = memberInfo as MethodInfo;
                // An id naming a property cannot be executed and reports eAccessDenied.
                if( method == null )
                    return new ResourceResult(EResourceResult.eAccessDenied);

                // call the method dynamically
                ParameterInfo[] parameters = method.GetParameters();
                // paramVals holds one slot per parameter in declaration order, as Invoke needs;
                // outIndices remembers which positions are read back as outputs.
                List<object> paramVals = new List<object>(parameters.Length);
                List<int> outIndices = new List<int>();
                // Starts at -1 because it is incremented at the top of each iteration, so the
                // first parameter gets index 0.
                int paramIndex = -1;
                foreach( ParameterInfo param in parameters )
                {
                    // Stays null when the parameter is not marked In or no entry matches its name;
                    // Invoke then passes null for a reference type or a zero-initialized value for
                    // a value type.
                    object paramVal = null;
                    paramIndex++;
                    // dont try to get in params if its only set by the driver (is not in)
                    if( param.IsIn )
                    {
                        // Only parameters flagged In, i.e. carrying the In attribute, are filled
                        // from inParameters; every other parameter, plain by-value ones included,
                        // is treated as an output. The first entry whose ID equals the parameter
                        // name supplies the value.
                        foreach( IRCKeyValue keyVal in inParameters.Entries )
                        {
                            if( keyVal.ID == param.Name )
                            {
                                // An entry of any other kind ends the call with eInvalidType
                                // before the method is invoked.
                                if( keyVal is IRCKeyValueBool )
                                {
                                    paramVal = ((IRCKeyValueBool)keyVal).Value;
                                    break;
                                }
                                else if( keyVal is IRCKeyValueDouble )
                                {
                                    paramVal = ((IRCKeyValueDouble)keyVal).Value;
                                    break;
                                }
                                else if( keyVal is IRCKeyValueInt )
                                {
                                    paramVal = ((IRCKeyValueInt)keyVal).Value;
                                    break;
                                }
                                else if( keyVal is IRCKeyValueString )
                                {
                                    paramVal = ((IRCKeyValueString)keyVal).Value;
                                    break;
                                }
                                else
                                    return new ResourceResult(EResourceResult.eInvalidType);
                            }
                        }
                    }
                    else
                        outIndices.Add(paramIndex);

                    // Added for every parameter, so paramVals stays aligned with the parameter
                    // positions.
                    paramVals.Add(paramVal);
                }

                object[] paramArray = paramVals.ToArray();
                // Invoke writes out and ref results back into paramArray, which is why the array
                // is kept and read afterwards; an exception from the method propagates wrapped in
                // TargetInvocationException.
                method.Invoke(providerObject, paramArray);

                // i can oonly add results to out parameters that are not in
                foreach (int index in outIndices)
                {
                    // The entry takes its type from the method's next out parameter, and then that
                    // parameter's name as its id.
                    IRCKeyValueEx entry = (IRCKeyValueEx)outParameters.AddNewEntry(method.Name);
                    ((IRCKeyValueValue)entry).SetValue(paramArray[index]);
                    // Example: for Measure([In] int channel, out double reading), channel comes
                    // from the entry with ID "channel", and afterwards one entry with ID "reading"
                    // holds the double the method wrote.
                    entry.ID = parameters[index].Name;
                }

                // The method's return value is discarded; only the values of parameters not
                // flagged In reach the caller.
                return new ResourceResult(EResourceResult.eOK);
            }

            /// <summary>
            /// Reads each id independently without stopping; a failed id leaves null in values at
            /// its index, and success is false if any read failed.
            /// </summary>
            public bool GetResourceProperties(string[] ids, out IRCKeyValue[] values, out IRCResourceResult[] results)
            {
                List<IRCKeyValue> valueColl = new List<IRCKeyValue>(ids.Length);
                List<IRCResourceResult> resultsColl = new List<IRCResourceResult>(ids.Length);
                bool success = true;
                foreach (string id in ids)
                {
                    IRCKeyValue val = null;
                    IRCResourceResult r = this.GetResourceProperty(id, out val);
                    resultsColl.Add(r);
                    valueColl.Add(val);
                    if (r.ResourceResult != EResourceResult.eOK)
                        success = false;
                }
                values = valueColl.ToArray();
                results = resultsColl.ToArray();
                return success;
            }

            public IRCResourceResult GetResourceProperty(string id, out IRCKeyValue value)
            {
                value = null;
                IResourceProviderBase providerObject;
                MemberInfo memberInfo = this.GetMemberInfo(id, out providerObject);
                if (memberInfo == null)
                    return new ResourceResult(EResourceResult.eUnknownID);

                PropertyInfo property = memberInfo as PropertyInfo;
                // An id naming a method reports eAccessDenied, since only properties can be read
                // as values.
                if (property == null)
                    return new ResourceResult(EResourceResult.eAccessDenied);

                // The key value is built from the id and the current boxed property value.
                value = KeyValueFactory.Create(id, property.GetValue(providerObject, null));

                return new ResourceResult(EResourceResult.eOK);
            }

            /// <summary>
            /// Applies values in order and stops at the first failure; results then hold one entry
            /// per value processed, ending with the failing one, and later values get no entry.
            /// Without rollback, writes made before the failure stay in place.
            /// </summary>
            public bool SetResourceProperties( IRCKeyValue[] values, bool rollbackOnUnavailableProperties, out IRCResourceResult[] results )
            {
                // saves the previous status for each property to be changed
                // so that this can be used to do a rollback if something failed
                List<IRCKeyValue> rollbackValues = new List<IRCKeyValue>(values.Length);
                bool success = true;
                IRCResourceResult result;
                List<IRCResourceResult> resultsColl = new List<IRCResourceResult>(values.Length);
                foreach( IRCKeyValue val in values )
                {
                    if( rollbackOnUnavailableProperties )
                    {
                        IRCKeyValue backupValue;
                        // The current value is read before writing; a failed read, e.g. an unknown
                        // id, becomes this value's result and its write is skipped.
                        result = this.GetResourceProperty( val.ID, out backupValue );
                        if( result.ResourceResult == EResourceResult.eOK )
                            rollbackValues.Add( backupValue );
                    }
                    else
                        result = new ResourceResult( EResourceResult.eOK );

                    if( result.ResourceResult == EResourceResult.eOK )
                        result = this.SetResourceProperty( val );

                    resultsColl.Add( result );
                    if( result.ResourceResult != EResourceResult.eOK )
                    {
                        success = false;
                        break;
                    }
                }
                // if an error in setting any of the resources then restore the contents
                if( !success && rollbackOnUnavailableProperties )
                {
                    // From here success reports only whether restoring worked. Example: values A,
                    // B, C with B unknown: A is backed up and written, B's read fails, results are
                    // [eOK, eUnknownID], A's old value is written back, and true is returned if
                    // that write succeeds. A value that was read but then failed to write is also
                    // rewritten.
                    success = true;
                    foreach( IRCKeyValue val in rollbackValues )
                    {
                        result = this.SetResourceProperty( val );
                        if( result.ResourceResult != EResourceResult.eOK )
                            success = false;
                    }
                }

                results = resultsColl.ToArray();
                return success;
            }

            /// <summary>
            /// Resolves the id, refuses methods with eAccessDenied, converts the value with
            /// ConvertValue and writes it through reflection.
            /// </summary>
            public IRCResourceResult SetResourceProperty(IRCKeyValue value)
            {
                IResourceProviderBase providerObject;
                MemberInfo memberInfo = this.GetMemberInfo(value.ID, out providerObject);
                if (memberInfo == null)
                    return new ResourceResult(EResourceResult.eUnknownID);

                PropertyInfo property = memberInfo as PropertyInfo;
                if (property == null)
                    return new ResourceResult(EResourceResult.eAccessDenied);

                property.SetValue(providerObject, ConvertValue(value), null);

                // Raised once per successful write, including each write made during a rollback.
                Changed.Invoke();
                return new ResourceResult(EResourceResult.eOK);
            }
            #endregion

            #region IRCResourceDescriptions
            public IRCKeyIdentification GetResourceDescription(string id)
            {
                IResourceProviderBase providerObject;
                // The lookup result, null for an unknown id, goes straight to the factory with no
                // eUnknownID handling here.
                return RCKeyIdentificationFactory.Create(this.GetMemberInfo(id, out providerObject));
            }

            public IRCKeyIdentification[] GetResourceDescriptions(string strCategory)
            {
                RCKeyIdentificationCollection coll = new RCKeyIdentificationCollection();

                // Only a null or empty category is accepted and means all resources; any named
                // category is fatal.
                if (string.IsNullOrEmpty(strCategory))
                {
                    foreach (MemberInfo info in this.GetMemberInfos())
                    {
                        // Each name is looked up again by id; because the duplicate check keeps
                        // names unique across providers, this finds the same member.
                        coll.Add(this.GetResourceDescription(info.Name));
                    }
                }
                else
                    throw new RCFatalException( new NotSupportedException("this category is not supported"));

                return coll.Entries;
            }

            public IRCKeyIdentification[] GetResourceDescriptions(string[] ids)
            {
                RCKeyIdentificationCollection coll = new RCKeyIdentificationCollection();
                // One description per id, in the order of ids, unknown ids included.
                foreach (string id in ids)
                {
                    coll.Add(this.GetResourceDescription(id));
                }
                return coll.Entries;
            }
            #endregion


            /// <summary>
            /// checks if theres an entry with same resourceId for an added provider (already added IRcProvider objects)
            /// as the given provider (new IRcProvider being added)
            /// </summary>
            /// <remarks>
            /// only checks property names and method names, but eg no check for overloads!!!
            /// </remarks>
            /// <returns>false if already an entry with the same resource id exists or read write conflict occurs</returns>
            private bool CheckForDuplicateIds(IResourceProviderBase provider)
            {
                bool success = true;
                // Other providers are skipped by reference, not by type, so a provider already
                // registered in the other list is not compared with itself.
                List<string> memberIds = new List<string>();

                // Collects the ids of every other provider already registered, properties and
                // methods together, so a name cannot be both a property and a method.
                for (int p = 0; p < this.propertyProviders.Count; p++)
                {
                    // check if obtaining member infos has been done before
                    if (this.propertyProviders[p] != provider)
                        memberIds.AddRange(GetPublicInstProperties(this.propertyProviders[p]).Keys);
                }
                for (int m = 0; m < this.methodProviders.Count; m++)
                {
                    // check if obtaining member infos has been done before
                    if (this.methodProviders[m] != provider)
                        memberIds.AddRange(GetPublicInstMethods(this.methodProviders[m]).Keys);
                }

                // A provider implementing both interfaces is checked for its property names and
                // for its method names.
                if (provider is IResourcePropertyProvider)
                {
                    // check if obtaining member infos has been done before
                    success = memberIds.
                                Intersect(GetPublicInstProperties((IResourcePropertyProvider)provider).Keys).
                                Count() == 0;
                }
                // The && keeps a failed property check from being overwritten; e.g. a new provider
                // with a property Temperature is rejected when another registered provider already
                // has a property or a method named Temperature.
                if (provider is IResourceMethodProvider)
                {
                    // check if obtaining member infos has been done before
                    success = success && memberIds.
                                Intersect(GetPublicInstMethods((IResourceMethodProvider)provider).Keys).
                                Count() == 0;
                }

                // True means none of the new provider's exposed names is taken by another
                // registered provider.
                return success;
            }
        }

        // internal IResourceProviderAccessor interface to hide GetMemberInfo - but still
        // grant access from internal parts that get/set the non Rc.net providers

        internal interface IInternalProviderAccessor
        {
            /// <summary>
            /// ProviderAccessor implements this, letting code that holds only the interface resolve
            /// an id to its reflected member and owning provider.
            /// </summary>
            MemberInfo GetMemberInfo(string id, out IResourceProviderBase providerObject);
        }

    }
}
