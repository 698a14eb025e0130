/*
 * Declares reading Wksk rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWkskService
    {
        ObservableCollection<Wksk> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
