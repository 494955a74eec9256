using System;
using System.Collections.Generic;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.SharedServices.Article
{
    public interface IArticleService
    {
		/// <summary>
		/// orgunitid defaults to null.
		/// </summary>
		IEnumerable<ArticleModel> GetAllByKeywordAndOrgUnit(string keyword, Guid? orgunitid = null);
    }
}
