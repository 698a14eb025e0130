using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wksp.
    /// </summary>
    public class WkspImplementation : TabellenZugriff<Wksp>, IWkspService
    {
    }
}
