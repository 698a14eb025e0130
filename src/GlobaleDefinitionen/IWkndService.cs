/*
 * Declares reading Wknd rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWkndService
    {
        ObservableCollection<Wknd> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
