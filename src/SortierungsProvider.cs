/*
 * Turns a sort specification into an ORDER BY clause. Empty input gives a fixed default order.
 * Input that contains "zast_" and consists only of word characters, whitespace, commas and dots is
 * used verbatim. Anything else is read as comma-separated numeric codes, which are mapped to
 * fields and prefixed with zast_land. The clause is built up in the _Sortierung field across the
 * helper calls.
 */
using System;
using System.Text.RegularExpressions;

namespace Implementationen.WebService
{
    public class SortierungsProvider : ISortierungsProvider
    {
        private string[] _SortierParameter;
        private string _Sortierung;

        public string ErstelleSortierungAus(string sortierung)
        {
            if (string.IsNullOrEmpty(sortierung))
            {
                _Sortierung = " zast_land, zast_nos_faehig DESC, zast_lieferbar_von_DATE ";
                _FuegeOrderByHinzu();
                return _Sortierung;
            }
            // "zast_fedas DESC" passes and is used as written. "zast_fedas;x" fails the pattern
            // and falls into the code path, where nothing parses, so an empty string is returned.
            if (sortierung.Contains("zast_") && Regex.IsMatch(sortierung, @"^[\w\s,.]+$"))
            {
                _Sortierung = sortierung;
            }
            else
            {
                _ErstelleSortierungAusSortierkriterienEnum(sortierung);
            }
            _FuegeOrderByHinzu();
            return _Sortierung;
        }

        private void _ErstelleSortierungAusSortierkriterienEnum(string sortierung)
        {
            // For "3,2", the result is "ORDER BY  zast_land,  zast_herst_kurzbez ,
            // zast_lief_kurzbez DESC ", with a ", " inserted between codes.
            _ZerlegeEinstellungen(sortierung);
            _Sortierung = String.Empty;
            foreach (var sortwert in _SortierParameter)
            {
                _FuegeSortierungHinzu(sortwert);
            }
            _FuegeLandHinzu();
        }

        private void _FuegeLandHinzu()
        {
            // If no code matched, _Sortierung stays empty, no zast_land is added, and the caller
            // gets an empty string instead of an ORDER BY.
            if (!string.IsNullOrEmpty(_Sortierung))
            {
                _Sortierung = " zast_land, " + _Sortierung;
            }
        }

        private void _FuegeOrderByHinzu()
        {
            if (!string.IsNullOrEmpty(_Sortierung))
            {
                _Sortierung = "ORDER BY " + _Sortierung;
            }
        }

        private void _FuegeSortierungHinzu(string sortwert)
        {
            if (string.IsNullOrEmpty(sortwert))
            {
                return;
            }
            short sortierkriterien;
            // Int16.TryParse accepts surrounding whitespace, so "3, 4" works. Values outside the
            // short range, such as "99999", are skipped along with non-numbers.
            bool erfolg = Int16.TryParse(sortwert, out sortierkriterien);
            if (!erfolg)
            {
                return;
            }
            var sortierbefehl = _LiefereWebDbFeldname(sortierkriterien);
            if (string.IsNullOrEmpty(sortierbefehl))
            {
                return;
            }
            _FuegeKommaHinzuWennNoetig();
            _Sortierung += sortierbefehl;
        }

        private void _FuegeKommaHinzuWennNoetig()
        {
            if (string.IsNullOrEmpty(_Sortierung))
            {
                return;
            }
            _Sortierung += ", ";
        }

        private void _ZerlegeEinstellungen(string sortierung)
        {
            var regex = new Regex("\\,");
            // This splits on every comma and keeps empty parts; for example, "3,,4" gives an empty
            // middle part, which is ignored later.
            _SortierParameter = regex.Split(sortierung);
        }


        private string _LiefereWebDbFeldname(short sortierkriterien)
        {
            // Codes 1 to 16 cover eight fields, with the odd code ascending and the next even code
            // descending on the same field. Any other code yields an empty string and is skipped.
            switch (sortierkriterien)
            {
                case 3:
                    return " zast_herst_kurzbez ";
                case 4:
                    return " zast_herst_kurzbez DESC ";
                case 1:
                    return " zast_lief_kurzbez ";
                case 2:
                    return " zast_lief_kurzbez DESC ";
                case 11:
                    return " zast_fedas ";
                case 12:
                    return " zast_fedas DESC ";
                case 9:
                    return " zast_eas ";
                case 10:
                    return " zast_eas DESC ";
                case 5:
                    return " ZAST_LIEF_BESTELLNR_BEREINIGT ";
                case 6:
                    return " ZAST_LIEF_BESTELLNR_BEREINIGT DESC ";
                case 7:
                    return " ZAST_HERST_BESTELLNR_BEREINIGT ";
                case 8:
                    return " ZAST_HERST_BESTELLNR_BEREINIGT DESC ";
                case 13:
                    return " zast_ek_brutto ";
                case 14:
                    return " zast_ek_brutto DESC ";
                case 15:
                    return " zast_vk_soll ";
                case 16:
                    return " zast_vk_soll DESC ";
                default:
                    return String.Empty;
            }
        }
    }
}
