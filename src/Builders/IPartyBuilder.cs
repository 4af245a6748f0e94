/*
 * Fluent contract that sets a party's id and name, then builds an IParty.
 */
using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Builders;

public interface IPartyBuilder
{
    IPartyBuilder WithId(string id);

    IPartyBuilder WithName(string name);

    IParty Build();
}
