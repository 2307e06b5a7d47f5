using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Xunit;

namespace IxreTra.Tests
{
    /// <summary>
    /// Evento.validateRecord: laps built from the samples and the timing points.
    /// The session is a square loop of 80 samples a lap (20 a side, 0.0001 degrees apart),
    /// starting at its south-west corner; the finish line is the 10th sample of the south side,
    /// the first intermediate the 10th of the north side (40 samples after the finish). 270
    /// samples pass the finish at 10, 90, 170 and 250: an out lap, three full laps and an in
    /// lap. Samples are 1 s apart, 0.9 s in the third lap, which is the fastest.
    /// </summary>
    public class ValidateRecordTests
    {
        // At this latitude a sample lying exactly on the finish line gave NaN from Distanza.
        private const double Lat0 = 45.006;
        private const double Lon0 = 9.0;
        private const double Passo = 0.0001;

        private static readonly Point Traguardo = new Point(Math.Round(Lon0 + 10 * Passo, 6), Lat0);
        private static readonly Point Intermedio = new Point(Math.Round(Lon0 + 10 * Passo, 6), Math.Round(Lat0 + 20 * Passo, 6));

        private static List<Record> Campioni(int campioni)
        {
            List<Record> dati = new List<Record>();
            double tempo = 0;
            for (int k = 0; k < campioni; k++)
            {
                int o = k % 80;
                double lat, lon;
                if (o < 20) { lat = Lat0; lon = Lon0 + o * Passo; }
                else if (o < 40) { lat = Lat0 + (o - 20) * Passo; lon = Lon0 + 20 * Passo; }
                else if (o < 60) { lat = Lat0 + 20 * Passo; lon = Lon0 + (60 - o) * Passo; }
                else { lat = Lat0 + (80 - o) * Passo; lon = Lon0; }
                dati.Add(new Record { Time = tempo, Latitudine = Math.Round(lat, 6), Longitudine = Math.Round(lon, 6) });
                tempo = Math.Round(tempo + (k >= 90 && k < 170 ? 0.9 : 1.0), 2);
            }
            return dati;
        }

        private static Evento Sessione(List<Record> dati, Point traguardo)
        {
            Evento e = new Evento();
            e.BackupRecord = dati;
            e.SetupPoint = new SetupPoint { Traguardo = traguardo, Intermedio1 = Intermedio };
            return e;
        }

        [Fact]
        public void Loop_SplitsLapsAtEachFinishPass()
        {
            List<Record> dati = Campioni(270);
            Evento e = Sessione(dati, Traguardo);

            Assert.Equal(1, e.validateRecord());

            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, e.Giri.Select(g => g.Lap));
            Assert.Equal(new[] { 10, 80, 80, 80, 20 }, e.Giri.Select(g => g.Dati.Count));
            Assert.Same(dati[0], e.Giri[0].Dati[0]);
            Assert.Same(dati[10], e.Giri[1].Dati[0]);
            Assert.Same(dati[250], e.Giri[4].Dati[0]);
        }

        [Fact]
        public void Loop_LapTimesSplitsAndTheirText()
        {
            Evento e = Sessione(Campioni(270), Traguardo);
            e.validateRecord();

            Assert.Equal(new[] { 10.0, 80, 72, 80, 19 }, e.Giri.Select(g => g.Time));
            Assert.Equal(new[] { 0.0, 10, 90, 162, 242 }, e.Giri.Select(g => g.TimeSession));
            Assert.Equal(new[] { 0.0, 40, 36, 40, 0 }, e.Giri.Select(g => g.I1));
            Assert.All(e.Giri, g => Assert.Equal(0, g.I2));
            Assert.Equal("01'12\"00", e.Giri[2].SpanTime);
            Assert.Equal("00'36\"00", e.Giri[2].SpanI1);
        }

        /// <summary>
        /// The out lap (10 s) and the in lap (19 s) are shorter but do not run from pass to pass.
        /// </summary>
        [Fact]
        public void Best_IsTheFastestLapFromPassToPass()
        {
            Evento e = Sessione(Campioni(270), Traguardo);
            e.validateRecord();

            Assert.Equal(new[] { false, false, true, false, false }, e.Giri.Select(g => !string.IsNullOrEmpty(g.Best)));
        }

        [Fact]
        public void MapBounds_SpanEverySample()
        {
            Evento e = Sessione(Campioni(270), Traguardo);
            e.validateRecord();

            Assert.Equal(Lon0, e.XMapMin);
            Assert.Equal(9.002, e.XMapMax);
            Assert.Equal(Lat0, e.YMapMin);
            Assert.Equal(45.008, e.YMapMax);
        }

        /// <summary>
        /// No finish line, or one that no sample comes near: one lap with every sample.
        /// </summary>
        [Theory]
        [InlineData(0.0, 0.0)]
        [InlineData(10.0, 46.0)]
        public void NoFinishPass_GivesOneLap(double lon, double lat)
        {
            Evento e = Sessione(Campioni(270), new Point(lon, lat));

            Assert.Equal(1, e.validateRecord());

            Giro unico = Assert.Single(e.Giri);
            Assert.Equal(1, unico.Lap);
            Assert.Equal(270, unico.Dati.Count);
            Assert.Equal(261, unico.Time);
            Assert.Equal(50, unico.I1);
        }

        [Fact]
        public void NoSample_GivesZero()
        {
            Assert.Equal(0, Sessione(new List<Record>(), Traguardo).validateRecord());
        }
    }
}
