/*
 * Declares reading Wksp rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWkspService
    {
        ObservableCollection<Wksp> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
