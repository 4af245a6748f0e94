/*
 * Fluent order builder whose setters chain by returning the builder. Items and the party can be
 * passed ready-made or configured through a callback on a sub-builder. Services for totals, charge
 * checks, numbering and validation are attached before Build or BuildAsync produces the IOrder.
 */
using ProjectBratavan.Abstractions.Models;
using ProjectBratavan.Abstractions.Services;

namespace ProjectBratavan.Abstractions.Builders;

public interface IOrderBuilder
{
    IOrderBuilder Id(Guid id);

    IOrderBuilder OwnedBy(Guid businessId);

    IOrderBuilder Numbered(string number);

    IOrderBuilder Serialized(long serial);

    IOrderBuilder CreatedAt(DateTimeOffset createdAt);

    IOrderBuilder Timestamped(DateTimeOffset timestamp);

    IOrderBuilder HasItem(IItem item);

    /// <summary>
    /// The callback receives an IItemBuilder and returns one, so item setters can be chained inline
    /// instead of building an IItem first.
    /// </summary>
    IOrderBuilder HasItem(Func<IItemBuilder, IItemBuilder> itemBuilderFunc);

    IOrderBuilder Party(IParty party);

    IOrderBuilder Party(Func<IPartyBuilder, IPartyBuilder> partyBuilderFunc);

    IOrderBuilder CalculateTotalWith(IOrderTotalCalculator totalCalculator);

    IOrderBuilder ValidateChargesWith(IOrderChargesValidator chargesValidator);

    IOrderBuilder GenerateNumberWith(IOrderNumberGenerator numberGenerator);

    IOrderBuilder ValidateWith(IOrderValidator validator);

    IOrderBuilder WithAdditiveCharge<TCharge>(TCharge charge)
        where TCharge : ICharge;

    IOrderBuilder WithSubtractiveCharge<TCharge>(TCharge charge)
        where TCharge : ICharge;

    IOrder Build();

    Task<IOrder> BuildAsync();
}
