/*
 * An items control that lists toasts and drops each one when it expires. Items that are already
 * ToastItem instances serve as their own containers; other items get a new ToastItem wrapped
 * around them. Preparing a container subscribes to its Expired event and clearing it unsubscribes.
 * On expiry the handler maps the container back to its item and removes that item from
 * ItemsSource.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    public class ToastScreen : System.Windows.Controls.ItemsControl
    {
        public bool IsReversed
        {
            get { return (bool)GetValue(IsReversedProperty); }
            set { SetValue(IsReversedProperty, value); }
        }


        static ToastScreen()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ToastScreen), new FrameworkPropertyMetadata(typeof(ToastScreen)));
            IsTabStopProperty.OverrideMetadata(
                typeof(ToastScreen), new FrameworkPropertyMetadata(false));
        }

        public static readonly DependencyProperty IsReversedProperty =
             DependencyProperty.Register(
                 nameof(IsReversed),
                 typeof(bool),
                 typeof(ToastScreen),
                 new FrameworkPropertyMetadata(false)
             );


        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ToastItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ToastItem();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            if (element is ToastItem notiItem)
            {
                // Detaching first keeps a reused container from holding two subscriptions, which
                // would run the handler twice per expiry.
                notiItem.Expired -= ToastItem_Expired;
                notiItem.Expired += ToastItem_Expired;
            }
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            if (element is ToastItem notiItem)
            {
                notiItem.Expired -= ToastItem_Expired;
            }

            base.ClearContainerForItemOverride(element, item);
        }


        /// <summary>
        /// Removal happens only when ItemsSource implements IList; with items added straight to
        /// Items or a source that is not a list, the expired toast stays. With an observable list,
        /// the removal makes the control clear the container, which unsubscribes it.
        /// </summary>
        private void ToastItem_Expired(object? sender, EventArgs e)
        {
            var item = ItemContainerGenerator.ItemFromContainer((ToastItem)sender);

            if (ItemsSource is System.Collections.IList list)
            {
                list.Remove(item);
            }
        }
    }
}
