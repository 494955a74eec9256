using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    /// <summary>
    /// Product article (a recipe or a set of products).
    /// </summary>
    public class ProductArticle : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
    }
}
