/*
 * Declares reading Wkli rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWkliService
    {
        ObservableCollection<Wkli> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
