/*
 * Declares Zast reads for selection articles by filter, order text, a maximum count as text and
 * customer data. It also declares reads of picture names, and of catalogue article key pairs
 * changed since a date string.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    public interface IZastService
    {
        IList<Zast> HoleDatenFuerAuswahlArtikel(IList<Filterkriterium> filter, string orderby, string maxErgebnismenge, string kundenGln, bool kundenLieferantenErgaenzungNutzen, int kundenNr);
        IList<Zast> HoleDatenFuerAuswahlArtikelNurMemTab(IList<Filterkriterium> filter, string orderby, string maxErgebnismenge, string kundenGln, bool kundenLieferantenErgaenzungNutzen, int kundenNr);
        IList<Zast> HoleWebServiceBildNamen(IList<Filterkriterium> filter);
        KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum);
    }
}
