using System.Collections.Generic;

namespace IxreTra
{
    /// <summary>
    /// Finds the samples that the logger missed between two consecutive ones and makes them up
    /// by linear interpolation, so that the samples of a session stay one period apart.
    /// </summary>
    public class RicercaRecordMancante
    {
        #region dati

        /// <summary>
        /// The logger's sample period in seconds: 10 samples a second.
        /// </summary>
        private const double PeriodoCampionamento = 0.1;

        #endregion dati

        #region metodi

        /// <summary>
        /// When the step from precedente to attuale is longer than 1.5 periods, returns the missing
        /// records in time order, one a period after precedente and the last at least half a
        /// period before attuale (a 0.3 s step gives two, at +0.1 s and +0.2 s). Every numeric
        /// channel is interpolated linearly between the two samples; Gps is taken from precedente.
        /// Otherwise returns null.
        /// </summary>
        public List<Record> check(Record precedente, Record attuale)
        {
            double passo = attuale.Time - precedente.Time;
            if (passo <= 1.5 * PeriodoCampionamento)
            {
                return null;
            }

            List<Record> mancanti = new List<Record>();
            for (int k = 1; k * PeriodoCampionamento < passo - PeriodoCampionamento / 2; k++)
            {
                double f = k * PeriodoCampionamento / passo;
                mancanti.Add(new Record()
                {
                    Time = precedente.Time + k * PeriodoCampionamento,
                    Latitudine = interpola(precedente.Latitudine, attuale.Latitudine, f),
                    Longitudine = interpola(precedente.Longitudine, attuale.Longitudine, f),
                    Gps = precedente.Gps,
                    SpeedGps = interpola(precedente.SpeedGps, attuale.SpeedGps, f),
                    Dir = interpola(precedente.Dir, attuale.Dir, f),
                    Gear = interpola(precedente.Gear, attuale.Gear, f),
                    AxisX = interpola(precedente.AxisX, attuale.AxisX, f),
                    AxisY = interpola(precedente.AxisY, attuale.AxisY, f),
                    AxisZ = interpola(precedente.AxisZ, attuale.AxisZ, f),
                    Batt = interpola(precedente.Batt, attuale.Batt, f),
                    Power = interpola(precedente.Power, attuale.Power, f),
                    Rpm = interpola(precedente.Rpm, attuale.Rpm, f),
                    Speed1 = interpola(precedente.Speed1, attuale.Speed1, f),
                    Speed2 = interpola(precedente.Speed2, attuale.Speed2, f),
                    Th20 = interpola(precedente.Th20, attuale.Th20, f),
                    An1 = interpola(precedente.An1, attuale.An1, f),
                    An2 = interpola(precedente.An2, attuale.An2, f),
                    An3 = interpola(precedente.An3, attuale.An3, f),
                    An4 = interpola(precedente.An4, attuale.An4, f),
                    An5 = interpola(precedente.An5, attuale.An5, f),
                    An6 = interpola(precedente.An6, attuale.An6, f),
                    An7 = interpola(precedente.An7, attuale.An7, f),
                    An8 = interpola(precedente.An8, attuale.An8, f),
                    D1 = interpola(precedente.D1, attuale.D1, f),
                    D2 = interpola(precedente.D2, attuale.D2, f),
                    Ds = interpola(precedente.Ds, attuale.Ds, f)
                });
            }
            return mancanti;
        }

        /// <summary>
        /// The value at fraction f (0 to 1) of the way from a to b.
        /// </summary>
        private static double interpola(double a, double b, double f)
        {
            return a + (b - a) * f;
        }

        #endregion metodi
    }
}
