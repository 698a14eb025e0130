namespace GlobaleDefinitionen
{
    /// <summary>
    /// The comparison of a filter criterion, as its SQL operator.
    /// </summary>
    public static class Operator
    {
        public const string Gleich = "=";
        public const string Ungleich = "<>";
        public const string GroesserAls = ">";
        public const string GroesserGleich = ">=";
        public const string KleinerGleich = "<=";
        public const string Like = "LIKE";
        public const string SelectIn = "IN";
    }
}
