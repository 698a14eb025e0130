/*
 * Contract that checks a company by customer number and member number, returning a bool.
 */
namespace Implementationen.WebService
{
    public interface IUnternehmensPruefer
    {
        bool PruefeUnternehmen(string kundennummer,string mitgliedsnummer);
    }
}
