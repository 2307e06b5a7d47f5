using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IxreTra
{
    /// <summary>
    /// Loading a session's setup into the window: the header of a .SES file into recs, recs and the
    /// driver-vehicle .mth file into the controls, and the Open button of a new setup.
    /// </summary>
    public partial class SetupApplication : Window
    {
        #region APERTURA FILE

        /// <summary>
        /// Open button, enabled only for a new setup. The chosen session file is loaded into the
        /// form and becomes the file that Save rewrites. A file whose header does not read shows
        /// errData and leaves the window as it was.
        /// </summary>
        private void apriFile(object sender, RoutedEventArgs e)
        {
            // loadSession gives "err" when the dialog is cancelled.
            string file = new Utility().loadSession();
            if (file == "err")
                return;

            if (!this.loadSetupFileSES(file))
            {
                MessageBox.Show(_ControlLanguage.Find("errData") ?? "", _ControlLanguage.Find("warning") ?? "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            this._nomeFile = file;
            this.CompilazioneMaschera();
            // From here the window is in the state the constructor gives an existing setup: note
            // shown, Save enabled, and the two SelectionChanged handlers at work again.
            this.lblNote.Visibility = Visibility.Visible;
            this.txtNote.Visibility = Visibility.Visible;
            this.btnSave.IsEnabled = true;
            this.attivaCombo = true;
            this.initComponent = true;
        }

        #endregion APERTURA FILE

        #region LETTURA FILE SES

        /// <summary>
        /// Reads the header of a session file with LetturaDati, as Evento.elaboraData does, and
        /// fills recs with one recordSetup per channel line in file order: *A1..*A8 (recs[0..7]),
        /// then *SP1, *SP2, *RPM, *AX, *AY, *AZ, *SP GPS, *TEMP (recs[8..15]). Each record also
        /// carries the header fields that save() reads back from recs[0]: dataRecord is "DATE TIME"
        /// and timeZoneRecord the FS value. Returns false, with recs left as it was, when a block
        /// of the header does not read.
        /// </summary>
        private bool loadSetupFileSES(string file)
        {
            LetturaDati lettura = new LetturaDati();
            lettura.main();
            SetupEvento evento = null;
            SetupAnalogiche analogiche = null;
            SetupDigitali digitali = null;
            string riga;

            using (StreamReader read = new FileInfo(file).OpenText())
            {
                // Only what the last line of each block gives is kept, and it holds the whole
                // block: lines 0-1 the event, 2-9 the analog channels, 10-17 the others.
                for (int i = 0; i < 2; i++)
                    evento = lettura.letturaInfoEvento(read.ReadLine());
                for (int i = 0; i < 8; i++)
                    analogiche = lettura.letturaAnalogiche(read.ReadLine());
                for (int i = 0; i < 8; i++)
                    digitali = lettura.letturaDigitali(read.ReadLine());
                // Lines 18-21, the timing points, are not edited in this window; save() copies
                // them as read.
                for (int i = 0; i < 4; i++)
                    read.ReadLine();
                // Line 22: the note after its 6-character label ("*NOTE=" or "*NOTE:").
                riga = read.ReadLine();
            }

            if (evento == null || analogiche == null || digitali == null)
                return false;

            string note = riga.Substring(6);
            recs.Clear();
            foreach (DatoAnalog dato in analogiche.Analogiche.Concat(digitali.Digitali))
            {
                dato.Rev = evento.Rev;
                dato.DriverName = evento.Pilota;
                dato.VehicleName = evento.Veicolo;
                dato.TrackName = evento.Pista;
                dato.Note = note;
                dato.dataRecord = evento.Data;
                dato.timeRecord = evento.Data.Substring(evento.Data.IndexOf(' ') + 1);
                dato.timeZoneRecord = evento.Fusorario;
                recs.Add(dato);
            }
            return true;
        }

        #endregion LETTURA FILE SES

        #region COMPILAZIONE MASCHERA

        /// <summary>
        /// Fills every control from recs (as loadSetupFileSES leaves it) and the math channels D1,
        /// D2, DS from Math\&lt;driver&gt;-&lt;vehicle&gt;.mth in the program folder, the file
        /// salvaMath writes. Without that file D1, D2, DS keep the defaults of
        /// CompilazioneMascheraStandard. Leaves attivaCombo and initComponent false: the caller
        /// sets them once the form is filled.
        /// </summary>
        private void CompilazioneMaschera()
        {
            // Both SelectionChanged handlers stay idle while the form is filled, so the sensor and
            // type read from the file do not bring in a preset's values or a type's first unit.
            this.attivaCombo = false;
            this.initComponent = false;

            // CompilazioneMascheraStandard adds the unit lists with Items.Add. They are emptied
            // first, so an Open after it, or a second Open, does not list the units twice.
            foreach (ComboBox cbUnit in new ComboBox[] {
                this.cbUnit_A1, this.cbUnit_A2, this.cbUnit_A3, this.cbUnit_A4,
                this.cbUnit_A5, this.cbUnit_A6, this.cbUnit_A7, this.cbUnit_A8,
                this.cbUnit_S1, this.cbUnit_S2, this.cbUnit_RPM, this.cbUnit_GPSSP,
                this.cbUnit_ACCX, this.cbUnit_ACCY, this.cbUnit_ACCZ, this.cbUnit_TEMP })
            {
                cbUnit.Items.Clear();
            }
            // The defaults first: the fixed types and unit lists of the logger's own channels and
            // the math channels' values, which the file and the .mth file then overwrite.
            this.CompilazioneMascheraStandard();

            recordSetup r;

            #region PILOTA / VEICOLO / NOTE
            r = recs[0];
            this.txtDriverName.Text = r.DriverName;
            this.txtVehicleName.Text = r.VehicleName;
            this.txtNote.Text = r.Note;
            #endregion PILOTA / VEICOLO / NOTE

            #region ANALOG 1-8
            // The type combo is editable only with the GENERAL sensor, as SelectionChangedSensor
            // leaves it after a preset.

            // ANALOG 1
            r = recs[0];
            this.cbSensor_A1.SelectedIndex = r.Sensor;
            this.txtName_A1.Text = r.VarName;
            this.cbFilter_A1.SelectedIndex = r.Filter;
            this.ckU_A1.IsChecked = r.AutoScaleUp;
            this.ckD_A1.IsChecked = r.AutoScaleDown;
            this.txtXMIN_A1.Value = r.XMin;
            this.txtXMAX_A1.Value = r.XMax;
            this.txtYMIN_A1.Value = r.YMin;
            this.txtYMAX_A1.Value = r.YMax;
            this.txtCMIN_A1.Value = r.ChartYMin;
            this.txtCMAX_A1.Value = r.ChartYMax;
            this.cbType_A1.SelectedIndex = r.Type;
            this.cbType_A1.IsEnabled = r.Sensor == 0;

            // ANALOG 2
            r = recs[1];
            this.cbSensor_A2.SelectedIndex = r.Sensor;
            this.txtName_A2.Text = r.VarName;
            this.cbFilter_A2.SelectedIndex = r.Filter;
            this.ckU_A2.IsChecked = r.AutoScaleUp;
            this.ckD_A2.IsChecked = r.AutoScaleDown;
            this.txtXMIN_A2.Value = r.XMin;
            this.txtXMAX_A2.Value = r.XMax;
            this.txtYMIN_A2.Value = r.YMin;
            this.txtYMAX_A2.Value = r.YMax;
            this.txtCMIN_A2.Value = r.ChartYMin;
            this.txtCMAX_A2.Value = r.ChartYMax;
            this.cbType_A2.SelectedIndex = r.Type;
            this.cbType_A2.IsEnabled = r.Sensor == 0;

            // ANALOG 3
            r = recs[2];
            this.cbSensor_A3.SelectedIndex = r.Sensor;
            this.txtName_A3.Text = r.VarName;
            this.cbFilter_A3.SelectedIndex = r.Filter;
            this.ckU_A3.IsChecked = r.AutoScaleUp;
            this.ckD_A3.IsChecked = r.AutoScaleDown;
            this.txtXMIN_A3.Value = r.XMin;
            this.txtXMAX_A3.Value = r.XMax;
            this.txtYMIN_A3.Value = r.YMin;
            this.txtYMAX_A3.Value = r.YMax;
            this.txtCMIN_A3.Value = r.ChartYMin;
            this.txtCMAX_A3.Value = r.ChartYMax;
            this.cbType_A3.SelectedIndex = r.Type;
            this.cbType_A3.IsEnabled = r.Sensor == 0;

            // ANALOG 4
            r = recs[3];
            this.cbSensor_A4.SelectedIndex = r.Sensor;
            this.txtName_A4.Text = r.VarName;
            this.cbFilter_A4.SelectedIndex = r.Filter;
            this.ckU_A4.IsChecked = r.AutoScaleUp;
            this.ckD_A4.IsChecked = r.AutoScaleDown;
            this.txtXMIN_A4.Value = r.XMin;
            this.txtXMAX_A4.Value = r.XMax;
            this.txtYMIN_A4.Value = r.YMin;
            this.txtYMAX_A4.Value = r.YMax;
            this.txtCMIN_A4.Value = r.ChartYMin;
            this.txtCMAX_A4.Value = r.ChartYMax;
            this.cbType_A4.SelectedIndex = r.Type;
            this.cbType_A4.IsEnabled = r.Sensor == 0;

            // ANALOG 5
            r = recs[4];
            this.cbSensor_A5.SelectedIndex = r.Sensor;
            this.txtName_A5.Text = r.VarName;
            this.cbFilter_A5.SelectedIndex = r.Filter;
            this.ckU_A5.IsChecked = r.AutoScaleUp;
            this.ckD_A5.IsChecked = r.AutoScaleDown;
            this.txtXMIN_A5.Value = r.XMin;
            this.txtXMAX_A5.Value = r.XMax;
            this.txtYMIN_A5.Value = r.YMin;
            this.txtYMAX_A5.Value = r.YMax;
            this.txtCMIN_A5.Value = r.ChartYMin;
            this.txtCMAX_A5.Value = r.ChartYMax;
            this.cbType_A5.SelectedIndex = r.Type;
            this.cbType_A5.IsEnabled = r.Sensor == 0;

            // ANALOG 6
            r = recs[5];
            this.cbSensor_A6.SelectedIndex = r.Sensor;
            this.txtName_A6.Text = r.VarName;
            this.cbFilter_A6.SelectedIndex = r.Filter;
            this.ckU_A6.IsChecked = r.AutoScaleUp;
            this.ckD_A6.IsChecked = r.AutoScaleDown;
            this.txtXMIN_A6.Value = r.XMin;
            this.txtXMAX_A6.Value = r.XMax;
            this.txtYMIN_A6.Value = r.YMin;
            this.txtYMAX_A6.Value = r.YMax;
            this.txtCMIN_A6.Value = r.ChartYMin;
            this.txtCMAX_A6.Value = r.ChartYMax;
            this.cbType_A6.SelectedIndex = r.Type;
            this.cbType_A6.IsEnabled = r.Sensor == 0;

            // ANALOG 7
            r = recs[6];
            this.cbSensor_A7.SelectedIndex = r.Sensor;
            this.txtName_A7.Text = r.VarName;
            this.cbFilter_A7.SelectedIndex = r.Filter;
            this.ckU_A7.IsChecked = r.AutoScaleUp;
            this.ckD_A7.IsChecked = r.AutoScaleDown;
            this.txtXMIN_A7.Value = r.XMin;
            this.txtXMAX_A7.Value = r.XMax;
            this.txtYMIN_A7.Value = r.YMin;
            this.txtYMAX_A7.Value = r.YMax;
            this.txtCMIN_A7.Value = r.ChartYMin;
            this.txtCMAX_A7.Value = r.ChartYMax;
            this.cbType_A7.SelectedIndex = r.Type;
            this.cbType_A7.IsEnabled = r.Sensor == 0;

            // ANALOG 8
            r = recs[7];
            this.cbSensor_A8.SelectedIndex = r.Sensor;
            this.txtName_A8.Text = r.VarName;
            this.cbFilter_A8.SelectedIndex = r.Filter;
            this.ckU_A8.IsChecked = r.AutoScaleUp;
            this.ckD_A8.IsChecked = r.AutoScaleDown;
            this.txtXMIN_A8.Value = r.XMin;
            this.txtXMAX_A8.Value = r.XMax;
            this.txtYMIN_A8.Value = r.YMin;
            this.txtYMAX_A8.Value = r.YMax;
            this.txtCMIN_A8.Value = r.ChartYMin;
            this.txtCMAX_A8.Value = r.ChartYMax;
            this.cbType_A8.SelectedIndex = r.Type;
            this.cbType_A8.IsEnabled = r.Sensor == 0;

            // SelectionChangedType fills the unit list of the type each combo now shows; it acts
            // only while initComponent is set.
            this.initComponent = true;
            this.SelectionChangedType(this.cbType_A1, null);
            this.SelectionChangedType(this.cbType_A2, null);
            this.SelectionChangedType(this.cbType_A3, null);
            this.SelectionChangedType(this.cbType_A4, null);
            this.SelectionChangedType(this.cbType_A5, null);
            this.SelectionChangedType(this.cbType_A6, null);
            this.SelectionChangedType(this.cbType_A7, null);
            this.SelectionChangedType(this.cbType_A8, null);
            this.initComponent = false;
            this.cbUnit_A1.SelectedIndex = indiceUnita(recs[0]);
            this.cbUnit_A2.SelectedIndex = indiceUnita(recs[1]);
            this.cbUnit_A3.SelectedIndex = indiceUnita(recs[2]);
            this.cbUnit_A4.SelectedIndex = indiceUnita(recs[3]);
            this.cbUnit_A5.SelectedIndex = indiceUnita(recs[4]);
            this.cbUnit_A6.SelectedIndex = indiceUnita(recs[5]);
            this.cbUnit_A7.SelectedIndex = indiceUnita(recs[6]);
            this.cbUnit_A8.SelectedIndex = indiceUnita(recs[7]);
            #endregion ANALOG 1-8

            #region SPEED, RPM, ACCELEROMETRO, GPS SPEED, TEMP
            // Their types are fixed (set by CompilazioneMascheraStandard, written as constants by
            // save); only the unit is read.

            // SPEED 1
            r = recs[8];
            this.txtName_S1.Text = r.VarName;
            this.txtXMIN_S1.Value = r.XMin;
            this.txtXMAX_S1.Value = r.XMax;
            this.cbFilter_S1.SelectedIndex = r.Filter;
            this.cbUnit_S1.SelectedIndex = indiceUnita(r);
            this.txtCMIN_S1.Value = r.ChartYMin;
            this.txtCMAX_S1.Value = r.ChartYMax;
            this.ckU_S1.IsChecked = r.AutoScaleUp;
            this.ckD_S1.IsChecked = r.AutoScaleDown;

            // SPEED 2
            r = recs[9];
            this.txtName_S2.Text = r.VarName;
            this.txtXMIN_S2.Value = r.XMin;
            this.txtXMAX_S2.Value = r.XMax;
            this.cbFilter_S2.SelectedIndex = r.Filter;
            this.cbUnit_S2.SelectedIndex = indiceUnita(r);
            this.txtCMIN_S2.Value = r.ChartYMin;
            this.txtCMAX_S2.Value = r.ChartYMax;
            this.ckU_S2.IsChecked = r.AutoScaleUp;
            this.ckD_S2.IsChecked = r.AutoScaleDown;

            // RPM
            r = recs[10];
            this.cbFilter_RPM.SelectedIndex = r.Filter;
            this.cbUnit_RPM.SelectedIndex = indiceUnita(r);
            this.txtCMIN_RPM.Value = r.ChartYMin;
            this.txtCMAX_RPM.Value = r.ChartYMax;
            this.ckU_RPM.IsChecked = r.AutoScaleUp;
            this.ckD_RPM.IsChecked = r.AutoScaleDown;

            // ACCELEROMETRO X
            r = recs[11];
            this.cbFilter_ACCX.SelectedIndex = r.Filter;
            this.cbUnit_ACCX.SelectedIndex = indiceUnita(r);
            this.txtCMIN_ACCX.Value = r.ChartYMin;
            this.txtCMAX_ACCX.Value = r.ChartYMax;
            this.ckU_ACCX.IsChecked = r.AutoScaleUp;
            this.ckD_ACCX.IsChecked = r.AutoScaleDown;

            // ACCELEROMETRO Y
            r = recs[12];
            this.cbFilter_ACCY.SelectedIndex = r.Filter;
            this.cbUnit_ACCY.SelectedIndex = indiceUnita(r);
            this.txtCMIN_ACCY.Value = r.ChartYMin;
            this.txtCMAX_ACCY.Value = r.ChartYMax;
            this.ckU_ACCY.IsChecked = r.AutoScaleUp;
            this.ckD_ACCY.IsChecked = r.AutoScaleDown;

            // ACCELEROMETRO Z
            r = recs[13];
            this.cbFilter_ACCZ.SelectedIndex = r.Filter;
            this.cbUnit_ACCZ.SelectedIndex = indiceUnita(r);
            this.txtCMIN_ACCZ.Value = r.ChartYMin;
            this.txtCMAX_ACCZ.Value = r.ChartYMax;
            this.ckU_ACCZ.IsChecked = r.AutoScaleUp;
            this.ckD_ACCZ.IsChecked = r.AutoScaleDown;

            // GPS SPEED
            r = recs[14];
            this.cbFilter_GPSSP.SelectedIndex = r.Filter;
            this.cbUnit_GPSSP.SelectedIndex = indiceUnita(r);
            this.txtCMIN_GPSSP.Value = r.ChartYMin;
            this.txtCMAX_GPSSP.Value = r.ChartYMax;
            this.ckU_GPSSP.IsChecked = r.AutoScaleUp;
            this.ckD_GPSSP.IsChecked = r.AutoScaleDown;

            // TEMP
            r = recs[15];
            this.cbFilter_TEMP.SelectedIndex = r.Filter;
            this.cbUnit_TEMP.SelectedIndex = indiceUnita(r);
            this.txtCMIN_TEMP.Value = r.ChartYMin;
            this.txtCMAX_TEMP.Value = r.ChartYMax;
            this.ckU_TEMP.IsChecked = r.AutoScaleUp;
            this.ckD_TEMP.IsChecked = r.AutoScaleDown;
            #endregion SPEED, RPM, ACCELEROMETRO, GPS SPEED, TEMP

            #region CHANNEL 1, 2 , S
            // Three lines sensor/NAME/filter/CMIN/CMAX/D/U for D1, D2, DS, as salvaMath writes
            // them (CMIN and CMAX with a '.').
            string fileMath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Math", recs[0].DriverName.Trim() + "-" + recs[0].VehicleName.Trim() + ".mth");
            if (File.Exists(fileMath))
            {
                string[] righe = File.ReadAllLines(fileMath);
                string[] campi;

                // DIGITALE 1
                campi = righe[0].Split('/');
                this.cbSensor_D1.SelectedIndex = Convert.ToInt16(campi[0]);
                this.txtName_D1.Text = campi[1];
                this.cbFilter_D1.SelectedIndex = Convert.ToInt16(campi[2]);
                this.txtCMIN_D1.Value = Convert.ToDouble(campi[3], CultureInfo.InvariantCulture);
                this.txtCMAX_D1.Value = Convert.ToDouble(campi[4], CultureInfo.InvariantCulture);
                this.ckD_D1.IsChecked = campi[5] == "1";
                this.ckU_D1.IsChecked = campi[6] == "1";

                // DIGITALE 2
                campi = righe[1].Split('/');
                this.cbSensor_D2.SelectedIndex = Convert.ToInt16(campi[0]);
                this.txtName_D2.Text = campi[1];
                this.cbFilter_D2.SelectedIndex = Convert.ToInt16(campi[2]);
                this.txtCMIN_D2.Value = Convert.ToDouble(campi[3], CultureInfo.InvariantCulture);
                this.txtCMAX_D2.Value = Convert.ToDouble(campi[4], CultureInfo.InvariantCulture);
                this.ckD_D2.IsChecked = campi[5] == "1";
                this.ckU_D2.IsChecked = campi[6] == "1";

                // DIGITALE stradale
                campi = righe[2].Split('/');
                this.cbSensor_DS.SelectedIndex = Convert.ToInt16(campi[0]);
                this.txtName_DS.Text = campi[1];
                this.cbFilter_DS.SelectedIndex = Convert.ToInt16(campi[2]);
                this.txtCMIN_DS.Value = Convert.ToDouble(campi[3], CultureInfo.InvariantCulture);
                this.txtCMAX_DS.Value = Convert.ToDouble(campi[4], CultureInfo.InvariantCulture);
                this.ckD_DS.IsChecked = campi[5] == "1";
                this.ckU_DS.IsChecked = campi[6] == "1";
            }
            #endregion CHANNEL 1, 2 , S

            // With the sensors and ranges in place, each analog channel's X and Y boxes are
            // enabled as its sensor requires.
            this.EnableTextOnCombo(this.cbSensor_A1);
            this.EnableTextOnCombo(this.cbSensor_A2);
            this.EnableTextOnCombo(this.cbSensor_A3);
            this.EnableTextOnCombo(this.cbSensor_A4);
            this.EnableTextOnCombo(this.cbSensor_A5);
            this.EnableTextOnCombo(this.cbSensor_A6);
            this.EnableTextOnCombo(this.cbSensor_A7);
            this.EnableTextOnCombo(this.cbSensor_A8);
        }

        /// <summary>
        /// Index in the unit list of the record's unit character, from getUnitInt. getUnitInt has
        /// no case for GENERAL ('0'), whose one unit "---" is index 0, and neither for an unknown
        /// character; both give 0.
        /// </summary>
        private int indiceUnita(recordSetup r)
        {
            int unita = getUnitInt((short)r.Type, r.UnitType);
            return unita < 0 ? 0 : unita;
        }

        #endregion COMPILAZIONE MASCHERA
    }
}
