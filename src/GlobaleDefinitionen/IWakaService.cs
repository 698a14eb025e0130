/*
 * Declares a filtered read of Waka rows, and a second read of Waka items by two integer keys.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWakaService
    {
        ObservableCollection<Waka> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
        IList<Waka> HoleDisplaykomponentenFuer(ServerParameter parameter, int keyWkat, int keyWaka);
    }
}
