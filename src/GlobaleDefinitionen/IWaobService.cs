/*
 * Declares reading Waob rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWaobService
    {
        ObservableCollection<Waob> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
