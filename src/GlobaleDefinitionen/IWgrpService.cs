/*
 * Declares a filtered read of Wgrp rows, and a read of all Wgrp groups for a customer GLN string.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    public interface IWgrpService
    {
        ObservableCollection<Wgrp> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filter);
        IList<Wgrp> HoleAlleGruppenFuer(ServerParameter parameter, string kundeGln);
    }
}
