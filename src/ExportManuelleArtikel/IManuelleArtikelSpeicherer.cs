/*
 * Contract that stores a list of ManuellerArtikel for a customer, given both as a customer value
 * and a GLN, with no result returned.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
    public interface IManuelleArtikelSpeicherer
    {
      void Speichere(ServerParameter parameter,string kunde, string kundeGln, IList<ManuellerArtikel> artikel);
    }
}
