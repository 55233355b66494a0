/*
 * Loads the image file named by a bound path into a frozen BitmapImage that holds no open handle
 * to the file afterward, so the file can still be deleted or replaced while it is shown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;
using System.Windows.Media.Imaging;

namespace FensaTia
{
    /// <summary>
    /// 경로를 입력받아 동적으로 Bitmap Image로 로드, 반환해준다. 가변식(BitmapCacheOption.OnLoad) <br/>
    /// 파일을 참조 유지하지 않음으로서 삭제 가능하도록 동적으로 처리된다.
    /// </summary>
    [ValueConversion(typeof(String), typeof(BitmapImage))]
    public class RemovableImageLoadConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string imgPath)
            {
                // A blank path or a missing file yields UnsetValue, so no FileStream is opened for
                // it.
                if (string.IsNullOrWhiteSpace(imgPath) || File.Exists(imgPath) == false)
                {
                    return DependencyProperty.UnsetValue;
                }

                var imgSource = new BitmapImage();
                using (var stream = new FileStream(imgPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    imgSource.BeginInit();
                    // OnLoad decodes the whole stream inside EndInit, which is why the stream can
                    // be closed when the using block ends.
                    imgSource.CacheOption = BitmapCacheOption.OnLoad; // Removable           
                    imgSource.StreamSource = stream;
                    imgSource.EndInit();
                }

                imgSource.Freeze(); 
                return imgSource;
            }
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
