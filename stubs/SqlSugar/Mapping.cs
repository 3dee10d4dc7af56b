// Stand-in for SqlSugar's entity mapping: a class's table, columns and keys, and result rows read into objects.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SqlSugar
{
    /// <summary>
    /// Names come only from SugarTable (or else the class name) and from property names, so a
    /// SugarColumn ColumnName is never applied as SqlSugar applies it. Only IsIgnore and
    /// IsPrimaryKey are read from SugarColumn, and each type's result is cached for the life of the
    /// process.
    /// </summary>
    internal class EntityInfo
    {
        static readonly ConcurrentDictionary<Type, EntityInfo> cache = new ConcurrentDictionary<Type, EntityInfo>();
        public string Table;
        public List<PropertyInfo> Columns, Keys;

        public static EntityInfo Get(Type t) { return cache.GetOrAdd(t, x => new EntityInfo(x)); }

        EntityInfo(Type t)
        {
            Table = t.GetCustomAttribute<SugarTable>()?.TableName ?? t.Name;
            Columns = t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetCustomAttribute<SugarColumn>()?.IsIgnore != true).ToList();
            Keys = Columns.Where(p => p.GetCustomAttribute<SugarColumn>()?.IsPrimaryKey == true).ToList();
        }

        public static string Q(string name) { return "`" + name + "`"; }

        public string ColumnList() { return string.Join(",", Columns.Select(c => Q(c.Name))); }
    }

    internal static class Mapper
    {
        // Columns go to the property of the same name (exact case first, then any case); others are skipped.
        public static List<T> Read<T>(DbDataReader r)
        {
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite && p.GetIndexParameters().Length == 0).ToList();
            var map = new PropertyInfo[r.FieldCount];
            for (int i = 0; i < map.Length; i++)
            {
                var n = r.GetName(i);
                map[i] = props.FirstOrDefault(p => p.Name == n) ?? props.FirstOrDefault(p => string.Equals(p.Name, n, StringComparison.OrdinalIgnoreCase));
            }
            var list = new List<T>();
            while (r.Read())
            {
                var o = (T)Activator.CreateInstance(typeof(T));
                for (int i = 0; i < map.Length; i++)
                {
                    if (map[i] != null && !r.IsDBNull(i))
                    {
                        var t = Nullable.GetUnderlyingType(map[i].PropertyType) ?? map[i].PropertyType;
                        var v = r.GetValue(i);
                        map[i].SetValue(o, t.IsInstanceOfType(v) ? v : Convert.ChangeType(v, t, CultureInfo.InvariantCulture));
                    }
                }
                list.Add(o);
            }
            return list;
        }

        public static DataTable ReadTable(DbDataReader r)
        {
            var t = new DataTable();
            for (int i = 0; i < r.FieldCount; i++)
            {
                var n = r.GetName(i);
                while (t.Columns.Contains(n)) n += i;
                t.Columns.Add(n, r.GetFieldType(i));
            }
            var vals = new object[r.FieldCount];
            while (r.Read())
            {
                r.GetValues(vals);
                t.Rows.Add(vals);
            }
            return t;
        }
    }
}
