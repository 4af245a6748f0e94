/*
 * Read-only order model; amounts and charges are grouped into dictionaries keyed by currency
 * string, alongside flat lists of charges and items.
 */
using System.Collections.Generic;

namespace ProjectBratavan.Abstractions.Models;

public interface IOrder
{
    Guid Id { get; }

    Guid BusinessId { get; }

    string Number { get; }

    long Serial { get; }

    DateTimeOffset CreatedAt { get; }

    DateTimeOffset Timestamp { get; }

    IReadOnlyDictionary<string, decimal> SubtotalPerCurrency { get; }

    IReadOnlyDictionary<string, decimal> TotalPerCurrency { get; }

    /// <summary>
    /// Each currency key maps to an array, so one currency can hold several charges.
    /// </summary>
    IReadOnlyDictionary<string, ICharge[]> AdditiveChargesPerCurrency { get; }

    IReadOnlyDictionary<string, ICharge[]> SubtractiveChargesPerCurrency { get; }

    IReadOnlyList<ICharge> Charges { get; }

    IReadOnlyList<IItem> Items { get; }

    IParty Party { get; }
}
