namespace Implementationen
{
	/// <summary>
	/// Stellt Sonderzeichen zur Verfügung, die beim Vergleichen von Bestellnummern ignoriert werden sollen.
	/// </summary>
	public static class BestellnummerSonderzeichen
	{
		/// <summary>
		/// A new array is returned on every call, so callers cannot change the shared set.
		/// </summary>
		public static string[] Zeichen
		{
			get { return new[]{".", "-", " ", "/"}; }
		}
	}
}
