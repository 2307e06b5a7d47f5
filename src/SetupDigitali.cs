using System.Collections.Generic;

namespace IxreTra
{
    /// <summary>
    /// The setup of the logger's own channels, header lines 10 to 17 in file order: *SP1, *SP2,
    /// *RPM, *AX, *AY, *AZ, *SP GPS, *TEMP. Its list is created in LetturaDati.main.
    /// </summary>
    public class SetupDigitali
    {
        public List<DatoAnalog> Digitali { get; set; }
    }
}
