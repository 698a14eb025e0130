/*
 * Contract that builds a Prik from a customer GLN and a country value.
 */
using GlobaleDefinitionen;

namespace Implementationen.WebService.ExportManuelleArtikel
{
  public interface IKopfErsteller
  {
     Prik Erstelle(string kundeGln, string land);
  }
}
