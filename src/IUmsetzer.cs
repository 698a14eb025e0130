/*
 * Contract that writes values from UmsetzerDaten into a KatalogArtikel.
 */
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IUmsetzer
    {
        void SetzeWerteImKatalogArtikel(KatalogArtikel katalogArtikel, UmsetzerDaten umsetzerDaten);
    }
}
