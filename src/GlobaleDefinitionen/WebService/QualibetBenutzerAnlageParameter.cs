using System.Collections.Generic;

namespace GlobaleDefinitionen.WebService
{
    /// <summary>
    /// The users of one member company to create on Qualibet.
    /// </summary>
    public class QualibetBenutzerAnlageParameter
    {
        public string KundenNr { get; set; }
        public string KundenMitg { get; set; }
        public List<QualibetBenutzerAnlage> Benutzer { get; set; }
    }
}
