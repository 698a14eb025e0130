/*
 * Contract holding a settable Basispfad string and building an image path string from a GLN.
 */
namespace Implementationen.WebService
{
    public interface IBildPfadErsteller
    {
        string Basispfad { get; set; }
        string ErstelleBildpfad(string gln);
    }
}
