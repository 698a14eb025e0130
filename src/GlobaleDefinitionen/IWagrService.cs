/*
 * Declares reading Wagr rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWagrService
    {
        ObservableCollection<Wagr> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
