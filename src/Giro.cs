/*
 * One lap: its number, split and lap times as numbers and display strings, a best marker, a
 * selection flag and its Record samples in Dati. Evento.getValue treats lap number 0 as all laps.
 */
using System.Collections.Generic;

namespace IxreTra
{
    public class Giro
    {
        public int Lap { get; set; }
        public double I1 { get; set; }
        public double I2 { get; set; }
        public double I3 { get; set; }
        public double Time { get; set; }
        public double TimeSession { get; set; }
        public string SpanI1 { get; set; }
        public string SpanI2 { get; set; }
        public string SpanI3 { get; set; }
        public string SpanTime { get; set; }
        public string Best { get; set; }
        public bool Select { get; set; }

        public List<Record> Dati { get; set; }
    }
}
