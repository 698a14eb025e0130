/*
 * Declares reading Warm rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWarmService
    {
        ObservableCollection<Warm> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
