/*
 * Loads one log file into memory and answers queries on it. elaboraData reads fixed header groups
 * for event, analog, digital and point setup, then a note line, then one Record per
 * semicolon-separated data line. Along the way it fills gaps reported by RicercaRecordMancante and
 * keeps every raw line in _Filecopia. It then loads optional math-channel settings named after
 * driver and vehicle, and hands the object to ValidateRecord through validateRecord. The lap
 * methods iterate Giri, which this class itself only ever sets to null, so it must be filled
 * through its property before they run; setNote rewrites the file from _Filecopia.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.IO;

namespace IxreTra
{
    public class Evento
    {
        #region dati

        /// <summary>
        /// Each setup block holds what LetturaDati returned for the last line of its header group
        /// in elaboraData; a null there makes the load return 0.
        /// </summary>
        private SetupEvento _SetupEvento;
        private SetupAnalogiche _SetupAnalogiche;
        private SetupDigitali _SetupDigitali;
        private SetupPoint _SetupPoint;
        /// <summary>
        /// setNote writes these lines back in order, putting the note in at index 22.
        /// </summary>
        private List<string> _Filecopia;       //File in mem. sig. del tipo  lista di  righe dati del file

        /// <summary>
        /// Laps. Within this class the field is only set to null, by resetData before each
        /// validation; anything else must go through the Giri property.
        /// </summary>
        private List<Giro> _Giri;
        private List<Giro> _BackupGiri;
        private bool _ModalitaSessione;
        private bool _Reset;
        /// <summary>
        /// Map bounds start inverted, with max at -999 and min at 999; resetData puts back these
        /// same values.
        /// </summary>
        private double _Xmax = -999;
        private double _Xmin = 999;
        private double _Ymax = -999;
        private double _Ymin = 999;

        private string _Note = string.Empty;
        private string _File;

        /// <summary>
        /// All parsed records in file order, including the gap-filling records inserted between
        /// neighbours; inizializzate makes a new list for every load.
        /// </summary>
        private List<Record> _BackupRecord;

        private bool _References;

        /// <summary>
        /// Set true as soon as the .mth file opens, before any of it is parsed.
        /// </summary>
        private bool _mathFound;
        private List<ChannelMath> _dataMath;

        #endregion dati

        #region props

        /// <summary>
        /// Replaced by a new object on every load, so a reference taken from an earlier load keeps
        /// the old values.
        /// </summary>
        public SetupEvento InfoEvento
        {
            get { return _SetupEvento; }
        }

        public SetupPoint SetupPoint
        {
            get { return _SetupPoint; }
            set { _SetupPoint = value; }
        }

        public SetupAnalogiche SetupAnalogiche
        {
            get { return _SetupAnalogiche; }
            set { _SetupAnalogiche = value; }
        }

        public SetupDigitali SetupDigitali
        {
            get { return _SetupDigitali; }
            set { _SetupDigitali = value; }
        }

        public bool ModalitaSessione
        {
            get { return _ModalitaSessione; }
            set { _ModalitaSessione = value; }
        }

        public bool ModalitaReset
        {
            get { return _Reset; }
            set { _Reset = value; }
        }

        /// <summary>
        /// The only way to fill the laps from outside; while it is null, every method that iterates
        /// it throws NullReferenceException.
        /// </summary>
        public List<Giro> Giri
        {
            get { return _Giri; }
            set { _Giri = value; }
        }

        public List<Giro> BackupGiri
        {
            get { return _BackupGiri; }
            set { _BackupGiri = value; }
        }

        /// <summary>
        /// The setter swaps the list that elaboraData appends to; the next load replaces it again.
        /// </summary>
        public List<Record> BackupRecord
        {
            get { return _BackupRecord; }
            set { _BackupRecord = value; }
        }
        /// <summary>
        /// Read-only here; it comes from the note line and is changed only through setNote.
        /// </summary>
        public string Note
        {
            get { return _Note; }
        }

        /// <summary>
        /// These four bounds are reset by resetData before each validation and can also be written
        /// from outside.
        /// </summary>
        public double XMapMax
        {
            get { return _Xmax; }
            set { _Xmax = value; }
        }

        public double YMapMax
        {
            get { return _Ymax; }
            set { _Ymax = value; }
        }

        public double XMapMin
        {
            get { return _Xmin; }
            set { _Xmin = value; }
        }

        public double YMapMin
        {
            get { return _Ymin; }
            set { _Ymin = value; }
        }

        public bool References
        {
            get { return _References; }
            set { _References = value; }
        }

        public bool MathFound
        {
            get { return _mathFound; }
            set { _mathFound = value; }
        }

        /// <summary>
        /// Holds three entries after a complete .mth file, and is empty when the file or the Math
        /// folder is missing.
        /// </summary>
        public List<ChannelMath> DataMath
        {
            get { return _dataMath; }
        }

        /// <summary>
        /// Path passed to the last elaboraData call; setNote overwrites this file.
        /// </summary>
        public string File
        {
            get { return _File; }
        }
        #endregion props

        #region metodi
        /// <summary>
        /// Returns 1 only when all four header groups parse and validateRecord returns 1, and 0
        /// otherwise. When _container is given with nuovoTRK set, its four points replace the ones
        /// read from the header.
        /// </summary>
        public int elaboraData(string NameFile, WindowContainer _container = null)
        {
            _File = NameFile;
            // Fresh lists come first, so a second load on the same object does not append to the
            // previous file's lines and records.
            inizializzate();
            FileInfo f = new FileInfo(NameFile);
            // Each early return below closes this reader itself before returning 0.
            StreamReader read = f.OpenText();
            LetturaDati lettura = new LetturaDati();
            RicercaRecordMancante mr = new RicercaRecordMancante();
            int totMancanti = 0;
            // main is called once, before any of the per-line parse calls below.
            lettura.main();
            string riga;
            string[] campi;
            int i;
            int z;
            // Every line of a group goes to the same parser and only the last return value is
            // kept, so of the two event lines the second call's result decides.
            for (i = 2, z = 0; z < i; z++)
            {
                riga = read.ReadLine();
                this._Filecopia.Add(riga);
                this._SetupEvento = lettura.letturaInfoEvento(riga);
            }

            if (this._SetupEvento == null)
            {
                read.Close();
                return 0;
            }


            for (i = 8, z = 0; z < i; z++)
            {
                riga = read.ReadLine();
                this._Filecopia.Add(riga);
                this._SetupAnalogiche = lettura.letturaAnalogiche(riga);
            }

            if (this._SetupAnalogiche == null)
            {
                read.Close();
                return 0;
            }

            for (i = 8, z = 0; z < i; z++)
            {
                riga = read.ReadLine();
                this._Filecopia.Add(riga);
                this._SetupDigitali = lettura.letturaDigitali(riga);
            }


            if (this._SetupDigitali == null)
            {
                read.Close();
                return 0;
            }

            for (i = 4, z = 0; z < i; z++)
            {
                riga = read.ReadLine();
                this._Filecopia.Add(riga);
                this._SetupPoint = lettura.letturaPoint(riga);
            }

            if (this._SetupPoint == null)
            {
                read.Close();
                return 0;
            }
            // This is applied after the point group is parsed, so the container's points win over
            // the file's.
            if (_container != null && _container.nuovoTRK == true)
            {
                _SetupPoint.Traguardo = _container.fl;
                _SetupPoint.Intermedio1 = _container.i1;
                _SetupPoint.Intermedio2 = _container.i2;
                _SetupPoint.Intermedio3 = _container.i3;
            }

            // This is index 22 in _Filecopia, after 2 + 8 + 8 + 4 header lines; setNote replaces
            // exactly this index.
            riga = read.ReadLine();
            this._Filecopia.Add(riga);
            // Substring(6) drops the six-character prefix "*NOTE:" that setNote writes.
            this._Note = riga.Substring(6);
            // The line after the note is kept in _Filecopia but not parsed.
            riga = read.ReadLine();
            this._Filecopia.Add(riga);
            // By now 24 lines are consumed (22 header lines, the note and one more), so after the
            // increment below the first data line prints as 25.
            int riga_letta = 24;            //Numero di riga, dovrebbe indicare a che riga vado nel caso dovesse verificarsi qualche cosa di strano.
            // Reads until end of file or until fineFile reports the end marker.
            while (!read.EndOfStream)
            {
                riga = read.ReadLine();
                string primoCarattere = riga.Substring(0, 1);
                this._Filecopia.Add(riga);
                // fineFile decides from the first character alone; a result of 0 ends data
                // parsing.
                if (lettura.fineFile(primoCarattere) == 0) break;
                // Indexes 0 to 23 are read with the invariant culture, so '.' is the decimal
                // separator on any machine. A short line or a bad number throws into the catch
                // below; no record is made for that line and only its number is printed.
                campi = riga.Split(';');
                try
                {
                    riga_letta++;
                    // D1, D2 and Ds start at 0; getValue returns them for Ds1, Ds2 and DsS.
                    Record nuovoRecord = new Record()
                    {
                        Time = System.Convert.ToDouble(campi[0], System.Globalization.CultureInfo.InvariantCulture),
                        Latitudine = System.Convert.ToDouble(campi[1], System.Globalization.CultureInfo.InvariantCulture),
                        Longitudine = System.Convert.ToDouble(campi[2], System.Globalization.CultureInfo.InvariantCulture),
                        Gps = campi[3],
                        Dir = System.Convert.ToDouble(campi[4], System.Globalization.CultureInfo.InvariantCulture),
                        Gear = System.Convert.ToDouble(campi[5], System.Globalization.CultureInfo.InvariantCulture),
                        AxisX = System.Convert.ToDouble(campi[6], System.Globalization.CultureInfo.InvariantCulture),
                        AxisY = System.Convert.ToDouble(campi[7], System.Globalization.CultureInfo.InvariantCulture),
                        AxisZ = System.Convert.ToDouble(campi[8], System.Globalization.CultureInfo.InvariantCulture),
                        Batt = System.Convert.ToDouble(campi[9], System.Globalization.CultureInfo.InvariantCulture),
                        Power = System.Convert.ToDouble(campi[10], System.Globalization.CultureInfo.InvariantCulture),
                        Speed1 = System.Convert.ToDouble(campi[11], System.Globalization.CultureInfo.InvariantCulture),
                        Speed2 = System.Convert.ToDouble(campi[12], System.Globalization.CultureInfo.InvariantCulture),
                        An1 = System.Convert.ToDouble(campi[13], System.Globalization.CultureInfo.InvariantCulture),
                        An2 = System.Convert.ToDouble(campi[14], System.Globalization.CultureInfo.InvariantCulture),
                        An3 = System.Convert.ToDouble(campi[15], System.Globalization.CultureInfo.InvariantCulture),
                        An4 = System.Convert.ToDouble(campi[16], System.Globalization.CultureInfo.InvariantCulture),
                        An5 = System.Convert.ToDouble(campi[17], System.Globalization.CultureInfo.InvariantCulture),
                        An6 = System.Convert.ToDouble(campi[18], System.Globalization.CultureInfo.InvariantCulture),
                        An7 = System.Convert.ToDouble(campi[19], System.Globalization.CultureInfo.InvariantCulture),
                        An8 = System.Convert.ToDouble(campi[20], System.Globalization.CultureInfo.InvariantCulture),
                        SpeedGps = System.Convert.ToDouble(campi[21], System.Globalization.CultureInfo.InvariantCulture),
                        Rpm = System.Convert.ToDouble(campi[22], System.Globalization.CultureInfo.InvariantCulture),
                        Th20 = System.Convert.ToDouble(campi[23], System.Globalization.CultureInfo.InvariantCulture),
                        D1 = 0,
                        D2 = 0,
                        Ds = 0
                    };
                    // An Rpm above 20000 takes the previous record's value, so 25000 after 8000
                    // becomes 8000.
                    if (nuovoRecord.Rpm > 20000) nuovoRecord.Rpm = _BackupRecord.Last().Rpm;

                    // Taken before the add, so it is the record that came just before this one.
                    Record precedente = null;
                    if (_BackupRecord.Count != 0) precedente = _BackupRecord.Last();
                    // Added before the gap check, so the count test below is above 1 exactly when
                    // a predecessor exists.
                    _BackupRecord.Add(nuovoRecord);


                    // The first record has no predecessor to compare with.
                    if (_BackupRecord.Count > 1)
                    {
                        // check compares the previous record with the new one and returns either
                        // null or the records to put between them.
                        List<Record> MissingRecord = mr.check(precedente, nuovoRecord);    //Record mancanti fra il precedente e l'attuale

                        if (MissingRecord != null)
                        {
                            // The current record is pulled out and re-added after the missing ones
                            // so the list stays in order. With two missing records the tail
                            // becomes: previous, missing 1, missing 2, current.
                            Record attuale_tmp = _BackupRecord.Last();
                            _BackupRecord.RemoveAt(_BackupRecord.Count - 1);    //Rimuovo l'ultimo record
                            foreach (Record temp in MissingRecord)
                            {
                                _BackupRecord.Add(temp);                        //Inserisco i record mancanti
                                totMancanti++;
                            }
                            _BackupRecord.Add(attuale_tmp);                     //Inserisco nuovamente il record che avevo tolto la riga prima
                        }
                    }
                }
                catch (Exception) { Console.Write(riga_letta.ToString()); }
            }
            // The end marker and any line after it are kept too, so setNote writes them back.
            while (!read.EndOfStream) this._Filecopia.Add(read.ReadLine());
            read.Close();

            // This runs after the header is read, so InfoEvento already holds the driver and
            // vehicle used in the file name.
            ricercaCanaliMath();

            // Any validation result other than 1 becomes 0.
            if (this.validateRecord() == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads exactly three lines from Math\&lt;driver&gt;-&lt;vehicle&gt;.mth in the program
        /// folder. Each line holds 7 fields split by '/', and a flag of "1" means true. If the file
        /// or the Math folder does not exist, the math channels are left empty.
        /// </summary>
        private void ricercaCanaliMath()
        {
            // BaseDirectory is the folder the program was started from, whatever the current
            // working directory is.
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // Both names are trimmed and joined by '-', so driver "A" and vehicle "B1 " give
            // Math\A-B1.mth.
            FileInfo f = new FileInfo(path + @"\Math\" + InfoEvento.Pilota.Trim() + "-" + InfoEvento.Veicolo.Trim() + ".mth");
            StreamReader read = null;
            try
            {
                read = f.OpenText();
                // Set before parsing, so a failure on a later line leaves it true with a partial
                // _dataMath.
                this._mathFound = true;

                // Field order is channel, name, filter, chart min, chart max, auto-min flag,
                // auto-max flag. Channel and filter go through ToInt16, so values outside -32768
                // to 32767 throw.
                string[] datiMth = read.ReadLine().Split('/');
                ChannelMath c0 = new ChannelMath();
                c0.Canale = Convert.ToInt16(datiMth[0]);
                c0.Nome = datiMth[1];
                c0.Filtro = Convert.ToInt16(datiMth[2]);
                c0.ChartMin = Convert.ToDouble(datiMth[3], System.Globalization.CultureInfo.InvariantCulture);
                c0.ChartMax = Convert.ToDouble(datiMth[4], System.Globalization.CultureInfo.InvariantCulture);
                // Only the exact string "1" counts; "0", "true" or anything else gives false.
                if (datiMth[5] == "1")
                    c0.AutoMin = true;
                else
                    c0.AutoMin = false;

                if (datiMth[6] == "1")
                    c0.AutoMax = true;
                else
                    c0.AutoMax = false;
                this._dataMath.Add(c0);

                // The second and third lines repeat the same layout; a file that ends early makes
                // ReadLine return null and Split throw.
                datiMth = read.ReadLine().Split('/');
                ChannelMath c1 = new ChannelMath();
                c1.Canale = Convert.ToInt16(datiMth[0]);
                c1.Nome = datiMth[1];
                c1.Filtro = Convert.ToInt16(datiMth[2]);
                c1.ChartMin = Convert.ToDouble(datiMth[3], System.Globalization.CultureInfo.InvariantCulture);
                c1.ChartMax = Convert.ToDouble(datiMth[4], System.Globalization.CultureInfo.InvariantCulture);
                if (datiMth[5] == "1")
                    c1.AutoMin = true;
                else
                    c1.AutoMin = false;

                if (datiMth[6] == "1")
                    c1.AutoMax = true;
                else
                    c1.AutoMax = false;
                this._dataMath.Add(c1);

                datiMth = read.ReadLine().Split('/');
                ChannelMath c2 = new ChannelMath();
                c2.Canale = Convert.ToInt16(datiMth[0]);
                c2.Nome = datiMth[1];
                c2.Filtro = Convert.ToInt16(datiMth[2]);
                c2.ChartMin = Convert.ToDouble(datiMth[3], System.Globalization.CultureInfo.InvariantCulture);
                c2.ChartMax = Convert.ToDouble(datiMth[4], System.Globalization.CultureInfo.InvariantCulture);
                if (datiMth[5] == "1")
                    c2.AutoMin = true;
                else
                    c2.AutoMin = false;

                if (datiMth[6] == "1")
                    c2.AutoMax = true;
                else
                    c2.AutoMax = false;
                this._dataMath.Add(c2);

                read.Close();
            }
            catch (System.IO.FileNotFoundException) { }
            catch (System.IO.DirectoryNotFoundException) { }
            // A short or unreadable file still throws, but the reader is closed first.
            finally { if (read != null) read.Close(); }
        }

        /// <summary>
        /// Reset dei dati di questo oggetto
        /// </summary>
        private void resetData()
        {
            // Records and setup are left alone; only the laps and the map bounds go back to their
            // starting state.
            this._Giri = null;

            _Xmax = -999;
            _Xmin = 999;
            _Ymax = -999;
            _Ymin = 999;
        }

        /// <summary>
        /// resetData runs first, so ValidateRecord.Main sees no laps and starting bounds.
        /// elaboraGiri(mod) gives the result, which elaboraData compares with 1.
        /// </summary>
        public int validateRecord(bool mod = false)
        {
            ValidateRecord validate = new ValidateRecord();
            resetData();
            validate.Main(this);
            return validate.elaboraGiri(mod);
        }

        /// <summary>
        /// Giri and the map bounds are not touched here, since validateRecord resets them. _File is
        /// set just before this call and _Note is overwritten by the note line.
        /// </summary>
        private void inizializzate()
        {
            // Math channels start empty and the flag false, so a missing .mth file leaves both
            // that way.
            this._dataMath = new List<ChannelMath>();
            this._mathFound = false;
            this._SetupEvento = new SetupEvento();
            this._SetupAnalogiche = new SetupAnalogiche();
            this._SetupAnalogiche.Analogiche = new List<DatoAnalog>();
            this._SetupDigitali = new SetupDigitali();
            this._SetupPoint = new SetupPoint();
            this._Filecopia = new List<string>();
            this._BackupRecord = new List<Record>();

        }

        /// <summary>
        /// Imposto punti traguardo, intermedi 1 2 e 3
        /// </summary>
        /// <param name="dir"></param>
        public void setPuntiX(bool dir)
        {
            // Needs Giri non-null. Every sample's longitude moves by 0.000005 degrees, east when
            // dir is true and west otherwise, so 9.123450 becomes 9.123455 or 9.123445.
            foreach (var giro in this._Giri)
            {
                foreach (var temp in giro.Dati)
                {
                    temp.Longitudine = dir ? temp.Longitudine + 0.000005 : temp.Longitudine - 0.000005;
                }
            }

            // The four reference points move by the same amount on X, the longitude axis as
            // getPointGiro maps it, and keep their Y. New Point values are built and assigned back
            // whole.
            Point point_tmp_fl = new Point();
            Point point_tmp_i1 = new Point();
            Point point_tmp_i2 = new Point();
            Point point_tmp_i3 = new Point();

            double tmp_i1x = this._SetupPoint.Intermedio1.X;
            double tmp_i1y = this._SetupPoint.Intermedio1.Y;
            double tmp_i2x = this._SetupPoint.Intermedio2.X;
            double tmp_i2y = this._SetupPoint.Intermedio2.Y;
            double tmp_i3x = this._SetupPoint.Intermedio3.X;
            double tmp_i3y = this._SetupPoint.Intermedio3.Y;
            double tmp_flx = this._SetupPoint.Traguardo.X;
            double tmp_fly = this._SetupPoint.Traguardo.Y;

            if (dir == true)
            {
                tmp_i1x = tmp_i1x + 0.000005;
                tmp_i2x = tmp_i2x + 0.000005;
                tmp_i3x = tmp_i3x + 0.000005;
                tmp_flx = tmp_flx + 0.000005;
            }
            else
            {
                tmp_flx = tmp_flx - 0.000005;
                tmp_i1x = tmp_i1x - 0.000005;
                tmp_i2x = tmp_i2x - 0.000005;
                tmp_i3x = tmp_i3x - 0.000005;
            }

            point_tmp_fl.X = tmp_flx;
            point_tmp_fl.Y = tmp_fly;
            point_tmp_i1.X = tmp_i1x;
            point_tmp_i1.Y = tmp_i1y;
            point_tmp_i2.X = tmp_i2x;
            point_tmp_i2.Y = tmp_i2y;
            point_tmp_i3.X = tmp_i3x;
            point_tmp_i3.Y = tmp_i3y;

            this._SetupPoint.Traguardo = point_tmp_fl;
            this._SetupPoint.Intermedio1 = point_tmp_i1;
            this._SetupPoint.Intermedio2 = point_tmp_i2;
            this._SetupPoint.Intermedio3 = point_tmp_i3;
        }

        /// <summary>
        /// Imposto punti traguardo, intermedi 1 2 e 3
        /// </summary>
        /// <param name="dir"></param>
        public void setPuntiY(bool dir)
        {
            // Same as setPuntiX on the other axis: latitude moves by 0.000005 degrees, north when
            // dir is true, and the reference points shift on Y while X stays.
            foreach (var giro in this._Giri)
            {
                foreach (var temp in giro.Dati)
                {
                    temp.Latitudine = dir ? temp.Latitudine + 0.000005 : temp.Latitudine - 0.000005;
                }
            }

            Point point_tmp_fl = new Point();
            Point point_tmp_i1 = new Point();
            Point point_tmp_i2 = new Point();
            Point point_tmp_i3 = new Point();

            double tmp_i1x = this._SetupPoint.Intermedio1.X;
            double tmp_i1y = this._SetupPoint.Intermedio1.Y;
            double tmp_i2x = this._SetupPoint.Intermedio2.X;
            double tmp_i2y = this._SetupPoint.Intermedio2.Y;
            double tmp_i3x = this._SetupPoint.Intermedio3.X;
            double tmp_i3y = this._SetupPoint.Intermedio3.Y;
            double tmp_flx = this._SetupPoint.Traguardo.X;
            double tmp_fly = this._SetupPoint.Traguardo.Y;

            if (dir == true)
            {
                tmp_i1y = tmp_i1y + 0.000005;
                tmp_i2y = tmp_i2y + 0.000005;
                tmp_i3y = tmp_i3y + 0.000005;
                tmp_fly = tmp_fly + 0.000005;
            }
            else
            {
                tmp_fly = tmp_fly - 0.000005;
                tmp_i1y = tmp_i1y - 0.000005;
                tmp_i2y = tmp_i2y - 0.000005;
                tmp_i3y = tmp_i3y - 0.000005;
            }

            point_tmp_fl.X = tmp_flx;
            point_tmp_fl.Y = tmp_fly;
            point_tmp_i1.X = tmp_i1x;
            point_tmp_i1.Y = tmp_i1y;
            point_tmp_i2.X = tmp_i2x;
            point_tmp_i2.Y = tmp_i2y;
            point_tmp_i3.X = tmp_i3x;
            point_tmp_i3.Y = tmp_i3y;

            this._SetupPoint.Traguardo = point_tmp_fl;
            this._SetupPoint.Intermedio1 = point_tmp_i1;
            this._SetupPoint.Intermedio2 = point_tmp_i2;
            this._SetupPoint.Intermedio3 = point_tmp_i3;
        }

        /// <summary>
        /// Aggiunge negli altri giri il primo punto dell'ultimo giro per farli ricomparire completati in mappa
        /// </summary>
        /// 
        private void aggiungiPrimoPoint()
        {
            // From the second lap on, each lap gets the previous lap's last record inserted at
            // index 1, just after its own first record. With laps A, B, C, B receives A's last and
            // C receives B's last. Insert(1) needs at least one record already in the lap.
            for (int i = 1; i < _Giri.Count; i++)
            {
                this._Giri[i].Dati.Insert(1, this._Giri[i - 1].Dati.Last());
            }
        }

        public void resetMappa()
        {

        }

        /// <summary>
        /// Lap 0 means every lap, concatenated in list order; any other number takes each lap with
        /// that Lap value, and no match gives an empty collection. X is longitude and Y is
        /// latitude.
        /// </summary>
        public PointCollection getPointGiro(int lap)
        {
            PointCollection PointG = new PointCollection();

            if (lap == 0)
            {
                foreach (var giro in this._Giri)
                {
                    foreach (var t in giro.Dati)
                    {
                        Point p = new Point() { X = t.Longitudine, Y = t.Latitudine };
                        PointG.Add(p);
                    }
                }
                return PointG;
            }

            for (int a = 0; a < _Giri.Count; a++)
            {
                if (_Giri[a].Lap == lap)
                {
                    foreach (var t in _Giri[a].Dati)
                    {
                        Point p = new Point() { X = t.Longitudine, Y = t.Latitudine };
                        PointG.Add(p);
                    }
                }
            }

            return PointG;
        }

        /// <summary>
        /// Metodo che restituisce la lista dei valori del canale dato nel giro selezionato
        /// </summary>
        /// <param name="lap">Numero del giro</param>
        /// <returns>Lista dei valori</returns>
        public List<double> getValue(string dato, int lap)
        {
            // Lap 0 takes every lap, otherwise each lap with that Lap value. An unknown channel
            // name adds nothing, so the list can be empty; for a known name it has one value per
            // record.
            List<double> valori = new List<double>();

            if (lap == 0)
            {
                foreach (var giro in this._Giri)
                {
                    foreach (var t in giro.Dati)
                    {
                        // Each record adds at most one value, so lists for different channels of
                        // the same lap line up index by index.
                        switch (dato)
                        {
                            case "SpeedGps": valori.Add(t.SpeedGps); break;
                            case "Dir": valori.Add(t.Dir); break;
                            case "Gear": valori.Add(t.Gear); break;
                            case "AxisX": valori.Add(t.AxisX); break;
                            case "AxisY": valori.Add(t.AxisY); break;
                            case "AxisZ": valori.Add(t.AxisZ); break;
                            case "Batt": valori.Add(t.Batt); break;
                            case "Power": valori.Add(t.Power); break;
                            case "Rpm": valori.Add(t.Rpm); break;
                            case "Speed1": valori.Add(t.Speed1); break;
                            case "Speed2": valori.Add(t.Speed2); break;
                            case "Th20": valori.Add(t.Th20); break;
                            case "An1": valori.Add(t.An1); break;
                            case "An2": valori.Add(t.An2); break;
                            case "An3": valori.Add(t.An3); break;
                            case "An4": valori.Add(t.An4); break;
                            case "An5": valori.Add(t.An5); break;
                            case "An6": valori.Add(t.An6); break;
                            case "An7": valori.Add(t.An7); break;
                            case "An8": valori.Add(t.An8); break;
                            case "Ds1": valori.Add(t.D1); break;
                            case "Ds2": valori.Add(t.D2); break;
                            case "DsS": valori.Add(t.Ds); break;
                        }


                    }
                }
                return valori;
            }

            // Several entries with the same Lap all contribute, in list order.
            for (int a = 0; a < _Giri.Count; a++)
            {
                if (_Giri[a].Lap == lap)
                {
                    foreach (var t in _Giri[a].Dati)
                    {
                        switch (dato)
                        {
                            case "SpeedGps": valori.Add(t.SpeedGps); break;
                            case "Dir": valori.Add(t.Dir); break;
                            case "Gear": valori.Add(t.Gear); break;
                            case "AxisX": valori.Add(t.AxisX); break;
                            case "AxisY": valori.Add(t.AxisY); break;
                            case "AxisZ": valori.Add(t.AxisZ); break;
                            case "Batt": valori.Add(t.Batt); break;
                            case "Power": valori.Add(t.Power); break;
                            case "Rpm": valori.Add(t.Rpm); break;
                            case "Speed1": valori.Add(t.Speed1); break;
                            case "Speed2": valori.Add(t.Speed2); break;
                            case "Th20": valori.Add(t.Th20); break;
                            case "An1": valori.Add(t.An1); break;
                            case "An2": valori.Add(t.An2); break;
                            case "An3": valori.Add(t.An3); break;
                            case "An4": valori.Add(t.An4); break;
                            case "An5": valori.Add(t.An5); break;
                            case "An6": valori.Add(t.An6); break;
                            case "An7": valori.Add(t.An7); break;
                            case "An8": valori.Add(t.An8); break;
                            case "Ds1": valori.Add(t.D1); break;
                            case "Ds2": valori.Add(t.D2); break;
                            case "DsS": valori.Add(t.Ds); break;
                        }


                    }
                }
            }

            return valori;
        }

        /// <summary>
        /// Imposta la nota nel file ELROTIX
        /// </summary>
        /// <param name="nuovaNota"></param>
        public void setNote(string nuovaNota)
        {
            // _Note changes before the file is written. The whole file is rewritten from
            // _Filecopia, so it needs a prior elaboraData; a note "wet" becomes the line
            // "*NOTE:wet", which reloads as "wet".
            this._Note = nuovaNota;
            // append is false, so the file is truncated, and Encoding.UTF8 also writes a
            // byte-order mark at the start.
            StreamWriter file = new StreamWriter(this._File, false, Encoding.UTF8);

            for (int a = 0; a < _Filecopia.Count; a++)
            {
                // Index 22 is the note line counted in elaboraData; every other line goes back
                // unchanged, including the end marker and trailing lines.
                if (a == 22)
                {
                    file.WriteLine("*NOTE:" + this._Note);
                }
                else
                {
                    file.WriteLine(_Filecopia.ElementAt(a));
                }
            }
            file.Flush();
            file.Close();

        }

        /// <summary>
        /// Unlike getValue, lap 0 does not mean every lap here; only laps whose Lap equals the
        /// argument count.
        /// </summary>
        public double trovaMinimo(int lap, string dato)
        {
            return operazioniLista(lap, dato, "min");
        }

        public double trovaMassimo(int lap, string dato)
        {

            return operazioniLista(lap, dato, "max");
        }

        public double trovaMedia(int lap, string dato)
        {
            return operazioniLista(lap, dato, "avg");
        }

        /// <summary>
        /// Gathers the named channel from each record of each lap whose Lap equals lap, then
        /// reduces it: values 10, 20 and 30 give min 10, max 30 and average 20. The Ds1, Ds2 and
        /// DsS names of getValue are not handled here and gather nothing.
        /// </summary>
        private double operazioniLista(int lap, string dato, string operazione)
        {
            List<double> coll = new List<double>();
            foreach (var giro in this.Giri)
            {
                if (lap == giro.Lap)
                {
                    foreach (var temp in giro.Dati)
                    {
                        switch (dato)
                        {
                            case "SpeedGps":
                                coll.Add(temp.SpeedGps);
                                break;
                            case "Dir":
                                coll.Add(temp.Dir);
                                break;
                            case "Gear":
                                coll.Add(temp.Gear);
                                break;
                            case "AxisX":
                                coll.Add(temp.AxisX);
                                break;
                            case "AxisY":
                                coll.Add(temp.AxisY);
                                break;
                            case "AxisZ":
                                coll.Add(temp.AxisZ);
                                break;
                            case "Batt":
                                coll.Add(temp.Batt);
                                break;
                            case "Power":
                                coll.Add(temp.Power);
                                break;
                            case "Rpm":
                                coll.Add(temp.Rpm);
                                break;
                            case "Speed1":
                                coll.Add(temp.Speed1);
                                break;
                            case "Speed2":
                                coll.Add(temp.Speed2);
                                break;
                            case "Th20":
                                coll.Add(temp.Th20);
                                break;
                            case "An1":
                                coll.Add(temp.An1);
                                break;
                            case "An2":
                                coll.Add(temp.An2);
                                break;
                            case "An3":
                                coll.Add(temp.An3);
                                break;
                            case "An4":
                                coll.Add(temp.An4);
                                break;
                            case "An5":
                                coll.Add(temp.An5);
                                break;
                            case "An6":
                                coll.Add(temp.An6);
                                break;
                            case "An7":
                                coll.Add(temp.An7);
                                break;
                            case "An8":
                                coll.Add(temp.An8);
                                break;
                        }
                    }
                }
            }
            
            // An empty list, from an unknown lap or channel name, makes Min, Max and Average throw
            // InvalidOperationException; an unknown operation returns 0.
            if (operazione == "min")
                return coll.Min();
            else if (operazione == "max")
                return coll.Max();
            else if (operazione == "avg")
                return coll.Average();
            else
                return 0;
        }
        #endregion metodi

    }
}
