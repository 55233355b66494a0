// Stand-in for the DevExpress WPF Map XAML namespace mapping (xmlns "http://schemas.devexpress.com/winfx/2008/xaml/map").
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/map", "DevExpress.Xpf.Map")]
[assembly: XmlnsPrefix("http://schemas.devexpress.com/winfx/2008/xaml/map", "dxm")]
