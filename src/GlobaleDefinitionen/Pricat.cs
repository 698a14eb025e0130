using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// A catalogue: header, positions and details.
    /// </summary>
    public class Pricat
    {
        public Prik Kopf { get; set; }
        public List<Prip> Positionen { get; set; }
        public List<Prim> Details { get; set; }
    }
}
