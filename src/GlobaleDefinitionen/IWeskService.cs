/*
 * Declares reading Wesk rows by a filter list into an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWeskService
    {
        ObservableCollection<Wesk> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
    }
}
