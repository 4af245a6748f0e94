/*
 * Order party with settable string id and name.
 */
namespace ProjectBratavan.Abstractions.Models;

public interface IParty
{
    string Id { get; set; }

    string Name { get; set; }
}
