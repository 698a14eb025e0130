/*
 * Contract returning a SchaufensterArtikelImport built from server parameters and a last-run
 * timestamp.
 */
using System;
using GlobaleDefinitionen;
using GlobaleDefinitionen.WebService;

namespace ElvoNex.Implementationen.WebService
{
    public interface ISchaufensterArtikelImplementation
    {
        SchaufensterArtikelImport HoleAlleFuer(ServerParameter serverParameter,DateTime letzeAusfuehrung);
    }
}
