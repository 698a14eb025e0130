namespace GlobaleDefinitionen
{
    /// <summary>
    /// The caller's context: client and user (the customer number).
    /// </summary>
    public class ServerParameter
    {
        public int Mandant { get; set; }
        public string UserId { get; set; }
    }
}
