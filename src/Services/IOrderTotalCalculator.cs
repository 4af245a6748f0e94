/*
 * Computes a dictionary of decimal amounts keyed by string from an order, synchronously or
 * asynchronously.
 */
using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Services;

public interface IOrderTotalCalculator
{
    IDictionary<string, decimal> Calculate(IOrder order);

    Task<IDictionary<string, decimal>> CalculateAsync(IOrder order);
}
