using ProjectBratavan.Abstractions.Models;

namespace ProjectBratavan.Abstractions.Builders;

/// <summary>
/// Builds a Party from the id and name set on it.
/// </summary>
public class PartyBuilder : IPartyBuilder
{
    private string id, name;

    public IPartyBuilder WithId(string id) { this.id = id; return this; }

    public IPartyBuilder WithName(string name) { this.name = name; return this; }

    public IParty Build() => new Party { Id = id, Name = name };
}
