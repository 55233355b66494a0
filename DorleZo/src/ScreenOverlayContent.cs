/*
 * A templated control with no properties of its own that declares two template parts for its style
 * to supply: a container element and a ContentPresenter. The static constructor sets its default
 * style key and turns off its Tab stop.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    /// <summary>
    /// WPF does not enforce TemplatePart attributes; they only advertise the expected part names
    /// and types.
    /// </summary>
    [TemplatePart(Name = "PART_Container", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Content", Type = typeof(ContentPresenter))]

    public class ScreenOverlayContent : System.Windows.Controls.Control
    {
        private FrameworkElement container;
        private ContentPresenter content;


        static ScreenOverlayContent()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ScreenOverlayContent), new FrameworkPropertyMetadata(typeof(ScreenOverlayContent)));
            IsTabStopProperty.OverrideMetadata(
                typeof(ScreenOverlayContent), new FrameworkPropertyMetadata(false));
        }
    }
}
