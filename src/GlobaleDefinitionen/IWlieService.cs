/*
 * Declares reading Wlie items by a filter list; one variant also takes a maximum result count as
 * text.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    public interface IWlieService
    {
        IList<Wlie> HoleLieferantenSuchListe(IList<Filterkriterium> filter, string maxErgebnismenge);
        IList<Wlie> HoleAlleFuer(IList<Filterkriterium> filter);
    }
}
