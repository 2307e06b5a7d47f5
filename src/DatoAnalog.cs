namespace IxreTra
{
    /// <summary>
    /// One channel line of the session header (*A1..*A8 and *SP1..*TEMP). recordSetup already
    /// names every field such a line holds; LetturaDati fills them as far as the line has them.
    /// </summary>
    public class DatoAnalog : recordSetup { }
}
