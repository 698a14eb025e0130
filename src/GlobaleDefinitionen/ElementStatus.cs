namespace GlobaleDefinitionen
{
    /// <summary>
    /// The state of an element of a catalogue.
    /// </summary>
    public enum ElementStatus
    {
        Alt
    }
}
