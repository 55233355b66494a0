/*
 * Two COM-visible classes with dual class interfaces, so late-bound callers can reach their public
 * members by name. Bridge exposes Func, which returns its argument after a fixed prefix, an
 * int-keyed indexer published under the name "Items" and backed by a private dictionary, and a
 * child BridgeAnotherClass object.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace AlraVio
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class BridgeAnotherClass
    {
        public string Prop { get; set; } = "Example";
    public BridgeAnotherClass()
        {
        }
    }

    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class Bridge
    {
        public Bridge()
        {
        }
        public string Func(string param)
        {
            return $"Example: {param}";
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public string this[int index]
        {
            // Reading an index that was never set throws KeyNotFoundException, while setting one
            // adds it or overwrites it.
            get { return m_dictionary[index]; }
            set { m_dictionary[index] = value; }
        }
        public BridgeAnotherClass AnotherObject { get; set; } = new BridgeAnotherClass();
        Dictionary<int, string> m_dictionary = new Dictionary<int, string>();
    }
}
