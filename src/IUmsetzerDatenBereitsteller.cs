/*
 * Contract that fills a passed-in UmsetzerDaten object for a KatalogArtikelSchluessel instead of
 * returning one, and lists Waka entries for two integer keys.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IUmsetzerDatenBereitsteller
    {
        void HoleUmsetzerDaten(ServerParameter parameter, KatalogArtikelSchluessel schluessel, UmsetzerDaten umsetzerDaten);

        IList<Waka> HoleDisplaykomponentenFuer(ServerParameter parameter, int keyWkat, int keyWaka);
    }
}
