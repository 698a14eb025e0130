namespace GlobaleDefinitionen
{
    /// <summary>
    /// The kind of a filter criterion; Oder and HerstInfo mark alternatives (see TabellenZugriff).
    /// </summary>
    public enum Filtertyp
    {
        Feld,
        Tabellenfeld,
        Feldvergleich,
        Startfilter,
        DB2,
        And,
        Und,
        Oder,
        HerstInfo
    }
}
