using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace IxreTra
{
    /// <summary>
    /// Reads the header of a session file (.SES) one line at a time. Each lettura method parses a
    /// line of its own kind into the object it holds and returns that object, so the last line of
    /// a block returns the whole block. A line of another kind, or one that does not parse, gives
    /// null. Numbers are read with the invariant culture, as the file always uses a '.'.
    /// </summary>
    public class LetturaDati
    {
        #region dati

        private SetupEvento _SetupEvento;
        private SetupAnalogiche _SetupAnalogiche;
        private SetupDigitali _SetupDigitali;
        private SetupPoint _SetupPoint;

        /// <summary>
        /// The unit characters of each unit type, each at the index of its unit, as getUnitChar in
        /// SetupApplication writes them. No character is in two types, so the character alone gives
        /// both the type and the unit.
        /// </summary>
        private static readonly string[] CaratteriUnita = { "CF", "BP", "kmcsnfS", "p", "KM", "hHbR", "la", "GA", "0" };

        /// <summary>
        /// The words of line 1 that follow the driver's name, in file order. Each value runs up to
        /// the next word, so a name may hold spaces; TRACK runs to the end of the line.
        /// </summary>
        private static readonly string[] ChiaviEvento = { " VEHICLE=", " DATE=", " TIME=", " FS=", " TRACK=" };

        /// <summary>
        /// The fields of each kind of channel line, in file order. GREZZO is the leading field of
        /// *RPM and *AX/*AY/*AZ, which save() copies as read and no member holds.
        /// </summary>
        private static readonly string[] FormatoAnalogica = { "XMIN", "XMAX", "YMIN", "YMAX", "FILTER", "NAME", "SENSOR", "UNIT", "CMIN", "CMAX", "D", "U" };
        private static readonly string[] FormatoVelocita = { "XMIN", "XMAX", "FILTER", "NAME", "UNIT", "CMIN", "CMAX", "D", "U" };
        private static readonly string[] FormatoGrezzo = { "GREZZO", "FILTER", "UNIT", "CMIN", "CMAX", "D", "U" };
        private static readonly string[] FormatoSemplice = { "FILTER", "UNIT", "CMIN", "CMAX", "D", "U" };

        #endregion dati

        #region metodi

        /// <summary>
        /// Starts the objects of one file, to be called before its first line is read.
        /// </summary>
        public void main()
        {
            _SetupEvento = new SetupEvento();
            _SetupAnalogiche = new SetupAnalogiche();
            _SetupAnalogiche.Analogiche = new List<DatoAnalog>();
            _SetupDigitali = new SetupDigitali();
            _SetupDigitali.Digitali = new List<DatoAnalog>();
            _SetupPoint = new SetupPoint();
        }

        /// <summary>
        /// Line 0 "*REV=1.0" sets Rev. Line 1
        /// "*NAME=... VEHICLE=... DATE=14/12/26 TIME=10:30:00 FS=+001 TRACK=..." sets Pilota,
        /// Veicolo, Data ("DATE TIME", the layout that save() cuts up again), Fusorario and Pista.
        /// </summary>
        public SetupEvento letturaInfoEvento(string riga)
        {
            string chiave = chiaveRiga(riga);
            if (chiave == "REV")
            {
                _SetupEvento.Rev = valoreRiga(riga);
                return _SetupEvento;
            }
            if (chiave != "NAME")
            {
                return null;
            }

            string[] valori = new string[ChiaviEvento.Length + 1];
            int inizio = "*NAME=".Length;
            for (int i = 0; i < ChiaviEvento.Length; i++)
            {
                int fine = riga.IndexOf(ChiaviEvento[i], inizio, StringComparison.Ordinal);
                if (fine < 0)
                {
                    return null;
                }
                valori[i] = riga.Substring(inizio, fine - inizio);
                inizio = fine + ChiaviEvento[i].Length;
            }
            valori[ChiaviEvento.Length] = riga.Substring(inizio);

            int fusorario;
            if (!int.TryParse(valori[4], NumberStyles.Integer, CultureInfo.InvariantCulture, out fusorario))
            {
                return null;
            }

            _SetupEvento.Pilota = valori[0];
            _SetupEvento.Veicolo = valori[1];
            _SetupEvento.Data = valori[2] + " " + valori[3];
            _SetupEvento.Fusorario = fusorario;
            _SetupEvento.Pista = valori[5];
            return _SetupEvento;
        }

        /// <summary>
        /// Lines 2 to 9, "*A1=" to "*A8=": XMIN/XMAX/YMIN/YMAX/FILTER/NAME/SENSOR/UNIT/CMIN/CMAX/D/U.
        /// Each line adds one channel to the list, in file order.
        /// </summary>
        public SetupAnalogiche letturaAnalogiche(string riga)
        {
            switch (chiaveRiga(riga))
            {
                case "A1":
                case "A2":
                case "A3":
                case "A4":
                case "A5":
                case "A6":
                case "A7":
                case "A8":
                    break;
                default:
                    return null;
            }

            DatoAnalog dato = letturaCanale(valoreRiga(riga), FormatoAnalogica);
            if (dato == null)
            {
                return null;
            }
            _SetupAnalogiche.Analogiche.Add(dato);
            return _SetupAnalogiche;
        }

        /// <summary>
        /// Lines 10 to 17, each adding one channel to the list in file order:
        /// "*SP1="/"*SP2=" XMIN/XMAX/FILTER/NAME/UNIT/CMIN/CMAX/D/U,
        /// "*RPM=" and "*AX="/"*AY="/"*AZ=" a field kept as read, then FILTER/UNIT/CMIN/CMAX/D/U,
        /// "*SP GPS=" and "*TEMP=" FILTER/UNIT/CMIN/CMAX/D/U.
        /// </summary>
        public SetupDigitali letturaDigitali(string riga)
        {
            string[] formato;
            switch (chiaveRiga(riga))
            {
                case "SP1":
                case "SP2":
                    formato = FormatoVelocita;
                    break;
                case "RPM":
                case "AX":
                case "AY":
                case "AZ":
                    formato = FormatoGrezzo;
                    break;
                case "SP GPS":
                case "TEMP":
                    formato = FormatoSemplice;
                    break;
                default:
                    return null;
            }

            DatoAnalog dato = letturaCanale(valoreRiga(riga), formato);
            if (dato == null)
            {
                return null;
            }
            _SetupDigitali.Digitali.Add(dato);
            return _SetupDigitali;
        }

        /// <summary>
        /// Lines 18 to 21, "*FL=", "*I1=", "*I2=", "*I3=" as lat/lon: the finish line and the
        /// intermediates, kept as Point(lon, lat). 0/0 means the point is not set.
        /// </summary>
        public SetupPoint letturaPoint(string riga)
        {
            string chiave = chiaveRiga(riga);
            if (chiave != "FL" && chiave != "I1" && chiave != "I2" && chiave != "I3")
            {
                return null;
            }

            string[] campi = valoreRiga(riga).Split('/');
            double lat, lon;
            if (campi.Length < 2
                || !double.TryParse(campi[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                || !double.TryParse(campi[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
            {
                return null;
            }

            Point punto = new Point(lon, lat);
            switch (chiave)
            {
                case "FL": _SetupPoint.Traguardo = punto; break;
                case "I1": _SetupPoint.Intermedio1 = punto; break;
                case "I2": _SetupPoint.Intermedio2 = punto; break;
                case "I3": _SetupPoint.Intermedio3 = punto; break;
            }
            return _SetupPoint;
        }

        /// <summary>
        /// Called with the first character of each line after the header: a '*' (e.g. *END)
        /// ends the samples and gives 0; a sample line gives 1.
        /// </summary>
        public int fineFile(string primoCarattere)
        {
            return primoCarattere == "*" ? 0 : 1;
        }

        /// <summary>
        /// The key of a header line "*KEY=value": the text between '*' and the first '='. Null when
        /// the line is not of that shape (or there is no line, at the end of a short file).
        /// </summary>
        private static string chiaveRiga(string riga)
        {
            if (riga == null || !riga.StartsWith("*"))
            {
                return null;
            }
            int uguale = riga.IndexOf('=');
            return uguale < 0 ? null : riga.Substring(1, uguale - 1);
        }

        /// <summary>
        /// What follows the first '=' of a header line.
        /// </summary>
        private static string valoreRiga(string riga)
        {
            return riga.Substring(riga.IndexOf('=') + 1);
        }

        /// <summary>
        /// Fills one channel from the '/'-separated value of its line, field by field as formato
        /// names them, as far as the line holds them. Null when a number does not parse.
        /// </summary>
        private static DatoAnalog letturaCanale(string valore, string[] formato)
        {
            string[] campi = valore.Split('/');
            DatoAnalog dato = new DatoAnalog();
            try
            {
                for (int i = 0; i < campi.Length && i < formato.Length; i++)
                {
                    string campo = campi[i];
                    switch (formato[i])
                    {
                        case "XMIN": dato.XMin = Convert.ToInt32(campo, CultureInfo.InvariantCulture); break;
                        case "XMAX": dato.XMax = Convert.ToInt32(campo, CultureInfo.InvariantCulture); break;
                        case "YMIN": dato.YMin = Convert.ToDouble(campo, CultureInfo.InvariantCulture); break;
                        case "YMAX": dato.YMax = Convert.ToDouble(campo, CultureInfo.InvariantCulture); break;
                        case "FILTER": dato.Filter = Convert.ToInt32(campo, CultureInfo.InvariantCulture); break;
                        case "NAME": dato.VarName = campo; break;
                        case "SENSOR": dato.Sensor = Convert.ToInt32(campo, CultureInfo.InvariantCulture); break;
                        case "UNIT": letturaUnita(dato, campo); break;
                        case "CMIN": dato.ChartYMin = Convert.ToDouble(campo, CultureInfo.InvariantCulture); break;
                        case "CMAX": dato.ChartYMax = Convert.ToDouble(campo, CultureInfo.InvariantCulture); break;
                        case "D": dato.AutoScaleDown = campo == "1"; break;
                        case "U": dato.AutoScaleUp = campo == "1"; break;
                    }
                }
            }
            catch (FormatException)
            {
                return null;
            }
            catch (OverflowException)
            {
                return null;
            }
            return dato;
        }

        /// <summary>
        /// Sets UnitType to the unit character, Type to the type whose characters hold it and Unit
        /// to its index there (the inverse of getUnitChar). Type and Unit are -1 for an empty or
        /// unknown character, the "not recognized" of getUnitInt.
        /// </summary>
        private static void letturaUnita(DatoAnalog dato, string campo)
        {
            dato.Type = -1;
            dato.Unit = -1;
            if (campo.Length == 0)
            {
                return;
            }
            dato.UnitType = campo[0];
            for (int tipo = 0; tipo < CaratteriUnita.Length; tipo++)
            {
                int unita = CaratteriUnita[tipo].IndexOf(campo[0]);
                if (unita >= 0)
                {
                    dato.Type = tipo;
                    dato.Unit = unita;
                }
            }
        }

        #endregion metodi
    }
}
