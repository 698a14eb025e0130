using System.Collections.ObjectModel;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// A fixed assortment with its positions.
    /// </summary>
    public class WsSortiment
    {
        public Wksk Sortiment { get; set; }
        public ObservableCollection<Wksp> Positionen { get; set; }
    }
}
