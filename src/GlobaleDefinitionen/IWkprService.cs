/*
 * Declares reading Wkpr rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWkprService
    {
        ObservableCollection<Wkpr> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
