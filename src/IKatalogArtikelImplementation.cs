/*
 * Contract with three KatalogArtikel lookups, each taking server parameters: a batch lookup
 * returning an array for customer, supplier and country values plus an array of keys, a single
 * lookup from search parameters and a sort string, and a single lookup by one
 * KatalogArtikelSchluessel.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
  public interface IKatalogArtikelImplementation
  {
    KatalogArtikel[] HoleAlleFuer(ServerParameter serverParameter,
                                  string kundenGln, 
                                  string kundenNr,
                                  string lieferantenGln, 
                                  string land, 
                                  KatalogArtikelSchluessel[] schluesselliste);

    KatalogArtikel HoleFuer(ServerParameter serverParameter,WsArtikelListenSuchParameter suchparameter, string sortierung);

    KatalogArtikel HoleKatalogArtikel(ServerParameter serverParameter, KatalogArtikelSchluessel katalogArtikelSchluessel);

  }
}
