/*
 * Returns article details for a recommended list by its id. GetAllRecommendedByList also has an
 * overload that takes a nullable org unit.
 */
using System;
using System.Collections.Generic;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.SharedServices.Recommendation
{
    public interface IRecommendationService
    {
        IEnumerable<ArticleUserDetailModel> GetAllByRecommendedList(Guid id);
        IEnumerable<ArticleUserDetailModel> GetAllRecommendedByList(Guid id, Guid? orgunit);
        IEnumerable<ArticleUserDetailModel> GetAllRecommendedByList(Guid id);
    }
}
