/*
 * Declares a read-only news detail shape whose validity runs from ActualStart to ActualEnd, and a
 * service that lists news for an optional partner id.
 */
using  System;
using System.Collections.Generic;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.SharedServices.News
{

    public interface NewsINewDetailModel
    {
        Guid Id { get;  }
        string ImageUrl { get;  }
        string Title { get; }
        DateTime ActualStart { get; }
        DateTime ActualEnd { get; }
        string Description { get; }
    }
    
    public interface INewsService
    {
        /// <summary>
        /// refresh defaults to true, so callers that omit it ask for fresh data.
        /// </summary>
        IEnumerable<NewModel> GetList(System.Guid? _partnerId, bool refresh = true);
    }
}
