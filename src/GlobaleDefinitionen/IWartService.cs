/*
 * Declares a filtered read of Wart rows, and an update of access data for the Wart given by its
 * integer key.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWartService
    {
        ObservableCollection<Wart> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
        void AktualisiereZugriffsdaten(ServerParameter parameter, int keyWart);
    }
}
