/*
 * Code-behind for a WPF setup window that edits a channel configuration: driver and vehicle names,
 * GPS speed, three accelerometer axes, two speed inputs, RPM, temperature, eight analog channels
 * and three digital channels. The constructor reads a language code from the registry. If it was
 * given a path, it loads that setup file and fills the form from it. If the path is null, it fills
 * every control with the defaults of CompilazioneMascheraStandard. The flags initComponent and
 * attivaCombo are set only after this filling is done, and the note fields are visible only when a
 * file is being edited.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.ComponentModel;
using IxreTra;

namespace IxreTra
{
    public partial class SetupApplication : Window, IComponentConnector
    {

        /// <summary>
        /// Set to true only as the constructor's last step, after InitializeComponent and the form
        /// fill have run, so it is false during the whole fill.
        /// </summary>
        bool initComponent = false;
        /// <summary>
        /// Set true at the end of both constructor branches, once the combo boxes have their items
        /// and selections.
        /// </summary>
        bool attivaCombo = false;
        /// <summary>
        /// Setup file path from the constructor; null means no file is loaded and the form gets the
        /// built-in defaults instead.
        /// </summary>
        private string _nomeFile;
        /// <summary>
        /// Container window passed to the constructor and kept as given.
        /// </summary>
        private WindowContainer Container;
        /// <summary>
        /// Language helper built from the LINGUA value read through _ClassRegistry.
        /// </summary>
        private ControlloLingue _ControlLanguage;
        /// <summary>
        /// Created once in the constructor and used there to read the LINGUA setting.
        /// </summary>
        private ClassRegistry _ClassRegistry;
        // Record setup
        List<recordSetup> recs = new List<recordSetup>();
        // Record setto setup
        List<string> recsOrig = new List<string>();
        /// <summary>
        /// The call order matters: the XAML controls are created first, then the language setting
        /// is read, then the form is filled from the file or from defaults, and only then is
        /// initComponent raised.
        /// </summary>
        public SetupApplication(string nomeFile, WindowContainer wc)
		{
			// Must run first, because the named controls used below, such as btnOpen and lblNote,
			// are only connected to their fields by InitializeComponent.
			this.InitializeComponent();
            
			this._nomeFile = nomeFile;
			this.Container = wc;
			this._ClassRegistry = new ClassRegistry();
			// The registry value is read as an int language code and handed unchanged to
			// ControlloLingue.
			int currLingua = this._ClassRegistry.Read("LINGUA");
			this._ControlLanguage = new ControlloLingue(currLingua);
			// A non-null path switches the window to editing an existing setup file.
			if (this._nomeFile != null)
			{
				// Opening another file is disabled while one is already being edited.
				this.btnOpen.IsEnabled = false;
				// The file is read before CompilazioneMaschera is called, so the form is filled
				// only after the load has finished.
				this.loadSetupFileSES(this._nomeFile);
				this.CompilazioneMaschera();
				// Save is enabled explicitly only in this branch; the default branch leaves
				// btnSave as the XAML declares it.
				this.btnSave.IsEnabled = true;
				// The note label and text box are shown for an edited file and hidden for a new
				// default setup.
				this.lblNote.Visibility = Visibility.Visible;
				this.txtNote.Visibility = Visibility.Visible;
				this.attivaCombo = true;
			}
			else
			{
				this.lblNote.Visibility = Visibility.Hidden;
				this.txtNote.Visibility = Visibility.Hidden;
				// No file was given, so the form takes the built-in values below.
				this.CompilazioneMascheraStandard();
				this.attivaCombo = true;
			}
			this.initComponent = true;
		}
        /// <summary>
        /// Fills every channel group with defaults for a new setup. Each SelectedIndex number
        /// points into a combo item list declared in XAML, so reordering those items changes which
        /// filter, type or sensor is chosen here. Unit combos are filled with Items.Add, which
        /// appends, so a second call would list each unit twice; the constructor calls this once,
        /// in its null-path branch.
        /// </summary>
        private void CompilazioneMascheraStandard()
        {

            #region PILOTA / VEICOLO
            // Placeholder names shown until the user types real ones.
            this.txtDriverName.Text = "DRIVER";
            this.txtVehicleName.Text = "VEHICLE"; 
            #endregion PILOTA / VEICOLO

            #region GPS SPEED
            // 0 - AVERAGE
            this.cbFilter_GPSSP.SelectedIndex = 0;
            // 4 - GPS SPEED
            this.cbType_GPSSP.SelectedIndex = 4;
            this.txtCMIN_GPSSP.Value = 0;
            this.txtCMAX_GPSSP.Value = 350;
            // Items are added in order, so index 0 is km/h and index 1 is mph; the same
            // add-then-select pattern gives every unit combo below its meaning.
            this.cbUnit_GPSSP.Items.Add("km/h");
            this.cbUnit_GPSSP.Items.Add("mph");
            this.cbUnit_GPSSP.SelectedIndex = 0;
            this.ckU_GPSSP.IsChecked = true;
            this.ckD_GPSSP.IsChecked = true;
            #endregion GPS SPEED

            #region ACCELEROMETRO
            // Channel 'AccX'
            // 0 - AVERAGE
            this.cbFilter_ACCX.SelectedIndex = 0;
            // 7 - G Accel
            this.cbType_ACCX.SelectedIndex = 7;
            // Range
            this.txtCMIN_ACCX.Value = -4;
            // Each accelerometer axis gets the same symmetric range of -4 to 4, with g, the first
            // unit added, selected.
            this.txtCMAX_ACCX.Value = 4;
            this.cbUnit_ACCX.Items.Add("g");
            this.cbUnit_ACCX.Items.Add("m/s^2");
            this.cbUnit_ACCX.SelectedIndex = 0;
            this.ckU_ACCX.IsChecked = true;
            this.ckD_ACCX.IsChecked = true;

            // Channel 'AccY'
            // 0 - AVERAGE
            this.cbFilter_ACCY.SelectedIndex = 0;
            // 7 - G Accel
            this.cbType_ACCY.SelectedIndex = 7;
            // Range
            this.txtCMIN_ACCY.Value = -4;
            this.txtCMAX_ACCY.Value = 4;
            this.cbUnit_ACCY.Items.Add("g");
            this.cbUnit_ACCY.Items.Add("m/s^2");
            this.cbUnit_ACCY.SelectedIndex = 0;
            this.ckU_ACCY.IsChecked = true;
            this.ckD_ACCY.IsChecked = true;

            // Channel 'AccZ'
            // 0 - AVERAGE
            this.cbFilter_ACCZ.SelectedIndex = 0;
            // 7 - G Accel
            this.cbType_ACCZ.SelectedIndex = 7;
            // Range
            this.txtCMIN_ACCZ.Value = -4;
            this.txtCMAX_ACCZ.Value = 4;
            this.cbUnit_ACCZ.Items.Add("g");
            this.cbUnit_ACCZ.Items.Add("m/s^2");
            this.cbUnit_ACCZ.SelectedIndex = 0;
            this.ckU_ACCZ.IsChecked = true;
            this.ckD_ACCZ.IsChecked = true;
            #endregion ACCELEROMETRO

            #region SPEED 1, 2
            // Channel 'SPEED 1'
            this.txtName_S1.Text = "SPEED 1";
            // X-RANGE
            this.txtXMIN_S1.Value = 2000;
            // Both SPEED channels copy the GPS SPEED defaults for filter, type, range and unit,
            // and also get an X-range with 2000 as min and 50 as max.
            this.txtXMAX_S1.Value = 50;
            // 0 - AVERAGE
            this.cbFilter_S1.SelectedIndex = 0;
            // 4 - GPS SPEED
            this.cbType_S1.SelectedIndex = 4;
            // Range
            this.txtCMIN_S1.Value = 0;
            this.txtCMAX_S1.Value = 350;
            this.cbUnit_S1.Items.Add("km/h");
            this.cbUnit_S1.Items.Add("mph");
            this.cbUnit_S1.SelectedIndex = 0;
            this.ckU_S1.IsChecked = true;
            this.ckD_S1.IsChecked = true;

            // Channel 'SPEED 2'
            this.txtName_S2.Text = "SPEED 2";
            // X-RANGE
            this.txtXMIN_S2.Value = 2000;
            this.txtXMAX_S2.Value = 50;
            // 0 - AVERAGE
            this.cbFilter_S2.SelectedIndex = 0;
            // 4 - GPS SPEED
            this.cbType_S2.SelectedIndex = 4;
            // Range
            this.txtCMIN_S2.Value = 0;
            this.txtCMAX_S2.Value = 350;
            this.cbUnit_S2.Items.Add("km/h");
            this.cbUnit_S2.Items.Add("mph");
            this.cbUnit_S2.SelectedIndex = 0;
            this.ckU_S2.IsChecked = true;
            this.ckD_S2.IsChecked = true;
            #endregion SPEED 1, 2

            #region RPM
            // 0 - AVERAGE
            this.cbFilter_RPM.SelectedIndex = 0;
            // 5 - FREQ R HZ
            this.cbType_RPM.SelectedIndex = 5;
            // Range
            this.txtCMIN_RPM.Value = 0;
            this.txtCMAX_RPM.Value = 18000;
            // Four units are added, so SelectedIndex 3 below picks the last one, rpm, not Hz at
            // index 0.
            this.cbUnit_RPM.Items.Add("Hz");
            this.cbUnit_RPM.Items.Add("kHz");
            this.cbUnit_RPM.Items.Add("bpm");
            this.cbUnit_RPM.Items.Add("rpm");
            this.cbUnit_RPM.SelectedIndex = 3;
            this.ckU_RPM.IsChecked = true;
            this.ckD_RPM.IsChecked = true;
            #endregion RPM

            #region SENSORS
            // TEMPERATURE SENSOR
            this.cbSensor_TEMP.SelectedIndex = 0;
            // 0 - AVERAGE
            this.cbFilter_TEMP.SelectedIndex = 0;
            // 0 - TEMPERATURE
            this.cbType_TEMP.SelectedIndex = 0;
            // Two units are added here, and SelectedIndex 0 picks °C; index 1 would be °F.
            this.cbUnit_TEMP.Items.Add("°C");
            this.cbUnit_TEMP.Items.Add("°F");
            this.cbUnit_TEMP.SelectedIndex = 0;
            this.ckU_TEMP.IsChecked = true;
            this.ckD_TEMP.IsChecked = true;
            // Range
            this.txtCMIN_TEMP.Value = 0;
            // Temperature range defaults to 0 to 90, set after the unit rather than before it as
            // in the other groups.
            this.txtCMAX_TEMP.Value = 90;
            #endregion SENSORS

            #region ANALOG 1-8
            // ANALOG 1
            this.cbSensor_A1.SelectedIndex = 0;
            // All eight analog channels follow one pattern and differ only in their names. Each
            // has X, Y and C ranges of 0 to 1023, type index 8, and a single '---' unit, which
            // index 0 selects.
            this.txtName_A1.Text = "ANALOG 1";
            this.cbFilter_A1.SelectedIndex = 0;
            this.ckU_A1.IsChecked = true;
            this.ckD_A1.IsChecked = true;
            this.txtXMIN_A1.Value = 0;
            this.txtXMAX_A1.Value = 1023;
            this.txtYMIN_A1.Value = 0;
            this.txtYMAX_A1.Value = 1023;
            this.txtCMIN_A1.Value = 0;
            this.txtCMAX_A1.Value = 1023;
            this.cbType_A1.SelectedIndex = 8;
            this.cbUnit_A1.Items.Add("---");
            this.cbUnit_A1.SelectedIndex = 0;

           
            // ANALOG 2
            this.cbSensor_A2.SelectedIndex = 0;
            this.txtName_A2.Text = "ANALOG 2";
            this.cbFilter_A2.SelectedIndex = 0;
            this.ckU_A2.IsChecked = true;
            this.ckD_A2.IsChecked = true;
            this.txtXMIN_A2.Value = 0;
            this.txtXMAX_A2.Value = 1023;
            this.txtYMIN_A2.Value = 0;
            this.txtYMAX_A2.Value = 1023;
            this.txtCMIN_A2.Value = 0;
            this.txtCMAX_A2.Value = 1023;
            this.cbType_A2.SelectedIndex = 8;
            this.cbUnit_A2.Items.Add("---");
            this.cbUnit_A2.SelectedIndex = 0;

            // ANALOG 3
            this.cbSensor_A3.SelectedIndex = 0;
            this.txtName_A3.Text = "ANALOG 3";
            this.cbFilter_A3.SelectedIndex = 0;
            this.ckU_A3.IsChecked = true;
            this.ckD_A3.IsChecked = true;
            this.txtXMIN_A3.Value = 0;
            this.txtXMAX_A3.Value = 1023;
            this.txtYMIN_A3.Value = 0;
            this.txtYMAX_A3.Value = 1023;
            this.txtCMIN_A3.Value = 0;
            this.txtCMAX_A3.Value = 1023;
            this.cbType_A3.SelectedIndex = 8;
            this.cbUnit_A3.Items.Add("---");
            this.cbUnit_A3.SelectedIndex = 0;

            // ANALOG 4
            this.cbSensor_A4.SelectedIndex = 0;
            this.txtName_A4.Text = "ANALOG 4";
            this.cbFilter_A4.SelectedIndex = 0;
            this.ckU_A4.IsChecked = true;
            this.ckD_A4.IsChecked = true;
            this.txtXMIN_A4.Value = 0;
            this.txtXMAX_A4.Value = 1023;
            this.txtYMIN_A4.Value = 0;
            this.txtYMAX_A4.Value = 1023;
            this.txtCMIN_A4.Value = 0;
            this.txtCMAX_A4.Value = 1023;
            this.cbType_A4.SelectedIndex = 8;
            this.cbUnit_A4.Items.Add("---");
            this.cbUnit_A4.SelectedIndex = 0;

            // ANALOG 5
            this.cbSensor_A5.SelectedIndex = 0;
            this.txtName_A5.Text = "ANALOG 5";
            this.cbFilter_A5.SelectedIndex = 0;
            this.ckU_A5.IsChecked = true;
            this.ckD_A5.IsChecked = true;
            this.txtXMIN_A5.Value = 0;
            this.txtXMAX_A5.Value = 1023;
            this.txtYMIN_A5.Value = 0;
            this.txtYMAX_A5.Value = 1023;
            this.txtCMIN_A5.Value = 0;
            this.txtCMAX_A5.Value = 1023;
            this.cbType_A5.SelectedIndex = 8;
            this.cbUnit_A5.Items.Add("---");
            this.cbUnit_A5.SelectedIndex = 0;

            // ANALOG 6
            this.cbSensor_A6.SelectedIndex = 0;
            this.txtName_A6.Text = "ANALOG 6";
            this.cbFilter_A6.SelectedIndex = 0;
            this.ckU_A6.IsChecked = true;
            this.ckD_A6.IsChecked = true;
            this.txtXMIN_A6.Value = 0;
            this.txtXMAX_A6.Value = 1023;
            this.txtYMIN_A6.Value = 0;
            this.txtYMAX_A6.Value = 1023;
            this.txtCMIN_A6.Value = 0;
            this.txtCMAX_A6.Value = 1023;
            this.cbType_A6.SelectedIndex = 8;
            this.cbUnit_A6.Items.Add("---");
            this.cbUnit_A6.SelectedIndex = 0;

            // ANALOG 7
            this.cbSensor_A7.SelectedIndex = 0;
            this.txtName_A7.Text = "ANALOG 7";
            this.cbFilter_A7.SelectedIndex = 0;
            this.ckU_A7.IsChecked = true;
            this.ckD_A7.IsChecked = true;
            this.txtXMIN_A7.Value = 0;
            this.txtXMAX_A7.Value = 1023;
            this.txtYMIN_A7.Value = 0;
            this.txtYMAX_A7.Value = 1023;
            this.txtCMIN_A7.Value = 0;
            this.txtCMAX_A7.Value = 1023;
            this.cbType_A7.SelectedIndex = 8;
            this.cbUnit_A7.Items.Add("---");
            this.cbUnit_A7.SelectedIndex = 0;

            // ANALOG 8
            this.cbSensor_A8.SelectedIndex = 0;
            this.txtName_A8.Text = "ANALOG 8";
            this.cbFilter_A8.SelectedIndex = 0;
            this.ckU_A8.IsChecked = true;
            this.ckD_A8.IsChecked = true;
            this.txtXMIN_A8.Value = 0;
            this.txtXMAX_A8.Value = 1023;
            this.txtYMIN_A8.Value = 0;
            this.txtYMAX_A8.Value = 1023;
            this.txtCMIN_A8.Value = 0;
            this.txtCMAX_A8.Value = 1023;
            this.cbType_A8.SelectedIndex = 8;
            this.cbUnit_A8.Items.Add("---");
            this.cbUnit_A8.SelectedIndex = 0;
            #endregion ANALOG 1-8

            #region CHANNEL 1, 2 , S

            #region DIGITALE 1
            // 0 - Sensor NONE
            this.cbSensor_D1.SelectedIndex = 0;
            // Digital channels set only the sensor, name, filter, the two check boxes and a 0 to
            // 1023 C-range; their type and unit combos keep whatever the XAML declares.
            this.txtName_D1.Text = "D1";
            // 0 - NONE Filter
            this.cbFilter_D1.SelectedIndex = 0;
            this.ckU_D1.IsChecked = true;
            this.ckD_D1.IsChecked = true;
            this.txtCMIN_D1.Value = 0;
            this.txtCMAX_D1.Value = 1023;
            #endregion DIGITALE 1

            #region DIGITALE 2
            // 0 - Sensor NONE
            this.cbSensor_D2.SelectedIndex = 0;
            this.txtName_D2.Text = "D2";
            // 0 - NONE Filter
            this.cbFilter_D2.SelectedIndex = 0;
            // Range
            this.ckU_D2.IsChecked = true;
            this.ckD_D2.IsChecked = true;
            this.txtCMIN_D2.Value = 0;
            this.txtCMAX_D2.Value = 1023;
            #endregion DIGITALE 2

            #region DIGITALE stradale
            // 0 - Sensor NONE
            this.cbSensor_DS.SelectedIndex = 0;
            // The DS channel takes the same defaults as D1 and D2, differing only in its name.
            this.txtName_DS.Text = "DS";
            // 0 - NONE Filter
            this.cbFilter_DS.SelectedIndex = 0;
            // Range
            this.ckU_DS.IsChecked = true;
            this.ckD_DS.IsChecked = true;
            this.txtCMIN_DS.Value = 0;
            this.txtCMAX_DS.Value = 1023;
            #endregion DIGITALE stradale

            #endregion CHANNEL 1, 2 , S
        }
    }
}
