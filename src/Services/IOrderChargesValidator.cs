/*
 * Checks an order's charges, returning a bool, synchronously or asynchronously.
 */
using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Services;

public interface IOrderChargesValidator
{
    bool Validate(IOrder order);

    Task<bool> ValidateAsync(IOrder order);
}
