/*
 * A monetary charge: an amount in a currency, with a description.
 */
namespace ProjectBratavan.Abstractions.Models;

public interface ICharge
{
    string Currency { get; }

    decimal Amount { get; }

    string Description { get; }
}
