/*
 * Builds a small two-lap session and checks two things on Evento. First, a channel's values and
 * its minimum and maximum are looked up with the same channel key. Second, shifting the track
 * moves the GPS samples and the timing points by the same amount.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Xunit;

namespace IxreTra.Tests
{
    /// <summary>
    /// Evento's channel values of a lap and the shift of the track with its timing points.
    /// </summary>
    public class EventoTests
    {
        /// <summary>
        /// A sample with only its position and GPS speed set; every other field keeps its default.
        /// </summary>
        private static Record Campione(double lat, double lon, double velocita)
        {
            return new Record { Latitudine = lat, Longitudine = lon, SpeedGps = velocita };
        }

        private static Evento Sessione()
        {
            Evento e = new Evento();
            // Lap 1 has three samples and lap 2 has one, so lap 0 can be told apart from either
            // lap alone.
            e.Giri = new List<Giro>
            {
                new Giro { Lap = 1, Dati = new List<Record> { Campione(45.0, 9.0, 10), Campione(45.1, 9.1, 30), Campione(45.2, 9.2, 20) } },
                new Giro { Lap = 2, Dati = new List<Record> { Campione(45.3, 9.3, 50) } }
            };
            // Points are X = longitude and Y = latitude, the reverse of the argument order of
            // Campione, so Traguardo lies on the first sample of lap 1.
            e.SetupPoint = new SetupPoint { Traguardo = new Point(9.0, 45.0), Intermedio1 = new Point(9.1, 45.1) };
            return e;
        }

        /// <summary>
        /// The chart asks the values and their range with the same key.
        /// </summary>
        [Fact]
        public void GpsSpeed_SameKeyForValuesAndRange()
        {
            Evento e = Sessione();

            Assert.Equal(new[] { 10.0, 30, 20 }, e.getValue("SpeedGps", 1));
            // Lap 0 gives every lap's values joined in lap order: lap 1's 10, 30, 20, then lap 2's
            // 50.
            Assert.Equal(new[] { 10.0, 30, 20, 50 }, e.getValue("SpeedGps", 0));
            // The range covers lap 1 only, so lap 2's 50 does not raise the maximum above 30.
            Assert.Equal(10, e.trovaMinimo(1, "SpeedGps"));
            Assert.Equal(30, e.trovaMassimo(1, "SpeedGps"));
        }

        [Fact]
        public void SetPunti_MoveSamplesAndPointsTogether()
        {
            Evento e = Sessione();

            // Per the asserts, true adds 0.000005 degrees and false subtracts it: longitude 9.3
            // becomes 9.300005 and latitude 45.3 becomes 45.299995.
            e.setPuntiX(true);
            e.setPuntiY(false);

            Record r = e.Giri[1].Dati[0];
            Assert.Equal(9.300005, r.Longitudine, 9);
            Assert.Equal(45.299995, r.Latitudine, 9);
            // The timing points take the same shift as the samples, so they stay on the track.
            Assert.Equal(9.000005, e.SetupPoint.Traguardo.X, 9);
            Assert.Equal(44.999995, e.SetupPoint.Traguardo.Y, 9);
            Assert.Equal(9.100005, e.SetupPoint.Intermedio1.X, 9);
            Assert.Equal(45.099995, e.SetupPoint.Intermedio1.Y, 9);
        }
    }
}
