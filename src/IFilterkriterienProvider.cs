/*
 * Contract that derives a list of Filterkriterium from a KatalogArtikelListenSuchParameter.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService
{
    public interface IFilterkriterienProvider
    {
        IList<Filterkriterium> ErstelleFilterAus(KatalogArtikelListenSuchParameter suchparameter);
    }
}
