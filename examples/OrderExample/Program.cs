/*
 * Builds one order with three items in two currencies and one charge each way, then prints its
 * items, subtotals and totals per currency. The builder groups the charges by currency and hands
 * the order to TotalCalculator. TotalCalculator adds that currency's additive charges to the
 * items' subtotal and takes off the subtractive ones.
 */
using ProjectBratavan.Abstractions.Builders;
using ProjectBratavan.Abstractions.Models;
using ProjectBratavan.Abstractions.Services;

var order = new OrderBuilder()
    .Numbered("2026-0001")
    .HasItem(new ItemBuilder().Named("Pen").Quantity(3).PricedAt(2.50m).Currency("EUR").Build())
    .HasItem(b => b.Named("Ink").Quantity(2).PricedAt(4).Currency("USD"))
    .HasItem(b => b.Named("Paper").Quantity(10).PricedAt(1).Currency("EUR")
        .WithPercentageDiscount(10).Taxed(1.50m))
    .Party(p => p.WithId("C-42").WithName("Ada Lovelace"))
    .WithAdditiveCharge(new Charge("EUR", 5, "Shipping"))
    .WithSubtractiveCharge(new Charge("USD", 1, "Voucher"))
    .CalculateTotalWith(new TotalCalculator())
    .Build();

Console.WriteLine($"Order {order.Number} for {order.Party.Name} ({order.Party.Id})");
foreach (var item in order.Items)
    Console.WriteLine($"  {item.Name}: {item.Total} {item.Currency}");
// The total lookup finds each currency because TotalCalculator keys its result by these same
// subtotals.
foreach (var (currency, subtotal) in order.SubtotalPerCurrency)
    Console.WriteLine($"{currency}: subtotal {subtotal}, total {order.TotalPerCurrency[currency]}");

/// <summary>
/// The example's own charge.
/// </summary>
record Charge(string Currency, decimal Amount, string Description) : ICharge;

/// <summary>
/// Per currency: subtotal + additive charges - subtractive charges.
/// </summary>
class TotalCalculator : IOrderTotalCalculator
{
    /// <summary>
    /// Currencies come only from the subtotals, so a charge in a currency that no item uses is
    /// dropped. EUR is 7.50 for the pens plus 10.50 for the paper (10 less 10%, plus 1.50 tax) =
    /// 18.00, then plus 5 shipping gives 23.00; USD is 8 minus the 1 voucher = 7.
    /// </summary>
    public IDictionary<string, decimal> Calculate(IOrder order) =>
        order.SubtotalPerCurrency.ToDictionary(s => s.Key,
            s => s.Value + Sum(order.AdditiveChargesPerCurrency, s.Key) - Sum(order.SubtractiveChargesPerCurrency, s.Key));

    public Task<IDictionary<string, decimal>> CalculateAsync(IOrder order) => Task.FromResult(Calculate(order));

    /// <summary>
    /// A currency with no charges adds or takes off 0.
    /// </summary>
    private static decimal Sum(IReadOnlyDictionary<string, ICharge[]> charges, string currency) =>
        charges.TryGetValue(currency, out var list) ? list.Sum(c => c.Amount) : 0;
}
