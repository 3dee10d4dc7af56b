/*
 * Converts between lists of objects and DataTables by reflection, matching each public property to
 * a column of the same name. ToDataTable builds its columns from T and adds one row per item, and
 * ToList copies matching non-empty cells into new T instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace ElsaVik
{
    /// <summary>
    /// dataTable转换成实体
    /// </summary>
    public static class FunDataTableExtensions
    {
        public static DataTable ToDataTable<T>(this List<T> list)
        {
            DataTable dt = new DataTable();
            List<PropertyInfo> pList = new List<PropertyInfo>();
            // A Nullable property gets a column of its underlying type, because a DataColumn can't
            // be typed as Nullable; an int? property gives an Int32 column.
            Array.ForEach<PropertyInfo>(typeof(T).GetProperties(), p => { pList.Add(p); dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType); });
            foreach (var item in list)
            {
                DataRow row = dt.NewRow();
                // A null property value is stored as DBNull, the DataTable marker for an empty
                // cell.
                pList.ForEach(p => row[p.Name] = p.GetValue(item, null) ?? DBNull.Value);
                dt.Rows.Add(row);
            }
            return dt;
        }

        public static List<T> ToList<T>(this DataTable table) where T : class, new()
        {
            List<T> list = new List<T>();
            List<PropertyInfo> pList = new List<PropertyInfo>();
            Array.ForEach<PropertyInfo>(typeof(T).GetProperties(), p => { if (table.Columns.IndexOf(p.Name) != -1) pList.Add(p); });
            foreach (DataRow item in table.Rows)
            {
                T t = new T();
                // DBNull cells are skipped, so those properties keep the values new T() gave them;
                // any other cell value must be assignable to the property type.
                pList.ForEach(p => { if (item[p.Name] != DBNull.Value) p.SetValue(t, item[p.Name], null); });
                list.Add(t);
            }
            return list;
        }
    }

}
