/*
 * Contract that turns one Zast into a WebServiceBild.
 */
using GlobaleDefinitionen;

namespace Implementationen.WebService
{
    public interface IArtikelBildErsteller
    {
        WebServiceBild FulleAus(Zast zast);
    }
}
