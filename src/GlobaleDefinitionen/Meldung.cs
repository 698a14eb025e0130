namespace GlobaleDefinitionen
{
    /// <summary>
    /// One error message of a FehlerObjekt.
    /// </summary>
    public class Meldung
    {
        public string Fehlermeldung { get; set; }
    }
}
