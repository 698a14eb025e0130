/*
 * Contract that builds a Pricat from server parameters, a customer GLN and a list of
 * ManuellerArtikel.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
    public interface IGruppenKatalogErsteller
    {
      Pricat Erstelle(ServerParameter parameter, string kundeGln, IList<ManuellerArtikel> artikel);
    }
}
