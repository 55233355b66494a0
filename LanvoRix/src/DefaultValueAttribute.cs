/*
 * Attaches a text default value to any code element. Its short name clashes with
 * System.ComponentModel's DefaultValueAttribute when both namespaces are imported.
 */
using System;

namespace LanvoRix
{
    [AttributeUsage(AttributeTargets.All)]
    public class DefaultValueAttribute : Attribute
    {
        public DefaultValueAttribute(string defaultValue)
        {
            DefaultValue = defaultValue;
        }

        public string DefaultValue { get; }
    }
}
