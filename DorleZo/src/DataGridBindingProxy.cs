/*
 * Holds any object in the Data dependency property; as a Freezable it can sit in resources, and
 * CreateInstanceCore lets WPF clone it by creating a new, empty proxy.
 */
using System.Windows;

namespace DorleZo
{
    /// <summary>
    /// DataGrid 绑定代理
    /// </summary>
    public class DataGridBindingProxy : Freezable
    {
        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(DataGridBindingProxy));

        protected override Freezable CreateInstanceCore()
        {
            return new DataGridBindingProxy();
        }
    }
}
