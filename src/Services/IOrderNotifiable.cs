/*
 * Receives an order through Saved or SavedAsync; neither returns a result.
 */
using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Services;

public interface IOrderNotifiable
{
    void Saved(IOrder order);

    Task SavedAsync(IOrder order);
}
