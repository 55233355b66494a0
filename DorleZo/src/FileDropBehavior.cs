/*
 * Lets an element accept files dragged onto it and exposes their paths through DroppedFiles.
 * AllowDrop is switched on when the element loads. DragEnter and DragOver offer the copy effect
 * only for file-list data, and Drop stores the path array. The property's metadata doesn't bind
 * two-way by default, so a binding needs Mode=TwoWay for the paths to reach its source.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace DorleZo;

public class FileDropBehavior : Behavior<FrameworkElement>
{
    public static readonly DependencyProperty DroppedFilesProperty =
        DependencyProperty.Register(
            "DroppedFiles",
            typeof(string[]),
            typeof(FileDropBehavior),
            new FrameworkPropertyMetadata(null));

    public string[] DroppedFiles
    {
        get => (string[])GetValue(DroppedFilesProperty);
        set => SetValue(DroppedFilesProperty, value);
    }

    protected override void OnAttached()
    {
        base.OnAttached();
        AssociatedObject.Loaded += AssociatedObject_Loaded;
        AssociatedObject.Drop += AssociatedObject_Drop;
        AssociatedObject.DragEnter += AssociatedObject_DragEnter;
        AssociatedObject.DragOver += AssociatedObject_DragOver;
        AssociatedObject.DragLeave += AssociatedObject_DragLeave;
    }

    protected override void OnDetaching()
    {
        base.OnDetaching();
        AssociatedObject.Loaded -= AssociatedObject_Loaded;
        AssociatedObject.Drop -= AssociatedObject_Drop;
        AssociatedObject.DragEnter -= AssociatedObject_DragEnter;
        AssociatedObject.DragOver -= AssociatedObject_DragOver;
        AssociatedObject.DragLeave -= AssociatedObject_DragLeave;
    }

    private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
    {
        // Drops are enabled when the element loads rather than in OnAttached. This runs again each
        // time Loaded fires.
        AssociatedObject.AllowDrop = true;
    }

    private void AssociatedObject_Drop(object sender, DragEventArgs e)
    {
        // Other data, such as dragged text, leaves DroppedFiles unchanged.
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            // 获取拖入的文件列表
            DroppedFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
        }
    }

    private void AssociatedObject_DragEnter(object? sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            // 允许拖放操作
            e.Effects = DragDropEffects.Copy;
        }
        else
        {
            // 不允许拖放操作
            e.Effects = DragDropEffects.None;
        }
    }

    private void AssociatedObject_DragOver(object? sender, DragEventArgs e)
    {
        // 默认不允许拖放操作
        e.Effects = DragDropEffects.None;

        // DragOver fires repeatedly while the pointer moves, and the effect set here is what the
        // cursor shows, so the check from DragEnter is repeated.
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            // 允许拖放操作
            e.Effects = DragDropEffects.Copy;
        }
        else
        {
            // 不允许拖放操作
            e.Effects = DragDropEffects.None;
        }
    }

    private void AssociatedObject_DragLeave(object? sender, DragEventArgs e)
    {
    }
}
