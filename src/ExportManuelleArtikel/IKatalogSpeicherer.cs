/*
 * Contract that stores a Pricat for a Wgrp and reports the outcome as a FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace Implementationen.WebService.ExportManuelleArtikel
{
  public interface IKatalogSpeicherer
  {
     FehlerObjekt Speichere(ServerParameter parameter, Wgrp gruppe, Pricat katalog);
  }
}
