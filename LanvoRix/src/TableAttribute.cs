/*
 * Tags any code element with a table name that is set once at construction and read back through
 * reflection.
 */
using System;

namespace LanvoRix
{
    [AttributeUsage(AttributeTargets.All)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; }
    }
}
