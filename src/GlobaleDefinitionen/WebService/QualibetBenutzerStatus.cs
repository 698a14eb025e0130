namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// Whether one user was created.
    /// </summary>
    public class QualibetBenutzerStatus
    {
        public string Domainlogin { get; set; }
        public bool Status { get; set; }
    }
}
