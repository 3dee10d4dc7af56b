// Stand-in for the SqlSugar ORM (not served): the mapping attributes the model classes carry.
using System;

namespace SqlSugar
{
    /// <summary>Maps a class to a table; without it the table is the class name.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTable : Attribute
    {
        public SugarTable(string tableName) { TableName = tableName; }
        public string TableName { get; }
    }

    /// <summary>Marks a property as the key, or as not mapped to any column.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsIgnore { get; set; }
        public bool IsNullable { get; set; }
    }
}
