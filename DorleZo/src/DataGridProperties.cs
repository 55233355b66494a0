using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace DorleZo
{
    /// <summary>
    ///  DataGrid 확장 속성 (DataGridRow 이외의 위치에서 더블 클릭 불가 속성)
    /// </summary>
    public static class DataGridProperties
    {
        /// <summary>
        /// 고유 Property 선언
        /// </summary>
        public static readonly DependencyProperty CanNotNonRowDoubleClickProperty =
            DependencyProperty.RegisterAttached("CanNotNonRowDoubleClick",
                                                typeof(bool),
                                                typeof(DataGridProperties),
                                                new FrameworkPropertyMetadata(false, OnCanNotNonRowDoubleClickChanged));


        /// <summary>
        /// 더블 클릭 TGlue 설정
        /// </summary>
        /// <param name="o"></param>
        /// <param name="v"></param>
        public static void SetCanNotNonRowDoubleClick(DependencyObject o, bool v)
        {
            o.SetValue(CanNotNonRowDoubleClickProperty, v);
        }

        /// <summary>
        /// 더블 클릭 필드 조회
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool GetCanNotNonRowDoubleClick(DependencyObject o)
        {
            return (bool)o.GetValue(CanNotNonRowDoubleClickProperty);
        }

        /// <summary>
        /// 속성 설정한 경우 이벤트 핸들러 추가
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnCanNotNonRowDoubleClickChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only a DataGrid gets the handler; on any other element the value is stored and
            // ignored.
            if (d is not DataGrid dataGrid)
                return;

            // Detach first so that setting true twice never adds the handler twice, and setting
            // false leaves it removed.
            dataGrid.PreviewMouseDoubleClick -= OnPreview;
            if (true == (bool)e.NewValue)
                dataGrid.PreviewMouseDoubleClick += OnPreview;
        }

        /// <summary>
        /// 마우스 위치에서 화면의 루트까지 확인해서 DataGrid의 하위에 DataGridRow가 나타날 경우 무시하고 끝.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnPreview(object sender, MouseButtonEventArgs e)
        {
            var dataGrid = (DataGrid)sender;
            DependencyObject? dependencyObject = e.OriginalSource as DependencyObject;

            // Content elements such as a Run inside a cell are not Visuals and have no visual
            // parent, so climb the logical tree until reaching a Visual or Visual3D.
            while (dependencyObject is not null && false == (dependencyObject is Visual || dependencyObject is Visual3D))
                dependencyObject = LogicalTreeHelper.GetParent(dependencyObject);

            // Walk the visual tree up to the grid itself; reaching the grid or the root without
            // meeting a row means the click was outside any row.
            while (dependencyObject is not null && dependencyObject != dataGrid)
            {
                if (dependencyObject is DataGridRow dataGridRow)
                {
                    // The new-item placeholder row counts as outside, so its double-click is
                    // swallowed like an empty area.
                    if (dataGridRow.Item == CollectionView.NewItemPlaceholder)
                        break;
                    else
                        return;
                }

                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }

            // Marking the preview event handled stops the double-click before it reaches the grid
            // or row handlers.
            e.Handled = true;
        }
    }
}
