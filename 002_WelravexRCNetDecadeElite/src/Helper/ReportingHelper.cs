/*
 * Builds an XML report from a method, cell or configuration object by walking its public
 * properties with reflection. CreateReportingXml loads the timetable action list into the static
 * AllActionProperties, creates the root report and hands it to CreateSection. CreateSection turns
 * each reported property into a parameter, a child section (one per cell, recursing with the cell
 * index) or a table (time table or pulse potentials). Which properties appear depends on
 * attributes, on the object's type name and, for cells, on the cell's mode. The finished tree is
 * serialized, and a few long parameter names are shortened by text replacement over the whole XML.
 */
using Welravex.RCNet.DecadeElite.Attributes;
using Welravex.RCNet.DecadeElite.Timetable;
using Welravex.RCNet.Helper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using static Welravex.RCNet.DecadeElite.MethodDataObject;

//--------------------------------------
namespace Welravex.RCNet.DecadeElite.Helper
{
    //--------------------------------------
    public static class ReportingHelper
    {
        #region Constants

        #endregion

        #region Variables

        /// <summary>
        /// Shared across all calls and replaced at the start of each CreateReportingXml; the
        /// timetable code in CreateSection and FormatTimetableActionEmpower look actions up here,
        /// so they depend on that call having run first.
        /// </summary>
        private static List<ActionProperties> AllActionProperties = null;

        #endregion

        #region Public Methods

        public static string CreateReportingXml<T>(string moduleType, string moduleDisplayName, T objectToReport) where T : class
        {
            AllActionProperties = DecadeActions.GetDecadeAllActions();
            #region Get xml

            // Name drops DataObject from the type name, while ID keeps it whole: reporting a
            // MethodDataObject with display name D1 gives Name "D1 Method" and ID
            // MethodDataObject.
            ReportType report = new ReportType()
            {
                ModuleDisplayName = moduleDisplayName,
                ModuleType = moduleType,
                Name = moduleDisplayName + " " + objectToReport.GetType().Name.Replace("DataObject",""),
                ID = objectToReport.GetType().Name
            };

            // The root report is passed in as the top section; index 0 matters only when the
            // object being reported is itself a cell.
            CreateSection(report, objectToReport, 0);

            string reportXml;
            // reportXml receives the text of the whole report tree, and the replacements below
            // work on this text rather than on the objects.
            SerializableHelper.GetXml(report, out reportXml);

            List<ReplacementStrings> variableNames = new List<ReplacementStrings>();
            variableNames.Add(new ReplacementStrings("Sensor offset", "Offset"));
            variableNames.Add(new ReplacementStrings("Sensor filter", "Filter"));
            variableNames.Add(new ReplacementStrings("Sensor range", "Range"));
            variableNames.Add(new ReplacementStrings("Sensor E Cell", "E Cell"));
            variableNames.Add(new ReplacementStrings("Sensor autozero", "Autozero"));
            variableNames.Add(new ReplacementStrings("Sensor output", "Output"));
            // Each pair is a plain substring replace over the entire XML, so every occurrence is
            // shortened wherever it appears: a parameter named "Sensor range" becomes "Range".
            foreach (ReplacementStrings replacement in variableNames)
            {
                reportXml = reportXml.Replace(replacement.OldValue, replacement.NewValue);
            }
            #endregion

            return reportXml;

        }

        #endregion

        #region Private Method

        //------------------------------------------------------------------------------------
        private static void CreateSection<T>(SectionType parentSection, T objectToReport, int index)
        {
            bool isObjectConfig = false;

            string parentSectionID = parentSection.ID;
            PropertyInfo[] objectProperties = objectToReport.GetType().GetPublicInstProperties();

            List<ParameterType> generalParameters = new List<ParameterType>();
            List<SectionType> generalSections = new List<SectionType>();
            List<TableType> generalTables = new List<TableType>();

            CellDataObject methodCellInfo = null;
            MethodDataObject methodInfo = null;
            // Dispatch uses the exact runtime type name, so a subclass of one of these types gets
            // none of this handling; methodCellInfo and methodInfo stay null unless the name
            // matches.
            switch (objectToReport.GetType().Name)
            {
              case "CellDataObject":
                methodCellInfo = objectToReport as CellDataObject;
                break;

              case "MethodDataObject":
                methodInfo = objectToReport as MethodDataObject;
                break;

              case "ConfigurationObject":
                isObjectConfig = true;
                break;
            }

            foreach (PropertyInfo propertyInfo in objectProperties)
            {
                object[] modeCategoryAttributes = propertyInfo.GetCustomAttributes(typeof(ModesAttribute), true);
                // show only variables depending on current Mode
                HideFromReportAndAuditTrailAttribute hideFromReportAndAuditTrail;
                // Because && binds tighter than ||, this reads as follows. A configuration object
                // reports every property. Any other object reports only properties that have a
                // ModesAttribute and lack HideFromReportAndAuditTrail. For a cell, the first
                // ModesAttribute's Modes must also contain the tag for the cell's mode: DC for DC,
                // Pulse for pulse type 1, Pulse2 for pulse type 2. A cell in any other mode
                // reports none of its properties.
                if (isObjectConfig || (modeCategoryAttributes.Length > 0
                  && !AttributeHelper.GetCustomAttribute(propertyInfo, out hideFromReportAndAuditTrail)) &&
                  (((methodCellInfo == null) ||
                  (methodCellInfo != null && methodCellInfo.Mode == "DC" && ((ModesAttribute)modeCategoryAttributes[0]).Modes.Contains("DC")) ||
                  (methodCellInfo != null && methodCellInfo.Mode == "Pulse" && !methodCellInfo.IsPulseType2 && ((ModesAttribute)modeCategoryAttributes[0]).Modes.Contains("Pulse")) ||   // for Normal pulse mode Type1, have to check validity for type1 including gas-sensing
                  (methodCellInfo != null && methodCellInfo.Mode == "Pulse" && methodCellInfo.IsPulseType2 && ((ModesAttribute)modeCategoryAttributes[0]).Modes.Contains("Pulse2"))  // for Normal pulse mode Type2, have to check validity for type2
                  )))
                {
                    // ID prefix for tables built from a cell, one-based and ending in a space: the
                    // cell at index 2 gives "Cell_3 ". It is empty for other objects.
                    string cellID = (objectToReport.GetType().Name == "CellDataObject" ? string.Format("Cell_{0} ", index + 1) : "");   //show also cell number in parameter name

                    // get unit from Attribute
                    object[] unitAttributes = propertyInfo.GetCustomAttributes(typeof(UnitAttribute), true);
                    if (propertyInfo.PropertyType.IsArray)
                    {   // if it is array - then it has to be Cells or Time table
                        if (propertyInfo.PropertyType == typeof(CellDataObject[]))
                        {
                            CellDataObject[] cellData = (CellDataObject[])propertyInfo.GetValue(objectToReport, null);
                            // The count comes from NumberOfAvailableCells, not from the array
                            // length, and reads methodInfo, which is set only for a
                            // MethodDataObject. Each cell becomes a child section with ID
                            // parent_Cell_0, parent_Cell_1 and so on, named Cell 1, Cell 2, filled
                            // by a recursive call that gets its zero-based index.
                            for (int i = 0; i < methodInfo.NumberOfAvailableCells; i++)
                            {
                                SectionType cellSection = new SectionType() { ID = parentSection.ID + string.Format("_Cell_{0}", i), Name = string.Format("Cell {0}", i + 1) };
                                CreateSection<object>(cellSection, cellData.GetValue(i), i);
                                generalSections.Add(cellSection);
                            }
                        }
                        else if (propertyInfo.PropertyType == typeof(TimeTableEntry[]))
                        {
                            TableType timeTable = new TableType() { ID = cellID + "Timetable", Name = "Time Table" };
                            List<RowType> rows = new List<RowType>();
                            // Each entry becomes one row of three parameters: Time, Action and
                            // Value. Their IDs join the table ID, the column name and the
                            // zero-based entry position, such as TimetableTime0 for a method-level
                            // table.
                            TimeTableEntry[] timeTableEntries = (TimeTableEntry[])propertyInfo.GetValue(objectToReport, null);

                            int entryIndex = 0;
                            foreach (TimeTableEntry timeTableEntry in timeTableEntries)
                            {
                                RowType row = new RowType();
                                ActionProperties actionProperties = null;
                                string actionName = timeTableEntry.Action;
                                // An unknown action ID is shown as stored and gets no value
                                // mapping; a known one shows its display name.
                                ActionProperties actProp = AllActionProperties.Find(act => act.ActionID == actionName);
                                if (actProp != null)
                                {
                                    actionProperties = actProp;
                                    actionName = actProp.DisplayName;
                                }

                                 // Time uses the current culture's number format and always
                                 // carries the unit s.
                                 List<ParameterType> rowParameters = new List<ParameterType>
                                {
                                    new ParameterType { ID = timeTable.ID + "Time" + entryIndex.ToString(), Name = "Time", Value = timeTableEntry.Time.ToString(CultureInfo.CurrentCulture), Unit="s"},
                                    new ParameterType { ID = timeTable.ID + "Action" + entryIndex.ToString(), Name = "Action", Value = actionName}};

                                if (timeTableEntry.ActionValue != null)
                                {
                                    string timeTableActionValue = timeTableEntry.ActionValue;

                                    // For choice-type actions the stored value is an index into
                                    // ValueList: "2" shows ValueList[2]. Unparsable text or an
                                    // index outside the list, such as -1 or 7 for a three-item
                                    // list, falls back to ValueList[0].
                                    if (actionProperties != null && actionProperties.ValueType == ActionProperties.EValueType.IntChoiceValue)
                                    {
                                        int tmpIndex;
                                        if (!int.TryParse(timeTableActionValue, out tmpIndex))
                                        {
                                            tmpIndex = 0;
                                        }
                                        if (tmpIndex < 0 || tmpIndex >= actionProperties.ValueList.Count)
                                        {
                                            tmpIndex = 0;
                                        }
                                        timeTableActionValue = actionProperties.ValueList[tmpIndex];
                                    }

                                    // Normalizes decimal separators and, for an action that has a
                                    // unit, puts that unit once at the end.
                                    timeTableActionValue = FormatTimetableActionEmpower(timeTableEntry.Action, timeTableActionValue);
                                    rowParameters.Add(new ParameterType { ID = timeTable.ID + "Value" + entryIndex.ToString(), Name = "Value", Value = timeTableActionValue, Unit = string.Empty });
                                }
                                else
                                {
                                    // An entry whose ActionValue is null still gets a Value cell,
                                    // which shows Set and carries no unit.
                                    rowParameters.Add(new ParameterType { ID = timeTable.ID + "Value" + entryIndex.ToString(), Name = "Value", Value = "Set"});
                                }

                                row.Parameter = rowParameters.ToArray();
                                // RowIndex is the entry's zero-based position, the same number
                                // used in its parameter IDs.
                                row.RowIndex = entryIndex;
                                rows.Add(row);
                                entryIndex++;
                            }
                            timeTable.Row = rows.ToArray();
                            generalTables.Add(timeTable);
                        }
                        else if (propertyInfo.Name == "PulseTimes")
                        {
                            // Normal pulse - type 1
                            Decade.Log.DecadeLogger.Info("propertyInfo.Name=" + propertyInfo.Name);
                            // The pulse type 1 table pairs PulseTimes[i], in seconds, with
                            // PulsePotentials[i], and the row count follows PulseTimes. Both
                            // arrays are read from methodCellInfo, so this branch needs the object
                            // to be a CellDataObject.
                            TableType potentialsTable = new TableType() { ID = cellID + "PotentialsTable", Name = "Potentials Table" };
                            List<RowType> rows = new List<RowType>();
                            for (int i = 0; i < methodCellInfo.PulseTimes.Length; i++)
                            {
                                // The potential unit follows IsPulseType2, not the array being
                                // listed: mV for type 2, V otherwise.
                                string potentialUnit = methodCellInfo.IsPulseType2 ? "mV" : "V";
                                Decade.Log.DecadeLogger.Info("potentialUnit=" + potentialUnit);

                                List<ParameterType> rowParameters = new List<ParameterType>
                                {
                                    new ParameterType { ID = potentialsTable.ID + "Time" + i.ToString(), Name = "Time", Value = methodCellInfo.PulseTimes[i].ToString(CultureInfo.CurrentCulture), Unit="s"},
                                    new ParameterType { ID = potentialsTable.ID + "Potential" + i.ToString(), Name = "Potential", Value = methodCellInfo.PulsePotentials[i].ToString(CultureInfo.CurrentCulture), Unit=potentialUnit} };

                                rows.Add(new RowType { Parameter = rowParameters.ToArray(), RowIndex = i });
                            }
                            potentialsTable.Row = rows.ToArray();

                            generalTables.Add(potentialsTable);
                        }
                        else if (propertyInfo.Name == "PulseTimes2")
                        {
                            // Normal pulse - type 2
                            Decade.Log.DecadeLogger.Info("propertyInfo.Name=" + propertyInfo.Name);
                            // Same layout as the type 1 table, down to the same table ID, but the
                            // times come from PulseTimes2 and are shown in milliseconds.
                            TableType potentialsTable = new TableType() { ID = cellID + "PotentialsTable", Name = "Potentials Table" };
                            List<RowType> rows = new List<RowType>();
                            for (int i = 0; i < methodCellInfo.PulseTimes2.Length; i++)
                            {
                                string potentialUnit = methodCellInfo.IsPulseType2 ? "mV" : "V";
                                Decade.Log.DecadeLogger.Info("potentialUnit=" + potentialUnit);

                                List<ParameterType> rowParameters = new List<ParameterType>
                                {
                                    new ParameterType { ID = potentialsTable.ID + "Time" + i.ToString(), Name = "Time", Value = methodCellInfo.PulseTimes2[i].ToString(CultureInfo.CurrentCulture), Unit="ms"},
                                    new ParameterType { ID = potentialsTable.ID + "Potential" + i.ToString(), Name = "Potential", Value = methodCellInfo.PulsePotentials2[i].ToString(CultureInfo.CurrentCulture), Unit=potentialUnit} };

                                rows.Add(new RowType { Parameter = rowParameters.ToArray(), RowIndex = i });
                            }
                            potentialsTable.Row = rows.ToArray();

                            generalTables.Add(potentialsTable);
                        }

                    }
                    else
                    {
                        // For a MethodDataObject, some properties are dropped based on others.
                        // When OvenTemperature equals 14, the oven-related properties are dropped.
                        // Control duration and temperature difference are also dropped when
                        // UseTemperatureControl is off, and post time is dropped when UsePostTime
                        // is off.
                        bool omitFromReport = false;
                        if (methodInfo != null)
                        {
                            switch (propertyInfo.Name)
                            {

                                case "ControlDurationMin":
                                    omitFromReport = methodInfo.OvenTemperature == 14 || !methodInfo.UseTemperatureControl;
                                    break;
                                case "TemperatureDifference":
                                    omitFromReport = methodInfo.OvenTemperature == 14 || !methodInfo.UseTemperatureControl;
                                    break;

                                case "PostTimeMin":
                                    omitFromReport = !methodInfo.UsePostTime;
                                    break;
                                case "RunTimeMin":
                                    omitFromReport = methodInfo.RunTimeAsPumpInjector;
                                    break;
                                case "OvenTemperature":
                                    omitFromReport = methodInfo.OvenTemperature == 14;
                                    // Use Oven is added ahead of OvenTemperature whether or not
                                    // that property is shown: Yes when OvenTemperature is not 14,
                                    // No when it is.
                                    ParameterType tempControlled = new ParameterType { Unit = string.Empty, Name="Use Oven", ID=parentSectionID + "_UseOven" };
                                    tempControlled.Value = omitFromReport ? "No" : "Yes";
                                    generalParameters.Add(tempControlled);

                                    break;
                                case "UseTemperatureControl":
                                    omitFromReport = methodInfo.OvenTemperature == 14;
                                    break;
                            }
                        }
                        else if (methodCellInfo != null && propertyInfo.Name == "Filter")
                        {
                            // A cell's Filter is skipped only when its value is exactly the string
                            // "0".
                            omitFromReport = (methodCellInfo.Filter == "0");
                        }

                        if (!omitFromReport)
                        {
                            string value, unit;

                            if (propertyInfo.PropertyType == typeof(double))
                            {
                                // Doubles are shown with two decimals in the current culture, so
                                // 1.5 becomes 1.50, or 1,50 where comma is the separator; the unit
                                // can only come from a UnitAttribute.
                                value = string.Format(CultureInfo.CurrentCulture, "{0:F2}", (double)propertyInfo.GetValue(objectToReport, null));
                                unit = unitAttributes.Length > 0 ? ((UnitAttribute)unitAttributes[0]).Unit : string.Empty;
                            }
                            else
                            {
                                // Other values are turned into invariant text and split at spaces:
                                // "10 nA" gives value 10 and, without a UnitAttribute, unit nA. A
                                // null value gives an empty value and an empty unit.
                                string[] strings = Convert.ToString(propertyInfo.GetValue(objectToReport, null), CultureInfo.InvariantCulture).Split(' ');
                                value = strings[0];
                                unit = unitAttributes.Length > 0 ? ((UnitAttribute)unitAttributes[0]).Unit : (strings.Length > 1 ? strings[1] : string.Empty);
                            }

                            // Polarity value exchange
                            if (propertyInfo.Name.Contains("Polarity"))
                            {
                                // Any property whose name contains Polarity shows + for "1" and -
                                // for every other value, an empty one included.
                                value = value == "1" ? "+" : "-";
                            }

                            // Sample time end value exchange and indexing at 1
                            if (propertyInfo.Name == "SampleTimeBegin" || propertyInfo.Name == "SampleTimeEnd")
                            {
                                // Stored positions are zero-based and shown one-based, so 0
                                // becomes 1; the value is unboxed as int, so these two properties
                                // must be of type int.
                                value = string.Format("{0}",(int)propertyInfo.GetValue(objectToReport, null)+1);
                            }
                            // get name of the property
                            NameAttribute nameAttribute;
                            string name = AttributeHelper.GetCustomAttribute(propertyInfo, out nameAttribute) ?
                                nameAttribute.Name : propertyInfo.Name;

                            // The ID is the parent ID, an underscore and the property name,
                            // whatever NameAttribute says. ReplaceDecimalSeparator then rewrites
                            // every dot and comma in the value, including those in non-numeric
                            // text.
                            ParameterType paramRow = new ParameterType { Unit = unit, Name = name, ID = parentSectionID + "_" + propertyInfo.Name, Value = ReplaceDecimalSeparator(value) };
                            generalParameters.Add(paramRow);
                        }
                    }
                }
            }
            parentSection.Parameter = generalParameters.ToArray();
            parentSection.Section = generalSections.ToArray();
            parentSection.Table = generalTables.ToArray();
        }

        //--------------------------------------
        private static string FormatAndAddUnit<TSubT>(PropertyInfo propertyInfo, TSubT subObject)
        {
            //-----------------------------------
            object[] unitAttributes = propertyInfo.GetCustomAttributes(typeof(UnitAttribute), true);
            IComparable value = subObject == null
                              ? null
                              : propertyInfo.GetValue(subObject, null) as IComparable;
            var text = value as string;
              
              if (text != null)
                value = text.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).
                  Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            string[] strings = Convert.ToString(propertyInfo.GetValue(subObject, null), CultureInfo.InvariantCulture)?.Split(' ');
            string unit = unitAttributes.Length > 0
                          ? ((UnitAttribute)unitAttributes[0]).Unit
                          : (strings != null && strings.Length > 1 ? strings[1] : string.Empty);
            return value is double ? string.Format("{0:F2} {1}", value, unit) : string.Format("{0} {1}", value, unit);
        }

        private static string FormatAndAddUnit<TSubT>(System.Reflection.PropertyInfo propertyInfo, TSubT subObject, int index)
        {
            object[] unitAttributes = propertyInfo.GetCustomAttributes(typeof(UnitAttribute), true);

            Array values = (Array)propertyInfo.GetValue(subObject, null);
            IComparable value = subObject == null ? null : values.GetValue(index) as IComparable;
            var text = value as string;

            // check decimal separator
            if (text != null)
                value = text.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).
                  Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            string unit = unitAttributes.Length > 0
                ? ((UnitAttribute)unitAttributes[0]).Unit
                : string.Empty;
            return value is double ? string.Format("{0:F2} {1}", value, unit) : string.Format("{0} {1}", value, unit);
        }
        /// <summary>
        /// Maps both . and , to the current culture's decimal separator: in a comma culture 3.25
        /// becomes 3,25, and in a dot culture 1,000 becomes 1.000.
        /// </summary>
        private static string ReplaceDecimalSeparator(string value)
        {
            return value.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).
                Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }
        //---------------------
        private static string FormatAndAddUnit(string action, string actionValue)
        {
            string fromatedActonValue = actionValue;

            if (actionValue != null)
            {

                ActionProperties actionProperties = AllActionProperties.Find(ap => ap.ActionID == action);

                fromatedActonValue = fromatedActonValue.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                fromatedActonValue = fromatedActonValue.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                if (actionProperties.Unit != null && !fromatedActonValue.Contains(actionProperties.Unit))
                {
                    fromatedActonValue = fromatedActonValue + " " + actionProperties.Unit;
                }
            }
            return fromatedActonValue;
        }

        private static string FormatTimetableAction(string action, string actionValue, out string unit)
        {
            string fromatedActonValue = actionValue;
            unit = string.Empty;

            if (actionValue != null)
            {

                ActionProperties actionProperties = AllActionProperties.Find(ap => ap.ActionID == action);

                fromatedActonValue = fromatedActonValue.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                fromatedActonValue = fromatedActonValue.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                if (actionProperties.Unit != null)
                {
                    fromatedActonValue = fromatedActonValue.Replace(actionProperties.Unit, "").Trim();
                    unit = actionProperties.Unit;
                }
            }

            return fromatedActonValue;
        }

        /// <summary>
        /// Normalizes separators as ReplaceDecimalSeparator does. For a known action with a unit,
        /// it then removes every occurrence of the unit, trims, and appends the unit once after a
        /// space: with unit min, 5.5min becomes 5.5 min in a dot culture. Unknown actions and
        /// actions without a unit get only the separator change.
        /// </summary>
        private static string FormatTimetableActionEmpower(string action, string actionValue)
        {
            string fromatedActonValue = actionValue;

            if (actionValue != null)
            {

                ActionProperties actionProperties = AllActionProperties.Find(ap => ap.ActionID == action);

                fromatedActonValue = fromatedActonValue.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                fromatedActonValue = fromatedActonValue.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                if (actionProperties != null && actionProperties.Unit != null)
                {
                    fromatedActonValue = fromatedActonValue.Replace(actionProperties.Unit, "").Trim();
                    fromatedActonValue = fromatedActonValue + " " + actionProperties.Unit;
                }
            }

            return fromatedActonValue;
        }

//----------------
private class ReplacementStrings
        {
            public string OldValue { get; set; }
            public string NewValue { get; set; }
            /// <summary>
            /// Holds one substring to find in the report XML and the text to put in its place.
            /// </summary>
            public ReplacementStrings(string oldValue, string newValue)
            {
                OldValue = oldValue;
                NewValue = newValue;
            }
        }

        #endregion
    }//class
}
