/*
 * Declares reading Wkat rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWkatService
    {
        ObservableCollection<Wkat> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
