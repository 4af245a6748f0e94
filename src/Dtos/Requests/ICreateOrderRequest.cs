/*
 * Order creation request; Id may be null, and items and party come through generic typed
 * accessors.
 */
namespace ProjectBratavan.Abstractions.Dtos.Requests;

public interface ICreateOrderRequest
{
    Guid? Id { get; set; }

    string Number { get; set; }

    Guid BusinessId { get; set; }

    TItems[] GetItems<TItems>()
        where TItems : ICreateOrderItemRequest;

    TParty GetParty<TParty>()
        where TParty : class, ICreateOrderPartyRequest;
}
