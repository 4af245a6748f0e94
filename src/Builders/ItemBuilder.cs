/*
 * Collects an item's values through chained setters and copies them into a new Item on Build,
 * where the subtotal, total quantity and total are derived. Later calls overwrite earlier ones,
 * and Build can run again to give another Item from the current values.
 */
using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Builders;

/// <summary>
/// Builds an Item from the values set on it; values not set keep their defaults.
/// </summary>
public class ItemBuilder : IItemBuilder
{
    private Guid id;
    private string name, externalId, currency;
    private decimal quantity, price, tax;
    private decimal? percentageDiscount, absoluteDiscount, givenQuantity;

    public IItemBuilder Id(Guid id) { this.id = id; return this; }

    public IItemBuilder Named(string name) { this.name = name; return this; }

    public IItemBuilder ExternalId(string externalId) { this.externalId = externalId; return this; }

    public IItemBuilder Quantity(decimal quantity) { this.quantity = quantity; return this; }

    public IItemBuilder PricedAt(decimal price) { this.price = price; return this; }

    public IItemBuilder Currency(string currency) { this.currency = currency; return this; }

    public IItemBuilder Taxed(decimal tax) { this.tax = tax; return this; }

    /// <summary>
    /// The percentage is of the subtotal, not of the discounted amount: quantity 4 at 25 with 10
    /// percent, an absolute discount of 5 and tax 3 gives 100 - 10 - 5 + 3 = 88.
    /// </summary>
    public IItemBuilder WithPercentageDiscount(decimal percentageDiscount)
    { this.percentageDiscount = percentageDiscount; return this; }

    public IItemBuilder WithAbsoluteDiscount(decimal absoluteDiscount)
    { this.absoluteDiscount = absoluteDiscount; return this; }

    /// <summary>
    /// Adds to TotalQuantity only; Subtotal and Total still use Quantity alone.
    /// </summary>
    public IItemBuilder GivenQuantity(decimal givenQuantity)
    { this.givenQuantity = givenQuantity; return this; }

    public IItem Build() => new Item
    {
        Id = id, Name = name, ExternalId = externalId, Quantity = quantity, Price = price,
        Currency = currency, Tax = tax, PercentageDiscount = percentageDiscount,
        AbsoluteDiscount = absoluteDiscount, GivenQuantity = givenQuantity,
    };
}
