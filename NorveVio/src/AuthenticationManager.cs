/*
 * Sends a login request built from an authentication code, hardware code and product code through
 * the app's communication service, and wraps the reply as a customer-list result. One lazily
 * created instance serves all callers. Exceptions are logged and returned as a failed result
 * instead of propagating.
 */
namespace NorveVio
{
	using System;
	using System.Threading.Tasks;
	using LanvoRix;
	using System.Threading;
	using System.Collections.Generic;

	public class AuthenticationManager : IAuthentication<IEnumerable<CustomerInfoViewModel>>
	{
		string _logStr;

		#region Singleton
		private AuthenticationManager() { }
		public static AuthenticationManager Instance => _instance.Value;
		/// <summary>
		/// Lazy in its default mode builds the instance once, even when first accessed from several
		/// threads.
		/// </summary>
		private static readonly Lazy<AuthenticationManager> _instance = new Lazy<AuthenticationManager>(() =>
		{
			AuthenticationManager inst = new AuthenticationManager();
			return inst;
		});
		#endregion

		public async Task<DataQueryResult<IEnumerable<CustomerInfoViewModel>>> Authenticate(
			string authenticationCode,
			string authenticationHardwareUniqueCode,
			ProductCode productCode,
			bool? overrideReturnValue = null)
		{
			try
			{
				// A non-empty authentication code is masked as "***" so it never reaches the log.
				LogUtil.AddLog("Authenticate: authenticationCode=" + (string.IsNullOrEmpty(authenticationCode) ? "" : "***") + " / " + "authenticationHardwareUniqueCode="+ authenticationHardwareUniqueCode + " / " + "productCode=" + productCode);

				string errorLog = null;

				AuthenticationRequestDtoMessage dtoObj = new AuthenticationRequestDtoMessage()
				{
					AuthenticationCode = authenticationCode,
					AuthenticationHardwareUniqueCode = authenticationHardwareUniqueCode,
					ProductCode = productCode,
				};

				var res = await App.Current
					.CommunicationService
					.SendMessage<AuthenticationRequestDtoMessage>(DtoActionType.COMMON_SERVER_LOGIN, DtoDataType.JSON, dtoObj, CancellationToken.None, true, false);

				var queryRes = res.QueryResult;
				// The "as" cast yields null when the payload is missing or of another type.
				var resultData = res.DtoDataObject as IEnumerable<CustomerInfoViewModel>;

				// A successful reply without customer data becomes an exception, so the catch
				// below reports it as a failure.
				if (queryRes is not null && queryRes.IsSuccess && resultData is null)
				{
					throw new ArgumentNullException("resultData is NULL");
				}

				return new DataQueryResult<IEnumerable<CustomerInfoViewModel>>(queryRes, resultData, errorLog);
			}
			catch (Exception ex)
			{
				LogUtil.AddLog(ex.GetType() + "\r\n" + ex.Message + "\r\n" + ex.StackTrace, LogType.ERROR);

				return new DataQueryResult<IEnumerable<CustomerInfoViewModel>>(new RunResult(false, ex.GetType() + "\r\n" + ex.Message, ex), null, null);
			}
		}
	}
}
