/*
 * Contract that returns a list of LieferantenSuche for given LieferantenSuchParameter.
 */
using System.Collections.Generic;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
  public interface ISucheLieferantenService
  {
    IList<LieferantenSuche> HoleFuer(LieferantenSuchParameter suchparameter);
  }
}
