/*
 * Contract that receives a list of KatalogArtikelEigenschaft through a setter method and resolves
 * a string for one Artikeleigenschaft.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
  public interface IEigenschaftsErmittler
  {
    void SetzeEigenschaftsListe(IEnumerable<KatalogArtikelEigenschaft> eigenschaften);
    string Ermittle(Artikeleigenschaft artikelEigenschaft);
  }
}
