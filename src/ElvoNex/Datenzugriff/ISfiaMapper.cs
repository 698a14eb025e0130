/*
 * Declares reading Sfia rows edited after a given time, which SfiaMapper does by comparing
 * sfia_editdat.
 */
using System;
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISfiaMapper
    {
        List<Sfia> HoleSchaufensterArtikelImportSeit(ServerParameter parameter, DateTime seit);
    }
}
