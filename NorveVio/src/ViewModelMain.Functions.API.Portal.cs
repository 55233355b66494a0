/*
 * Authenticates the code stored in the config and turns the outcome into the list of customer
 * server entries that the view model is initialised with. The whole body runs in a thread pool
 * task. The code must be non-blank and digits only. Its leading digits choose which address the
 * communication service is switched to. Codes starting "007", "026" or "014" skip the
 * authentication service and each build one fixed entry. Any other code goes to the authentication
 * service, and its result either initialises the view model and saves the config or falls back to
 * the customer list saved in the config. Dialogs are handed to BeginInvoke, and every exception
 * becomes a failed RunResult.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia.Localization;
using Microsoft.Web.WebView2.Wpf;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using PanelSurface = System.Windows.Controls.Panel;
using PanelColor = System.Windows.Media.Color;

using System.Windows.Media;
using System.Windows.Controls.Ribbon;
using System.IO;
using DorleZo;
using Google.Protobuf.Collections;
using AutoUpdater = AutoUpdaterDotNET.AutoUpdater;
using Point = System.Windows.Point;
using System.Threading;
using Path = System.IO.Path;
using Action = System.Action;


namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        /// <summary>
        /// 인증
        /// </summary>
        public async Task<RunResult> RunAuthenticate(bool showMessagePopup = false, bool? overrideReturnValue = null)
        {
            // Both callbacks start as null and are assigned through ?? only when their dialog is
            // first queued, so each lambda is created only if that dialog is needed; the task body
            // below captures them.
            Action showAlertPositiveCallback = null;
            Action showMessageCallback = null;

            // Task.Run puts config reads, network calls and logo file loading on a pool thread;
            // the awaited value is the RunResult from whichever branch exits first.
            return await Task.Run(async () =>
            {
                try
                {
                    // Only the two fallback paths that reuse the config's saved customer list fill
                    // message.
                    string message = null;
                    // Both codes are read from AppConfig on every call, so changing the stored
                    // code before calling is what changes the outcome; authHwUniqueKey is used
                    // only in the authentication service call.
                    string authKey = this.AppConfig.AuthenticationCode;
                    string authHwUniqueKey = this.AppConfig.AuthenticatioHardwareUniqueCode;
                    ProductCode productKey = this.ProductCode;
                    // The thread id and IsBackground flag in the log show which thread ran the
                    // authentication.
                    LogUtil.AddLog($"RunAuthenticate: productKey={productKey}  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    // An empty or whitespace-only code fails at once, before any connection
                    // address is changed.
                    if (String.IsNullOrWhiteSpace(authKey))
                        return new RunResult(false, "인증코드를 입력하세요!");
                    // A code such as "12a4" fails the IsDigitsOnly check and returns here, so only
                    // digit codes reach the prefix matching below.
                    if (UtilExtensions.IsDigitsOnly(authKey) == false)
                        return new RunResult(false, "유효한 인증코드를 입력하세요(숫자만 입력하세요)!");

                    // When ServerUrl is set, all three base addresses equal it, so every prefix
                    // below selects the same address; the literal defaults apply only when
                    // ServerUrl is null.
                    string portalBaseUrl = this.AppConfig.ServerUrl ?? "https://publish.portal.example:5111";
                    string dorbeLorVpnBaseUrl = this.AppConfig.ServerUrl ?? "https://203.0.113.1:5111";
                    string ansungVpnBaseUrl = this.AppConfig.ServerUrl ?? "https://203.0.113.2:5111";
                    // This stays true unless ChangeServiceConnectionAddress reports failure; a
                    // false value sends the flow into the fallback block below.
                    var updateServerConnectionResult = true;
                    if (!string.IsNullOrWhiteSpace(authKey))
                    {
                        // For example, "0151234" or "7011234" selects the first address, "0161234"
                        // the second, and any other code, "0071234" included, the portal address;
                        // true is passed as the second argument in every case.
                        if (authKey.StartsWith("015") || authKey.StartsWith("701"))
                        {//7번 인천도 허용
                            updateServerConnectionResult = App.Current.CommunicationService.ChangeServiceConnectionAddress(dorbeLorVpnBaseUrl, true);
                        }
                        else if (authKey.StartsWith("016"))
                        {
                            updateServerConnectionResult = App.Current.CommunicationService.ChangeServiceConnectionAddress(ansungVpnBaseUrl, true);
                        }
                        else
                        {
                            updateServerConnectionResult = App.Current.CommunicationService.ChangeServiceConnectionAddress(portalBaseUrl, true);
                        }
                    }

                    // These three prefixes overwrite the connection result with true, so for them
                    // the outcome of the address switch is ignored and the flow continues to the
                    // fixed entries after the delay.
                    if (authKey.StartsWith("007")) updateServerConnectionResult = true; //인천
                    if (authKey.StartsWith("026")) updateServerConnectionResult = true; //안성
                    if (authKey.StartsWith("014")) updateServerConnectionResult = true; //시흥
                    // The three fixed-entry prefixes keep this default success result as it is;
                    // only the authentication service branch replaces it.
                    var runResult = new RunResult(true, null, null);
                    // The variable starts as an empty sequence rather than null, so the emptiness
                    // check below always has something to examine.
                    IEnumerable<CustomerInfoViewModel> customerInfos = Enumerable.Empty<CustomerInfoViewModel>();
                    // This block runs when switching the communication service address failed.
                    if (!updateServerConnectionResult)
                    {
                        var selectCustomerInfo = this.AppConfig.SelectedCustomerInfo;
                        // The saved list is reused only if an earlier authentication completed and
                        // the list holds at least one entry; the method then returns a failed
                        // result whose message and ErrorLog both say the saved connection
                        // information is in use.
                        if (this.AppConfig.IsAuthenticationCompleted && this.AppConfig.CustomerInfoList.IsNullOrEmpty() == false)
                        {
                            this.InitWithCustomerInfoList(this.AppConfig.CustomerInfoList);
                            message = "포털 서비스 접속 실패! 설정 파일의 접속 정보를 사용합니다!";
                            return new RunResult(false, message, null) { ErrorLog = message };
                        }
                        else
                        {
                            if (authKey.StartsWith("007"))//인천
                            {
                                // This branch builds one fixed entry for this prefix instead of
                                // failing outright.
                                var customerInfoList = new List<CustomerInfoViewModel>();
                                {
                                    var vpnBaseUrl = "https://192.168.14.112";
                                    var vpnPort = 5001;
                                    var svrBaseUrl = "https://203.0.113.3";
                                    var svrPort = 7011;
                                    var geoUrl = "http://203.0.113.4";
                                    var geoPort = 7022;

                                    var customerCode = "6280000";
                                    var customerTitle = "T_인천";
                                    var isUseVpn = false;
                                    var isUseKeyLock = false;
                                    var isServerAccessible = true;
                                    var serverMessage = "no";
                                    var isUseTechSupport = true;
                                    var configFileValidDayCount = 99;
                                    // Each server list holds a single "url:port" string made by
                                    // joining a base address and its port with a colon.
                                    var vpnServerList = new List<string>() { $"{vpnBaseUrl}:{vpnPort}" };
                                    var svrServerList = new List<string>() { $"{svrBaseUrl}:{svrPort}" };
                                    var geoServerList = new List<string>() { $"{geoUrl}:{geoPort}" };
                                    // ProductCode is copied from the view model, and every other
                                    // field comes from the locals above.
                                    var userData = new CustomerInfoViewModel()
                                    {
                                        CustomerSite = ServerCode.인천,
                                        CustomerCode = customerCode,
                                        CustomerTitle = customerTitle,
                                        ProductCode = this.ProductCode,
                                        AccessServerUrl = svrBaseUrl,
                                        AccessServerPort = svrPort,
                                        AccessServerList = svrServerList,
                                        IsUseVpn = isUseVpn,
                                        VpnUrl = vpnBaseUrl,
                                        VpnPort = vpnPort,
                                        VpnServerList = vpnServerList,
                                        GeoServerUrl = geoUrl,
                                        GeoServerPort = geoPort,
                                        GeoServerList = geoServerList,
                                        IsUseKeyLock = isUseKeyLock,
                                        IsServerAccessible = isServerAccessible,
                                        ServerMessage = serverMessage,
                                        IsUseTechSupport = isUseTechSupport,
                                        ConfigFileValidDayCount = configFileValidDayCount,
                                    };
                                    string imageFilePath = null;
                                    // If the entry has no CustomerSiteGroupName, the folder name
                                    // comes from the GROUPNAME display attribute of CustomerSite;
                                    // that name selects the subfolder under
                                    // DownloadAssetsSaveFolderPath where the logo is looked up.
                                    string productFolderName = (userData.CustomerSiteGroupName == null || userData.CustomerSiteGroupName == "") ?
                                        UtilExtensions.GetDisplayAttributeInfo(userData.CustomerSite, DisplayAttrType.GROUPNAME) : userData.CustomerSiteGroupName;
                                    string productFolderPath = Path.Combine(this.DownloadAssetsSaveFolderPath, productFolderName);
                                    // The logo is optional: a missing folder or a missing
                                    // LogoCustomer.png leaves CustomerLogoImageSource unset
                                    // without any error.
                                    if (!string.IsNullOrWhiteSpace(productFolderPath) && Directory.Exists(productFolderPath))
                                    {
                                        imageFilePath = Path.Combine(productFolderPath, "LogoCustomer.png");
                                        if (File.Exists(imageFilePath))
                                        {
                                            var bitmapImage = new BitmapImage();
                                            bitmapImage.BeginInit();
                                            bitmapImage.CacheOption = BitmapCacheOption.OnLoad; // 캐시에 원본 값 복제
                                            bitmapImage.UriSource = new Uri(imageFilePath, UriKind.RelativeOrAbsolute);
                                            bitmapImage.EndInit();
                                            // Freeze makes the image immutable, so it can be used
                                            // from threads other than the pool thread that built
                                            // it.
                                            bitmapImage.Freeze();
                                            userData.CustomerLogoImageSource = bitmapImage;
                                        }
                                    }
                                    customerInfoList.Add(userData);
                                    customerInfos = customerInfoList;
                                    // The config is marked as authenticated before any result is
                                    // checked.
                                    this.AppConfig.IsAuthenticationCompleted = true;
                                    LogUtil.AddLog($"포털 서비스 접속 실패! 자체 설정 정보를 사용합니다(인천)!");
                                }
                            }
                            else if (authKey.StartsWith("026"))//안성
                            {
                                // This is the same construction as the previous branch, using this
                                // site's addresses, customer code and title.
                                var customerInfoList = new List<CustomerInfoViewModel>();
                                {
                                    var vpnBaseUrl = "https://192.168.14.112";
                                    var vpnPort = 5001;
                                    var svrBaseUrl = "https://203.0.113.5";
                                    var svrPort = 7011;
                                    var geoUrl = "http://203.0.113.6";
                                    var geoPort = 7022;
                                    var customerCode = "4080000";
                                    var customerTitle = "T_안성";
                                    var isUseVpn = false;
                                    var isUseKeyLock = false;
                                    var isServerAccessible = true;
                                    var serverMessage = "no";
                                    var isUseTechSupport = true;
                                    var configFileValidDayCount = 99;
                                    var vpnServerList = new List<string>() { $"{vpnBaseUrl}:{vpnPort}" };
                                    var svrServerList = new List<string>() { $"{svrBaseUrl}:{svrPort}" };
                                    var geoServerList = new List<string>() { $"{geoUrl}:{geoPort}" };
                                    var userData = new CustomerInfoViewModel()
                                    {
                                        CustomerSite = ServerCode.안성,
                                        CustomerCode = customerCode,
                                        CustomerTitle = customerTitle,
                                        ProductCode = this.ProductCode,
                                        AccessServerUrl = svrBaseUrl,
                                        AccessServerPort = svrPort,
                                        AccessServerList = svrServerList,
                                        IsUseVpn = isUseVpn,
                                        VpnUrl = vpnBaseUrl,
                                        VpnPort = vpnPort,
                                        VpnServerList = vpnServerList,
                                        GeoServerUrl = geoUrl,
                                        GeoServerPort = geoPort,
                                        GeoServerList = geoServerList,
                                        IsUseKeyLock = isUseKeyLock,
                                        IsServerAccessible = isServerAccessible,
                                        ServerMessage = serverMessage,
                                        IsUseTechSupport = isUseTechSupport,
                                        ConfigFileValidDayCount = configFileValidDayCount,
                                    };
                                    string imageFilePath = null;
                                    string productFolderName = (userData.CustomerSiteGroupName == null || userData.CustomerSiteGroupName == "") ?
                                        UtilExtensions.GetDisplayAttributeInfo(userData.CustomerSite, DisplayAttrType.GROUPNAME) : userData.CustomerSiteGroupName;
                                    string productFolderPath = Path.Combine(this.DownloadAssetsSaveFolderPath, productFolderName);
                                    if (!string.IsNullOrWhiteSpace(productFolderPath) && Directory.Exists(productFolderPath))
                                    {
                                        imageFilePath = Path.Combine(productFolderPath, "LogoCustomer.png");
                                        if (File.Exists(imageFilePath))
                                        {
                                            var bitmapImage = new BitmapImage();
                                            bitmapImage.BeginInit();
                                            bitmapImage.CacheOption = BitmapCacheOption.OnLoad; // 캐시에 원본 값 복제
                                            bitmapImage.UriSource = new Uri(imageFilePath, UriKind.RelativeOrAbsolute);
                                            bitmapImage.EndInit();
                                            bitmapImage.Freeze();
                                            userData.CustomerLogoImageSource = bitmapImage;
                                        }
                                    }
                                    customerInfoList.Add(userData);
                                    customerInfos = customerInfoList;
                                    this.AppConfig.IsAuthenticationCompleted = true;
                                    LogUtil.AddLog($"포털 서비스 접속 실패! 자체 설정 정보를 사용합니다(안성)!");
                                }
                            }
                            else if (authKey.StartsWith("014"))//시흥
                            {
                                var customerInfoList = new List<CustomerInfoViewModel>();
                                {
                                    // Unlike the other two sites, the VPN address here uses http
                                    // on port 9009, the access and geo servers share one host, and
                                    // ServerMessage is empty rather than "no".
                                    var vpnBaseUrl = "http://203.0.113.7";
                                    var vpnPort = 9009;
                                    var svrBaseUrl = "https://203.0.113.8";
                                    var svrPort = 7011;
                                    var geoUrl = "http://203.0.113.8";
                                    var geoPort = 7022;
                                    var customerCode = "4010000";
                                    var customerTitle = "T_시흥";
                                    var isUseVpn = false;
                                    var isUseKeyLock = false;
                                    var isServerAccessible = true;
                                    var serverMessage = "";
                                    var isUseTechSupport = true;
                                    var configFileValidDayCount = 99;
                                    var vpnServerList = new List<string>() { $"{vpnBaseUrl}:{vpnPort}" };
                                    var svrServerList = new List<string>() { $"{svrBaseUrl}:{svrPort}" };
                                    var geoServerList = new List<string>() { $"{geoUrl}:{geoPort}" };
                                    var userData = new CustomerInfoViewModel()
                                    {
                                        CustomerSite = ServerCode.시흥,
                                        CustomerCode = customerCode,
                                        CustomerTitle = customerTitle,
                                        ProductCode = this.ProductCode,
                                        AccessServerUrl = svrBaseUrl,
                                        AccessServerPort = svrPort,
                                        AccessServerList = svrServerList,
                                        IsUseVpn = isUseVpn,
                                        VpnUrl = vpnBaseUrl,
                                        VpnPort = vpnPort,
                                        VpnServerList = vpnServerList,
                                        GeoServerUrl = geoUrl,
                                        GeoServerPort = geoPort,
                                        GeoServerList = geoServerList,
                                        IsUseKeyLock = isUseKeyLock,
                                        IsServerAccessible = isServerAccessible,
                                        ServerMessage = serverMessage,
                                        IsUseTechSupport = isUseTechSupport,
                                        ConfigFileValidDayCount = configFileValidDayCount,
                                    };
                                    string imageFilePath = null;
                                    string productFolderName = (userData.CustomerSiteGroupName == null || userData.CustomerSiteGroupName == "") ?
                                        UtilExtensions.GetDisplayAttributeInfo(userData.CustomerSite, DisplayAttrType.GROUPNAME) : userData.CustomerSiteGroupName;
                                    string productFolderPath = Path.Combine(this.DownloadAssetsSaveFolderPath, productFolderName);
                                    if (!string.IsNullOrWhiteSpace(productFolderPath) && Directory.Exists(productFolderPath))
                                    {
                                        imageFilePath = Path.Combine(productFolderPath, "LogoCustomer.png");
                                        if (File.Exists(imageFilePath))
                                        {
                                            var bitmapImage = new BitmapImage();
                                            bitmapImage.BeginInit();
                                            bitmapImage.CacheOption = BitmapCacheOption.OnLoad; // 캐시에 원본 값 복제
                                            bitmapImage.UriSource = new Uri(imageFilePath, UriKind.RelativeOrAbsolute);
                                            bitmapImage.EndInit();
                                            bitmapImage.Freeze();
                                            userData.CustomerLogoImageSource = bitmapImage;
                                        }
                                    }
                                    customerInfoList.Add(userData);
                                    customerInfos = customerInfoList;
                                    this.AppConfig.IsAuthenticationCompleted = true;
                                    LogUtil.AddLog($"포털 서비스 접속 실패! 자체 설정 정보를 사용합니다(시흥)!");
                                }
                            }
                            else
                            {
                                // Any other prefix with no usable saved list fails here without
                                // calling the authentication service.
                                return new RunResult(false, "포털 서비스 접속 실패!");
                            }
                        }
                    }
                    // Every path that has not returned yet waits half a second before the customer
                    // list is chosen.
                    await Task.Delay(500);
                    // For the three fixed prefixes, the entry is built here whether or not the
                    // address switch succeeded, and runResult keeps its default success, so the
                    // method reaches the success branch with exactly one entry.
                    if (authKey.StartsWith("007"))//인천
                    {
                        var customerInfoList = new List<CustomerInfoViewModel>();
                        {
                            var vpnBaseUrl = "https://192.168.14.112";
                            var vpnPort = 5001;
                            var svrBaseUrl = "https://203.0.113.3";
                            var svrPort = 7011;
                            var geoUrl = "http://203.0.113.4";
                            var geoPort = 7022;

                            var customerCode = "6280000";
                            var customerTitle = "T_인천";
                            var isUseVpn = false;
                            var isUseKeyLock = false;
                            var isServerAccessible = true;
                            var serverMessage = "no";
                            var isUseTechSupport = true;
                            var configFileValidDayCount = 99;
                            // Each list has one element; for this site the access list is the
                            // access base address followed by ":7011".
                            var vpnServerList = new List<string>() { $"{vpnBaseUrl}:{vpnPort}" };
                            var svrServerList = new List<string>() { $"{svrBaseUrl}:{svrPort}" };
                            var geoServerList = new List<string>() { $"{geoUrl}:{geoPort}" };
                            var userData = new CustomerInfoViewModel()
                            {
                                CustomerSite = ServerCode.인천,
                                CustomerCode = customerCode,
                                CustomerTitle = customerTitle,
                                ProductCode = this.ProductCode,
                                AccessServerUrl = svrBaseUrl,
                                AccessServerPort = svrPort,
                                AccessServerList = svrServerList,
                                IsUseVpn = isUseVpn,
                                VpnUrl = vpnBaseUrl,
                                VpnPort = vpnPort,
                                VpnServerList = vpnServerList,
                                GeoServerUrl = geoUrl,
                                GeoServerPort = geoPort,
                                GeoServerList = geoServerList,

                                IsUseKeyLock = isUseKeyLock,
                                IsServerAccessible = isServerAccessible,
                                ServerMessage = serverMessage,
                                IsUseTechSupport = isUseTechSupport,

                                ConfigFileValidDayCount = configFileValidDayCount,
                            };
                            string imageFilePath = null;
                            // The folder name follows the same rule as before: the group name if
                            // set, otherwise the GROUPNAME display attribute of the site.
                            string productFolderName = (userData.CustomerSiteGroupName == null || userData.CustomerSiteGroupName == "") ?
                                UtilExtensions.GetDisplayAttributeInfo(userData.CustomerSite, DisplayAttrType.GROUPNAME) : userData.CustomerSiteGroupName;
                            // Path.Combine throws if DownloadAssetsSaveFolderPath or the folder
                            // name is null; that exception reaches the catch below and the call
                            // returns a failure.
                            string productFolderPath = Path.Combine(this.DownloadAssetsSaveFolderPath, productFolderName);
                            if (!string.IsNullOrWhiteSpace(productFolderPath) && Directory.Exists(productFolderPath))
                            {
                                imageFilePath = Path.Combine(productFolderPath, "LogoCustomer.png");
                                // If the logo file is missing, the entry is still added, just
                                // without an image.
                                if (File.Exists(imageFilePath))
                                {
                                    var bitmapImage = new BitmapImage();
                                    // With OnLoad caching, the file is read completely during
                                    // EndInit, so the image does not depend on the file staying
                                    // readable afterwards.
                                    bitmapImage.BeginInit();
                                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad; // 캐시에 원본 값 복제
                                    bitmapImage.UriSource = new Uri(imageFilePath, UriKind.RelativeOrAbsolute);
                                    bitmapImage.EndInit();
                                    // The image is frozen so it can be read outside the pool
                                    // thread that created it, for example by bindings.
                                    bitmapImage.Freeze();
                                    userData.CustomerLogoImageSource = bitmapImage;
                                }
                            }
                            customerInfoList.Add(userData);
                            // customerInfos now refers to this one-entry list, which the success
                            // branch initialises from.
                            customerInfos = customerInfoList;
                            // This is set before InitWithCustomerInfoList and AppSaveConfig run in
                            // the success branch, so the saved config records the completed state.
                            this.AppConfig.IsAuthenticationCompleted = true;
                            // The log text matches the earlier branch except for the "-2" suffix,
                            // which tells the two construction points apart in the logs.
                            LogUtil.AddLog($"포털 서비스 접속 실패! 자체 설정 정보를 사용합니다(인천)-2!");
                        }
                    }
                    else if (authKey.StartsWith("026"))//안성
                    {
                        // These are the same steps for the second site: the VPN and geo settings
                        // follow the 007 entry's pattern, with different access and geo hosts and
                        // a different customer code.
                        var customerInfoList = new List<CustomerInfoViewModel>();
                        {
                            var vpnBaseUrl = "https://192.168.14.112";
                            var vpnPort = 5001;
                            var svrBaseUrl = "https://203.0.113.5";
                            var svrPort = 7011;
                            var geoUrl = "http://203.0.113.6";
                            var geoPort = 7022;
                            var customerCode = "4080000";
                            var customerTitle = "T_안성";
                            var isUseVpn = false;
                            var isUseKeyLock = false;
                            var isServerAccessible = true;
                            var serverMessage = "no";
                            var isUseTechSupport = true;
                            var configFileValidDayCount = 99;
                            var vpnServerList = new List<string>() { $"{vpnBaseUrl}:{vpnPort}" };
                            var svrServerList = new List<string>() { $"{svrBaseUrl}:{svrPort}" };
                            var geoServerList = new List<string>() { $"{geoUrl}:{geoPort}" };
                            var userData = new CustomerInfoViewModel()
                            {
                                CustomerSite = ServerCode.안성,
                                CustomerCode = customerCode,
                                CustomerTitle = customerTitle,
                                ProductCode = this.ProductCode,
                                AccessServerUrl = svrBaseUrl,
                                AccessServerPort = svrPort,
                                AccessServerList = svrServerList,
                                IsUseVpn = isUseVpn,
                                VpnUrl = vpnBaseUrl,
                                VpnPort = vpnPort,
                                VpnServerList = vpnServerList,
                                GeoServerUrl = geoUrl,
                                GeoServerPort = geoPort,
                                GeoServerList = geoServerList,
                                IsUseKeyLock = isUseKeyLock,
                                IsServerAccessible = isServerAccessible,
                                ServerMessage = serverMessage,
                                IsUseTechSupport = isUseTechSupport,
                                ConfigFileValidDayCount = configFileValidDayCount,
                            };
                            string imageFilePath = null;
                            string productFolderName = (userData.CustomerSiteGroupName == null || userData.CustomerSiteGroupName == "") ?
                                UtilExtensions.GetDisplayAttributeInfo(userData.CustomerSite, DisplayAttrType.GROUPNAME) : userData.CustomerSiteGroupName;
                            string productFolderPath = Path.Combine(this.DownloadAssetsSaveFolderPath, productFolderName);
                            if (!string.IsNullOrWhiteSpace(productFolderPath) && Directory.Exists(productFolderPath))
                            {
                                imageFilePath = Path.Combine(productFolderPath, "LogoCustomer.png");
                                if (File.Exists(imageFilePath))
                                {
                                    var bitmapImage = new BitmapImage();
                                    bitmapImage.BeginInit();
                                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad; // 캐시에 원본 값 복제
                                    bitmapImage.UriSource = new Uri(imageFilePath, UriKind.RelativeOrAbsolute);
                                    bitmapImage.EndInit();
                                    bitmapImage.Freeze();
                                    userData.CustomerLogoImageSource = bitmapImage;
                                }
                            }
                            customerInfoList.Add(userData);
                            customerInfos = customerInfoList;
                            this.AppConfig.IsAuthenticationCompleted = true;
                            LogUtil.AddLog($"포털 서비스 접속 실패! 자체 설정 정보를 사용합니다(안성)-2!");
                        }
                    }
                    else if (authKey.StartsWith("014"))//시흥
                    {
                        var customerInfoList = new List<CustomerInfoViewModel>();
                        {
                            // This is the same step for the third site, again with the http VPN
                            // address on port 9009, one shared host for the access and geo
                            // servers, and an empty ServerMessage.
                            var vpnBaseUrl = "http://203.0.113.7";
                            var vpnPort = 9009;
                            var svrBaseUrl = "https://203.0.113.8";
                            var svrPort = 7011;
                            var geoUrl = "http://203.0.113.8";
                            var geoPort = 7022;
                            var customerCode = "4010000";
                            var customerTitle = "T_시흥";
                            var isUseVpn = false;
                            var isUseKeyLock = false;
                            var isServerAccessible = true;
                            var serverMessage = "";
                            var isUseTechSupport = true;
                            var configFileValidDayCount = 99;
                            var vpnServerList = new List<string>() { $"{vpnBaseUrl}:{vpnPort}" };
                            var svrServerList = new List<string>() { $"{svrBaseUrl}:{svrPort}" };
                            var geoServerList = new List<string>() { $"{geoUrl}:{geoPort}" };
                            var userData = new CustomerInfoViewModel()
                            {
                                CustomerSite = ServerCode.시흥,
                                CustomerCode = customerCode,
                                CustomerTitle = customerTitle,
                                ProductCode = this.ProductCode,
                                AccessServerUrl = svrBaseUrl,
                                AccessServerPort = svrPort,
                                AccessServerList = svrServerList,
                                IsUseVpn = isUseVpn,
                                VpnUrl = vpnBaseUrl,
                                VpnPort = vpnPort,
                                VpnServerList = vpnServerList,
                                GeoServerUrl = geoUrl,
                                GeoServerPort = geoPort,
                                GeoServerList = geoServerList,
                                IsUseKeyLock = isUseKeyLock,
                                IsServerAccessible = isServerAccessible,
                                ServerMessage = serverMessage,
                                IsUseTechSupport = isUseTechSupport,
                                ConfigFileValidDayCount = configFileValidDayCount,
                            };
                            string imageFilePath = null;
                            string productFolderName = (userData.CustomerSiteGroupName == null || userData.CustomerSiteGroupName == "") ?
                                UtilExtensions.GetDisplayAttributeInfo(userData.CustomerSite, DisplayAttrType.GROUPNAME) : userData.CustomerSiteGroupName;
                            string productFolderPath = Path.Combine(this.DownloadAssetsSaveFolderPath, productFolderName);
                            if (!string.IsNullOrWhiteSpace(productFolderPath) && Directory.Exists(productFolderPath))
                            {
                                imageFilePath = Path.Combine(productFolderPath, "LogoCustomer.png");
                                if (File.Exists(imageFilePath))
                                {
                                    var bitmapImage = new BitmapImage();
                                    bitmapImage.BeginInit();
                                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad; // 캐시에 원본 값 복제
                                    bitmapImage.UriSource = new Uri(imageFilePath, UriKind.RelativeOrAbsolute);
                                    bitmapImage.EndInit();
                                    bitmapImage.Freeze();
                                    userData.CustomerLogoImageSource = bitmapImage;
                                }
                            }
                            customerInfoList.Add(userData);
                            customerInfos = customerInfoList;
                            this.AppConfig.IsAuthenticationCompleted = true;
                            LogUtil.AddLog($"포털 서비스 접속 실패! 자체 설정 정보를 사용합니다(시흥)-2!");
                        }
                    }
                    else
                    {
                        // Every other code goes to the authentication service with the hardware
                        // code, the product code and overrideReturnValue, which this method uses
                        // nowhere else; the returned QueryResult and ResultData replace the
                        // defaults.
                        var dataQueryResult = await App.Current.AuthenticationService.Authenticate(authKey, authHwUniqueKey, productKey, overrideReturnValue);
                        runResult = dataQueryResult.QueryResult;
                        customerInfos = dataQueryResult.ResultData;
                    }

                    // Success alone is not enough to initialise: the customer list must also hold
                    // at least one entry.
                    if (runResult.IsSuccess)
                    {
                        // A successful query with a null or empty list shows a no-available-server
                        // alert whether or not showMessagePopup is set.
                        if (customerInfos.IsNullOrEmpty())
                        {
                            // The alert is passed to BeginInvoke instead of being opened from this
                            // pool thread; the discard drops the dialog task, so nothing waits for
                            // the user.
                            this.BeginInvoke(showAlertPositiveCallback ?? (showAlertPositiveCallback = () =>
                            {
                                _ = DialogManager.Alert(this.Overlay, Res.common_AuthenticationFailed + "\r\n- " + Res.common_NoAvailableServer);
                            }));
                            // The successful runResult is returned unchanged, with no list
                            // initialised and no config saved, so callers must not treat success
                            // as proof that entries were loaded.
                            return runResult;
                        }

                        // The view model is initialised from the new list before the config is
                        // marked and saved.
                        this.InitWithCustomerInfoList(customerInfos);

                        // Both assignments come before AppSaveConfig, so the saved config carries
                        // the cleared IsIntact flag and the current time as ServerUpdateTime.
                        AppConfig.IsIntact = false;
                        AppConfig.ServerUpdateTime = DateTime.Now;
                        App.Current.AppSaveConfig(false);
                    }
                    else
                    {
                        // The failure path logs the localised failure text in brackets.
                        LogUtil.AddLog("[" + Res.common_AuthenticationFailed + "]");

                        // This mirrors the earlier fallback, but here IsSuccess stays false from
                        // the service result and only ErrorLog is set, even though the saved list
                        // still initialises the view model.
                        if (this.AppConfig.IsAuthenticationCompleted
                            && this.AppConfig.CustomerInfoList.IsNullOrEmpty() == false)
                        {
                            this.InitWithCustomerInfoList(this.AppConfig.CustomerInfoList);
                            message = "포털 서비스 접속 실패! 설정 파일의 접속 정보를 사용합니다!";
                            runResult.ErrorLog = message;
                        }

                        // The failure popup depends on showMessagePopup, unlike the empty-list
                        // alert above.
                        if (showMessagePopup)
                        {
                            this.BeginInvoke(showMessageCallback ?? (showMessageCallback = () =>
                            {
                                _ = DialogManager.DisplayMessage(this.Overlay, Res.common_AuthenticationFailed);
                            }));
                        }
                    }
                    // Both the success path with a non-empty list and the failure path end here
                    // with the same runResult object.
                    return runResult;
                }
                catch (Exception ex)
                {
                    // The log gets the type, message and stack trace, while the returned result
                    // carries only the type and message.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                    return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
                }
            });
        }
    }
}
