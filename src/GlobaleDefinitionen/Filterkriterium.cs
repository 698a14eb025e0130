using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// One condition on a table field, or with a FilterListe a bracket of conditions.
    /// </summary>
    public class Filterkriterium
    {
        public Filtertyp Filtertyp { get; set; }
        public string Operator { get; set; }
        public string Tabellenfeld { get; set; }
        public object Wert { get; set; }
        public List<Filterkriterium> FilterListe { get; set; }

        public static Filterkriterium FilterkriteriumFuer(Filtertyp filtertyp, string op, string tabellenfeld, object wert)
        {
            return new Filterkriterium { Filtertyp = filtertyp, Operator = op, Tabellenfeld = tabellenfeld, Wert = wert };
        }

        /// <summary>
        /// The field name is the name of the member the expression reads, e.g. x => x.wgrp_gln.
        /// </summary>
        public static IList<Filterkriterium> FilterkriterienFuer<T>(Filtertyp filtertyp, string op, Expression<Func<T, object>> feld, object wert)
        {
            var ausdruck = feld.Body is UnaryExpression umwandlung ? umwandlung.Operand : feld.Body;
            return new List<Filterkriterium> { FilterkriteriumFuer(filtertyp, op, ((MemberExpression)ausdruck).Member.Name, wert) };
        }
    }
}
