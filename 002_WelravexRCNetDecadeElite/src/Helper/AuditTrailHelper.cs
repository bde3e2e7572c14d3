/*
 * Compares two instances of a class through reflection and turns each difference into an audit
 * trail entry, returned either as serialized XML or as plain "changed from … to" text lines.
 * CreateAuditTrailXml loads the action definitions into a static list and passes both objects to
 * Recursive. Recursive walks their properties, compares arrays element by element and timetable
 * arrays row by row, recurses into nested objects, and collects Added, Deleted and Changed
 * entries. The FormatAndAddUnit overloads render values with the current culture's decimal
 * separator and a unit. The action-based overload reads the static list, so CreateAuditTrailXml
 * must have filled it before timetable rows are formatted. CreateAuditTrailText works alone and
 * compares only the top-level comparable properties of T.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Welravex.RCNet.DecadeElite.Timetable;
using Welravex.RCNet.Helper;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// Create Audit Trail XML or Text from properties change from old object and new object
    /// </summary>
    public static class AuditTrailHelper
    {
        /// <summary>
        /// Holds the action definitions from the latest CreateAuditTrailXml call. The list is
        /// static, so every caller shares it. FormatAndAddUnit(string, string) finds an action's
        /// unit here by matching ActionID.
        /// </summary>
        private static List<ActionProperties> AllActionProperties;

        private const BindingFlags PublicInstPropsBinding = BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty;

        /// <summary>
        /// Create Audit Trail XML by comparing old object and new object, T must be class
        /// </summary>
        /// <typeparam name="T">object type. must be class</typeparam>
        /// <param name="obj1">old object</param>
        /// <param name="obj2">new object</param>
        /// <returns>audit trail XML</returns>
        public static string CreateAuditTrailXml<T>(T obj1, T obj2) where T : class
        {
            // This is reloaded on every call, so the unit lookup for timetable rows in the
            // Recursive call below sees the current action definitions.
            AllActionProperties = DecadeActions.GetDecadeAllActions();
            ArrayOfAuditTrailEntryType auditTrailEntryTypes = new ArrayOfAuditTrailEntryType();
            // Recursive starts with obj1.GetType() and reads the same properties from obj2, so
            // at least obj1 must be non-null here.
            auditTrailEntryTypes.AuditTrailEntryType = Recursive<T, T>(obj1, obj2);
            string auditTrailXml;
            // The serialized XML is returned through the out parameter, not as a return value.
            SerializableHelper.GetXml<ArrayOfAuditTrailEntryType>(auditTrailEntryTypes, out auditTrailXml);
            return auditTrailXml;            
        }

        /// <summary>
        /// Reads one property from subObject and renders it with a unit. The unit comes from a
        /// UnitAttribute if one is present. Otherwise, if the value's invariant text has more than
        /// one space-separated part, the second part is the unit. For example, with no attribute,
        /// the text "5.5 mL" splits into ["5.5", "mL"], so the unit is "mL" and the text is
        /// returned as is, without another unit. A null subObject gives a null value, which formats
        /// as empty before the unit.
        /// </summary>
        private static string FormatAndAddUnit<TSubT>(PropertyInfo propertyInfo, TSubT subObject)
        {
            object[] unitAttr = propertyInfo.GetCustomAttributes(typeof(Attributes.UnitAttribute), true);
            // Values that are not IComparable become null here and format as empty.
            IComparable value = subObject == null ? null : propertyInfo.GetValue(subObject, null) as IComparable;
            string[] values = subObject == null ? null : Convert.ToString(propertyInfo.GetValue(subObject, null), CultureInfo.InvariantCulture)?.Split(' ');
            bool multiParameters = values != null && values.Length > 1;
            string unit = unitAttr.Length > 0 ? ((Attributes.UnitAttribute)unitAttr[0]).Unit : (multiParameters ? values[1] : string.Empty);
            string text = value as string;
            if (text != null)
            {
                // Both '.' and ',' are mapped to the current culture's decimal separator. Under a
                // culture that uses a comma, "2.5" shows as "2,5".
                value = text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                            .Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }
            if (value is double)
            {
                // Doubles get exactly two decimals in the current culture. With unit "s", 12.3456
                // becomes "12.35 s".
                return string.Format("{0:F2} {1}", value, unit);
            }
            // Multi-part text already contains its unit, so the unit is not appended a second
            // time.
            return multiParameters ? string.Format("{0}", value) : string.Format("{0} {1}", value, unit);
        }

        /// <summary>
        /// Works like the scalar overload but reads element index of an array-valued property. The
        /// unit comes only from a UnitAttribute, never from the value text. The caller must pass an
        /// index inside that array.
        /// </summary>
        private static string FormatAndAddUnit<TSubT>(PropertyInfo propertyInfo, TSubT subObject, int index)
        {
            object[] unitAttr = propertyInfo.GetCustomAttributes(typeof(Attributes.UnitAttribute), true);
            Array values = subObject == null ? null : (Array)propertyInfo.GetValue(subObject, null);
            IComparable value = subObject == null ? null : values.GetValue(index) as IComparable;
            string unit = unitAttr.Length > 0 ? ((Attributes.UnitAttribute)unitAttr[0]).Unit : string.Empty;
            string text = value as string;
            if (text != null)
            {
                value = text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
                            .Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }
            return value is double ? string.Format("{0:F2} {1}", value, unit) : string.Format("{0} {1}", value, unit);
        }

        /// <summary>
        /// Formats a timetable ActionValue. The action's ActionProperties entry is looked up by ID,
        /// decimal separators are localised, and the entry's unit is appended. For example, unit
        /// "ml" and value "1.5" give "1.5 ml" under a culture that uses '.'. A null actionValue is
        /// returned as null without a lookup. The action ID must be present in AllActionProperties.
        /// </summary>
        private static string FormatAndAddUnit(string action, string actionValue)
        {
            string formattedValue = actionValue;
            if (actionValue != null)
            {
                // The split uses the value before the separators are replaced. A space means the
                // value has several parts, and then no unit is appended.
                string[] values = Convert.ToString(formattedValue, CultureInfo.InvariantCulture)?.Split(' ');
                bool multiParameters = values != null && values.Length > 1;
                var actionProperties = AllActionProperties.Find(ap => ap.ActionID == action);
                formattedValue = formattedValue.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                formattedValue = formattedValue.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                // The unit is not appended when the text already contains it. For "1.5 ml" with
                // unit "ml", the text stays unchanged.
                if (actionProperties.Unit != null && !(formattedValue.Contains(actionProperties.Unit) || multiParameters))
                {
                    formattedValue = formattedValue + " " + actionProperties.Unit;
                }
            }
            return formattedValue;
        }
        
        /// <summary>
        /// Create Audit Trail Text by comparing old object and new object, T must be class.
        /// </summary>
        /// <typeparam name="T">object type. must be class</typeparam>
        /// <param name="obj1">old object</param>
        /// <param name="obj2">new object</param>
        /// <returns>audit trail text</returns>
        public static string CreateAuditTrailText<T>(T obj1, T obj2) where T : class
        {
            // Only the properties declared on the compile-time type T are compared, with no
            // recursion and no array handling. Either object may be null; its values then count as
            // null.
            StringBuilder sb = new StringBuilder();
            foreach (PropertyInfo propertyInfo in typeof(T).GetPublicInstProperties())
            {
                // Properties whose name contains "index" in any case are skipped, as are indexers
                // and write-only properties. Recursive applies the same filter.
                if (propertyInfo.Name.ToLower().Contains("index")) continue;
                if (propertyInfo.GetIndexParameters().Length > 0) continue;
                if (!propertyInfo.CanRead) continue;

                // Values that are not IComparable are read as null, so such properties never count
                // as changed.
                IComparable v1 = obj1 == null ? null : propertyInfo.GetValue(obj1, null) as IComparable;
                IComparable v2 = obj2 == null ? null : propertyInfo.GetValue(obj2, null) as IComparable;

                bool isChanged = false;
                // Null to null is unchanged, and null to a value is a change. Otherwise CompareTo
                // decides.
                if (v1 == null)
                {
                    isChanged = v2 != null;
                }
                else
                {
                    isChanged = v1.CompareTo(v2) != 0;
                }
                if (isChanged)
                {
                    // A null side prints as empty. For example, a Speed that goes from 1 to 2
                    // gives "Speed changed from 1 to 2".
                    sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} changed from {1} to {2}", propertyInfo.Name,
                                                v1 ?? string.Empty, v2 ?? string.Empty));
                }
            }

            return sb.ToString();
        }

        private static readonly IDictionary<Type, PropertyInfo[]> PropertyCache = new Dictionary<Type, PropertyInfo[]>();
        /// <summary>
        /// Walks the public properties of subObj1's runtime type, or subObj2's where subObj1 is null. Array properties are compared
        /// element by element, timetable arrays row by row, and properties whose type name contains
        /// "object" are recursed into. Scalar IComparable values are compared directly.
        /// </summary>
        internal static AuditTrailEntryType[] Recursive<T, subT>(subT subObj1, subT subObj2, string namePrefix = "") where T : class
            where subT : class
        {
            // Entries are collected in property order, and the entries from nested objects are
            // placed where those objects occur.
            List<AuditTrailEntryType> auditTrailEntryTypes = new List<AuditTrailEntryType>();
            // The property list comes from the runtime type of subObj1, or of subObj2 when subObj1
            // is null, so derived types contribute their extra properties.
            foreach (PropertyInfo propertyInfo in (subObj1 ?? subObj2).GetType().GetPublicInstProperties())
            {
                if (propertyInfo.Name.ToLower().Contains("index")) continue;
                if (propertyInfo.GetIndexParameters().Length > 0) continue;
                if (!propertyInfo.CanRead) continue;
                if (propertyInfo.PropertyType.IsArray)
                {
                    // Timetable arrays are recognised by type name and cast to TimeTableEntry[].
                    // A missing object counts as an empty timetable.
                    if (propertyInfo.PropertyType.Name.ToLower().Contains("timetableentry"))
                    {
                        TimeTableEntry[] items = subObj1 == null ? new TimeTableEntry[0] : propertyInfo.GetValue(subObj1, null) as TimeTableEntry[];
                        TimeTableEntry[] items2 = subObj2 == null ? new TimeTableEntry[0] : propertyInfo.GetValue(subObj2, null) as TimeTableEntry[];
                        // Rows up to the shorter length are compared in pairs, and the sign of
                        // diffLengh decides whether the extra rows are reported as added or
                        // deleted. With 3 old rows and 5 new rows, rows 1 to 3 are compared and
                        // rows 4 and 5 are added.
                        int minLength = Math.Min(items.Length, items2.Length);
                        int diffLengh = items2.Length - items.Length;
                        for (int i = 0; i < minLength; i++)
                        {
                            // Tracks whether an Action entry was written for this row, because
                            // that entry already shows both values.
                            bool changed = false;
                            if (items[i].Time != items2[i].Time)
                            {
                                // Row numbers in the text are 1-based. Time values are printed
                                // with an "s" suffix.
                                auditTrailEntryTypes.Add(new AuditTrailEntryType { Operation = OperationEnum.Changed, AuditTrailText = namePrefix + string.Format("Timetable Row {0} Time changed from {1} s to {2} s", i + 1, items[i].Time, items2[i].Time) });
                            }
                            if (items[i].Action != items2[i].Action)
                            {
                                // Each side is printed as Action=value unit. The '=' appears only
                                // when ActionValue is not null, so an action with no value prints
                                // just its name.
                                auditTrailEntryTypes.Add(new AuditTrailEntryType { Operation = OperationEnum.Changed, AuditTrailText = namePrefix + string.Format("Timetable Row {0} Action changed from {1}{2}{3} to {4}{5}{6}", i + 1, items[i].Action, (items[i].ActionValue == null ? "" : "="), FormatAndAddUnit(items[i].Action, items[i].ActionValue), items2[i].Action, (items2[i].ActionValue == null ? "" : "="), FormatAndAddUnit(items2[i].Action, items2[i].ActionValue)) });
                                changed = true;
                            }
                            // A value-only change is reported only when the Action itself did not
                            // change, which avoids a second entry for the same row.
                            if (items[i].ActionValue != items2[i].ActionValue && !changed)
                            {
                                auditTrailEntryTypes.Add(new AuditTrailEntryType { Operation = OperationEnum.Changed, AuditTrailText = namePrefix + string.Format("Timetable Row {0} {1} changed from {2} to {3}", i + 1, items[i].Action, FormatAndAddUnit(items[i].Action, items[i].ActionValue), FormatAndAddUnit(items2[i].Action, items2[i].ActionValue)) });
                            }
                        }
                        if (diffLengh > 0)
                        {
                            // The rows that exist only in the new timetable are reported as Added,
                            // each with its 1-based row number and its action text.
                            for (int i = items.Length; i < items2.Length; i++)
                            {
                                auditTrailEntryTypes.Add(new AuditTrailEntryType { Operation = OperationEnum.Added, AuditTrailText = namePrefix + string.Format("Timetable Row {0} Action '{1}{2}{3}' was added", (i + 1), items2[i].Action, items2[i].ActionValue == null ? "" : "=", FormatAndAddUnit(items2[i].Action, items2[i].ActionValue)) });
                            }
                        }
                        else if (diffLengh < 0)
                        {
                            // The rows that exist only in the old timetable are reported as
                            // Deleted, with the text taken from the old row.
                            for (int i = items2.Length; i < items.Length; i++)
                            {
                                auditTrailEntryTypes.Add(new AuditTrailEntryType { Operation = OperationEnum.Deleted, AuditTrailText = namePrefix + string.Format("Timetable Row {0} Action '{1}{2}{3}' was deleted", (i + 1), items[i].Action, items[i].ActionValue == null ? "" : "=", FormatAndAddUnit(items[i].Action, items[i].ActionValue)) });
                            }
                        }
                    }
                    else
                    {
                        // A missing object counts as an empty array.
                        Array values = subObj1 == null ? new object[0] : (Array)propertyInfo.GetValue(subObj1, null);
                        Array values2 = subObj2 == null ? new object[0] : (Array)propertyInfo.GetValue(subObj2, null);
                        // The loop runs to the longer length, so elements present on only one side
                        // are still visited.
                        for (int i = 0; i < Math.Max(values.Length, values2.Length); i++)
                        {
                            // Element types whose name contains "object" are handled as nested
                            // objects. An element present on only one side produces an Added or
                            // Deleted entry with only the prefix and property name. A pair is
                            // compared by recursion.
                            if (propertyInfo.PropertyType.Name.ToLower().Contains("object"))
                            {
                                // Only CellDataObject arrays get a 1-based "Cell n " prefix. For
                                // the third element, this is "Cell 3 ".
                                string cellPrefix = propertyInfo.PropertyType.Name.Contains("CellDataObject") ? $"Cell {i + 1} " : "";
                                if (values.Length <= i)
                                {
                                    auditTrailEntryTypes.Add(new AuditTrailEntryType { Operation = OperationEnum.Added, AuditTrailText = string.Format(CultureInfo.InvariantCulture, cellPrefix + namePrefix + propertyInfo.Name) });
                                }
                                else if (values2.Length <= i)
                                {
                                    auditTrailEntryTypes.Add(new AuditTrailEntryType { Operation = OperationEnum.Deleted, AuditTrailText = string.Format(CultureInfo.InvariantCulture, cellPrefix + namePrefix + propertyInfo.Name) });
                                }
                                else
                                {
                                    // The recursion receives only cellPrefix as its namePrefix, so
                                    // the current namePrefix does not reach the nested entries.
                                    auditTrailEntryTypes = auditTrailEntryTypes.Concat(Recursive<T, object>(values.GetValue(i), values2.GetValue(i), cellPrefix).ToList()).ToList();
                                }
                                continue;
                            }

                            // The new array is longer and i is past the end of the old array. For
                            // example, old [1, 2] and new [1, 2, 7] report "Name[3] added (7 …)",
                            // where Name is the NameAttribute text or the property name.
                            if (values.Length < values2.Length && i > values.Length - 1)
                            {
                                string valueText = FormatAndAddUnit(propertyInfo, subObj2, i);
                                string name = namePrefix + (Attributes.AttributeHelper.GetCustomAttribute<PropertyInfo, Attributes.NameAttribute>(propertyInfo, out Attributes.NameAttribute nameAttr)
                                    ? nameAttr.Name
                                    : propertyInfo.Name) + string.Format("[{0}]", i + 1);
                                auditTrailEntryTypes.Add(new AuditTrailEntryType
                                {
                                    Operation = OperationEnum.Added,
                                    AuditTrailText = name + " added (" + (valueText ?? string.Empty) + ")",
                                });
                            }
                            else if (values.Length > values2.Length && i > values2.Length - 1)
                            {
                                // The old array is longer, so its trailing elements are reported
                                // as removed, with values read from subObj1.
                                string valueText = FormatAndAddUnit(propertyInfo, subObj1, i);
                                string name = namePrefix + (Attributes.AttributeHelper.GetCustomAttribute<PropertyInfo, Attributes.NameAttribute>(propertyInfo, out Attributes.NameAttribute nameAttr)
                                                  ? nameAttr.Name
                                                  : propertyInfo.Name) + string.Format("[{0}]", i + 1);
                                auditTrailEntryTypes.Add(new AuditTrailEntryType
                                {
                                    Operation = OperationEnum.Deleted,
                                    AuditTrailText = name + " removed (" + (valueText ?? string.Empty) + ")",
                                });
                            }
                            else
                            {
                                // Elements present on both sides are compared with the same null
                                // and CompareTo rules as scalar properties.
                                IComparable v1 = subObj1 == null ? null : values.GetValue(i) as IComparable;
                                IComparable v2 = subObj2 == null ? null : values2.GetValue(i) as IComparable;

                                bool isChanged = false;
                                if (v1 == null)
                                {
                                    isChanged = v2 != null;
                                }
                                else
                                {
                                    isChanged = v1.CompareTo(v2) != 0;
                                }
                                if (isChanged)
                                {
                                    string v1Text = FormatAndAddUnit(propertyInfo, subObj1, i);
                                    string v2Text = FormatAndAddUnit(propertyInfo, subObj2, i);
                                    string name = namePrefix + (Attributes.AttributeHelper.GetCustomAttribute<PropertyInfo, Attributes.NameAttribute>(propertyInfo, out Attributes.NameAttribute nameAttr)
                                                      ? nameAttr.Name
                                                      : propertyInfo.Name) + (values.Length > 1 || values2.Length > 1 ? string.Format("[{0}]", i + 1) : "");

                                    auditTrailEntryTypes.Add(new AuditTrailEntryType
                                    {
                                        Operation = OperationEnum.Changed,
                                        AuditTrailText = name + " changed from " + (v1Text ?? string.Empty) + " to " + (v2Text ?? string.Empty),
                                    });
                                }
                            }
                        }
                    }
                }
                else if (propertyInfo.PropertyType.Name.ToLower().Contains("object"))
                {
                    // Nested objects are recursed into without namePrefix. One of the values must be
                    // non-null because the recursion calls GetType on it.
                    auditTrailEntryTypes = auditTrailEntryTypes.Concat(Recursive<T, object>(propertyInfo.GetValue(subObj1, null), propertyInfo.GetValue(subObj2, null))
                                                       .ToList()).ToList();
                }
                else
                {
                    // The HideFromReportAndAuditTrailAttribute is checked only here, so it hides
                    // scalar properties but not array or nested-object properties.
                    if (!Attributes.AttributeHelper.GetCustomAttribute<PropertyInfo, Attributes.HideFromReportAndAuditTrailAttribute>(propertyInfo, out Attributes.HideFromReportAndAuditTrailAttribute hideAttr))
                    {
                        IComparable v1 = subObj1 == null ? null : propertyInfo.GetValue(subObj1, null) as IComparable;
                        IComparable v2 = subObj2 == null ? null : propertyInfo.GetValue(subObj2, null) as IComparable;

                        bool isChanged = false;
                        if (v1 == null)
                        {
                            isChanged = v2 != null;

                        }
                        else
                        {
                            isChanged = v1.CompareTo(v2) != 0;

                        }
                        if (isChanged)
                        {
                            string v1Text = FormatAndAddUnit(propertyInfo, subObj1);
                            string v2Text = FormatAndAddUnit(propertyInfo, subObj2);
                            // A NameAttribute supplies the display name. The namePrefix is added
                            // when the entry is built below.
                            string name = (Attributes.AttributeHelper.GetCustomAttribute<PropertyInfo, Attributes.NameAttribute>(propertyInfo, out Attributes.NameAttribute nameAttr) ? nameAttr.Name : propertyInfo.Name);
                            // For OvenTemperature, an int value of 14 on either side is shown as
                            // "Off" instead of its formatted number.
                            if (propertyInfo.Name == "OvenTemperature")
                            {
                                if (v1 != null || v2 != null)
                                {
                                    if (v1 is int)
                                    {
                                        if ((int)v1 == 14)
                                        {
                                            v1Text = "Off";
                                        }
                                    }
                                    if (v2 is int)
                                    {
                                        if ((int)v2 == 14)
                                        {
                                            v2Text = "Off";
                                        }
                                    }
                                }
                            }
                            // A null rendered side prints as empty text.
                            auditTrailEntryTypes.Add(new AuditTrailEntryType { Operation = OperationEnum.Changed, AuditTrailText = namePrefix + name + " changed from " + (v1Text ?? string.Empty) + " to " + (v2Text ?? string.Empty) });
                        }
                    }
                }
            }

            // A copy of the collected entries is returned, in the order they were added.
            return auditTrailEntryTypes.ToArray();
        }
    }
}
