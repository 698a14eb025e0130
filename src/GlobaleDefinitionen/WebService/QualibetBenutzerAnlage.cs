namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// One user to create on Qualibet; the password comes encrypted.
    /// </summary>
    public class QualibetBenutzerAnlage
    {
        public string Domainlogin { get; set; }
        public string Username { get; set; }
        public string Passwort { get; set; }
        public string Email { get; set; }
        public string Vorname { get; set; }
        public string Name { get; set; }
        public bool Aktiv { get; set; }
    }
}
