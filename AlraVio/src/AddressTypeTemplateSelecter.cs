/*
 * Picks a WPF data template for each vWorldAddressInfo item from a resource dictionary loaded once
 * per selector instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace AlraVio
{
	public class AddressTypeTemplateSelecter : DataTemplateSelector
	{
		private readonly ResourceDictionary _resourceDictionary = new()
		{
			Source = new Uri("pack://application:,,,/AlraVio;component/Themes/CommonResources.xaml", UriKind.RelativeOrAbsolute)
		};

		public override DataTemplate? SelectTemplate(object? item, DependencyObject? container)
		{
			// Place인 경우
			if ((item as vWorldAddressInfo)!.IsPlace == true)
			{
				return (DataTemplate)_resourceDictionary["PlaceBoxTemplete"];
			}
			// Address인 경우
			else
			{
				return (DataTemplate)_resourceDictionary["AddressBoxTemplete"];
			}
		}
	}
}
