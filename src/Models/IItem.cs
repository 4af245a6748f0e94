/*
 * Read-only view of an order line; Subtotal, TotalQuantity and Total have no counterpart in
 * IItemBuilder or the item request.
 */
namespace ProjectBratavan.Abstractions.Models;

public interface IItem
{
    Guid Id { get; }

    string ExternalId { get; }

    string Name { get; }

    decimal Quantity { get; }

    decimal Price { get; }

    string Currency { get; }

    decimal Subtotal { get; }

    decimal Tax { get; }

    decimal? PercentageDiscount { get; }

    decimal? AbsoluteDiscount { get; }

    decimal? GivenQuantity { get; }

    decimal TotalQuantity { get; }

    decimal Total { get; }
}
