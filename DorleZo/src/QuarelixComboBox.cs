/*
 * A WPF combo box that can run as a normal single-select list or as a multi-select list of
 * checkable items, and that exposes popup header, footer, placeholder and drop-down width settings
 * for its template. When IsMultiSelectable is on, each realized QuarelixComboBoxItem gets
 * IsCheckable set and its IsCheckedChanged event routed to the box. Every check change rebuilds
 * SelectedItems from the checked containers, then refreshes DisplayName and IsAllChecked. Setting
 * IsAllChecked pushes the value back onto every realized container. A guard flag stops that
 * feedback loop while a rebuild runs. Drop-down width limits are copied into read-only Display
 * properties on load, resize, visibility change and property change, using ActualWidth as a floor.
 */
using LanvoRix;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace DorleZo
{
    /// <summary>
    /// Adds checkbox multi-selection on top of the normal ComboBox single selection, along with
    /// template-facing appearance properties. The multi-selection result lives in SelectedItems and
    /// DisplayName, not in SelectedItem.
    /// </summary>
    public class QuarelixComboBox : ComboBox
    {
        /// <summary>
        /// Stays true only while UpdateCheckedItemsFromItemIsCheckedChanged runs. Writing
        /// IsAllChecked at the end of a rebuild therefore does not re-enter IsAllChecked_Changed
        /// and overwrite every container's check. The finally block clears it again.
        /// </summary>
        private bool isAllCheckedUpdating = false;

        /// <summary>
        /// Binds two-way by default. In multi-select mode a rebuild replaces it with a new
        /// ObservableCollection instead of changing the old one, so bindings get a new reference on
        /// each check change.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(
           nameof(SelectedItems), typeof(IEnumerable<object>), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(default(IEnumerable<object>), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public IEnumerable<object> SelectedItems
        {
            get { return (IEnumerable<object>)GetValue(SelectedItemsProperty); }
            set { SetValue(SelectedItemsProperty, value); }
        }

        /// <summary>
        /// Written only by the multi-select rebuild: a summary of the checked items, or an empty
        /// string when none are checked.
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register(
            nameof(DisplayName), typeof(string), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(""));
        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        /// <summary>
        /// Reuses Border's CornerRadius property through AddOwner, so it starts with Border's
        /// default metadata.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = Border.CornerRadiusProperty.AddOwner(typeof(QuarelixComboBox));
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public static readonly DependencyProperty PlaceholderTextProperty = DependencyProperty.Register(
            nameof(PlaceholderText), typeof(string), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public string PlaceholderText
        {
            get { return (string)GetValue(PlaceholderTextProperty); }
            set { SetValue(PlaceholderTextProperty, value); }
        }

        public static readonly DependencyProperty PopupTitleProperty = DependencyProperty.Register(
        nameof(PopupTitle), typeof(string), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public string PopupTitle
        {
            get { return (string)GetValue(PopupTitleProperty); }
            set { SetValue(PopupTitleProperty, value); }
        }

        public static readonly DependencyProperty IndicatorVisibilityProperty = DependencyProperty.Register(
        nameof(IndicatorVisibility), typeof(Visibility), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(Visibility.Visible));
        public Visibility IndicatorVisibility
        {
            get { return (Visibility)GetValue(IndicatorVisibilityProperty); }
            set { SetValue(IndicatorVisibilityProperty, value); }
        }

        public static readonly DependencyProperty IndicatorSourceProperty = DependencyProperty.Register(
        nameof(IndicatorSource), typeof(ImageSource), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public ImageSource IndicatorSource
        {
            get { return (ImageSource)GetValue(IndicatorSourceProperty); }
            set { SetValue(IndicatorSourceProperty, value); }
        }

        public static readonly DependencyProperty CustomSelectionBoxItemTemplateProperty = DependencyProperty.Register(
        nameof(CustomSelectionBoxItemTemplate), typeof(DataTemplate), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public DataTemplate CustomSelectionBoxItemTemplate
        {
            get { return (DataTemplate)GetValue(CustomSelectionBoxItemTemplateProperty); }
            set { SetValue(CustomSelectionBoxItemTemplateProperty, value); }
        }

        public static readonly DependencyProperty IsErrorHiddenProperty = DependencyProperty.Register(
        nameof(IsErrorHidden), typeof(bool), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(false));
        public bool IsErrorHidden
        {
            get { return (bool)GetValue(IsErrorHiddenProperty); }
            set { SetValue(IsErrorHiddenProperty, value); }
        }

        public static readonly DependencyProperty IsAdjustableDropDownWidthProperty = DependencyProperty.Register(
        nameof(IsAdjustableDropDownWidth), typeof(bool), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(true));
        public bool IsAdjustableDropDownWidth
        {
            get { return (bool)GetValue(IsAdjustableDropDownWidthProperty); }
            set { SetValue(IsAdjustableDropDownWidthProperty, value); }
        }

        /// <summary>
        /// NaN, the default, means no explicit minimum, so the displayed minimum follows
        /// ActualWidth alone. The change callback recomputes DisplayMinDropDownWidth at once.
        /// </summary>
        public static readonly DependencyProperty MinDropDownWidthProperty = DependencyProperty.Register(
        nameof(MinDropDownWidth), typeof(double), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(double.NaN, MinDropDownWidthProperty_Changed));
        [System.ComponentModel.TypeConverter(typeof(System.Windows.LengthConverter))]
        public double MinDropDownWidth
        {
            get { return (double)GetValue(MinDropDownWidthProperty); }
            set { SetValue(MinDropDownWidthProperty, value); }
        }

        /// <summary>
        /// Read-only outside the class. Only UpdateDisplayMinDropDownWidth sets it, and it stays 0
        /// until that runs with IsAdjustableDropDownWidth true.
        /// </summary>
        private static readonly DependencyPropertyKey DisplayMinDropDownWidthPropertyKey = DependencyProperty.RegisterReadOnly(
        nameof(DisplayMinDropDownWidth), typeof(double), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(default(double)));
        public static readonly DependencyProperty DisplayMinDropDownWidthProperty = DisplayMinDropDownWidthPropertyKey.DependencyProperty;
        public double DisplayMinDropDownWidth
        {
            get { return (double)GetValue(DisplayMinDropDownWidthProperty); }
            private set { SetValue(DisplayMinDropDownWidthPropertyKey, value); }
        }
        private static void MinDropDownWidthProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (QuarelixComboBox)d;
            control.UpdateDisplayMinDropDownWidth();
        }


        /// <summary>
        /// Defaults to double.MaxValue. Any change recomputes DisplayMaxDropDownWidth through the
        /// callback.
        /// </summary>
        public static readonly DependencyProperty MaxDropDownWidthProperty = DependencyProperty.Register(
        nameof(MaxDropDownWidth), typeof(double), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(double.MaxValue, MaxDropDownWidthProperty_Changed));
        [System.ComponentModel.TypeConverter(typeof(System.Windows.LengthConverter))]
        public double MaxDropDownWidth
        {
            get { return (double)GetValue(MaxDropDownWidthProperty); }
            set { SetValue(MaxDropDownWidthProperty, value); }
        }

        /// <summary>
        /// Read-only outside the class. Only UpdateDisplayMaxDropDownWidth writes it, under the
        /// same IsAdjustableDropDownWidth condition as the minimum.
        /// </summary>
        private static readonly DependencyPropertyKey DisplayMaxDropDownWidthPropertyKey = DependencyProperty.RegisterReadOnly(
        nameof(DisplayMaxDropDownWidth), typeof(double), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(default(double)));
        public static readonly DependencyProperty DisplayMaxDropDownWidthProperty = DisplayMaxDropDownWidthPropertyKey.DependencyProperty;
        public double DisplayMaxDropDownWidth
        {
            get { return (double)GetValue(DisplayMaxDropDownWidthProperty); }
            private set { SetValue(DisplayMaxDropDownWidthPropertyKey, value); }
        }

        private static void MaxDropDownWidthProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (QuarelixComboBox)d;
            control.UpdateDisplayMaxDropDownWidth();
        }


        public static readonly DependencyProperty PopupHeaderProperty = DependencyProperty.Register(
        nameof(PopupHeader), typeof(object), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public object PopupHeader
        {
            get { return GetValue(PopupHeaderProperty); }
            set { SetValue(PopupHeaderProperty, value); }
        }

        public static readonly DependencyProperty PopupHeaderTemplateProperty = DependencyProperty.Register(
        nameof(PopupHeaderTemplate), typeof(DataTemplate), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public DataTemplate PopupHeaderTemplate
        {
            get { return (DataTemplate)GetValue(PopupHeaderTemplateProperty); }
            set { SetValue(PopupHeaderTemplateProperty, value); }
        }

        public static readonly DependencyProperty PopupHeaderPaddingProperty = DependencyProperty.Register(
        nameof(PopupHeaderPadding), typeof(Thickness), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(default(Thickness)));
        public Thickness PopupHeaderPadding
        {
            get { return (Thickness)GetValue(PopupHeaderPaddingProperty); }
            set { SetValue(PopupHeaderPaddingProperty, value); }
        }


        public static readonly DependencyProperty PopupFooterProperty = DependencyProperty.Register(
        nameof(PopupFooter), typeof(object), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public object PopupFooter
        {
            get { return GetValue(PopupFooterProperty); }
            set { SetValue(PopupFooterProperty, value); }
        }

        public static readonly DependencyProperty PopupFooterTemplateProperty = DependencyProperty.Register(
        nameof(PopupFooterTemplate), typeof(DataTemplate), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public DataTemplate PopupFooterTemplate
        {
            get { return (DataTemplate)GetValue(PopupFooterTemplateProperty); }
            set { SetValue(PopupFooterTemplateProperty, value); }
        }

        public static readonly DependencyProperty PopupFooterPaddingProperty = DependencyProperty.Register(
        nameof(PopupFooterPadding), typeof(Thickness), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(default(Thickness)));
        public Thickness PopupFooterPadding
        {
            get { return (Thickness)GetValue(PopupFooterPaddingProperty); }
            set { SetValue(PopupFooterPaddingProperty, value); }
        }



        public static readonly DependencyProperty IsStayDropDownOpenProperty = DependencyProperty.Register(
        nameof(IsStayDropDownOpen), typeof(bool), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(false));
        public bool IsStayDropDownOpen
        {
            get { return (bool)GetValue(IsStayDropDownOpenProperty); }
            set { SetValue(IsStayDropDownOpenProperty, value); }
        }

        public static readonly DependencyProperty ContentIsHitTestVisibleProperty = DependencyProperty.Register(
        nameof(ContentIsHitTestVisible), typeof(bool), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(false));
        public bool ContentIsHitTestVisible
        {
            get { return (bool)GetValue(ContentIsHitTestVisibleProperty); }
            set { SetValue(ContentIsHitTestVisibleProperty, value); }
        }


        public static readonly DependencyProperty IsMultiSelectableProperty = DependencyProperty.Register(
        nameof(IsMultiSelectable), typeof(bool), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(false, IsMultiSelectable_Changed));
        public bool IsMultiSelectable
        {
            get { return (bool)GetValue(IsMultiSelectableProperty); }
            set { SetValue(IsMultiSelectableProperty, value); }
        }
        /// <summary>
        /// Switching the mode on hooks and marks the containers that already exist. Switching it
        /// off clears IsCheckable on realized containers, which also removes their space-key
        /// toggle, and detaches the box's handler. SelectedItems and DisplayName keep their last
        /// values.
        /// </summary>
        private static void IsMultiSelectable_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (QuarelixComboBox)d;
            if (control.IsMultiSelectable)
            {
                // Item에 IsChecked에 대한 EventHandler 설정하기 (IsMultiSelectable = true 인 경우에만)
                control.RegisterItemIsCheckedEventHandler();
            }
            else
            {
                control.UnregisterItemIsCheckedEventHandler();
            }            
        }


        public static readonly DependencyProperty IsAllCheckableProperty = DependencyProperty.Register(
        nameof(IsAllCheckable), typeof(bool), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(false));
        public bool IsAllCheckable
        {
            get { return (bool)GetValue(IsAllCheckableProperty); }
            set { SetValue(IsAllCheckableProperty, value); }
        }

        /// <summary>
        /// Two-way state: user code can set it to check or uncheck everything, and each rebuild
        /// writes it back from the containers' actual checks.
        /// </summary>
        public static readonly DependencyProperty IsAllCheckedProperty = DependencyProperty.Register(
        nameof(IsAllChecked), typeof(bool), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(false, IsAllChecked_Changed));
        public bool IsAllChecked
        {
            get { return (bool)GetValue(IsAllCheckedProperty); }
            set { SetValue(IsAllCheckedProperty, value); }
        }
        /// <summary>
        /// Acts only when multi-select and all-checkable are both on and no rebuild is running.
        /// Only realized containers change, because ContainerFromItem returns null for items
        /// without a generated container. Trace with three unchecked items set to true: checking
        /// the first fires a rebuild that counts one of three and sets IsAllChecked false under the
        /// guard. The loop still uses its local true and checks the other two. The last rebuild
        /// sets IsAllChecked back to true.
        /// </summary>
        private static void IsAllChecked_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (QuarelixComboBox)d;
            if (!control.IsMultiSelectable || !control.IsAllCheckable || control.isAllCheckedUpdating) { return; }
            else
            {
                bool isChecked = (bool)e.NewValue;
                foreach (var item in control.Items)
                {
                    if (control.ItemContainerGenerator.ContainerFromItem(item) is QuarelixComboBoxItem container)
                    {
                        container.IsChecked = isChecked;
                    }
                }
            }
        }

        public static readonly DependencyProperty EmptyMessageProperty = DependencyProperty.Register(
        nameof(EmptyMessage), typeof(string), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public string EmptyMessage
        {
            get { return (string)GetValue(EmptyMessageProperty); }
            set { SetValue(EmptyMessageProperty, value); }
        }

        public static readonly DependencyProperty IsUnSelectableProperty = DependencyProperty.Register(
        nameof(IsUnSelectable), typeof(bool), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(false));
        public bool IsUnSelectable
        {
            get { return (bool)GetValue(IsUnSelectableProperty); }
            set { SetValue(IsUnSelectableProperty, value); }
        }
        /// <summary>
        /// Read-only command created in the constructor. Running it clears SelectedItem, which
        /// affects only the single-select value, not the checked items.
        /// </summary>
        private static readonly DependencyPropertyKey UnSelectCommandPropertyKey = DependencyProperty.RegisterReadOnly(
        nameof(UnSelectCommand), typeof(ICommand), typeof(QuarelixComboBox), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty UnSelectCommandProperty = UnSelectCommandPropertyKey.DependencyProperty;
        public ICommand UnSelectCommand
        {
            get { return (ICommand)GetValue(UnSelectCommandProperty); }
            private set { SetValue(UnSelectCommandPropertyKey, value); }
        }



        /// <summary>
        /// Points the default style key at this type so WPF looks up a theme style for
        /// QuarelixComboBox instead of the ComboBox style.
        /// </summary>
        static QuarelixComboBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(QuarelixComboBox), new FrameworkPropertyMetadata(typeof(QuarelixComboBox)));
        }

        /// <summary>
        /// The four lifecycle handlers keep the Display widths and item check wiring current.
        /// Loaded and Unloaded pair up so each load re-attaches what unload detached.
        /// </summary>
        public QuarelixComboBox()
        {
            UnSelectCommand = new RelayCommand(() =>
            {
                SelectedItem = null;
            });
            Loaded += QuarelixComboBox_Loaded;
            Unloaded += QuarelixComboBox_Unloaded;
            SizeChanged += QuarelixComboBox_SizeChanged;
            IsVisibleChanged += QuarelixComboBox_IsVisibleChanged;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var placeholderText = GetTemplateChild($"{nameof(PlaceholderText)}");
            var placeholderText_textblock = placeholderText as TextBlock;
        }

        // overrined methods

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that are already QuarelixComboBoxItem instances act as their own containers,
            // so GetContainerForItemOverride never runs for them. Their check wiring comes only
            // from RegisterItemIsCheckedEventHandler.
            return item is QuarelixComboBoxItem;
        }
        /// <summary>
        /// New containers are subscribed here as well as in RegisterItemIsCheckedEventHandler so
        /// containers realized later still report check changes and show their checkbox.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            QuarelixComboBoxItem container = new QuarelixComboBoxItem();
            if (IsMultiSelectable)
            {
                container.IsCheckable = true;
                // Removing before adding keeps one subscription per container even if this code
                // and RegisterItemIsCheckedEventHandler both reach the same container.
                container.IsCheckedChanged -= ComboBoxItem_IsCheckedChanged;
                container.IsCheckedChanged += ComboBoxItem_IsCheckedChanged;
            }
            return container;
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // A new ItemsSource brings new containers, so they must be hooked again. If the
            // control is not loaded yet, or containers are still being generated, the call returns
            // early or waits on StatusChanged instead.
            RegisterItemIsCheckedEventHandler();
        }

        /// <summary>
        /// ActualWidth is known by Loaded, so both Display widths are computed here first.
        /// Containers usually exist by now, so multi-select wiring is attempted as well.
        /// </summary>
        private void QuarelixComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateDisplayMinDropDownWidth();
            UpdateDisplayMaxDropDownWidth();
            RegisterItemIsCheckedEventHandler();
        }

        private void QuarelixComboBox_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches container handlers so unloaded containers do not keep calling back into the
            // box. Loaded attaches them again if the control returns.
            UnregisterItemIsCheckedEventHandler();
        }

        /// <summary>
        /// The Display widths depend on ActualWidth, so each resize recomputes both.
        /// </summary>
        private void QuarelixComboBox_SizeChanged(object? sender, SizeChangedEventArgs e)
        {
            UpdateDisplayMinDropDownWidth();
            UpdateDisplayMaxDropDownWidth();
        }

        private void QuarelixComboBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible triggers a recompute, because ActualWidth can change
            // while the control is hidden.
            if (IsVisible)
            {
                UpdateDisplayMinDropDownWidth();
                UpdateDisplayMaxDropDownWidth();
            }
        }

        /// <summary>
        /// The displayed minimum is never narrower than the box itself. With ActualWidth 120:
        /// MinDropDownWidth NaN gives 120, 200 gives 200, and 80 gives 120.
        /// </summary>
        private void UpdateDisplayMinDropDownWidth()
        {
            // When adjustment is off, both Display values keep whatever they last held, which is 0
            // if never computed.
            if (IsAdjustableDropDownWidth == false) { return; }

            double actualWidth = ActualWidth;
            double minDropDownWidth = MinDropDownWidth;

            if (double.IsNaN(minDropDownWidth))
            {
                DisplayMinDropDownWidth = actualWidth;
            }
            else
            {
                DisplayMinDropDownWidth = Math.Max(actualWidth, minDropDownWidth);
            }
        }

        /// <summary>
        /// Takes the larger of ActualWidth and MaxDropDownWidth, falling back to ActualWidth for
        /// NaN. With ActualWidth 120: the default MaxValue stays MaxValue, 300 gives 300, and 100
        /// gives 120.
        /// </summary>
        private void UpdateDisplayMaxDropDownWidth()
        {
            if (IsAdjustableDropDownWidth == false) { return; }
            double actualWidth = ActualWidth;
            double maxDropDownWidth = MaxDropDownWidth;

            if (double.IsNaN(maxDropDownWidth))
            {
                DisplayMaxDropDownWidth = actualWidth;
            }
            else
            {
                DisplayMaxDropDownWidth = Math.Max(actualWidth, maxDropDownWidth);
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
        }




        /// <summary>
        /// A check can change while the generator is still building containers, when some items
        /// cannot be looked up yet. In that case the rebuild waits for StatusChanged, and the
        /// rebuild's finally block detaches the wait again.
        /// </summary>
        private void ComboBoxItem_IsCheckedChanged(object? s, EventArgs e)
        {
            if (ItemContainerGenerator == null) { return; }
            if (ItemContainerGenerator.Status == GeneratorStatus.GeneratingContainers)
            {
                ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
            }
            else
            {
                UpdateCheckedItemsFromItemIsCheckedChanged();
            }
        }

        /// <summary>
        /// Ignores every status except ContainersGenerated, so the subscription stays attached
        /// through intermediate statuses. Once generation finishes, it hooks the new containers and
        /// then rebuilds the selection.
        /// </summary>
        private void ItemContainerGenerator_StatusChanged(object? sender, EventArgs e)
        {
            if (ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                RegisterItemIsCheckedEventHandler();
                UpdateCheckedItemsFromItemIsCheckedChanged();
            }
        }

        /// <summary>
        /// Rebuilds the multi-select result from scratch on each call by walking Items in order.
        /// Any single check change therefore produces a full, ordered snapshot instead of an
        /// incremental add or remove.
        /// </summary>
        private void UpdateCheckedItemsFromItemIsCheckedChanged()
        {
            try
            {
                if (!IsMultiSelectable) return;
                // Clears the single selection so a leftover SelectedItem does not sit alongside
                // the checked set.
                SelectedIndex = -1;
                if (SelectedItems == null)
                {
                    SelectedItems = new ObservableCollection<object>();
                }
                ObservableCollection<object> selectedItemsTemp = new ObservableCollection<object>();

                isAllCheckedUpdating = true;
                bool isAllItemCheckedTemp = true;
                // Only realized containers count. An item with no generated container is neither
                // collected nor able to clear the all-checked flag. Container.Content is what gets
                // collected: for generated containers that is the data item itself.
                foreach (var item in this.Items)
                {
                    if (this.ItemContainerGenerator.ContainerFromItem(item) is QuarelixComboBoxItem container)
                    {
                        if (container.IsChecked)
                        {
                            selectedItemsTemp?.Add(container.Content);
                        }
                        if (IsAllCheckable)
                        {
                            // When IsAllCheckable is false this never runs, so the flag stays true
                            // and IsAllChecked ends as true after every rebuild. Its change
                            // callback ignores that value, because it returns early when
                            // IsAllCheckable is false.
                            isAllItemCheckedTemp = isAllItemCheckedTemp && container.IsChecked;
                        }
                    }
                }
                // Assigned as a new collection so two-way bindings receive the new reference. The
                // Any check below reads this new value.
                SelectedItems = selectedItemsTemp;
                if (SelectedItems.Any())
                {
                    DisplayName = SelectedItems.AggregatedPrint(true, ",", 1, "항목");
                }
                else
                {
                    DisplayName = "";
                }
                // Runs while isAllCheckedUpdating is still true, so IsAllChecked_Changed returns
                // early. Changing the flag here never re-checks the containers.
                IsAllChecked = isAllItemCheckedTemp;
            }
            catch (Exception ex)
            {
                // Any exception is logged with its type, message and stack trace, then swallowed.
                // The finally block still resets the state.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
            finally
            {
                // Always clears the guard and detaches the StatusChanged handler, whether this
                // rebuild ran directly or from a generator status change. Removing a handler that
                // is not attached has no effect.
                isAllCheckedUpdating = false;
                this.ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
            }
        }

        /// <summary>
        /// Safe to call often: it does nothing unless the box is multi-select and loaded. If
        /// containers are not ready yet, it defers itself through StatusChanged.
        /// </summary>
        private void RegisterItemIsCheckedEventHandler()
        {
            // Multi 선택인 경우만 처리합니다.
            if (!IsMultiSelectable || !IsLoaded) { return; }

            if (ItemContainerGenerator == null) { return; }
            if (ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
            {
                // Removing first means repeated early calls leave at most one StatusChanged
                // subscription from this path.
                ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
                ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;
                return;
            }
            // Marks every realized container as checkable, which also turns on its space-key
            // toggle. It then subscribes the box to its check changes, using remove-then-add so
            // each container keeps one subscription.
            foreach (var item in Items)
            {
                if (ItemContainerGenerator.ContainerFromItem(item) is QuarelixComboBoxItem container)
                {
                    container.IsCheckable = true;

                    // 아이템의 체크 상태가 바뀌면 선택 상태가 바뀌도록 합니다.
                    container.IsCheckedChanged -= ComboBoxItem_IsCheckedChanged;
                    container.IsCheckedChanged += ComboBoxItem_IsCheckedChanged;
                }
            }
        }

        /// <summary>
        /// Runs whatever the IsMultiSelectable value is, so unloading a single-select box just
        /// clears IsCheckable on containers that already have it false.
        /// </summary>
        private void UnregisterItemIsCheckedEventHandler()
        {
            // 체크 상태 변화에 대한 이벤트 핸들러를 삭제합니다.
            foreach (var item in Items)
            {
                if (ItemContainerGenerator.ContainerFromItem(item) is QuarelixComboBoxItem container)
                {
                    container.IsCheckable = false;
                    container.IsCheckedChanged -= ComboBoxItem_IsCheckedChanged;
                }
            }
        }



        /// <summary>
        /// One third of the primary screen height, for example 360 on a 1080-pixel-high screen. It
        /// is read fresh on every access.
        /// </summary>
        public static double DefaultMaxDropDownHeight
        {
            get
            {
                return SystemParameters.PrimaryScreenHeight / 3;
            }
        }
        /// <summary>
        /// Two thirds of the primary screen height, for example 720 on a 1080-pixel-high screen.
        /// </summary>
        public static double DefaultMaxDropDownHeight2
        {
            get
            {
                return SystemParameters.PrimaryScreenHeight * 2 / 3;
            }
        }
    }
    /// <summary>
    /// A ComboBoxItem that can show a check state and report its changes to the owning
    /// QuarelixComboBox through a plain CLR event.
    /// </summary>
    public class QuarelixComboBoxItem : ComboBoxItem
    {
        /// <summary>
        /// The owning box sets this in multi-select mode. Each change attaches or detaches the
        /// space-key toggle through ApplyIsCheckable.
        /// </summary>
        public static readonly DependencyProperty IsCheckableProperty = DependencyProperty.Register(
            nameof(IsCheckable), typeof(bool), typeof(QuarelixComboBoxItem), new FrameworkPropertyMetadata(false, OnIsCheckableChanged));
        public bool IsCheckable
        {
            get { return (bool)GetValue(IsCheckableProperty); }
            set { SetValue(IsCheckableProperty, value); }
        }
        private static void OnIsCheckableChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (QuarelixComboBoxItem)d;
            control.ApplyIsCheckable((bool)e.NewValue);
        }

        /// <summary>
        /// A dependency property callback runs only when the value actually changes, so setting
        /// IsChecked to its current value raises no IsCheckedChanged and causes no rebuild.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
            nameof(IsChecked), typeof(bool), typeof(QuarelixComboBoxItem), new FrameworkPropertyMetadata(false, OnIsCheckedChanged));
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }
        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (QuarelixComboBoxItem)d;
            control.OnIsCheckedChanged();
        }

        /// <summary>
        /// The owning box subscribes here to rebuild SelectedItems. The event carries no data, so
        /// subscribers read IsChecked from the sender or container.
        /// </summary>
        public event EventHandler? IsCheckedChanged;
        /// <summary>
        /// Protected and virtual, so a derived item can add work on a check change. An override
        /// must call this base method or the box stops receiving updates.
        /// </summary>
        protected virtual void OnIsCheckedChanged()
        {
            IsCheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only declared here, with no behaviour attached in this class.
        /// </summary>
        public static readonly DependencyProperty IsSeparatorProperty = DependencyProperty.Register(
        nameof(IsSeparator), typeof(bool), typeof(QuarelixComboBoxItem), new FrameworkPropertyMetadata(false));
        public bool IsSeparator
        {
            get { return (bool)GetValue(IsSeparatorProperty); }
            set { SetValue(IsSeparatorProperty, value); }
        }

        /// <summary>
        /// Directs WPF to a theme style keyed on QuarelixComboBoxItem instead of the ComboBoxItem
        /// style.
        /// </summary>
        static QuarelixComboBoxItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(QuarelixComboBoxItem), new FrameworkPropertyMetadata(typeof(QuarelixComboBoxItem)));
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        // 체크기능 사용여부에 따라 키이벤트 적용 부분
        private void ApplyIsCheckable(bool isApplying)
        {
            // Always removes first, so passing true repeatedly never stacks handlers, and passing
            // false simply leaves the key toggle detached.
            this.KeyUp -= QuarelixComboBoxItem_KeyUp;
            if (isApplying)
            {
                this.KeyUp += QuarelixComboBoxItem_KeyUp;
            }
        }
        /// <summary>
        /// Space flips the check and marks the event handled so it does not route further. Other
        /// keys pass through untouched. Because this listens on KeyUp, holding Space toggles once
        /// on release.
        /// </summary>
        private void QuarelixComboBoxItem_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                IsChecked = !IsChecked;
                e.Handled = true;
            }
        }
    }
}
