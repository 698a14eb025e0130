/*
 * Contract returning WebServiceBild items for a list of EAN strings and a kundeHatEccVertrag flag.
 */
using System.Collections.Generic;

namespace Implementationen.WebService
{
  public interface IArtikelBildListenImplemantation
  {
    IList<WebServiceBild> HoleBilder(bool kundeHatEccVertrag, IList<string> eanliste);
  }
}
