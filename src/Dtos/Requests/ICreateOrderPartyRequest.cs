/*
 * Request shape carrying an order party's string id and name.
 */
namespace ProjectBratavan.Abstractions.Dtos.Requests;

public interface ICreateOrderPartyRequest
{
    string Id { get; set; }

    string Name { get; set; }
}
