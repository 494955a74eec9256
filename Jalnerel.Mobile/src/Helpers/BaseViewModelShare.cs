/*
 * Runs service calls for view models and turns their exceptions into a user message plus an error
 * code. ServiceExecute checks connectivity, runs the delegate and passes any exception to
 * HandleError, which may show a dialog and returns the message. ServiceExecuteAsync does the same
 * on a thread-pool task. The private mapping chain gives web failures a "-1" code with the status
 * name or the no-internet text, and other exceptions keep a numeric server error or fall back to
 * the cached default message.
 */
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.ViewModels.Base;
using System;
using System.Net;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Jalnerel.Mobile.SharedServices;

namespace Jalnerel.Mobile.Helpers
{
    public static class BaseViewModelShare
    {
        #region constants
		/// <summary>
		/// Read once when the class is first used, so it keeps the resource text of the culture
		/// active at that moment; used only when the cached error list has no entry for -1.
		/// </summary>
		public static readonly string DefaultMessageIfNoMessage = AppResources.ErrorUnknown;
        #endregion

        #region Core methods

        [Obsolete("Use PostData")]
		public static FuncResult<T> ServiceExecute<T>(this BaseViewModel baseViewModel, Func<T> action)
        {
            string errorCode = string.Empty;
            // Offline, the delegate is not run and the result is reported as an error.
            if (App.IsConnected)
            {
                try
                {
                    var resault = action();
                    return new FuncResult<T>(false, resault, errorCode);
                }
                catch (Exception ex)
                {
	                HandleError(ex);
                }
            }
            else
            {
                DialogService.ShowError(AppResources.ErrorNoInternet);
            }
            // Reached both offline and after a handled exception; Resault is then default(T).
            return new FuncResult<T>(true, default(T), errorCode);
        }

		public static string HandleError(Exception ex, bool showError=true)
		{
			string errorCode;
	        return HandleError(ex, out errorCode, showError);
		}

		/// <summary>
		/// Returns the mapped message even when no dialog is shown; errorCode is the server's
		/// numeric code or "-1".
		/// </summary>
		public static string HandleError(Exception ex, out string errorCode, bool showError=true)
	    {
		    var strEx = ex.GetODataErrorWithMappingAndLogString();
		    errorCode = strEx.Key;
			// No dialog for a null message, for the session-not-found resource text (compared in
			// lower case) or for text holding the fixed fragment.
			if (showError && strEx.Value != null
				&& strEx.Value.ToLower() != AppResources.ErrorSessionNotFound && !strEx.Value.Contains("еизвестная"))
			{
				// Web failures arrive here as the WebException status name, so these two statuses
				// are shown as the no-internet message instead.
				if (strEx.Value.Contains("ReceiveFailure") || strEx.Value.Contains("ConnectFailure"))
				{
					DialogService.ShowError(AppResources.ErrorNoInternet);
				}
				else
				{
					DialogService.ShowError(strEx.Value);
				}
			}
			return strEx.Value;
	    }

		[Obsolete("Use PostData")]
		public static void ServiceExecuteAsync(this BaseViewModel baseViewModel, Action action, Action<bool, string> finallyHandler = null)
        {
            Task.Run(() =>
            {
                // Wraps the action in a Func returning 0 so the generic ServiceExecute can run it;
                // finallyHandler, if given, runs afterwards on the same thread-pool thread.
                var resault = baseViewModel.ServiceExecute(() => { action(); return 0;});
                finallyHandler?.Invoke(resault.IsError, resault.Message);
            });
        }
        #endregion
        
		private static KeyValuePair<string,string> GetODataErrorWithMappingAndLogString(this Exception exception)
        {
	        string message;
            // A null exception yields a null container, so both parts of the pair end up null.
            var errorContainer = exception?.GetODataErrorWithMappingAndLog();
	        message = errorContainer?.Error?.Message?.Value;
	        string errorCode;
	        errorCode = exception?.GetODataErrorWithMappingAndLog()?.Error?.Code;
	        return new KeyValuePair<string, string>(errorCode, message);
        }
        
		private static ODataErrorContainer GetODataErrorWithMappingAndLog(this Exception exception)
        {
			#region WebExceptions could be here!
			WebException webEx = null;
            if (exception is WebException)
            {
                webEx = (WebException)exception;
            }
            else if (exception.InnerException is WebException)
            {
                webEx = (WebException)exception.InnerException;
            }
            if (webEx != null)
            {
                // some web error, handle it here
                if (webEx.Status.ToString() == "NameResolutionFailure")
                {
                    return new ODataErrorContainer
                    {
                        Error = new ODataError
                        {
                            Code = "-1",
                            Message = new ODataErrorMessage
                            {
                                Lang = "ru-ru",
                                Value = AppResources.ErrorNoInternet
                            }
                        }
                    };
                }
                // Any other status, e.g. ConnectFailure, becomes the message text as its enum
                // name.
                return new ODataErrorContainer
                {
                    Error = new Jalnerel.Mobile.SharedServices.ODataError
                    {
                        Code = "-1",
						Message = new Jalnerel.Mobile.SharedServices.ODataErrorMessage
                        {
                            Lang = "ru-ru",
                            Value = webEx.Status.ToString()
                        }
                    }
                };
            }

            #endregion
            var errorList = GetErrorList();
			// A missing -1 entry gives a default pair with a null Value, which falls through to
			// DefaultMessageIfNoMessage.
			var defaultErrorMessage = errorList.FirstOrDefault(w => w.Key == -1).Value?.UserMessage ?? DefaultMessageIfNoMessage;

			var error = exception?.GetODataError();

			if (error?.Error != null)
			{
				var errorCode = -1;
				// Only codes that parse as int are kept; a blank or non-numeric code, e.g. "E42",
				// discards the server error so the fallback below replaces it.
				if (!string.IsNullOrWhiteSpace(error?.Error?.Code))
				{
					if (int.TryParse(error?.Error?.Code, out errorCode))
					{
						if (error.Error.Message == null)
						{
							//На стороне сервера, сообщение об ошибке может быть не указано - заполним его здесь на диагностический случай
							error.Error.Message = new ODataErrorMessage();
						}
					}
					else
					{
						error = null;
					}
				}
				else
				{
					error = null;
				}
			}

			if (error?.Error == null)
			{
				// Doubled braces in the interpolated string are emitted as literal braces, so the
				// message ends with the error-id resource text and "{ errorId}".
				error = new ODataErrorContainer
				{
					Error = new ODataError
					{
						Code = "-1",
						Message = new ODataErrorMessage
						{
							Lang = "ru-ru",
							Value = $"{defaultErrorMessage} ({AppResources.ErrorId}{{ errorId}})"
						}
					}
				};
			}

			return error;
        }
        
        /// <summary>
        /// Получает список сообщений об ошибках. 
        /// Если есть в кеше - берет из кеша.
        /// Словарь используется для быстрого поиска соответсвия между кодом и сообщением об ошибке
        /// </summary>
        /// <returns>возвращает IDictionary&lt;int, ErrorMessage&gt;. Где int - код ошибки, 
        /// a <see cref="Jalnerel.Mobile.ErrorMessage"/> сообщение об ошибке, которое необходимо показать пользователю</returns>
        private static Dictionary<int, ErrorMessage> GetErrorList()
        {
            // On a cache miss the empty dictionary from GetErrFromService is returned without
            // being stored in the cache.
            return App.CacheService.Get<Dictionary<int, ErrorMessage>>("ErrorListCache") ?? GetErrFromService();
        }

        private static Dictionary<int, ErrorMessage> GetErrFromService()
        {
            return new Dictionary<int, ErrorMessage>();
        }
    }
}
