/*
 * Provides static WPF helpers for screen capture, keyboard focus movement, a name-keyed store of
 * element rectangles, file and folder dialogs, taskbar flashing, and OS and GPU queries. Capture
 * works in one of two ways. It can take the whole virtual or primary screen, or show a dimmed
 * topmost window where the user drags a rectangle. Both ways copy screen pixels into a
 * System.Drawing bitmap, optionally save it as JPEG, and convert it with BitmapToBitmapSource;
 * ScreenCapture and ScreenCaptureToByteArray choose between them. AddObjLocation, GetObjLocation
 * and ClearObjLocationDic all act on the shared objPosDic dictionary, while GetGPUCounters builds
 * the counter list that GetGPUUsage reads twice, one second apart. Most public methods catch
 * exceptions, log them through LogUtil.AddLog at ERROR level, and return null, false, an empty
 * value or nothing.
 */
using LanvoRix;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using static LanvoRix.LogUtil;
using static LanvoRix.UtilExtensions;
using static FensaTia.NativeMethods;
using Application = System.Windows.Application;
using Brushes = System.Windows.Media.Brushes;
using Control = System.Windows.Controls.Control;
using TextBox = System.Windows.Controls.TextBox;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using Rectangle = System.Windows.Shapes.Rectangle;
using Path = System.IO.Path;
using Cursors = System.Windows.Input.Cursors;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;

namespace FensaTia;



/// <summary>
/// UI 관련 유틸 메서드
/// </summary>
public static partial class UtilUI
{
    /// <summary>
    /// 화면/다중화면 캡쳐
    /// </summary>
    /// <param name="capturePrimaryScreenOnly"></param>
    /// <param name="isSaveFile"></param>
    /// <param name="saveFilePath"></param>
    /// <returns></returns>
    public static BitmapSource ScreenFullCapture(bool capturePrimaryScreenOnly = false, bool isSaveFile = false, string saveFilePath = "")
    {
        // Captures the chosen area with a single CopyFromScreen, so on several monitors the result
        // spans the bounding box of all screens. A failure before the return, including bitmap
        // creation, is caught by the outer handler and yields null, while save errors are caught
        // separately so the image is still returned.
        try
        {
            // 캡쳐 이미지
            Bitmap resultBitmap = null;
            // 캡쳐 위치 / 크기
            Rect captureSize = new();
            // 다중 화면 전체 대상, but, MS가 하위 버전 호환 보장해 주지 않음
            captureSize.X = SystemParameters.VirtualScreenLeft;
            captureSize.Y = SystemParameters.VirtualScreenTop;
            captureSize.Width = SystemParameters.VirtualScreenWidth;
            captureSize.Height = SystemParameters.VirtualScreenHeight;

            // 기본 화면 대상 시
            if (capturePrimaryScreenOnly)
            {
                // The primary screen starts at (0, 0) of the virtual screen, so the origin is
                // moved there along with the size.
                captureSize.X = 0;
                captureSize.Y = 0;
                captureSize.Width = SystemParameters.PrimaryScreenWidth;
                captureSize.Height = SystemParameters.PrimaryScreenHeight;
            }

            // SystemParameters reports device-independent units, while Bitmap and CopyFromScreen
            // work in pixels, so the capture area is scaled by the desktop DPI first.
            double dpiScaleX = 1;
            double dpiScaleY = 1;
            using (Graphics gfxDesktop = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Desktop DPI divided by 96 gives the scale; at 144 DPI the factor is 1.5, so a
                // 1280 x 720 unit primary screen becomes a 1920 x 1080 pixel capture.
                dpiScaleX = gfxDesktop.DpiX / 96.0;
                dpiScaleY = gfxDesktop.DpiY / 96.0;
            }
            captureSize = new Rect(captureSize.X * dpiScaleX, captureSize.Y * dpiScaleY, captureSize.Width * dpiScaleX, captureSize.Height * dpiScaleY);
            // Casting to int truncates fractional pixels, so a scaled width of 1920.6 gives a 1920
            // pixel wide bitmap.
            resultBitmap = new((int)captureSize.Width, (int)captureSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics gfxScreenshot = Graphics.FromImage(resultBitmap))
            {
                // Copies from the scaled screen origin into the bitmap's top-left corner;
                // SourceCopy replaces the destination pixels without blending.
                gfxScreenshot.CopyFromScreen((int)captureSize.X, (int)captureSize.Y, 0, 0, new System.Drawing.Size((int)captureSize.Width, (int)captureSize.Height), CopyPixelOperation.SourceCopy);
            }

            if (isSaveFile)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(saveFilePath))
                    {
                        // 파일명/경로가 없으면 AppDomain의 실행경로 하위 폴더에 생성
                        saveFilePath = Path.Combine("CAPTURE", "CAPTURE_" + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    }
                    var directoryPath = Path.GetDirectoryName(saveFilePath);
                    // GetDirectoryName returns an empty string for a bare file name; the file is
                    // then saved in the current directory.
                    if (!string.IsNullOrEmpty(directoryPath) && !Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    // The extension check adds .jpg only when there is none, so a name like
                    // shot.v2 keeps .v2, and the data is written as JPEG whatever the extension
                    // says.
                    if (string.IsNullOrWhiteSpace(Path.GetExtension(saveFilePath).Trim())) // Jpg로 저장
                    {
                        saveFilePath += ".jpg";
                    }
                    // The bitmap has already been created above on this path, so the
                    // null-conditional call saves it in every case that reaches here.
                    resultBitmap?.Save(saveFilePath, ImageFormat.Jpeg);
                }
                catch (Exception e)
                {
                    LogUtil.AddLog($"Capture File Save Failed!: {saveFilePath}\r\n{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                }
            }

            // Converts the captured System.Drawing bitmap with BitmapToBitmapSource so callers
            // receive a WPF BitmapSource.
            var image = BitmapToBitmapSource(resultBitmap);

            return image;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return null;
        }
    }

    /// <summary>
    /// 화면(전체/다중화면) 내 구역(캡쳐구간) 선택 캡쳐 - ps://stackoverflow.com/questions/1341930/capture-screenshot-of-active-window
    /// </summary>
    /// <param name="capturePrimaryScreenOnly">화면 캡쳐 시, Primary Screen에 대해서만 캡쳐 여부</param>
    /// <param name="isSaveFile">파일 저장 여부</param>
    /// <param name="saveFilePath">파일 저장 경로(파일명 포함됨)</param>
    /// <returns></returns>
    public static BitmapSource ScreenRectCapture(bool capturePrimaryScreenOnly = false, bool isSaveFile = false, string saveFilePath = "")
    {
        // Shows a modal, nearly transparent topmost window over the capture area and lets the user
        // drag a rectangle. The handlers below share the local variables through closures, and the
        // method continues after ShowDialog once a handler closes the window. Escape closes it
        // without a capture, so resultBitmap stays null and nothing is saved.
        try
        {
            // 캡쳐 이미지
            Bitmap resultBitmap = null;
            double x = 0;
            double y = 0;
            double width;
            double height;
            double screenX = 0;
            double screenY = 0;
            // isMouseDown links the three handlers: it is set on press, cleared on Escape or
            // completion, and checked on every move so drawing happens only during a drag.
            bool isMouseDown = false;
            // 캡쳐 위치 / 크기
            Rect captureSize = new();
            // 다중 화면 전체 대상, but, MS가 하위 버전 호환 보장해 주지 않음
            captureSize.X = SystemParameters.VirtualScreenLeft;
            captureSize.Y = SystemParameters.VirtualScreenTop;
            captureSize.Width = SystemParameters.VirtualScreenWidth;
            captureSize.Height = SystemParameters.VirtualScreenHeight;

            // 기본 화면 대상 시
            if (capturePrimaryScreenOnly)
            {
                // The primary screen starts at (0, 0) of the virtual screen.
                captureSize.X = 0;
                captureSize.Y = 0;
                captureSize.Width = SystemParameters.PrimaryScreenWidth;
                captureSize.Height = SystemParameters.PrimaryScreenHeight;
            }
            Canvas canvas = new Canvas();
            //玻璃窗口，观察用，非必需
            Window captureWindow = new Window();
            captureWindow.Topmost = true;
            captureWindow.Content = canvas;
            captureWindow.WindowStyle = WindowStyle.None;
            // Opacity 0.1 over a black background dims the screen slightly while keeping it
            // visible; WPF accepts AllowsTransparency only together with WindowStyle.None, which
            // is set above.
            captureWindow.Opacity = .1;
            captureWindow.Background = Brushes.Black;
            captureWindow.AllowsTransparency = true;
            // Left, Top, Width and Height take device-independent units, which is what
            // SystemParameters reports, so the window itself is placed without DPI scaling.
            captureWindow.Left = captureSize.X;
            captureWindow.Top = captureSize.Y;
            captureWindow.Width = captureSize.Width;
            captureWindow.Height = captureSize.Height;
            captureWindow.Cursor = Cursors.Cross;

            // 화면 캡쳐 취소
            captureWindow.KeyDown += delegate (object s, KeyEventArgs a)
            {
                // Escape only closes the window; resultBitmap keeps its current value, normally
                // null.
                if (a.Key == Key.Escape)
                {
                    isMouseDown = false;
                    captureWindow.Close();
                }
            };

            captureWindow.PreviewMouseLeftButtonDown += delegate (Object s, MouseButtonEventArgs a)
            {
                // The press point is kept twice: x and y in window units for drawing the selection
                // rectangle, and screenX and screenY converted by PointToScreen into screen pixels
                // for the copy.
                isMouseDown = true;
                //캡쳐框起始点
                x = a.GetPosition(null).X;
                y = a.GetPosition(null).Y;
                var screenPoint = captureWindow.PointToScreen(new(x, y));
                screenX = screenPoint.X;
                screenY = screenPoint.Y;
            };
            captureWindow.PreviewMouseMove += delegate (object s, MouseEventArgs a)
            {
                // The selection ends on the first move event that reports the left button released
                // while isMouseDown is still true; that same event draws the rectangle and then
                // clears it.
                if (isMouseDown)
                {
                    //캡쳐框鼠标实时点
                    double x2 = a.GetPosition(null).X;
                    double y2 = a.GetPosition(null).Y;
                    var screenPoint2 = captureWindow.PointToScreen(new(x2, y2));
                    double screenX2 = screenPoint2.X;
                    double screenY2 = screenPoint2.Y;
                    //构造矩形框
                    Rectangle recCapture = new Rectangle();
                    SolidColorBrush recBrush = new SolidColorBrush(Colors.White);
                    recCapture.Stroke = recBrush;
                    recCapture.Fill = recBrush;
                    recCapture.StrokeThickness = 1;
                    recCapture.Width = Math.Abs(x2 - x);
                    recCapture.Height = Math.Abs(y2 - y);
                    canvas.Children.Clear();
                    canvas.Children.Add(recCapture);
                    Canvas.SetLeft(recCapture, Math.Min(x2, x));
                    Canvas.SetTop(recCapture, Math.Min(y2, y));

                    //截取图片
                    if (a.LeftButton == MouseButtonState.Released)
                    {
                        //清除在此之前的矩形框
                        canvas.Children.Clear();
                        // The size comes from the screen-converted points, so it is already in
                        // pixels; on a 150 percent display a 200-unit drag becomes 300 pixels.
                        width = Math.Abs(screenX2 - screenX);
                        height = Math.Abs(screenY2 - screenY);
                        // A zero width or height, as from a click without movement, skips the
                        // capture because a Bitmap cannot have a zero dimension; resultBitmap then
                        // stays null.
                        if (width > 0 && height > 0)
                        {
                            resultBitmap = new((int)width, (int)height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            using Graphics gfxScreenshot = Graphics.FromImage(resultBitmap);
                            // The source corner and the size are both taken from the
                            // screen-converted points, so they are in the same pixel units.
                            gfxScreenshot.CopyFromScreen((int)Math.Min(screenX2, screenX), (int)Math.Min(screenY2, screenY), 0, 0, new System.Drawing.Size((int)width, (int)height), CopyPixelOperation.SourceCopy);
                        }
                        // Closing the window ends ShowDialog and returns control to the save step
                        // below, with resultBitmap either set or still null.
                        isMouseDown = false;
                        captureWindow.Close();
                    }
                }
            };

            // Blocks until one of the handlers closes the window, so the save and conversion steps
            // below see the final resultBitmap.
            captureWindow.ShowDialog();

            if (isSaveFile)
            {
                try
                {
                    // 파일명/경로가 없으면 AppDomain의 실행경로 하위 폴더에 생성
                    if (string.IsNullOrWhiteSpace(saveFilePath))
                    {
                        // Uses the same default naming as the full-screen capture: a relative
                        // CAPTURE folder and a file name stamped to the millisecond.
                        saveFilePath = Path.Combine("CAPTURE", "CAPTURE_" + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
                    }
                    var directoryPath = Path.GetDirectoryName(saveFilePath);
                    if (!string.IsNullOrEmpty(directoryPath) && !Directory.Exists(directoryPath))
                    {
                        Directory.CreateDirectory(directoryPath);
                    }
                    // Jpg로 저장
                    if (string.IsNullOrWhiteSpace(Path.GetExtension(saveFilePath).Trim()))
                    {
                        saveFilePath += ".jpg";
                    }
                    // When the selection was cancelled or empty, resultBitmap is null and the save
                    // is skipped without an error.
                    resultBitmap?.Save(saveFilePath, ImageFormat.Jpeg);
                }
                catch (Exception e)
                {
                    LogUtil.AddLog($"Capture File Save Failed!: {saveFilePath}\r\n{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                }
            }

            // Converted with the same helper as the full-screen path; when no area was selected it
            // receives null.
            var image = BitmapToBitmapSource(resultBitmap);

            return image;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return null;
        }
    }

    /// <summary>
    /// 화면(전체/다중화면) 내 구역(캡쳐구간) 선택 캡쳐 - ps://stackoverflow.com/questions/1341930/capture-screenshot-of-active-window
    /// </summary>
    /// <param name="isFullScreen">전체화면//폭/기준</param>
    /// <param name="capturePrimaryScreenOnly">화면 캡쳐 시, Primary Screen에 대해서만 캡쳐 여부</param>
    /// <param name="isSaveFile">파일 저장 여부</param>
    /// <param name="saveFilePath">파일 저장 경로(파일명 포함됨)</param>
    /// <returns></returns>
    public static BitmapSource ScreenCapture(bool isFullScreen = false, bool capturePrimaryScreenOnly = false, bool isSaveFile = true, string saveFilePath = "")
    {
        // Dispatches on isFullScreen. Unlike the other capture entry points, isSaveFile defaults
        // to true here, so a call with no arguments opens the selection window and writes a JPEG.
        try
        {
            if (isFullScreen)
            {
                return ScreenFullCapture(capturePrimaryScreenOnly: capturePrimaryScreenOnly, isSaveFile: isSaveFile, saveFilePath: saveFilePath);
            }
            else
            {
                return ScreenRectCapture(capturePrimaryScreenOnly: capturePrimaryScreenOnly, isSaveFile: isSaveFile, saveFilePath: saveFilePath);
            }
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return null;
        }
    }

    /// <summary>
    /// 화면(전체/다중화면) 내 구역(캡쳐구간) 선택 캡쳐 - ps://stackoverflow.com/questions/1341930/capture-screenshot-of-active-window
    /// </summary>
    /// <param name="capturePrimaryScreenOnly"></param>
    /// <param name="isSaveFile"></param>
    /// <param name="saveFilePath"></param>
    /// <returns></returns>
    public static byte[] ScreenCaptureToByteArray(bool isFullScreen = false, bool capturePrimaryScreenOnly = false, bool isSaveFile = false, string saveFilePath = "")
    {
        // Runs the same capture as ScreenCapture but with saving off by default. It then passes
        // the BitmapSource, which is null when the capture failed, to MakeByteArrayFromBitmapImage
        // with null as the first argument.
        try
        {
            BitmapSource image = null;
            if (isFullScreen)
            {
                image = ScreenFullCapture(capturePrimaryScreenOnly, isSaveFile, saveFilePath);
            }
            else
            {
                image = ScreenRectCapture(capturePrimaryScreenOnly, isSaveFile, saveFilePath);
            }
            byte[] bytes = MakeByteArrayFromBitmapImage(null, image);

            return bytes;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return null;
        }
    }

    /// <summary>
    /// 포커스 포지션 이동 - ps://www.wpf-tutorial.com/keyboard/keyboard-focus/
    /// </summary>
    /// <param name="defaultElem">포커스 이동 후의 디폴트 이동 위치</param>
    /// <returns></returns>
    public static UIElement FocusMove(UIElement defaultElem = null, FocusNavigationDirection focusDirection = default)
    {
        // Moves keyboard focus one step in focusDirection from the element that has focus; the
        // default direction value is FocusNavigationDirection.Next. When no UIElement has focus,
        // nothing moves and null is returned.
        try
        {
            TraversalRequest request = new(focusDirection);

            // Gets the element with keyboard focus.
            UIElement elementWithFocus = System.Windows.Input.Keyboard.FocusedElement as UIElement;

            // Change keyboard focus.
            if (elementWithFocus != null)
            {
                elementWithFocus.MoveFocus(request);

                // With a default element, focus is read again after the move and sent to
                // defaultElem unless it landed on an element whose exact type is TextBox; a
                // TextBox subclass does not count because GetType is compared. The returned value
                // is then the element the move reached, not defaultElem. Without a default
                // element, it is the element that had focus before the move.
                if (defaultElem is not null)
                {
                    elementWithFocus = System.Windows.Input.Keyboard.FocusedElement as UIElement;
                    if (elementWithFocus is not null && elementWithFocus.GetType() != typeof(TextBox))
                    {
                        System.Windows.Input.Keyboard.Focus(defaultElem);
                    }
                }
            }

            return elementWithFocus;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return null;
        }
    }

    /// <summary>
    /// 화면 객체 위치 정보 추가
    /// </summary>
    /// <param name="objName"></param>
    /// <param name="left"></param>
    /// <param name="top"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    public static bool AddObjLocation(string objName, double left, double top, double width = 1, double height = 1)
    {
        try
        {
            // Stores a Rect built from the position and size under objName in objPosDic, and the
            // indexer replaces any entry with the same name. Width and height default to 1, so a
            // call with only a position records a 1 x 1 rectangle. A blank name or a null
            // dictionary returns false, and a negative size throws in the Size constructor, which
            // is logged and returns false.
            if (objPosDic is not null && !string.IsNullOrWhiteSpace(objName))
            {
                Point point = new(left, top);
                Size size = new(width, height);

                objPosDic[objName] = new(point, size);
                return true;
            }
            return false;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return false;
        }
    }

    /// <summary>
    /// 화면 객체 위치 정보 회신
    /// </summary>
    /// <param name="objName"></param>
    /// <returns></returns>
    public static Rect GetObjLocation(string objName)
    {
        try
        {
            // Returns Rect.Empty for a blank or unknown name, so callers check IsEmpty rather than
            // test for null.
            if (objPosDic is not null && !string.IsNullOrWhiteSpace(objName) && objPosDic.ContainsKey(objName))
            {
                return objPosDic[objName];
            }

            return Rect.Empty;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return Rect.Empty;
        }
    }

    /// <summary>
    /// 화면 객체 위치 정보 초기화
    /// </summary>
    public static void ClearObjLocationDic()
    {
        // The null-conditional call makes this a no-op when objPosDic is null; unlike the other
        // location methods, it has no try block.
        objPosDic?.Clear();
    }

    /// <summary>
    /// 파일 오픈 대화 상자 표시
    /// </summary>
    /// <param name="title"></param>
    /// <param name="initialDirectory"></param>
    /// <returns></returns>
    public static IEnumerable<string> OpenFileDialog(string title = "파일 열기", string initialDirectory = null, string filter = "All files|*.*", bool multiSelect = false)
    {
        try
        {
            // CheckFileExists and CheckPathExists make the dialog itself reject names that do not
            // exist. FileNames holds one entry when multiSelect is false. Cancel and any exception
            // both return an empty sequence, never null.
            Microsoft.Win32.OpenFileDialog dialog = new()
            {
                Title = title,
                Multiselect = multiSelect,
                CheckFileExists = true,
                CheckPathExists = true,
                Filter = filter,
                FilterIndex = 1
            };
            if (!string.IsNullOrWhiteSpace(initialDirectory))
            {
                dialog.InitialDirectory = initialDirectory;
            }

            // Show open file dialog box
            if (dialog.ShowDialog() == true)
            {
                return dialog.FileNames;
            }

            return Enumerable.Empty<string>();
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return Enumerable.Empty<string>();
        }
    }

    /// <summary>
    /// 파일 세이브 대화 상자 표시
    /// </summary>
    /// <param name="title"></param>
    /// <param name="initialDirectory"></param>
    /// <returns></returns>
    public static string SaveFileDialog(string title = "파일 저장", string initialDirectory = null, string filter = "All files|*.*", string fileName = "", bool IsTypeXls = false)
    {
        try
        {
            // Cancel returns an empty string while an exception returns null, so callers can tell
            // the two apart. OverwritePrompt asks before replacing a file, and AddExtension
            // appends the selected filter's extension when the name has none.
            Microsoft.Win32.SaveFileDialog dialog = new()
            {
                Title = title,
                FileName = fileName,
                AddExtension = true,
                OverwritePrompt = true,
                ValidateNames = true,
                Filter = filter
            };
            // FilterIndex is one-based, so IsTypeXls selects the second entry of filter; the
            // default filter has only one entry, so a caller setting IsTypeXls passes a filter
            // with at least two.
            if (IsTypeXls)
            {
                dialog.FilterIndex = 2;
            }
            else
            {
                dialog.FilterIndex = 1;
            }
            if (!string.IsNullOrWhiteSpace(initialDirectory))
            {
                dialog.InitialDirectory = initialDirectory;
            }

            // Show save file dialog box
            if (dialog.ShowDialog() == true)
            {
                return dialog.FileName;
            }

            return "";
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return null;
        }
    }

    /// <summary>
    /// Shows the folder picker and returns the chosen FolderName after logging it; cancel and
    /// exceptions both return null.
    /// </summary>
    public static string OpenFolderDialog(string title = "폴더 선택", string initialDirectory = null, bool multiSelect = false)
    {
        try
        {
            Microsoft.Win32.OpenFolderDialog dialog = new()
            {
                Title = title,
                Multiselect = multiSelect
            };
            if (!string.IsNullOrWhiteSpace(initialDirectory))
            {
                dialog.InitialDirectory = initialDirectory;
            }

            if (dialog.ShowDialog() == true)
            {
                var folderName = dialog.FolderName;
                LogUtil.AddLog("folderName=" + folderName);
                return folderName;
            }

            return null;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return null;
        }
    }

    /// <summary>
    /// 작업표시줄 윈도우 버튼 점멸 (깜박임이 일정 기간 지속)
    /// </summary>
    /// <param name="hWnd"></param>
    public static void TaskBarFlash(IntPtr hWnd)
    {
        try
        {
            // Only the handle and true are passed, so unlike TaskBarBlink no count or flags can be
            // chosen.
            CallFlashWindow(hWnd, true);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }

    /// <summary>
    /// 작업표시줄 윈도우 버튼 블링크(깜박임 --> 타입/설정)
    /// </summary>
    /// <param name="hWnd"></param>
    /// <param name="count"></param>
    /// <param name="flag">flag - 0: 정지(시스템 기본) 1:캡션, 2:작업표시줄, 3: 캡션+작업표시줄</param>
    public static void TaskBarBlink(IntPtr hWnd, uint count = 7, uint flag = 3/*Flag.FLASHW_CAPTION | Flag.FLASHW_TRAY*/)
    {
        try
        {
            // Size must hold the byte size of FlashInfo for the native call to accept the
            // structure, so it is computed with Marshal.SizeOf. With the defaults, flag 3 flashes
            // the caption and the taskbar button seven times.
            FlashInfo winfo = new()
            {
                Size = Convert.ToUInt32(System.Runtime.InteropServices.Marshal.SizeOf(typeof(FlashInfo))),
                WindowHandle = hWnd,
                Flag = flag,
                //FLASHW_STOP:  /*0*/        Stop flashing. The system restores the window to its original state. 
                //FLASHW_CAPTION:/*1*/       Flash the window caption. 
                //FLASHW_TRAY:  /*2*/        Flash the taskbar button. 
                //FLASHW_ALL:   /*3*/        Flash both the window caption and taskbar button. This is equivalent to setting the FLASHW_CAPTION | FLASHW_TRAY flags.
                //FLASHW_TIMER: /*4*/        Flash continuously, until the FLASHW_STOP flag is set. 
                //FLASHW_TIMERNOFG:/*12*/    Flash continuously until the window comes to the foreground. 
                Count = count,
                                // dwTimeout -> 0 : 디폴트 커서 블링크 간격 사용
                Timeout = 0
            };
            // The structure is passed by reference to the wrapper; failures are logged and not
            // rethrown.
            CallFlashWindowEx(ref winfo);
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
        }
    }


    /// <summary>
    /// Reports whether the process has a console window by checking that CallGetConsoleWindow
    /// returns a non-zero handle; any exception counts as no console.
    /// </summary>
    public static bool HasConsole()
    {
        try
        {
            if (CallGetConsoleWindow() != IntPtr.Zero) return true;
            return false;
        }
        catch { return false; }
    }

    /// <summary>
    /// Reads the kernel version through CallRtlGetVersion, which needs dwOSVersionInfoSize set to
    /// the structure size before the call. Builds from 22000 up get major version 11, so build
    /// 22631 returns 11.0.22631 while 19045 stays 10.0.19045. No exception is caught here.
    /// </summary>
    public static Version GetVersion()
    {
        OSVERSIONINFOEX osInfo = new OSVERSIONINFOEX();
        osInfo.dwOSVersionInfoSize = System.Runtime.InteropServices.Marshal.SizeOf(osInfo);
        CallRtlGetVersion(ref osInfo);
        int? major = osInfo.dwMajorVersion;
        int? minor = osInfo.dwMinorVersion;
        int? build = osInfo.dwBuildNumber;
        /// 윈도우10(21H1, 21H2)이 실제 커널 리턴값이 10.0.19043/10.0.19044 임
        /// 이를 WindowsProductTypeSetting에서 추가로 조회하여 모양낸 것
        if(osInfo.dwBuildNumber >= 22000)
        {
            major = 11;
        }
        return new(major.Value, minor.Value, build.Value);
    }

    /// <summary>
    /// 현재 OS정보
    /// </summary>
    /// <param name="asSimple"></param>
    /// <param name="asOneLine"></param>
    /// <returns></returns>
    public static string GetOsInfo(bool asSimple = false, bool asOneLine = false)
    {
        try
        {
            // Writes a header line unless asOneLine is set, then one display line from GetVersion,
            // such as Win11.0.22631 with asSimple or Windows 11.0.22631 otherwise. The
            // RuntimeInformation and Environment values are used only in the alternative format.
            // The text is logged at DEBUG, and any exception returns an empty string.
            StringBuilder sb = new();
            if (asOneLine is false)
            {
                sb.AppendLine("[OS Info]");
            }

            var OSName = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
            var version = System.Environment.OSVersion.Version;
            var platform = System.Environment.OSVersion.Platform;
            var servicePack = string.IsNullOrWhiteSpace(System.Environment.OSVersion.ServicePack) ? "NONE" : System.Environment.OSVersion.ServicePack;
            var architecture = System.Runtime.InteropServices.RuntimeInformation.OSArchitecture;

            /// 윈도우10 21H1, 21H2가 실제 커널 리턴값이 10.0.19043/10.0.19044 임
            /// 이를 WindowsProductTypeSetting에서 추가로 조회하여 모양낸 것
            string displayName = null;
            var temp = GetVersion();
            if (temp != null)
            {
                if (asSimple)
                {
                    displayName = $"Win{temp.Major}.{temp.Minor}.{temp.Build}";
                }
                else
                {
                    displayName = $"Windows {temp.Major}.{temp.Minor}.{temp.Build}";
                }
            }
            else
            {
                if (asSimple)
                {
                    displayName = $"{OSName}/{version}/{platform}/{servicePack}/{architecture}";
                }
                else
                {
                    displayName = $"Name:{OSName}/Ver:{version}/Platform:{platform}/ServicePack:{servicePack}/Archi:{architecture}";
                }
            }

            sb.AppendLine(displayName);

            var result = sb.ToString();
            if (asOneLine)
            {
                // With asOneLine the header was never added, and ToOneLine then reshapes the
                // remaining display text.
                result = result.ToOneLine();
            }
            LogUtil.AddLog(result, LogType.DEBUG, LogSrcType.PC);
            return result;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return "";
        }
    }

    /// <summary>
    /// 현재 GPU정보
    /// </summary>
    /// <param name="procName"></param>
    /// <returns></returns>
    [Obsolete("Do Not Use. Not Implemented")]
    public static string GetGpuInfo(string procName = "")
    {
        try
        {
            // Builds and logs only the header line, and that line is the whole return value.
            StringBuilder sb = new();
            sb.AppendLine($"///// GPU Info");

            var result = sb.ToString();
            LogUtil.AddLog(result, LogType.DEBUG, LogSrcType.PC);
            return result;
        }
        catch (Exception e)
        {
            LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            return null;
        }
    }

    /// <summary>
    /// 젹용 가능한 3D GPU 카운터 회신
    /// </summary>
    /// <returns></returns>
    public static List<PerformanceCounter> GetGPUCounters()
    {
        // Opens the GPU Engine performance category, keeps instances whose names end in
        // engtype_3D, and gathers their Utilization Percentage counters, giving one counter per 3D
        // engine instance. There is no try block, so a missing category throws to the caller.
        PerformanceCounterCategory performanceCounterCategory = new("GPU Engine");
        var counters = performanceCounterCategory.GetInstanceNames()
            .Where(counterName => counterName.EndsWith("engtype_3D"))
            .SelectMany(counterName => performanceCounterCategory.GetCounters(counterName))
            .Where(counter => counter.CounterName.Equals("Utilization Percentage"))
            .ToList();
        return counters;
    }

    /// <summary>
    /// 실제 GPU 사용량 회신
    /// </summary>
    /// <param name="gpuCounters"></param>
    /// <returns></returns>
    public static float GetGPUUsage(List<PerformanceCounter> gpuCounters)
    {
        // The first NextValue on a rate counter only sets a baseline and returns zero, so each
        // counter is read once and the value discarded.
        gpuCounters.ForEach(x =>
        {
            _ = x.NextValue();
        });

        // The one-second sleep blocks the calling thread; on the UI thread the window stops
        // responding for that time.
        Thread.Sleep(1000);

        // The second reading covers the past second, and the readings of all 3D engines are added
        // together. Engines at 30 and 45 percent give 75, several busy engines can push the sum
        // above 100, and an empty list returns 0.
        var result = gpuCounters.Sum(x => x.NextValue());
        return result;
    }




}
