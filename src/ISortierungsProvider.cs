/*
 * Contract that builds a sort string from a given sort string.
 */
namespace Implementationen.WebService
{
    public interface ISortierungsProvider
    {
        string ErstelleSortierungAus(string sortierung);
    }
}
