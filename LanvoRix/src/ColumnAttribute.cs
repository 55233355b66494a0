/*
 * Tags any code element with a column name that is fixed at construction and read back through
 * reflection.
 */
using System;

namespace LanvoRix
{
    [AttributeUsage(AttributeTargets.All)]
    public class ColumnAttribute : Attribute
    {
        public ColumnAttribute(string columnName)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; }
    }
}
