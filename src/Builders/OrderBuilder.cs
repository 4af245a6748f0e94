/*
 * Collects an order's values, items, party, charges and services, then makes a fresh Order through
 * one shared pipeline. Build runs that pipeline over the services' sync methods and BuildAsync
 * over their async ones. The pipeline copies the lists and groups the charges by currency, then
 * generates a number, stores the totals and asks the two validators, each step seeing what the
 * earlier ones set. Building leaves the builder's fields unchanged, so it can build again.
 */
using ProjectBratavan.Abstractions.Models;
using ProjectBratavan.Abstractions.Services;

namespace ProjectBratavan.Abstractions.Builders;

/// <summary>
/// Builds an Order, then runs the services given in this order: number generator (when no number
/// was set), total calculator, charges validator, order validator; a refusing validator makes the
/// build throw InvalidOperationException.
/// </summary>
public class OrderBuilder : IOrderBuilder
{
    private Guid id, businessId;
    private string number;
    private long serial;
    private DateTimeOffset createdAt, timestamp;
    private IParty party;
    private readonly List<IItem> items = [];
    /// <summary>
    /// Charges keep their adding order within each list; the built order's Charges puts every
    /// additive charge before any subtractive one.
    /// </summary>
    private readonly List<ICharge> additiveCharges = [], subtractiveCharges = [];
    private IOrderTotalCalculator totalCalculator;
    private IOrderChargesValidator chargesValidator;
    private IOrderNumberGenerator numberGenerator;
    private IOrderValidator validator;

    public IOrderBuilder Id(Guid id) { this.id = id; return this; }

    public IOrderBuilder OwnedBy(Guid businessId) { this.businessId = businessId; return this; }

    public IOrderBuilder Numbered(string number) { this.number = number; return this; }

    public IOrderBuilder Serialized(long serial) { this.serial = serial; return this; }

    public IOrderBuilder CreatedAt(DateTimeOffset createdAt) { this.createdAt = createdAt; return this; }

    public IOrderBuilder Timestamped(DateTimeOffset timestamp) { this.timestamp = timestamp; return this; }

    public IOrderBuilder HasItem(IItem item) { items.Add(item); return this; }

    /// <summary>
    /// Each call hands a new ItemBuilder to the function and builds whatever builder the function
    /// returns.
    /// </summary>
    public IOrderBuilder HasItem(Func<IItemBuilder, IItemBuilder> itemBuilderFunc) =>
        HasItem(itemBuilderFunc(new ItemBuilder()).Build());

    public IOrderBuilder Party(IParty party) { this.party = party; return this; }

    public IOrderBuilder Party(Func<IPartyBuilder, IPartyBuilder> partyBuilderFunc) =>
        Party(partyBuilderFunc(new PartyBuilder()).Build());

    /// <summary>
    /// This and the other service setters also take null, which makes the build skip that service's
    /// step.
    /// </summary>
    public IOrderBuilder CalculateTotalWith(IOrderTotalCalculator totalCalculator)
    { this.totalCalculator = totalCalculator; return this; }

    public IOrderBuilder ValidateChargesWith(IOrderChargesValidator chargesValidator)
    { this.chargesValidator = chargesValidator; return this; }

    public IOrderBuilder GenerateNumberWith(IOrderNumberGenerator numberGenerator)
    { this.numberGenerator = numberGenerator; return this; }

    public IOrderBuilder ValidateWith(IOrderValidator validator) { this.validator = validator; return this; }

    public IOrderBuilder WithAdditiveCharge<TCharge>(TCharge charge)
        where TCharge : ICharge
    { additiveCharges.Add(charge); return this; }

    public IOrderBuilder WithSubtractiveCharge<TCharge>(TCharge charge)
        where TCharge : ICharge
    { subtractiveCharges.Add(charge); return this; }

    // The sync forms' tasks are already complete, so the shared build runs synchronously.
    public IOrder Build() => Build(
        o => Task.FromResult(numberGenerator.Generate(o)),
        o => Task.FromResult(totalCalculator.Calculate(o)),
        o => Task.FromResult(chargesValidator.Validate(o)),
        o => Task.FromResult(validator.IsValid(o))).GetAwaiter().GetResult();

    /// <summary>
    /// Calls only the async forms, so the services need not support the sync ones; a refusing
    /// validator comes back as a faulted task rather than a throw from this call.
    /// </summary>
    public Task<IOrder> BuildAsync() => Build(
        o => numberGenerator.GenerateAsync(o),
        o => totalCalculator.CalculateAsync(o),
        o => chargesValidator.ValidateAsync(o),
        o => validator.IsValidAsync(o));

    private async Task<IOrder> Build(
        Func<IOrder, Task<string>> generate,
        Func<IOrder, Task<IDictionary<string, decimal>>> calculate,
        Func<IOrder, Task<bool>> validateCharges,
        Func<IOrder, Task<bool>> isValid)
    {
        // The spreads copy the lists, so items or charges added after a build do not reach an
        // order already built.
        var order = new Order
        {
            Id = id, BusinessId = businessId, Number = number, Serial = serial,
            CreatedAt = createdAt, Timestamp = timestamp, Party = party,
            Items = [.. items],
            AdditiveChargesPerCurrency = PerCurrency(additiveCharges),
            SubtractiveChargesPerCurrency = PerCurrency(subtractiveCharges),
            Charges = [.. additiveCharges, .. subtractiveCharges],
        };
        // Any non-null number set beforehand wins over the generator, which sees the order before
        // the totals step, with TotalPerCurrency still its empty default.
        if (number == null && numberGenerator != null)
            order.Number = await generate(order);
        if (totalCalculator != null)
            order.TotalPerCurrency = (await calculate(order)).AsReadOnly();
        // The charges validator sees the stored totals, and its refusal throws before the order
        // validator is asked.
        if (chargesValidator != null && !await validateCharges(order))
            throw new InvalidOperationException("The order's charges are not valid.");
        if (validator != null && !await isValid(order))
            throw new InvalidOperationException("The order is not valid.");
        return order;
    }

    /// <summary>
    /// GroupBy keeps each currency's charges in adding order: shipping EUR, fee USD, wrap EUR give
    /// EUR [shipping, wrap] and USD [fee]. A null currency makes ToDictionary throw.
    /// </summary>
    private static Dictionary<string, ICharge[]> PerCurrency(List<ICharge> charges) =>
        charges.GroupBy(c => c.Currency).ToDictionary(g => g.Key, g => g.ToArray());
}
