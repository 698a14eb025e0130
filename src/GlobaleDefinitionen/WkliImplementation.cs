using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wkli.
    /// </summary>
    public class WkliImplementation : TabellenZugriff<Wkli>, IWkliService
    {
    }
}
