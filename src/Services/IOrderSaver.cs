/*
 * Saves an order, synchronously or asynchronously, with no return value.
 */
using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Services;

public interface IOrderSaver
{
    void Save(IOrder order);

    Task SaveAsync(IOrder order);
}
