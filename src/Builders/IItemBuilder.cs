/*
 * Fluent contract for assembling an item: each setter returns the builder so calls chain, and
 * Build yields the finished IItem.
 */
using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Builders;

public interface IItemBuilder
{
    IItemBuilder Id(Guid id);

    IItemBuilder Named(string name);

    IItemBuilder ExternalId(string externalId);

    IItemBuilder Quantity(decimal quantity);

    IItemBuilder PricedAt(decimal price);

    IItemBuilder Currency(string currency);

    IItemBuilder Taxed(decimal tax);

    IItemBuilder WithPercentageDiscount(decimal percentageDiscount);

    IItemBuilder WithAbsoluteDiscount(decimal absoluteDiscount);

    IItemBuilder GivenQuantity(decimal givenQuantity);

    /// <summary>
    /// Subtotal, TotalQuantity and Total on IItem have no setter here.
    /// </summary>
    IItem Build();
}
