using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wkpr.
    /// </summary>
    public class WkprImplementation : TabellenZugriff<Wkpr>, IWkprService
    {
    }
}
