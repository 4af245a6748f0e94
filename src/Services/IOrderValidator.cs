/*
 * Reports whether an order is valid, in synchronous and asynchronous forms.
 */
using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Services;

public interface IOrderValidator
{
    bool IsValid(IOrder order);

    Task<bool> IsValidAsync(IOrder order);
}
