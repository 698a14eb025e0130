/*
 * Contract whose ErstellePositionen takes one ManuellerArtikel and a country, and which exposes a
 * list of Prip and a Prim as read-write properties.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
  public interface IPositionsErsteller
  {
    void ErstellePositionen(ManuellerArtikel artikel, string land);
    List<Prip> Positionen { get; set; }
    Prim Details { get; set; }
  }

}
