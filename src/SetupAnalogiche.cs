/*
 * Wraps the DatoAnalog list; Evento gets it from LetturaDati.letturaAnalogiche.
 */
using System.Collections.Generic;

namespace IxreTra
{
    public class SetupAnalogiche
    {
        public List<DatoAnalog> Analogiche { get; set; }
    }
}
