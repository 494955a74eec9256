using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    /// <summary>
    /// Group of product articles.
    /// </summary>
    public class ProductArticleGroup : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
    }
}
