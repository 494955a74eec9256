using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Contracts.Shared;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.SharedServices.Cache;
using Plugin.Connectivity;

namespace Jalnerel.Mobile.Services.Cache
{
	// The OData error list (ErrorService), not Jalnerel.Mobile.ErrorMessage, which this namespace
	// would find first.
	using ErrorMessage = Contracts.Shared.ErrorMessage;

	/// <summary>
	/// Wraps the device-local Akavache store. Calls that return values block until the cache
	/// answers, so callers get plain results instead of observables.
	/// </summary>
	public class CacheService : ICacheService
	{
		private const string odataErrorKey = "OdataErrorsList";
		private IEnumerable<ErrorMessage> _errors;
		private string _lastError;
		/// <summary>
		/// A non-null error list is the fresh one and overwrites the cached copy. With null, the
		/// last stored list is loaded instead, and that may also be null.
		/// </summary>
		public CacheService(IEnumerable<ErrorMessage> errors)
		{
			// The application name has to be set before BlobCache.LocalMachine is first used, or
			// the store opens under a different name.
			BlobCache.ApplicationName = "Syravex";
			if (errors != null)
			{
				_errors = errors;
				Put(odataErrorKey, _errors);
			}
			else
				_errors = Get<IEnumerable<ErrorMessage>>(odataErrorKey);
		}

		public void ClearAll()
		{
			// Fire-and-forget, so a Get that follows right away may still see the old entries.
			Task.Run(async () =>
				await BlobCache.LocalMachine.InvalidateAll()
			);
		}

		public void Clear(string key)
		{
			Task.Run(async () =>
				await BlobCache.LocalMachine.Invalidate(key)
			);
		}

		/// <summary>
		/// Blocks the caller until the cache answers. A missing key gives default(T), for example
		/// null or 0, rather than an exception.
		/// </summary>
		public T Get<T>(string key)
		{
			return Task.Run(async () =>
			{
				try
				{
					return await BlobCache.LocalMachine.GetObject<T>(key);
				}
				catch (KeyNotFoundException)
				{
					return default(T);
				}
			}).ConfigureAwait(false).GetAwaiter().GetResult();
		}

		public void Put<T>(string key, T value)
		{
			// A null value removes the key instead of storing null, so a later Get returns
			// default(T).
			if (value != null)
				Task.Run(async () =>
					await BlobCache.LocalMachine.InsertObject(key, value)
				).ConfigureAwait(false).GetAwaiter().GetResult();
			else
			{
				Clear(key);
			}
		}

		/// <summary>
		/// Updates the caller's field and the cache together, so the two stay in step.
		/// </summary>
		public void Put<T>(string key, ref T value, T newvalue)
		{
			value = newvalue;
			Put(key, newvalue);
		}

		[Obsolete("Use GetData")]
		public async Task<T> GetFromInetOrCache<T>(string cacheKey, Func<Task<T>> action, bool refresh = false, T defaultValue = null) where T : class
		{
			var res = defaultValue;

			var hasError = false;
			try
			{
				// The predicate decides whether to fetch. With no connection, or with refresh
				// false, the cached copy is returned.
				res = await BlobCache.LocalMachine.GetAndFetchLatest(cacheKey, action,
					  //если есть коннект, возвращяем данные только из инета. Если нет коннекта, то только кэшируем, а результат возвращяем из кэша
					  t => CrossConnectivity.Current.IsConnected && refresh);
			}
			catch (Exception e)
			{
				BaseViewModelShare.HandleError(e);

				hasError = true;
			}

			//если есть ошибка, то возвращяем данные из кеша без обновления данных
			if (hasError)
				try
				{
					// Second try after a failure. The predicate is always false, so this only
					// reads the cache. A missing entry leaves defaultValue, and any error is
					// handled without a dialog.
					res = await BlobCache.LocalMachine.GetAndFetchLatest(cacheKey, action, t => false);
				}
				catch (Exception e)
				{
					BaseViewModelShare.HandleError(e, false);
				}

			return res;
		}

		public string GetLastError()
		{
			return _lastError;
		}

		/// <summary>
		/// Возвращает данные из кэша или из интернета (action)
		/// </summary>
		/// <param name="cacheKey">Ключ</param>
		/// <param name="action">Действие для получения данных</param>
		/// <param name="refresh">True - возвращает данные из интернета, иначе из Кэша</param>
		/// <param name="defaultValue">Значение по умолчанию</param>
		/// <returns></returns>
		public T GetData<T>(string cacheKey, Func<T> action, bool refresh = true, T defaultValue = null, bool showError = true)
			where T : class
		{
			var res = defaultValue;

			var hasError = false;
			try
			{
				// Wait() takes the last value the observable emits. That is the fresh result when
				// a fetch happens, otherwise the cached one.
				res = BlobCache.LocalMachine.GetAndFetchLatest(
					cacheKey,
					() => Task.Run(() => action?.Invoke()),
					//если есть коннект, возвращяем данные только из инета. Если нет коннекта, то только кэшируем, а результат возвращяем из кэша
					t => CrossConnectivity.Current.IsConnected && refresh
				).Wait();
			}
			catch (Exception e)
			{
				BaseViewModelShare.HandleError(e, showError);

				hasError = true;
			}

			//если есть ошибка, то возвращяем данные из кеша без обновления данных
			if (hasError)
				try
				{
					// Same retry as the obsolete method: cache only, and the error stays silent.
					res = BlobCache.LocalMachine.GetAndFetchLatest(
						cacheKey,
						() => Task.Run(() => action?.Invoke()),
						t => false
					).Wait();
				}
				catch (Exception e)
				{
					BaseViewModelShare.HandleError(e, false);
				}

			return res;
		}

		public void PostData(Action action, bool showError = true)
		{
			try
			{
				// Only here and in the out-overload is a null action a no-op. The other generic
				// overload throws inside the try, and that exception is handled as an error.
				action?.Invoke();
			}
			catch (Exception e)
			{
				_lastError = BaseViewModelShare.HandleError(e, showError);
			}
		}

		/// <summary>
		/// POST-запрос. Возвращает данные из интернета, если ошибка, то null .
		/// Если есть ошибка, то будет выведено сообщение в DisplaiMessage.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action">Запрос</param>
		/// <param name="showError">выводить ли сообщение об ошибки</param>
		/// <returns></returns>
		public T PostData<T>(Func<T> action, bool showError = true)
			where T : class
		{
			try
			{
				return action.Invoke();
			}
			catch (Exception e)
			{
				_lastError = BaseViewModelShare.HandleError(e, showError);
			}
			return null;
		}


		/// <summary>
		/// POST-запрос. Возвращает данные из интернета, если ошибка, то null .
		/// Если есть ошибка, то будет выведено сообщение в DisplaiMessage.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action">Запрос</param>
		/// <param name="showError">выводить ли сообщение об ошибки</param>
		/// <returns></returns>
		public T PostData<T>(Func<T> action, out string errorCode, bool showError = true)
			where T : class
		{
			errorCode = string.Empty;

			try
			{
				return action?.Invoke();
			}
			catch (Exception e)
			{
				// errorCode stays empty unless the handler fills it.
				_lastError = BaseViewModelShare.HandleError(e, out errorCode, showError);
			}
			return null;
		}

		public string CacheException(Exception exc, bool showError = true)
		{
			return BaseViewModelShare.HandleError(exc, showError);
		}

		public void ExceptionHandler(Exception ex, bool showError = true)
		{
			ExceptionHandler(ex, out string errorCode, showError);
		}

		[Obsolete("Use HandleError in BaseVieModel")]
		public void ExceptionHandler(Exception ex, out string errorCode, bool showError = true)
		{
			errorCode = string.Empty;

			var errorMessage = string.Empty;

			var error = ex.GetODataError();

			if (_errors == null)
				return;

			// The match is done by comparing strings, because ErrorCode is converted with ToString
			// and compared against the OData code text.
			var errorMsg = _errors.FirstOrDefault(p => p.ErrorCode.ToString() == error.Error?.Code);

			errorCode = error.Error?.Code;

			if (errorMsg != null)
				errorMessage = errorMsg.UserMessage;
			else
				errorMessage = _errors.FirstOrDefault(p => p.DefaultMessage ?? false)?.UserMessage;

			if (string.IsNullOrWhiteSpace(errorMessage))
				errorMessage = ex.GetMessage();

			if (showError)
				DialogService.ShowError(errorMessage);
		}
	}
}
