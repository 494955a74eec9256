using System;
using System.Collections.Generic;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.SharedServices.Cheque
{
    /// <summary>
    /// Receipts and bonuses. take and skip default to 0.
    /// </summary>
    public interface IChequeService
    {
		IEnumerable<ChequeModel> GetChequeListByUserId(int take = 0, int skip = 0);
		/// <summary>
		/// Has the same signature as GetChequeListByUserId, so the two can only be told apart by
		/// name.
		/// </summary>
		IEnumerable<ChequeModel> GetChequeListByUserId2(int take = 0, int skip = 0);

		/// <summary>
		/// The cheques of one card (a card of the master account), paged as GetChequeListByUserId2.
		/// </summary>
		IEnumerable<ChequeModel> GetChequeListByCard(Guid cardId, int take = 0, int skip = 0);

		/// <summary>
		/// Возвращает чек по указанному идентификатору.
		/// </summary>
		/// <param name="chequeId"></param>
		/// <returns></returns>
		ChequeModel GetChequeByChequeId(Guid chequeId);
		
		IEnumerable<ChequeItemModel> GetChequeItemListByChequeId(Guid chequeId);

		/// <summary>
		/// Guid? result, so callers must handle null.
		/// </summary>
		Guid? RateCheque(Guid chequeId, int score, Guid shopId);
		/// <summary>
		/// Все бонусы по текущему клиенту
		/// </summary>
		/// <returns></returns>
		IEnumerable<BonusModel> GetAllBonusByContact(int take = 0, int skip = 0);
		/// <summary>
		/// Все бонусы по чеку
		/// </summary>
		/// <param name="chequeId"></param>
		/// <returns></returns>
		IEnumerable<BonusModel> GetAllBonusByCheque(Guid chequeId);

		/// <summary>
		/// Looks a receipt up by id, the same lookup key as GetChequeByChequeId.
		/// </summary>
		ChequeModel GetOne(Guid chequeId);
    }
}
