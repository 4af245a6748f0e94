namespace ProjectBratavan.Abstractions.Models;

/// <summary>
/// Line item made by ItemBuilder; Subtotal, TotalQuantity and Total are derived from its values,
/// with PercentageDiscount in percent and a discount or given quantity not set counting 0.
/// </summary>
public class Item : IItem
{
    public Guid Id { get; internal set; }

    public string ExternalId { get; internal set; }

    public string Name { get; internal set; }

    public decimal Quantity { get; internal set; }

    public decimal Price { get; internal set; }

    public string Currency { get; internal set; }

    public decimal Subtotal => Quantity * Price;

    public decimal Tax { get; internal set; }

    public decimal? PercentageDiscount { get; internal set; }

    public decimal? AbsoluteDiscount { get; internal set; }

    public decimal? GivenQuantity { get; internal set; }

    public decimal TotalQuantity => Quantity + (GivenQuantity ?? 0);

    public decimal Total =>
        Subtotal - Subtotal * (PercentageDiscount ?? 0) / 100 - (AbsoluteDiscount ?? 0) + Tax;
}
