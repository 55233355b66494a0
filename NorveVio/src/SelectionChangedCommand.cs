using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// Runs a view model's ...SelectionChangedCommand with a picker's selected value (its selected item unless a
/// SelectedValuePath says otherwise) each time its own selection changes (project, company, filter pickers, tabs),
/// so the screens join those commands without code-behind.
/// </summary>
public static class SelectionChangedCommand
{
    public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(SelectionChangedCommand),
        new PropertyMetadata(null, (d, e) =>
        {
            if (d is Selector selector && e.OldValue is null)
                selector.SelectionChanged += (_, args) =>
                {
                    if (args.OriginalSource == selector) GetCommand(selector)?.Execute(selector.SelectedValue);
                };
        }));

    public static ICommand GetCommand(DependencyObject d) => (ICommand)d.GetValue(CommandProperty);
    public static void SetCommand(DependencyObject d, ICommand value) => d.SetValue(CommandProperty, value);
}
