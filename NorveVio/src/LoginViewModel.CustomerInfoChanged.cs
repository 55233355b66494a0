/*
 * Applies a newly selected customer's settings on a thread-pool thread so the UI stays responsive.
 * The steps run in order: clear old login messages, pick and check the server address, switch the
 * communication service to it, set logos, attach the customer to MainVM and rebuild the root nodes
 * of each customer tree, update support and product info, query notices, probe VPN reachability,
 * then set the guide message. Work that must touch the UI is queued through MainVM.InvokeAsync,
 * and each image is frozen so it can be used on another thread. Any exception is logged rather
 * than rethrown, and IsCustomerInfoChanging is cleared on every exit path.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

using LanvoRix;
using FensaTia.Localization;
using DorleZo;
using static LanvoRix.Util;
using static FensaTia.Localization.Res;
using static LanvoRix.UtilExtensions;
using static LanvoRix.LogUtil;

namespace NorveVio;

public partial class LoginViewModel : DialogViewModel
{
    // MainVM, LoginGuideMessage, LoginResultMessage, IsVpnConnected, ProductInfo, _customerInfo, IsCustomerInfoChanging, CustomerSupportInfo: the copies built are in LoginViewModel.cs

    private async void OnCustomerInfoChanged(CustomerInfoViewModel customerInfoViewModel)
    {
        // 일간 데이터 사용량 계산의 경우, 특히 18만여행의 데이터 처리를 위해 GroupBy().toDictionary() 등의 무거운 로직이 실행되는데
        // 기본 UI 스레드에서 실행되면 프로그램 응답 없음 등의 문제를 발생시킨다.
        // 또한 이후 App Start 단계에서 90%를 초과할 수 없는 제약을 해결하기 위해 BackGround Thread에서 별도로 실행될 수 있도록 한다.
        await Task.Run(async () =>
        {
            // A throw from the address checks below aborts every later step, including attaching
            // the customer to MainVM. A failed connection switch does not throw, so those steps
            // still run.
            try
            {
                // Logs the thread id and background flag, which confirm that the body is not
                // running on the UI thread.
                LogUtil.AddLog($"OnCustomerInfoChanged:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                // Both messages are cleared before the null check, so a null selection leaves the
                // login screen with no stale text; the early return still runs the finally block.
                LoginGuideMessage = null;
                LoginResultMessage = null;
                if (customerInfoViewModel == null) { return; }

                // 연락처 리모트 메뉴얼 고도화
                customerInfoViewModel.ContactPhoneNumber = "070-1234-5678";

                // 서버 연결 주소
                if (customerInfoViewModel.AccessServerList.IsNullOrEmpty()) { throw new ArgumentNullException("AccessServerList"); }
                // The config's ServerUrl, when set, names the server; otherwise only the first
                // address in the list is used. Other entries are never tried as fallbacks.
                string targetAddress = MainVM.AppConfig.ServerUrl ?? customerInfoViewModel.AccessServerList.FirstOrDefault();
                // The `??` above replaces only null, so an empty or whitespace ServerUrl in the
                // config is not skipped in favour of the list and fails here.
                if (string.IsNullOrWhiteSpace(targetAddress)) { throw new ArgumentNullException("targetAddress"); }
                // An address that IsValidURL rejects stops the whole method through the catch
                // below.
                if (targetAddress.IsValidURL() == false) { throw new Exception("targetAddress is Invalid: " + targetAddress); }
                // The config's ServerUrl, when set, names the site's geo server as well.
                if (MainVM.AppConfig.ServerUrl != null && Uri.TryCreate(MainVM.AppConfig.ServerUrl, UriKind.Absolute, out Uri serverUri))
                {
                    (customerInfoViewModel.GeoServerUrl, customerInfoViewModel.GeoServerPort) = ($"{serverUri.Scheme}://{serverUri.Host}", serverUri.Port);
                }

                // These come from AccessServerUrl/Port, not from targetAddress, and are used only
                // for the VPN reachability probe further down.
                string vpnServerAddress = customerInfoViewModel.AccessServerUrl;
                int vpnServerPort = customerInfoViewModel.AccessServerPort;

                LogUtil.AddLog("targetAddress=" + targetAddress, LogType.INFO);
                // On failure the user is told through the result message and a toast, but the
                // method carries on.
                if (App.Current.CommunicationService.ChangeServiceConnectionAddress(targetAddress) == false)
                {
                    string errLog = "고객사 서버에 접속할 수 없습니다";
                    LoginResultMessage = errLog;
                    // For a VPN site the second message replaces the first in both the result
                    // message and the toast text.
                    if (customerInfoViewModel.IsUseVpn == true)
                    {
                        errLog = "VPN 보안 로그인이 필요한 고객사입니다";
                        LoginResultMessage = errLog;
                    }
                    MainVM.InvokeAsync(() => { Overlay.ToastAsync(errLog, LanvoRix.NotiLevel.NORMAL); });
                    // The target address is appended for the error log entry.
                    errLog = errLog + "(" + targetAddress + ")";

                    LogUtil.AddLog(errLog, LogType.ERROR);
                }
                // The flag is written before the key-lock check is queued on the UI thread.
                MainVM.AppConfig.IsUseKeyLock = customerInfoViewModel.IsUseKeyLock;
                // A site that uses the dongle is checked now, on the UI thread, not at the timer's next tick.
                MainVM.InvokeAsync(() => App.Current.KeyLockCheck());

                // 고객사별 에셋 처리
                string logoCustomerPath = System.IO.Path.Combine(MainVM.DownloadAssetsSaveFolderPath, customerInfoViewModel.CustomerSiteGroupName, "LogoCustomer.png");
                // A zero-length file counts as missing, so the method falls through to the
                // default-logo test below.
                if (File.Exists(logoCustomerPath) && new FileInfo(logoCustomerPath).Length > 0) // 만약 LogoCustomer.png 파일이 존재한다면
                {
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    // OnLoad reads the whole file during EndInit, so the file is not kept open;
                    // Freeze makes the bitmap read-only and usable from the UI thread even though
                    // it was built here.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.UriSource = new Uri(logoCustomerPath, UriKind.RelativeOrAbsolute);
                    bitmap.EndInit();
                    bitmap.Freeze();

                    // 들어있을 경우 에셋의 ImageSource을 다운로드한 로고로 변경해줌
                    customerInfoViewModel.CustomerLogoImageSource = bitmap;
                }
                // 지정된 고객사 코드일 경우 로고를 기본 로고로 변경
                else if (customerInfoViewModel.CustomerSite == ServerCode.NONE ||
                        customerInfoViewModel.CustomerSite == ServerCode.시연 ||
                        customerInfoViewModel.CustomerSite == ServerCode.로컬 ||
                        customerInfoViewModel.CustomerSite == ServerCode.ALL ||
                        customerInfoViewModel.CustomerSite >= ServerCode.개발서버)
                {
                    // This branch covers the listed codes plus every code whose enum value is at
                    // or above 개발서버. A site outside these codes that has no downloaded logo keeps
                    // its current CustomerLogoImageSource.
                    if (customerInfoViewModel.CustomerSite == ServerCode.시연)
                    {
                        logoCustomerPath = "pack://application:,,,/Assets/Images/DemoLogo.png";
                    }
                    else
                    {
                        logoCustomerPath = "pack://application:,,,/Assets/Images/LogoCustomerEmpty.png";
                    }

                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.UriSource = new Uri(logoCustomerPath, UriKind.RelativeOrAbsolute);
                    bitmap.EndInit();
                    bitmap.Freeze();

                    // 에셋의 ImageSource을 기본 로고로 변경해줌
                    customerInfoViewModel.CustomerLogoImageSource = bitmap;
                }

                // MainViewModel 연결
                MainVM.CustomerInfoVM = customerInfoViewModel;
                // The site code here is taken from _customerInfo, while the other assignments in
                // this block use the parameter.
                MainVM.CustomerSite = _customerInfo.CustomerSite;
                MainVM.AppConfig.SelectedCustomerInfo = customerInfoViewModel;


                // Fifteen tree views each get a new root node built from the same arguments: the
                // customer now held by MainVM, null, and its site name.
                MainVM.HierarchicalCustomerInfoVM.CustomerByMeterManNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByBlockNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyUserNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByASCompanyNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByASCompanyByMeterUnitNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByCommTypeNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerByUserNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);
                MainVM.HierarchicalCustomerInfoVM.CustomerBySiGunGuNode = new TreeViewItemByCustomerInfoViewModel(MainVM.CustomerInfoVM, null, MainVM.CustomerInfoVM.CustomerSiteName);


                // 생성자에서 고객사정보가 초기화되기 전에 호출이 되어 
                if (!string.IsNullOrWhiteSpace(customerInfoViewModel.ContactPhoneNumber))
                {
                    // The number is copied only when it is non-blank, so a blank value does not
                    // erase the current support number.
                    CustomerSupportInfo.ContactPhoneNumber = customerInfoViewModel.ContactPhoneNumber;
                }
                // 기술질의 버튼의 활성 여부
                CustomerSupportInfo.IsVisibleTechSupportQuery = customerInfoViewModel.IsUseTechSupport;

                #region Product Info

                // Looks in a folder named by CustomerSite.ToString(), not by CustomerSiteGroupName
                // as the customer logo does, and does not reject zero-length files. Without the
                // flag or the file, the current product logo stays.
                if (ProductInfo.UseCustomProductName == true) // 고객사에서 제품 이름 (e-kmrs -> xxxxx 또는 고객사 이름으로 치환)
                {
                    string productLogoPath = System.IO.Path.Combine(MainVM.DownloadAssetsSaveFolderPath, customerInfoViewModel.CustomerSite.ToString(), "LogoProduct.png");
                    if (File.Exists(productLogoPath))
                    {
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        bitmap.CacheOption = BitmapCacheOption.OnLoad;
                        bitmap.UriSource = new Uri(productLogoPath, UriKind.RelativeOrAbsolute);
                        bitmap.EndInit();
                        bitmap.Freeze();

                        ProductInfo.ProductLogoImageSource = bitmap;
                    }
                }

                #endregion

                // Called with the site code after the customer is attached to MainVM.
                NoticeQuery(customerInfoViewModel.CustomerSite);

                // VPN 연결이 필요한 고객사일 경우, VPN 서버에 연결이 가능한지 체크
                if (customerInfoViewModel.IsUseVpn == true)
                {
                    // The list entry is only tested for existence; the host and port probed are
                    // the AccessServerUrl and AccessServerPort captured earlier.
                    var vps = customerInfoViewModel.VpnServerList?.FirstOrDefault();
                    if (vps != null)
                    {
                        vpnServerAddress = vpnServerAddress.StripHttpProtocolPart();
                        // The await in this step is what makes the Task.Run lambda async; an
                        // unreachable host costs at most 1500 ms before the result is false.
                        bool online = await IsNetworkReacheableByTcpConnect(vpnServerAddress, vpnServerPort, timeoutMilliseconds: 1500);
                        if (!online)
                        {
                            LogUtil.AddLog(Res.common_NeedVPN + " (" + targetAddress + ")", LogType.ERROR);
                        }
                        // IsVpnConnected changes only for a VPN site with a non-empty list.
                        // Otherwise it keeps whatever value it had before.
                        IsVpnConnected = online;
                    }
                    else
                    {
                        // With no VPN list entry, no probe is made and only this error is logged.
                        LogUtil.AddLog("IsUseVpn is TRUE. But VPN ServerList is EMPTY!", LogType.ERROR);
                    }
                }

                if (!string.IsNullOrWhiteSpace(customerInfoViewModel.ServerMessage))
                {
                    // A server-supplied message takes priority over the fallback below.
                    LoginGuideMessage = customerInfoViewModel.ServerMessage;
                }
                // For example, IsServerAccessible false with ServerMessage "" shows the fixed
                // text, but with ServerMessage "점검 중" it keeps that message.
                if (customerInfoViewModel.IsServerAccessible == false && string.IsNullOrWhiteSpace(customerInfoViewModel.ServerMessage))
                {
                    LoginGuideMessage = "접속 불가능한 서버입니다";
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the async void caller never sees
                // it.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Runs after the early return, after any caught exception, and after normal
                // completion, so the changing flag is never left set.
                IsCustomerInfoChanging = false;
            }
        });
    }
}
