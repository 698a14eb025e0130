/*
 * Abstracts scaling a picture file to fit a box, as BildSkalierer does.
 */
using System.Drawing;

namespace ElvoNex.Tools
{
    public interface IBildSkalierer
    {
        Image VerkleinereBild(string dateiname, int breite, int hoehe, long grenze);
    }
}
