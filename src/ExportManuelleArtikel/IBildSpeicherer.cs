/*
 * Contract that takes one ManuellerArtikelBild and stores it, returning nothing.
 */
using GlobaleDefinitionen.WebService;

namespace Implementationen.WebService.ExportManuelleArtikel
{
    public interface IBildSpeicherer
    {
        void Speichere(ManuellerArtikelBild bild);
    }
}
