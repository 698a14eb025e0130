/*
 * The contract for turning an encrypted string back into plain text.
 */
namespace Implementationen.Verschluesselung
{
    public interface ICryptoProvider
    {
        string Decrypt(string verschluesselt);
    }
}
