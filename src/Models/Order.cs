/*
 * Holds a built order's values behind setters that only its own assembly can use. Per-currency
 * subtotals are recomputed from the items on every read, while the totals are stored by the
 * builder.
 */
namespace ProjectBratavan.Abstractions.Models;

/// <summary>
/// Order made by OrderBuilder; SubtotalPerCurrency sums the items' Total per item currency.
/// </summary>
public class Order : IOrder
{
    public Guid Id { get; internal set; }

    public Guid BusinessId { get; internal set; }

    public string Number { get; internal set; }

    public long Serial { get; internal set; }

    public DateTimeOffset CreatedAt { get; internal set; }

    public DateTimeOffset Timestamp { get; internal set; }

    /// <summary>
    /// Item totals summed per currency: 3 and 3 in EUR and 10 in USD give EUR 6 and USD 10.
    /// </summary>
    public IReadOnlyDictionary<string, decimal> SubtotalPerCurrency =>
        Items.GroupBy(i => i.Currency).ToDictionary(g => g.Key, g => g.Sum(i => i.Total));

    /// <summary>
    /// Stays empty unless a total calculator ran during the build.
    /// </summary>
    public IReadOnlyDictionary<string, decimal> TotalPerCurrency { get; internal set; } =
        new Dictionary<string, decimal>();

    public IReadOnlyDictionary<string, ICharge[]> AdditiveChargesPerCurrency { get; internal set; }

    public IReadOnlyDictionary<string, ICharge[]> SubtractiveChargesPerCurrency { get; internal set; }

    public IReadOnlyList<ICharge> Charges { get; internal set; }

    public IReadOnlyList<IItem> Items { get; internal set; }

    public IParty Party { get; internal set; }
}
