namespace ProjectBratavan.Abstractions.Models;

/// <summary>
/// Party made by PartyBuilder.
/// </summary>
public class Party : IParty
{
    public string Id { get; set; }

    public string Name { get; set; }
}
