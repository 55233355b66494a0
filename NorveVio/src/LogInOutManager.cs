/*
 * Sends the user login request through the communication service and turns the response into a
 * LoginResultInfo wrapped in a DataQueryResult; logout only writes a log entry. One lazily created
 * shared instance serves all callers. LogIn encrypts the password, sends the request and builds
 * result info from any response body. It then returns the server's result or, when the caller
 * passes an override flag, a fixed sample success or a fixed failure. Exceptions in either method
 * are logged and returned as failed results.
 */
using LanvoRix;
using FensaTia.Localization;
using FensaTia;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Net.Http.Json;
using System.Security.RightsManagement;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Shell;
using System.Windows;

using PellaRen;
using CommunityToolkit.Mvvm.Messaging;


namespace NorveVio
{
    public class LogInOutManager : ILogInOut
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default mode creates the instance once, even if several threads
        /// read Instance at the same time. The private constructor stops other code from creating
        /// more instances.
        /// </summary>
        private static readonly Lazy<LogInOutManager> _instance = new(() => new LogInOutManager());
        public static LogInOutManager Instance => _instance.Value;

        private string _logStr;

        private LogInOutManager() {
        }

        /// <summary>
        /// cancelToken is passed only to the send call. The request is always sent first, even when
        /// overrideReturnValue is set.
        /// </summary>
        public async Task<DataQueryResult<LoginResultInfo>> LogIn(
            string userID
            , string password
            , string loginToken
            , CancellationToken cancelToken
            , bool? overrideReturnValue = null)
        {

            // Task.Run moves the work to a thread-pool thread, and the outer await unwraps the
            // inner task, so the calling thread isn't blocked while the request is prepared and
            // sent.
            return await Task<DataQueryResult<LoginResultInfo>>.Run(async () =>
            {
                try
                {


                    // The token value itself is never logged; only a masked marker shows whether
                    // one was supplied, and loginToken is not otherwise used.
                    string tokenPart = string.IsNullOrWhiteSpace(loginToken) ? "" : " /loginToken=***";
                    LogUtil.AddLog($@"LogIn: username={userID}{tokenPart}");

                    string errorLog = null;

                    // The plain password is encrypted and Base64-encoded before it is placed in
                    // the request object, and it is never logged.
                    string encPassword = Util.EncryptKeyAndConvertToBase64(password, 64, "<encryption-key>"); // 로그인 시 사용자 비밀번호는 항상 암호화 하여 보냅니다.

                    var loginRequestDto = new LoginRequestDtoMessage
                    {
                        LoginId = userID,
                        LoginPassword = encPassword, // 로그인 시 사용자 비밀번호는 항상 암호화 하여 보냅니다.
                    };

                    var result = await App.Current.CommunicationService.SendMessage(DtoActionType.COMMON_USER_LOGIN, DtoDataType.JSON, loginRequestDto, cancelToken, false);
                    var qrResult = result.QueryResult;

                    var resultData = result.DtoDataObject as LoginResponseDtoMessage;
                    // 오류가 발생하여도 최소한의 정보로 전달한다.
                    LoginResultInfo loginResultInfo = null;
                    // A response body is copied into result info even when the query failed, so
                    // the caller can still read fields such as LoginMessage after a failure.
                    if (resultData != null)
                    {
                        loginResultInfo = new LoginResultInfo
                        {
                            LoginId = userID,
                            LoginToken = resultData.LoginToken,
                            LoginMessage = resultData.LoginMessage,
                            UserInfo = resultData.UserInfo,
                            UserLoginStatus = resultData.UserLoginStatus,
                            FavoritesMenuList = resultData.FavoritesMenuList,
                            AllMenuList = resultData.AllMenuList,
                            FavoritesMenuByMobileList = resultData.FavoritesMenuByMobileList,
                            AllMenuByMobileList = resultData.AllMenuByMobileList,

                        };
                    }

                    if (qrResult != null && qrResult.IsSuccess)
                    {
                        // A success with no body is treated as an error; the throw is caught below
                        // and returned as a failed result.
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                        
                        loginResultInfo = new LoginResultInfo
                        {
                            LoginId = userID,
                            LoginToken = resultData.LoginToken,
                            LoginMessage = resultData.LoginMessage,
                            UserInfo = resultData.UserInfo,
                            UserLoginStatus = resultData.UserLoginStatus,
                            FavoritesMenuList = resultData.FavoritesMenuList,
                            AllMenuList = resultData.AllMenuList,
                            FavoritesMenuByMobileList = resultData.FavoritesMenuByMobileList,
                            AllMenuByMobileList = resultData.AllMenuByMobileList,
                        };
                    }
                    else
                    {
                        // The failure text joins the localized login-failed message with the
                        // server's reason, and it is returned to the caller as the error log as
                        // well as being logged.
                        errorLog = $"{Res.common_LoginFailed}\r\n-{qrResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                    }


                    if (overrideReturnValue.HasValue)
                    {
                        // True builds a sample user with a fresh UUID-based token and empty menu
                        // lists, and returns success whatever the server said. False returns a
                        // fixed server-error failure with no info.
                        if (overrideReturnValue.Value)
                        {
                            #region createDummyInfo


                            var userToken = Util.CreateUniqueKeyOnUUID();

                            var userTestInfo = new UserItemInfo
                            {
                                UserID = "testuser",
                                UserName = "테스트사용자",
                                UserPassword = "<PASSWORD>",

                                Organization = "상위소속",
                                OrganizationSub = "하위소속",

                                UserPhoneNumber = "010-0000-0000",
                                DepartmentPhoneNumber = "000-000-0000",
                                UserEMail = "testuser@mail.example",

                                CompanyID = 1111,
                                DivisionID = 2222,
                                DepartmentID = 2222,

                                ExpirationDate = DateTime.Now.AddDays(30),
                                Note = "비고항목 어쩌고...",
                            };

                            var favoritMenu = new List<MenuType>();

                            var allMenu = new List<MenuType>();


                            loginResultInfo = new LoginResultInfo
                            {
                                LoginId = userID,
                                LoginToken = userToken,
                                LoginMessage = "",
                                UserInfo = userTestInfo,
                                FavoritesMenuList = favoritMenu,
                                AllMenuList = allMenu,
                            };

                            return new DataQueryResult<LoginResultInfo>(new RunResult(true), loginResultInfo, errorLog);

                            #endregion

                        }
                        else
                        {
                            return new DataQueryResult<LoginResultInfo>(new RunResult(LanvoRix.ResultCode.FAIL, LanvoRix.ResultErrorCode.ERROR_SERVER, "시험용 ,,,여차저차 서버 ㅇ에러."), null, errorLog);
                        }

                    }
                    else
                    {
                        // Without an override, the server's RunResult is passed through unchanged,
                        // together with whatever info was built.
                        return new DataQueryResult<LoginResultInfo>(qrResult, loginResultInfo, errorLog);
                    }



                }
                catch (Exception ex)
                {
                    // Any exception, including the missing-body case above, is logged with its
                    // stack trace. It is then returned as a failure that carries the exception,
                    // with its message as the error log.
                    LogUtil.AddLog($@"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
                    return new DataQueryResult<LoginResultInfo>(new RunResult(false, $@"{ex.GetType()}{Environment.NewLine}{ex.Message}", ex), null, ex.Message ?? "");
                }
            });

        }


        /// <summary>
        /// Only logs the call and reports success; cleansData appears in the log and has no other
        /// effect here.
        /// </summary>
        public RunResult LogOut(bool cleansData = true)
        {
            try
            {
                LogUtil.AddLog($"LogOut: cleansData={cleansData}");

                return new RunResult(true);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($@"{ex.GetType()}{Environment.NewLine}{ex.Message}{Environment.NewLine}{ex.StackTrace}", LogType.ERROR);
                return new RunResult(false, $"{ex.GetType()}{Environment.NewLine}{ex.Message}");
            }
        }



    }
}
