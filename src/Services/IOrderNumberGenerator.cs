/*
 * Produces an order number string from an order; generic over the concrete IOrder type.
 */
using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Services;

public interface IOrderNumberGenerator
{
    string Generate<TOrder>(TOrder order)
        where TOrder : IOrder;

    Task<string> GenerateAsync<TOrder>(TOrder order)
        where TOrder : IOrder;
}
