/*
 * Contract that returns WsLieferant entries for a list of integer keys.
 */
using System.Collections.Generic;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IWsLieferantenService
    {
        IList<WsLieferant> HoleFuer(IList<int> wliekey);
    }
}
