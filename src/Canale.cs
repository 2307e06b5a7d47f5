/*
 * Plain settable record tying a channel number to an event, a lap and an active flag.
 */
using System.Windows;

namespace IxreTra
{
    public class Canale
    {
        public int canale { get; set; }
        public int evento { get; set; }
        public int lap { get; set; }
        public bool attivo { get; set; }
    }
}
