/*
 * Contract that fills one AuswahlArtikel from a Zast.
 */
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    public interface IAuswahlArtikelErsteller
    {
        AuswahlArtikel FuelleEinenAuswahlArtikel(Zast zast);
    }
}
