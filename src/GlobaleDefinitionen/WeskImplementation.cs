using ElvoNex.Datenzugriff;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Reads table wesk.
    /// </summary>
    public class WeskImplementation : TabellenZugriff<Wesk>, IWeskService
    {
    }
}
