/*
 * Request shape for one order item, carrying IItem's settable inputs; the discounts and given
 * quantity are nullable and may be left unset.
 */
namespace ProjectBratavan.Abstractions.Dtos.Requests;

public interface ICreateOrderItemRequest
{
    Guid Id { get; set; }

    string ExternalId { get; set; }

    string Name { get; set; }

    decimal Quantity { get; set; }

    decimal Price { get; set; }

    string Currency { get; set; }

    decimal Tax { get; set; }

    decimal? PercentageDiscount { get; set; }

    decimal? AbsoluteDiscount { get; set; }

    decimal? GivenQuantity { get; set; }
}
