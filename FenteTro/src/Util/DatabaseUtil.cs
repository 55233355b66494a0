/*
 * Maps between database rows and model objects by reflection, and builds SQL fragments and
 * provider parameters from the same model metadata. A property is tied to a column by a
 * ColumnAttribute and, unless onlyColumn is set, also by its own property name; a type's table
 * name comes from a TableAttribute. ReadData and ReadAllData locate each column's ordinal on a
 * DbDataReader and pass values whose type differs from the property's through the type-based
 * ChangeType. ToDataTable, ToDbValues and ToDbParameters go the other way, reading properties and
 * passing them through the column-name overload of ChangeType, which turns bools into "Y"/"N" for
 * columns ending in YN. ToSql, ToWhere and GetParamChar produce the column lists, assignments and
 * predicates that pair with those parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;
using LanvoRix;
using FenteTro.Common.Const;
using FenteTro.DAO.Model;
using Microsoft.Data.SqlClient;
using Npgsql;
using NpgsqlTypes;
using Oracle.ManagedDataAccess.Client;
using Tibero.DataAccess.Client;

namespace FenteTro.Util
{
    /// <summary>
    /// Stateless helpers. Each call reads property descriptors from typeof(T) unless a
    /// PropertyDescriptorCollection is passed in, so callers can reuse one collection across many
    /// rows. Because typeof(T) is the static type, a derived object passed as its base type exposes
    /// only the base properties.
    /// </summary>
    public static class DatabaseUtil
    {
        public const string DbInsertUer = "system(service)";
        public static String DbInsDate
        {
            // Evaluated on every read from the local clock, as 14 digits with no separators; the
            // hour is 24-hour, so 2:05:09 PM ends in 140509.
            get { return DateTime.Now.ToString("yyyyMMddHHmmss"); }
        }


        /// <summary>
        /// Converts a value read from the database into a property's type, using the first rule
        /// that matches: string to bool, anything to an enum, byte arrays, decimal to double, then
        /// Convert.ChangeType. The last rule never throws; a failed conversion returns the input
        /// unchanged, so the caller's SetValue can still fail, and callers wrap it in their own
        /// try.
        /// </summary>
        public static object ChangeType(object value, Type conversionType)
        {
            // Null passes straight through, so a null column value sets the property to null
            // without any conversion.
            if (value is null) return null;
            var type = value.GetType();
            if (conversionType == typeof(Boolean) && type == typeof(String))
            {
                // Only "Y" or "TRUE", in any case, give true; "N", "1", "yes" and an empty string
                // all give false. ToUpper uses the current culture.
                var s = value.ToString().ToUpper();
                if (s == "Y" || s == "TRUE")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (conversionType.IsEnum)
            {
                // The string must match an enum member name in exact case, because Enum.Parse is
                // called without ignoreCase; an unknown name throws out of this method.
                if (type == typeof(String))
                {
                    return Enum.Parse(conversionType, value.ToString());
                }
                else if (type == typeof(decimal))
                {
                    // A decimal code is returned as a plain Int32, not as the enum.
                    // Convert.ToInt32 rounds to the nearest even number, so 2.7m gives 3 and 2.5m
                    // gives 2.
                    return Convert.ToInt32((decimal)value);
                }
                else
                    return value;
            }
            else if (conversionType == typeof(byte[])) {
                // The value is cast to byte[] directly, so this branch expects the reader to have
                // returned binary data.
                byte[] v = (byte[])value;
                // Arrays of zero or one byte are treated as no data and become null; a two-byte
                // array passes through unchanged.
                if (v.Length <= 1) return null;
                return value;
            } else if ((type == typeof(decimal?) || type == typeof(decimal)) && (conversionType == typeof(double?) || conversionType == typeof(double))) {
                if (type == typeof(decimal?)) {
                    if (conversionType == typeof(double)) return Convert.ToDouble(value);
                    return value != null ? Convert.ToDouble((decimal)value) : (double?)null;
                } else {
                    if (conversionType == typeof(double)) return Convert.ToDouble(value);
                    return value != null ? Convert.ToDouble((decimal)value) : (double?)null;
                }
            } else
            {
                try
                {
                    // Covers the general case, such as int to long or string to int, using the
                    // current culture for text. It throws for a Nullable<> target, which is why
                    // SetData and the readers unwrap Nullable<X> to X before calling.
                    return Convert.ChangeType(value, conversionType);
                }
                catch(Exception)
                {
                    // On failure the original object is returned, and the property setter decides
                    // whether it fits.
                    return value;
                }
            }
        }

        /// <summary>
        /// Chooses the DataTable column type for a property. A bool on a column whose name ends in
        /// YN (any case) becomes string, to match the "Y"/"N" text that ChangeType(object, string)
        /// produces. For example, bool on USE_YN gives string, while bool on ACTIVE stays bool.
        /// </summary>
        public static Type ConvertType(Type type, string cn)
        {
            if(cn == null) return type;
            if(type == typeof(bool) && cn.ToUpper().EndsWith("YN"))
            {
                return typeof(String);
            } else
            {
                return type;
            }
        }

        /// <summary>
        /// Write-side counterpart of ConvertType. For a column ending in YN, the value's text is
        /// parsed as a bool and written as "Y" or "N"; all other columns pass through unchanged.
        /// The text must read "True" or "False" in any case, so a value already holding "Y" throws
        /// FormatException, which ToDataTable, ToDbValues and ToDbParameters catch and map to
        /// DBNull.
        /// </summary>
        public static object ChangeType(object value, string cn)
        {
            if (value is null) return null;
            if (cn.ToUpper().EndsWith("YN"))
            {
                return Boolean.Parse(value.ToString()) ? "Y" : "N";
            }
            else
            {
                return value;
            }
        }

        public static string GetTableName<T>()
        {
            return GetTableName(typeof(T));
        }

        /// <summary>
        /// Returns the TableName of the first TableAttribute found through TypeDescriptor, or null
        /// when the type has none.
        /// </summary>
        public static string GetTableName(Type type)
        {
            String ret = null;
            AttributeCollection coll = TypeDescriptor.GetAttributes(type);
            foreach (var k in coll)
            {
                if (k is TableAttribute)
                {
                    TableAttribute ta = (TableAttribute)k;
                    ret = ta.TableName;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes one value into every property whose ColumnAttribute names paramColumnName, using
        /// an exact, case-sensitive match; property names are not consulted. The loop does not stop
        /// at the first match, so two properties mapped to the same column both receive the value.
        /// Conversion and setter failures are written to the console and skipped, so the method
        /// does not throw for them.
        /// </summary>
        public static void SetData<T>(T t, string paramColumnName, Object paramValue, PropertyDescriptorCollection paramPproperties = null)
        {
            Type type = typeof(T);
            PropertyDescriptorCollection properties = paramPproperties??TypeDescriptor.GetProperties(type);
            foreach (PropertyDescriptor descriptor in properties)
            {
                Type propertyType = descriptor.PropertyType;
                bool bo = false;
                // A property may carry several ColumnAttributes, and any one matching is enough.
                foreach (Attribute attribute in descriptor.Attributes)
                {
                    if (attribute is ColumnAttribute)
                    {
                        ColumnAttribute c = (ColumnAttribute)attribute;
                        if (c.ColumnName == paramColumnName)
                        {
                            bo = true;
                            break;
                        }
                    }
                }

                if (bo)
                {
                    try
                    {
                        // Nullable<X> is unwrapped to X only for a non-null value, because
                        // Convert.ChangeType inside ChangeType cannot target Nullable<>. A null
                        // value is returned unchanged by ChangeType in any case.
                        if ((paramValue != null) && (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>))))
                        {
                            propertyType = propertyType.GetGenericArguments()[0];
                        }
                        descriptor.SetValue(t, ChangeType(paramValue, propertyType));
                    } catch (Exception ex)
                    {
                        Console.WriteLine($"propertyType : {propertyType}, ex : {ex}");
                    }
                } else
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Returns the value of the first property whose ColumnAttribute names paramColumnName, or
        /// null when none matches. A null result can therefore mean either that no property is
        /// mapped or that the mapped property holds null. If a getter throws, the error is logged
        /// and the search moves on to later properties.
        /// </summary>
        public static Object GetData<T>(T t, string paramColumnName, PropertyDescriptorCollection paramPproperties = null)
        {
            Type type = typeof(T);
            PropertyDescriptorCollection properties = paramPproperties ?? TypeDescriptor.GetProperties(type);
            foreach (PropertyDescriptor descriptor in properties)
            {
                bool bo = false;
                foreach (Attribute attribute in descriptor.Attributes)
                {
                    if (attribute is ColumnAttribute)
                    {
                        ColumnAttribute c = (ColumnAttribute)attribute;
                        if (c.ColumnName == paramColumnName)
                        {
                            bo = true;
                            break;
                        }
                    }
                }

                if (bo)
                {
                    try
                    {
                        Object value = descriptor.GetValue(t);
                        return value;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"propertyType : {descriptor.PropertyType}, ex : {ex}");
                    }
                }
                else
                {
                    continue;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one T from the reader's current row, so the caller must already have called Read.
        /// For a value type or string, column 0 is cast directly to T, so its runtime type must
        /// match T exactly; an Int64 read as int, or a DBNull, throws InvalidCastException.
        /// </summary>
        public static T ReadData<T>(DbDataReader dr, PropertyDescriptorCollection paramPproperties = null, bool onlyColumn = false)
        {
            int columnCount = 0;
            Type type = typeof(T);
            if(type.IsValueType || type.Equals(typeof(string)))
            {
                Object value = dr.GetValue(0);
                return (T)value;
            }
            else {
                // T needs a public parameterless constructor, otherwise Activator.CreateInstance
                // throws.
                T obj = (T)(Activator.CreateInstance(type)??default(T));
                PropertyDescriptorCollection properties = paramPproperties ?? TypeDescriptor.GetProperties(type);
                // When found by name, this optional property receives the number of properties
                // that were matched to a column.
                PropertyDescriptor colCntPd = null;

                foreach (PropertyDescriptor descriptor in properties)
                {
                    Type propertyType = descriptor.PropertyType;

                    if (colCntPd == null && descriptor.Name == "ColumnCount")
                    {
                        colCntPd = descriptor;
                    }

                    // -1 means no column has been found yet; GetOrdinal also returns -1 for a miss
                    // instead of throwing.
                    int ordinal = -1;

                    foreach (Attribute attribute in descriptor.Attributes)
                    {
                        if (attribute is ColumnAttribute)
                        {
                            ColumnAttribute c = (ColumnAttribute)attribute;
                            string columnName = c.ColumnName;
                            // Each ColumnAttribute is tried in turn and the first one present in
                            // the result set wins, so a property can list alternative column
                            // names.
                            ordinal = GetOrdinal(dr, columnName);
                            if (ordinal != -1)
                            {
                                break;
                            }
                        }
                    }

                    // Property-name fallback: with onlyColumn false, a property with no matching
                    // ColumnAttribute is looked up by its own name, so an unattributed property
                    // Code maps to a column Code.
                    if (!onlyColumn && ordinal == -1)
                    {
                        string columnName = descriptor.Name;
                        ordinal = GetOrdinal(dr, columnName);
                    }

                    if (ordinal != -1)
                    {
                        Type fieldType = null;
                        try
                        {
                            // A DBNull column leaves the property at the value the constructor
                            // gave it.
                            if ((ordinal >= 0) && (!dr.IsDBNull(ordinal)))
                            {
                                fieldType = dr.GetFieldType(ordinal);
                                // When the provider reports no field type, only a Geometry
                                // property is filled, with a new default Geometry; the column's
                                // data itself is not read.
                                if (fieldType == null) {
                                    if(propertyType == typeof(Geometry)) {
                                        Geometry geom = new Geometry();
                                        descriptor.SetValue(obj, geom);
                                    }
                                } else {
                                    Object value = dr.GetValue(ordinal);
                                    // An exact type match is assigned directly. Otherwise the
                                    // value goes through ChangeType; for example, a decimal 12m in
                                    // an int property becomes 12, and a "Y" string in a bool
                                    // property becomes true.
                                    if (propertyType == fieldType)
                                    {
                                        descriptor.SetValue(obj, value);
                                    }
                                    else
                                    {
                                        if ((value != null) && (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>))))
                                        {
                                            propertyType = propertyType.GetGenericArguments()[0];
                                        }
                                        Object chValue = ChangeType(value, propertyType);
                                        descriptor.SetValue(obj, chValue);
                                    }
                                }
                            }
                        } catch (Exception ex)
                        {
                            // A failure for this column is logged and the property keeps its
                            // default; the rest of the row still loads.
                            Console.WriteLine($"fieldType : {fieldType}, propertyType : {descriptor.PropertyType}, ex : {ex}");
                        }
                        // Counted even when the column was DBNull or the conversion failed, so
                        // ColumnCount reflects mapped columns, not filled values.
                        columnCount++;
                    }
                }

                // Set after the loop so the count covers every property.
                if(colCntPd != null)
                {
                    colCntPd.SetValue(obj, columnCount);
                }
                return obj;
            }
        }

        /// <summary>
        /// Works like the other ReadData overload, except that ColumnAttribute names are searched
        /// starting at column ordinalOffset. When a row repeats a column name, this lets a later
        /// copy be chosen: with offset 5, a NAME column at position 2 is skipped and the one at
        /// position 7 is used.
        /// </summary>
        public static T ReadData<T>(DbDataReader dr, int ordinalOffset, PropertyDescriptorCollection paramPproperties = null, bool onlyColumn = false)
        {
            int columnCount = 0;
            Type type = typeof(T);
            if (type.IsValueType || type.Equals(typeof(string)))
            {
                // Column 0 is used here regardless of ordinalOffset.
                Object value = dr.GetValue(0);
                return (T)value;
            }
            else
            {
                T obj = (T)(Activator.CreateInstance(type) ?? default(T));
                PropertyDescriptorCollection properties = paramPproperties ?? TypeDescriptor.GetProperties(type);
                PropertyDescriptor colCntPd = null;

                foreach (PropertyDescriptor descriptor in properties)
                {
                    Type propertyType = descriptor.PropertyType;

                    if (colCntPd == null && descriptor.Name == "ColumnCount")
                    {
                        colCntPd = descriptor;
                    }

                    int ordinal = -1;

                    foreach (Attribute attribute in descriptor.Attributes)
                    {
                        if (attribute is ColumnAttribute)
                        {
                            ColumnAttribute c = (ColumnAttribute)attribute;
                            string columnName = c.ColumnName;
                            // Offset-aware search: returns the first match at or after
                            // ordinalOffset.
                            ordinal = GetOrdinal(dr, ordinalOffset, columnName);
                            if (ordinal != -1)
                            {
                                break;
                            }
                        }
                    }

                    if (!onlyColumn && ordinal == -1)
                    {
                        string columnName = descriptor.Name;
                        // This fallback ignores ordinalOffset and takes the reader's own
                        // GetOrdinal result for the property name.
                        ordinal = GetOrdinal(dr, columnName);
                    }

                    if (ordinal != -1)
                    {
                        Type fieldType = null;
                        try
                        {
                            if ((ordinal >= 0) && (!dr.IsDBNull(ordinal)))
                            {
                                fieldType = dr.GetFieldType(ordinal);
                                if (fieldType == null)
                                {
                                    if (propertyType == typeof(Geometry))
                                    {
                                        Geometry geom = new Geometry();
                                        descriptor.SetValue(obj, geom);
                                    }
                                }
                                else
                                {
                                    Object value = dr.GetValue(ordinal);
                                    if (propertyType == fieldType)
                                    {
                                        descriptor.SetValue(obj, value);
                                    }
                                    else
                                    {
                                        if ((value != null) && (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>))))
                                        {
                                            propertyType = propertyType.GetGenericArguments()[0];
                                        }
                                        Object chValue = ChangeType(value, propertyType);
                                        descriptor.SetValue(obj, chValue);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine($"fieldType : {fieldType}, propertyType : {descriptor.PropertyType}, ex : {ex}");
                        }
                        // Counted whether or not a value was actually set, as in the other
                        // overload.
                        columnCount++;
                    }
                }

                if (colCntPd != null)
                {
                    colCntPd.SetValue(obj, columnCount);
                }
                return obj;
            }
        }

        /// <summary>
        /// Linear search with exact, case-sensitive name comparison from offset onward, returning
        /// the first match. Any exception from the reader, such as GetName on an index past the
        /// last column, ends the search and leaves -1 unless a match was already found.
        /// </summary>
        private static int GetOrdinal(DbDataReader dr, int offset, string columnNm)
        {
            int ordinal = -1;
            try
            {
                for (int i = offset; i <= dr.FieldCount; i++)
                {
                    string name = dr.GetName(i);
                    if (name == columnNm)
                    {
                        ordinal = i;
                        break;
                    }
                }
            } catch(Exception)
            {

            }

            return ordinal;
        }

        /// <summary>
        /// Wraps DbDataReader.GetOrdinal so that an unknown column returns -1 instead of throwing;
        /// every caller treats -1 as absent. Name comparison rules are those of the provider's
        /// reader.
        /// </summary>
        private static int GetOrdinal(DbDataReader dr, string columnNm)
        {
            int ordinal = -1;
            try
            {
                ordinal = dr.GetOrdinal(columnNm);
            }
            catch (Exception)
            {

            }

            return ordinal;
        }

        /// <summary>
        /// Reads all remaining rows into a list and consumes the reader. Unlike ReadData, column
        /// ordinals are resolved once before the first Read, cached by property name in nmDic and
        /// reused for every row. An exception not caught per value is logged and the rows read so
        /// far are returned, so the caller can get a partial list and no exception.
        /// </summary>
        public static List<T> ReadAllData<T>(DbDataReader dr, PropertyDescriptorCollection paramPproperties = null, bool onlyColumn = false)
        {
            int rowNumber = 0;
            List<T> ltn = new List<T>();

            try
            {
                Type type = typeof(T);
                if (type.IsValueType || type.Equals(typeof(string)))
                {
                    // Scalar mode: column 0 of each row is cast to T. A row whose value does not
                    // unbox to T, including DBNull, is skipped silently, so the list can be
                    // shorter than the row count.
                    while (dr.Read())
                    {
                        try
                        {
                            Object value = dr.GetValue(0);
                            ltn.Add((T)value);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                else {
                    PropertyDescriptorCollection properties = paramPproperties ?? TypeDescriptor.GetProperties(type);
                    PropertyDescriptor colCntPd = null;
                    PropertyDescriptor rowNumPd = null;
                    // Maps property name to ordinal. Properties without a resolved column are
                    // absent here and are skipped on every row.
                    Dictionary<string, int> nmDic = new Dictionary<string, int>();

                    foreach (PropertyDescriptor descriptor in properties)
                    {
                        if (colCntPd == null && descriptor.Name == "ColumnCount")
                        {
                            colCntPd = descriptor;
                        }

                        if (rowNumPd == null && descriptor.Name == "RowNumber")
                        {
                            rowNumPd = descriptor;
                        }

                        int ordinal = -1;

                        foreach (Attribute attribute in descriptor.Attributes)
                        {
                            if (attribute is ColumnAttribute)
                            {
                                ColumnAttribute c = (ColumnAttribute)attribute;
                                string columnName = c.ColumnName;
                                ordinal = GetOrdinal(dr, columnName);
                                if (ordinal != -1)
                                {
                                    break;
                                }
                            }
                        }

                        if (!onlyColumn && ordinal == -1)
                        {
                            string columnName = descriptor.Name;
                            ordinal = GetOrdinal(dr, columnName);
                        }

                        if (ordinal != -1)
                        {
                            // Add throws if the supplied collection holds two descriptors with the
                            // same name; the outer catch then logs it and an empty list is
                            // returned.
                            nmDic.Add(descriptor.Name, ordinal);
                        }
                    }

                    while (dr.Read())
                    {
                        // A fresh instance is created for each row, which again requires a public
                        // parameterless constructor.
                        var tt = (T)(Activator.CreateInstance(type));
                        foreach (PropertyDescriptor descriptor in properties)
                        {
                            Type propertyType = descriptor.PropertyType;

                            int ordinal;

                            if (nmDic.TryGetValue(descriptor.Name, out ordinal))
                            {
                                // DBNull leaves the property at its default.
                                if ((ordinal >= 0) && (!dr.IsDBNull(ordinal)))
                                {
                                    Type fieldType = dr.GetFieldType(ordinal);
                                    if (fieldType == null)
                                    {
                                        if (propertyType == typeof(Geometry))
                                        {
                                            Geometry geom = new Geometry();
                                            descriptor.SetValue(tt, geom);
                                        }
                                    } else {
                                        Object value = dr.GetValue(ordinal);
                                        if (propertyType == fieldType)
                                        {
                                            descriptor.SetValue(tt, value);
                                        }
                                        else
                                        {
                                            if ((value != null) && (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>))))
                                            {
                                                propertyType = propertyType.GetGenericArguments()[0];
                                            }
                                            // The conversion runs outside the inner try. An
                                            // exception from ChangeType itself, such as Enum.Parse
                                            // on an unknown name, reaches the outer catch and
                                            // stops reading at this row; only a setter failure is
                                            // ignored.
                                            Object chValue = ChangeType(value, propertyType);
                                            try
                                            {
                                                descriptor.SetValue(tt, chValue);
                                            }
                                            catch (Exception)
                                            {

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (tt != null)
                        {
                            if (colCntPd != null)
                            {
                                // ColumnCount is the number of resolved columns, which is the same
                                // for every row.
                                colCntPd.SetValue(tt, nmDic.Count);
                            }
                            if (rowNumPd != null)
                            {
                                // RowNumber is zero-based and counts the rows added: the first row
                                // gets 0, the second 1.
                                rowNumPd.SetValue(tt, rowNumber++);
                            }
                            ltn.Add(tt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return ltn;
        }
        
        /// <summary>
        /// Builds a DataTable whose columns come from T's properties and whose rows come from list,
        /// in list order. A null or empty list gives a table with no columns at all, not just no
        /// rows. Columns are named by the same ColumnAttribute-then-property-name rule as the
        /// readers, and names in byPassColumnList are left out of both the schema and the rows.
        /// </summary>
        public static DataTable ToDataTable<T>(IList<T> list, PropertyDescriptorCollection paramPproperties = null, bool onlyColumn = false, List<string> byPassColumnList = null)
        {
            Type type = typeof(T);
            DataTable table = new DataTable();

            if (list == null || list.Count == 0)
            {
                return table;
            }

            if(type.IsValueType || type.Equals(typeof(string))) {
                // A scalar list becomes a single column named Value of type T.
                DataColumn column = new DataColumn("Value", type);
                table.Columns.Add(column);
                foreach(var v in list)
                {
                    var row = table.NewRow();
                    row[0] = v;
                    table.Rows.Add(row);
                }
            }
            else
            {
                PropertyDescriptorCollection properties = paramPproperties ?? TypeDescriptor.GetProperties(typeof(T));
                foreach (PropertyDescriptor descriptor in properties)
                {
                    string columnName = null;

                    // Only the first ColumnAttribute is used here, whereas the readers try each
                    // one.
                    foreach (Attribute attribute in descriptor.Attributes)
                    {
                        if (attribute is ColumnAttribute)
                        {
                            ColumnAttribute c = (ColumnAttribute)attribute;
                            columnName = c.ColumnName;
                            break;
                        }
                    }

                    // With onlyColumn true, unattributed properties get no column.
                    if (!onlyColumn && String.IsNullOrWhiteSpace(columnName))
                    {
                        columnName = descriptor.Name;
                    }

                    if (!String.IsNullOrWhiteSpace(columnName))
                    {
                        if (byPassColumnList != null && byPassColumnList.Contains(columnName))
                        {
                            continue;
                        }
                        // DataTable columns do not accept Nullable<>, so int? becomes int, and
                        // null values are stored as DBNull.
                        Type cnType = Nullable.GetUnderlyingType(descriptor.PropertyType) ?? descriptor.PropertyType;
                        cnType = ConvertType(cnType, columnName);
                        // Columns.Add throws if two properties resolve to the same name.
                        table.Columns.Add(columnName, cnType);
                    }
                }

                // The same name resolution is repeated for each item, so every value lands in the
                // column created above.
                foreach (T item in list)
                {
                    DataRow row = table.NewRow();

                    foreach (PropertyDescriptor descriptor in properties)
                    {
                        string columnName = null;

                        foreach (Attribute attribute in descriptor.Attributes)
                        {
                            if (attribute is ColumnAttribute)
                            {
                                ColumnAttribute c = (ColumnAttribute)attribute;
                                columnName = c.ColumnName;
                                break;
                            }
                        }

                        if (!onlyColumn && String.IsNullOrWhiteSpace(columnName))
                        {
                            columnName = descriptor.Name;
                        }

                        if (!String.IsNullOrWhiteSpace(columnName))
                        {
                            if (byPassColumnList != null && byPassColumnList.Contains(columnName))
                            {
                                continue;
                            }
                            try
                            {
                                Object value = descriptor.GetValue(item);
                                // For a YN column a bool becomes "Y" or "N", which matches the
                                // string column type ConvertType chose for it.
                                value = ChangeType(value, columnName);
                                row[columnName] = value ?? DBNull.Value;
                            }
                            catch(Exception)
                            {
                                // A failing getter, YN text that is not "True" or "False", or a
                                // value the column type rejects leaves DBNull in that cell instead
                                // of aborting the table.
                                row[columnName] = DBNull.Value;
                            }
                        }
                    }

                    table.Rows.Add(row);
                }
            }

            return table;
        }

        /// <summary>
        /// Builds SqlBulkCopy mappings that use the same name for source and destination, taken
        /// from each property's Description, or from its property name when Description is blank.
        /// With onlyDescription true, properties without a Description are left out.
        /// ColumnAttribute is not consulted here, and the list's contents are not read; only its
        /// emptiness decides whether any mapping is produced.
        /// </summary>
        public static List<SqlBulkCopyColumnMapping> SetColumnMapping<T>(IList<T> list, PropertyDescriptorCollection paramProperties = null, bool onlyDescription = false)
        {
            var ret = new List<SqlBulkCopyColumnMapping>();

            if (list == null || list.Count == 0)
            {
                return ret;
            }

            PropertyDescriptorCollection properties = paramProperties ?? TypeDescriptor.GetProperties(typeof(T));
            foreach (PropertyDescriptor descriptor in properties)
            {
                if (onlyDescription)
                {
                    if (!String.IsNullOrWhiteSpace(descriptor.Description))
                    {
                        string columnName = descriptor.Description;

                        ret.Add(new SqlBulkCopyColumnMapping(columnName, columnName));
                    }
                }
                else
                {
                    string columnName = String.IsNullOrWhiteSpace(descriptor.Description) ? descriptor.Name : descriptor.Description;

                    ret.Add(new SqlBulkCopyColumnMapping(columnName, columnName));
                }
            }

            return ret;
        }

        /// <summary>
        /// Maps every column of table to a destination column of the same name, in column order; a
        /// null table or one with no columns gives an empty list. A table from ToDataTable already
        /// carries the column names chosen there.
        /// </summary>
        public static List<SqlBulkCopyColumnMapping> SetColumnMapping(DataTable table)
        {

            var ret = new List<SqlBulkCopyColumnMapping>();

            if (table == null || table.Columns.Count == 0)
            {
                return ret;
            }

            var ct = table.Columns.Count;

            for (int i = 0; i < ct; i++) {
                var columnName = table.Columns[i].ColumnName;
                ret.Add(new SqlBulkCopyColumnMapping(columnName, columnName));
            }

            return ret;
        }

        public static string TraceError(SqlBulkCopy bulkCopy, Exception ex)
        {

            try
            {
                return "";
            }
            catch (Exception) {
                return "";
            }
        }

        public static string ToSql<T>(string databaseTypeStr, ColumnMappingType mappingType, PropertyDescriptorCollection paramProperties = null, List<string> columnList = null, bool onlyColumn = false
            , bool contains = false, string delimiter = ",", string srcAlias = null)
        {
            // An unrecognised or null databaseTypeStr falls back to SqlServer. Parsing ignores
            // case, so "oracle" selects Oracle.
            DatabaseType databaseType = DatabaseType.SqlServer;
            if (Enum.TryParse(typeof(DatabaseType), databaseTypeStr, true, out Object dt)) {
                databaseType = (DatabaseType)dt;
            }

            var sb = new StringBuilder();

            Type type = typeof(T);
            if (type.IsValueType || type.Equals(typeof(string)))
            {
                // A scalar T has no columns, so the fragment is empty.
                return sb.ToString();
            }
            else
            {
                string paramChar = GetParamChar(databaseType);
                PropertyDescriptorCollection properties = paramProperties ?? TypeDescriptor.GetProperties(type);
                var isFirst = true;

                foreach (PropertyDescriptor descriptor in properties)
                {
                    string columnName = null;

                    foreach (Attribute attribute in descriptor.Attributes)
                    {
                        if (attribute is ColumnAttribute)
                        {
                            ColumnAttribute c = (ColumnAttribute)attribute;
                            columnName = c.ColumnName;
                            break;
                        }
                    }

                    if (!onlyColumn && String.IsNullOrWhiteSpace(columnName))
                    {
                        columnName = descriptor.Name;
                    }

                    // columnList filters by column name. With contains false (the default), listed
                    // columns are excluded; with contains true, only listed columns are kept; a
                    // null list keeps every column. For example, columnList [ID] with contains
                    // false drops ID.
                    if (!String.IsNullOrWhiteSpace(columnName) && (columnList == null || columnList.Contains(columnName) == contains))
                    {
                        // The delimiter goes before every entry after the first, so none trails.
                        if(!isFirst) sb.Append(delimiter);
                        if (mappingType == ColumnMappingType.ColumnName)
                        {
                            if(srcAlias == null) {
                                sb.AppendLine($"{columnName}");
                            } else {
                                sb.AppendLine($"{srcAlias}.{columnName}");
                            }
                        } else if (mappingType == ColumnMappingType.ParamName)
                        {
                            sb.AppendLine($"{paramChar}{columnName}");
                        } else if (mappingType == ColumnMappingType.ColumnAndParamName)
                        {
                            sb.AppendLine($"{columnName}={paramChar}{columnName}");
                        } else if (mappingType == ColumnMappingType.ColumnAndColumn)
                        {
                            if(srcAlias == null) {
                                sb.AppendLine($"{columnName}={columnName}");
                            } else {
                                sb.AppendLine($"{columnName}={srcAlias}.{columnName}");
                            }
                        }
                        isFirst = false;
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil inside a quoted literal. Null stays
        /// null, and the callers' string interpolation prints it as empty text.
        /// </summary>
        private static string ToSqlLiteral(object value)
        {
            return value?.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Renders T's mapped property values as a comma-separated list of SQL literals in property
        /// order. Column selection works as in ToSql, so with the same filters the values follow
        /// ToSql's column order. A value-type T is written as its ToString text, and a string T as
        /// one quoted literal.
        /// </summary>
        public static string ToDbValues<T>(T item, string databaseTypeStr, PropertyDescriptorCollection paramProperties = null, List<string> columnList = null, bool onlyColumn = false
            , bool contains = false)
        {
            DatabaseType databaseType = DatabaseType.SqlServer;
            if (Enum.TryParse(typeof(DatabaseType), databaseTypeStr, true, out Object dt))
            {
                databaseType = (DatabaseType)dt;
            }

            var lStr = new List<string>();

            Type type = typeof(T);
            if (type.IsValueType)
            {
                lStr.Add($"{item}");
            }
            else if (type.Equals(typeof(string)))
            {
                lStr.Add($"'{ToSqlLiteral(item)}'");
            }
            else
            {
                PropertyDescriptorCollection properties = paramProperties ?? TypeDescriptor.GetProperties(type);

                foreach (PropertyDescriptor descriptor in properties)
                {
                    string columnName = null;

                    Object value = null;

                    foreach (Attribute attribute in descriptor.Attributes)
                    {
                        if (attribute is ColumnAttribute)
                        {
                            ColumnAttribute c = (ColumnAttribute)attribute;
                            columnName = c.ColumnName;
                            break;
                        }
                    }

                    if (!onlyColumn && String.IsNullOrWhiteSpace(columnName))
                    {
                        columnName = descriptor.Name;
                    }

                    if (!String.IsNullOrWhiteSpace(columnName) && (columnList == null || columnList.Contains(columnName) == contains) )
                    {
                        try
                        {
                            Object v = descriptor.GetValue(item);
                            v = ChangeType(v, columnName);
                            value = v ?? DBNull.Value;
                        }
                        catch (Exception)
                        {
                            value = DBNull.Value;
                        }

                        // Binary properties are always written as the SQL keyword null; their data
                        // is not included.
                        if (descriptor.PropertyType == typeof(byte[])) { 
                            lStr.Add($"null");
                        }else if(type.Equals(typeof(string)))
                        {
                            lStr.Add($"'{ToSqlLiteral(value)}'");
                        } else if(descriptor.PropertyType.IsEnum || descriptor.PropertyType.IsValueType || descriptor.PropertyType.IsPrimitive)
                        {
                            // Numbers and enums are written unquoted in invariant form. Text (a bool
                            // on a YN column arrives as "Y"/"N"), other bools and dates are quoted, a
                            // date as yyyy-MM-dd HH:mm:ss. A missing value or DBNull is written as 0.
                            string numValue = (value == null || value is DBNull) ? "0" : Convert.ToString(value is Enum ? Convert.ToInt32(value) : value is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : value, CultureInfo.InvariantCulture);
                            // For example, properties Id=7, Rate=1.5m, UseYn=true and Name=O'Neil
                            // give 7,1.5,'Y','O''Neil'. A bool on a column not ending in YN gives
                            // 'True'.
                            lStr.Add(value is string || value is bool || value is DateTime ? $"'{ToSqlLiteral(numValue)}'" : $"{numValue}");
                        }
                        else
                        {
                            // Other reference types, such as strings, are quoted with their quotes
                            // doubled. A null or DBNull value prints as empty text and so becomes
                            // ''.
                            lStr.Add($"'{ToSqlLiteral(value)}'");
                        }

                    }
                }
            }
            // An empty list, for example when every column is filtered out, yields an empty
            // string.
            return lStr.IsNullOrEmpty()?"":String.Join(",", lStr);
        }

        /// <summary>
        /// Creates one provider-specific parameter per selected column, named by the bare column
        /// name and holding the converted value, with DBNull for null values or failed reads.
        /// Column selection matches ToSql and ToDbValues, so the parameters correspond to the
        /// markers ToSql writes in ParamName or ColumnAndParamName mode. A scalar T gives an empty
        /// list.
        /// </summary>
        public static List<DbParameter> ToDbParameters<T>(T item, string databaseTypeStr, PropertyDescriptorCollection paramProperties = null, List<string> columnList = null, bool onlyColumn = false
            , bool contains = false)
        {
            DatabaseType databaseType = DatabaseType.SqlServer;
            if (Enum.TryParse(typeof(DatabaseType), databaseTypeStr, true, out Object dt))
            {
                databaseType = (DatabaseType)dt;
            }

            var lParam = new List<DbParameter>();

            Type type = typeof(T);
            if (type.IsValueType || type.Equals(typeof(string)))
            {
                return lParam;
            }
            else
            {
                PropertyDescriptorCollection properties = paramProperties ?? TypeDescriptor.GetProperties(type);

                foreach (PropertyDescriptor descriptor in properties)
                {
                    string columnName = null;

                    Object value = null;

                    foreach (Attribute attribute in descriptor.Attributes)
                    {
                        if (attribute is ColumnAttribute)
                        {
                            ColumnAttribute c = (ColumnAttribute)attribute;
                            columnName = c.ColumnName;
                            break;
                        }
                    }

                    if (!onlyColumn && String.IsNullOrWhiteSpace(columnName))
                    {
                        columnName = descriptor.Name;
                    }

                    if (!String.IsNullOrWhiteSpace(columnName) && (columnList == null || columnList.Contains(columnName) == contains) )
                    {
                        try
                        {
                            Object v = descriptor.GetValue(item);
                            v = ChangeType(v, columnName);
                            value = v ?? DBNull.Value;
                        } catch(Exception)
                        {
                            value = DBNull.Value;
                        }
                        // The parameter class follows databaseType; SqlServer and any unrecognised
                        // value use SqlParameter.
                        switch (databaseType)
                        {
                            case DatabaseType.Tibero:
                                // byte[] properties get an explicitly typed binary parameter; for
                                // other values the provider infers the type from the value.
                                if (descriptor.PropertyType == typeof(byte[]))
                                {
                                    lParam.Add(new TiberoParameter(columnName, SqlDbType.VarBinary) {
                                        Value = value
                                    });
                                } else
                                {
                                    lParam.Add(new TiberoParameter(columnName, value));
                                }
                                break;
                            case DatabaseType.Oracle:
                                if (descriptor.PropertyType == typeof(byte[]))
                                {
                                    lParam.Add(new OracleParameter(columnName, OracleDbType.Blob)
                                    {
                                        Value = value
                                    });
                                }
                                else
                                {
                                    lParam.Add(new OracleParameter(columnName, value));
                                }
                                break;
                            case DatabaseType.Postgresql:
                                if (descriptor.PropertyType == typeof(byte[]))
                                {
                                    lParam.Add(new NpgsqlParameter(columnName, SqlDbType.VarBinary)
                                    {
                                        Value = value
                                    });
                                } else if (descriptor.PropertyType.IsEnum)
                                {
                                    // Enum values are sent as an integer, and DBNull becomes 0.
                                    // The unboxing cast needs the enum's underlying type to be
                                    // int.
                                    int intValue = (value == null || value is DBNull) ? 0 : (int)value;
                                    lParam.Add(new NpgsqlParameter(columnName, NpgsqlDbType.Integer)
                                    {
                                        Value = intValue
                                    });
                                } else
                                {
                                    lParam.Add(new NpgsqlParameter(columnName, value));
                                }
                                break;
                            default:
                                if (descriptor.PropertyType == typeof(byte[]))
                                {
                                    lParam.Add(new SqlParameter(columnName, SqlDbType.VarBinary)
                                    {
                                        Value = value
                                    });
                                }
                                else
                                {
                                    lParam.Add(new SqlParameter(columnName, value));
                                }
                                break;
                        }
                    }
                }

                return lParam;
            }
        }

        /// <summary>
        /// Appends " and NAME=&lt;marker&gt;NAME" for each parameter. Each clause begins with " and
        /// ", so the result can follow an existing condition. For example, parameters ID and SEQ
        /// with alias a on Oracle give " and a.ID=:ID and a.SEQ=:SEQ". An empty list gives an empty
        /// string.
        /// </summary>
        public static String ToWhere(List<DbParameter> paramList, String aliasA, string databaseTypeStr)
        {
            DatabaseType databaseType = DatabaseType.SqlServer;
            if (Enum.TryParse(typeof(DatabaseType), databaseTypeStr, true, out Object dt))
            {
                databaseType = (DatabaseType)dt;
            }

            var sb = new StringBuilder();

            string paramChar = GetParamChar(databaseType);

            for (int i = 0; i < paramList.Count; i++)
            {
                var paramNm = paramList[i].ParameterName;

                if (String.IsNullOrWhiteSpace(aliasA))
                {
                    sb.Append($" and {paramNm}={paramChar}{paramNm}");
                }
                else
                {
                    sb.Append($" and {aliasA}.{paramNm}={paramChar}{paramNm}");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Produces the same output as the DbParameter overload. List&lt;T&gt; is invariant, so a
        /// List&lt;SqlParameter&gt; cannot be passed to that overload.
        /// </summary>
        public static String ToWhere(List<SqlParameter> paramList, String aliasA, string databaseTypeStr)
        {
            DatabaseType databaseType = DatabaseType.SqlServer;
            if (Enum.TryParse(typeof(DatabaseType), databaseTypeStr, true, out Object dt))
            {
                databaseType = (DatabaseType)dt;
            }

            var sb = new StringBuilder();

            string paramChar = GetParamChar(databaseType);

            for (int i = 0; i < paramList.Count; i++)
            {
                var paramNm = paramList[i].ParameterName;

                if (String.IsNullOrWhiteSpace(aliasA))
                {
                    sb.Append($" and {paramNm}={paramChar}{paramNm}");
                }
                else
                {
                    sb.Append($" and {aliasA}.{paramNm}={paramChar}{paramNm}");
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// The same again for NpgsqlParameter lists; the marker still follows databaseTypeStr, not
        /// the parameters' provider.
        /// </summary>
        public static String ToWhere(List<NpgsqlParameter> paramList, String aliasA, string databaseTypeStr)
        {
            DatabaseType databaseType = DatabaseType.SqlServer;
            if (Enum.TryParse(typeof(DatabaseType), databaseTypeStr, true, out Object dt))
            {
                databaseType = (DatabaseType)dt;
            }

            var sb = new StringBuilder();

            string paramChar = GetParamChar(databaseType);

            for (int i = 0; i < paramList.Count; i++)
            {
                var paramNm = paramList[i].ParameterName;

                if (String.IsNullOrWhiteSpace(aliasA))
                {
                    sb.Append($" and {paramNm}={paramChar}{paramNm}");
                }
                else
                {
                    sb.Append($" and {aliasA}.{paramNm}={paramChar}{paramNm}");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Joins equality conditions between two aliases over the same column names, with " and "
        /// between them and no leading " and ". For example, columns X and Y with aliases a and b
        /// give "a.X=b.X and a.Y=b.Y".
        /// </summary>
        public static String ToWhere(List<string> columnList, String aliasA, String aliasB)
        {
            var sb = new StringBuilder();

            for (int i = 0; i < columnList.Count; i++)
            {
                var cnt = columnList[i];
                if (i != 0)
                {
                    sb.Append(" and ");
                }
                sb.Append($"{aliasA}.{cnt}={aliasB}.{cnt}");
                    
            }

            return sb.ToString();
        }

        /// <summary>
        /// Pairs columns by position across the two lists; [ID] on a and [REF_ID] on b give
        /// "a.ID=b.REF_ID". If the lists differ in length, nothing is produced and the result is an
        /// empty string.
        /// </summary>
        public static String ToWhere(List<string> columnAList, String aliasA, List<string> columnBList, String aliasB)
        {
            var sb = new StringBuilder();

            if(columnAList.Count == columnBList.Count)
            {
                for (int i = 0; i < columnAList.Count; i++)
                {
                    var cntA = columnAList[i];
                    var cntB = columnBList[i];
                    if (i != 0)
                    {
                        sb.Append(" and ");
                    }
                    sb.Append($"{aliasA}.{cntA}={aliasB}.{cntB}");
                }
            }

            return sb.ToString();
        }

        public static string GetParamChar(DatabaseType databaseType)
        {
            if (databaseType == DatabaseType.Tibero)
            {
                return ":";
            }
            else if (databaseType == DatabaseType.Oracle)
            {
                return ":";
            } else if(databaseType == DatabaseType.Postgresql)
            {
                return "@";
            }
            else
            {
                return "@";
            }
        }
    }


}
