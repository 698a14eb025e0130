/*
 * Contract with two AuswahlArtikel lookups that share the same search parameters and sort string,
 * one named NurMemTab, plus a query for KatalogArtikelSchluessel keys from a date passed as a
 * string.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
  public interface IAuswahlArtikelImplementation
  {
    AuswahlArtikel[] HoleAlleFuer(KatalogArtikelListenSuchParameter suchparameter, string sortierung);
    AuswahlArtikel[] HoleAlleFuerNurMemTab(KatalogArtikelListenSuchParameter suchparameter, string sortierung);
    KatalogArtikelSchluessel[] HoleGeaenderteKatalogArtikel(string abdatum);
  }
}
