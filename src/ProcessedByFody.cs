/// <summary>
/// Holds the Fody and Costura version strings as internal constants.
/// </summary>
internal class ProcessedByFody
{
    internal const string FodyVersion = "3.3.5.0";
    internal const string Costura = "3.2.2.0";
}
