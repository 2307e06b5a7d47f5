using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace IxreTra
{
    /// <summary>
    /// Builds the laps of a session (Evento.Giri) and its map bounds from the samples
    /// (Evento.BackupRecord) and the timing points (Evento.SetupPoint).
    /// </summary>
    public class ValidateRecord
    {
        #region dati

        /// <summary>
        /// A sample closer than this to a timing point, in km (30 m), is inside it.
        /// </summary>
        private const double RaggioPassaggio = 0.03;

        private Evento _Evento;

        #endregion dati

        #region metodi

        /// <summary>
        /// Keeps the session whose laps elaboraGiri builds.
        /// </summary>
        public void Main(Evento e)
        {
            _Evento = e;
        }

        /// <summary>
        /// Sets the map bounds and the laps. Lap 1 runs from the first sample to the first pass of
        /// the finish line (the out lap), then a new lap starts at each pass; with no finish line
        /// or no pass, one lap holds every sample. Laps are numbered from 1, so
        /// Giri[lap - 1].Lap == lap. Time runs to the start of the next lap (the last lap: to its
        /// last sample), TimeSession from the first sample of the session, I1..I3 from the lap
        /// start to the intermediate's pass in the lap (0 where unset or not passed). Best marks
        /// the fastest lap that starts and ends on a pass.
        /// </summary>
        /// <param name="mod">true when the timing lines were moved by hand; the rule is the same.</param>
        /// <returns>1 when the laps are built, 0 when the session has no sample.</returns>
        public int elaboraGiri(bool mod)
        {
            List<Record> dati = _Evento.BackupRecord;
            if (dati == null || dati.Count == 0)
            {
                return 0;
            }

            _Evento.XMapMin = dati.Min(r => r.Longitudine);
            _Evento.XMapMax = dati.Max(r => r.Longitudine);
            _Evento.YMapMin = dati.Min(r => r.Latitudine);
            _Evento.YMapMax = dati.Max(r => r.Latitudine);

            SetupPoint punti = _Evento.SetupPoint;
            List<int> passaggi = ricercaPassaggi(dati, punti.Traguardo);
            List<int> passaggiI1 = ricercaPassaggi(dati, punti.Intermedio1);
            List<int> passaggiI2 = ricercaPassaggi(dati, punti.Intermedio2);
            List<int> passaggiI3 = ricercaPassaggi(dati, punti.Intermedio3);

            // The index of the first sample of each lap. A pass on the very first sample starts
            // lap 1 itself instead of leaving an empty out lap.
            List<int> inizi = new List<int> { 0 };
            inizi.AddRange(passaggi.Where(p => p > 0));

            List<Giro> giri = new List<Giro>();
            int migliore = -1;
            for (int g = 0; g < inizi.Count; g++)
            {
                int inizio = inizi[g];
                bool ultimo = g == inizi.Count - 1;
                int fine = ultimo ? dati.Count : inizi[g + 1];
                double tempo = ultimo ? dati[fine - 1].Time - dati[inizio].Time : dati[fine].Time - dati[inizio].Time;

                Giro giro = new Giro()
                {
                    Lap = g + 1,
                    Dati = dati.GetRange(inizio, fine - inizio),
                    Time = Math.Round(tempo, 2),
                    TimeSession = Math.Round(dati[inizio].Time - dati[0].Time, 2),
                    I1 = tempoIntermedio(dati, passaggiI1, inizio, fine),
                    I2 = tempoIntermedio(dati, passaggiI2, inizio, fine),
                    I3 = tempoIntermedio(dati, passaggiI3, inizio, fine),
                    Best = string.Empty
                };
                giro.SpanTime = formatoTempo(giro.Time);
                giro.SpanI1 = formatoTempo(giro.I1);
                giro.SpanI2 = formatoTempo(giro.I2);
                giro.SpanI3 = formatoTempo(giro.I3);
                giri.Add(giro);

                if (!ultimo && passaggi.Contains(inizio) && (migliore < 0 || giro.Time < giri[migliore].Time))
                {
                    migliore = g;
                }
            }
            if (migliore >= 0)
            {
                giri[migliore].Best = "*";
            }

            _Evento.Giri = giri;
            return 1;
        }

        /// <summary>
        /// The passes of a point, as sample indices in time order: within each run of consecutive
        /// samples closer than RaggioPassaggio to it, the nearest sample. An unset point (a
        /// coordinate of 0) has none.
        /// </summary>
        private static List<int> ricercaPassaggi(List<Record> dati, Point punto)
        {
            List<int> passaggi = new List<int>();
            if (punto.X == 0 || punto.Y == 0)
            {
                return passaggi;
            }

            Distanza distanza = new Distanza();
            int vicino = -1;            // nearest sample of the run in progress, -1 outside a run
            double minima = 0;
            for (int i = 0; i < dati.Count; i++)
            {
                double d = distanza.Distance(dati[i].Latitudine, dati[i].Longitudine, punto.Y, punto.X, 'K');
                if (d < RaggioPassaggio)
                {
                    if (vicino < 0 || d < minima)
                    {
                        vicino = i;
                        minima = d;
                    }
                }
                else if (vicino >= 0)
                {
                    passaggi.Add(vicino);
                    vicino = -1;
                }
            }
            if (vicino >= 0)
            {
                passaggi.Add(vicino);
            }
            return passaggi;
        }

        /// <summary>
        /// Seconds from the lap's first sample to the first pass of an intermediate among the
        /// lap's samples (inizio to fine, fine excluded); 0 when there is none.
        /// </summary>
        private static double tempoIntermedio(List<Record> dati, List<int> passaggi, int inizio, int fine)
        {
            foreach (int p in passaggi)
            {
                if (p >= inizio && p < fine)
                {
                    return Math.Round(dati[p].Time - dati[inizio].Time, 2);
                }
            }
            return 0;
        }

        /// <summary>
        /// A time in seconds as the statistics grid shows it, mm'ss"cc: 83.47 s gives 01'23"47.
        /// </summary>
        private static string formatoTempo(double secondi)
        {
            TimeSpan t = TimeSpan.FromSeconds(Math.Round(secondi, 2));
            return String.Format("{0:D2}'{1:D2}\"{2:D2}", t.Minutes, t.Seconds, t.Milliseconds / 10);
        }

        #endregion metodi
    }
}
