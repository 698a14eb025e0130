using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wksk.
    /// </summary>
    public class WkskImplementation : TabellenZugriff<Wksk>, IWkskService
    {
    }
}
