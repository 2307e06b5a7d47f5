namespace IxreTra
{
    /// <summary>
    /// The languages of the program, as stored under "LINGUA" in the registry.
    /// </summary>
    public enum LINGUA
    {
        INGLESE = 0,
        ITALIANO = 1
    }
}
