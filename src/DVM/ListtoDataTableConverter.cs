using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace DVM
{
    public static class ListtoDataTableConverter
    {
        /// <summary>
        /// Makes a table with one column per public property of T, named after it, and one row
        /// per item.
        /// </summary>
        public static DataTable ToDataTable<T>(List<T> items)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);
            PropertyInfo[] props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in props)
            {
                Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                dataTable.Columns.Add(prop.Name, type);
            }
            foreach (T item in items)
            {
                object[] values = new object[props.Length];
                for (int i = 0; i < props.Length; i++)
                    values[i] = props[i].GetValue(item, null) ?? DBNull.Value;
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }
    }
}
