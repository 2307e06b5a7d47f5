/*
 * Exports the setup window's settings as text. export checks the X ranges of the eight analog
 * channels and opens CONFIG.CFG, either in a folder the user picks or at _nomeFile. It then builds
 * one slash-separated line per channel in memory and writes them all at once. After that file is
 * written, salvaMath writes the three derived channels to a separate .mth file named after driver
 * and vehicle, and the success message appears only when both writes succeed. convertData and
 * getUnitChar produce the number and unit fields used in every line, and getUnitInt maps a unit
 * letter back to its index. The failures that are caught are reported through localized message
 * boxes from _ControlLanguage, and the method returns.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace IxreTra
{
    /// <summary>
    /// Interaction logic for SetupApplication.xaml
    /// </summary>
    public partial class SetupApplication : Window
    {
        /// <summary>
        /// When chiediCartella is true the user picks the target folder; otherwise the path in
        /// _nomeFile is used. The steps run in a fixed order: validate, open the file, build the
        /// lines, write CONFIG.CFG, then write the math file.
        /// </summary>
        private void export(bool chiediCartella)
        {
            //Check correct values
            try
            {
                // All the values are read inside the try. An exception from reading any of them is
                // reported as errData, and nothing is opened or written.
                double XMIN_A1 = txtXMIN_A1.Value, XMIN_A2 = txtXMIN_A2.Value, XMIN_A3 = txtXMIN_A3.Value, XMIN_A4 = txtXMIN_A4.Value,
                       XMIN_A5 = txtXMIN_A5.Value, XMIN_A6 = txtXMIN_A6.Value, XMIN_A7 = txtXMIN_A7.Value, XMIN_A8 = txtXMIN_A8.Value,

                       XMAX_A1 = txtXMAX_A1.Value, XMAX_A2 = txtXMAX_A2.Value, XMAX_A3 = txtXMAX_A3.Value, XMAX_A4 = txtXMAX_A4.Value,
                       XMAX_A5 = txtXMAX_A5.Value, XMAX_A6 = txtXMAX_A6.Value, XMAX_A7 = txtXMAX_A7.Value, XMAX_A8 = txtXMAX_A8.Value,

                       YMIN_A1 = txtYMIN_A1.Value, YMIN_A2 = txtYMIN_A2.Value, YMIN_A3 = txtYMIN_A3.Value, YMIN_A4 = txtYMIN_A4.Value,
                       YMIN_A5 = txtYMIN_A5.Value, YMIN_A6 = txtYMIN_A6.Value, YMIN_A7 = txtYMIN_A7.Value, YMIN_A8 = txtYMIN_A8.Value,

                       YMAX_A1 = txtYMAX_A1.Value, YMAX_A2 = txtYMAX_A2.Value, YMAX_A3 = txtYMAX_A3.Value, YMAX_A4 = txtYMAX_A4.Value,
                       YMAX_A5 = txtYMAX_A5.Value, YMAX_A6 = txtYMAX_A6.Value, YMAX_A7 = txtYMAX_A7.Value, YMAX_A8 = txtYMAX_A8.Value,

                       CMIN_A1 = txtCMIN_A1.Value, CMIN_A2 = txtCMIN_A2.Value, CMIN_A3 = txtCMIN_A3.Value, CMIN_A4 = txtCMIN_A4.Value,
                       CMIN_A5 = txtCMIN_A5.Value, CMIN_A6 = txtCMIN_A6.Value, CMIN_A7 = txtCMIN_A7.Value, CMIN_A8 = txtCMIN_A8.Value,
                       CMIN_S1 = txtCMIN_S1.Value, CMIN_S2 = txtCMIN_S2.Value, CMIN_RPM = txtCMIN_RPM.Value, CMIN_GPSSP = txtCMIN_GPSSP.Value,
                       CMIN_ACCX = txtCMIN_ACCX.Value, CMIN_ACCY = txtCMIN_ACCY.Value, CMIN_ACCZ = txtCMIN_ACCZ.Value,

                       CMAX_A1 = txtCMAX_A1.Value, CMAX_A2 = txtCMAX_A2.Value, CMAX_A3 = txtCMAX_A3.Value, CMAX_A4 = txtCMAX_A4.Value,
                       CMAX_A5 = txtCMAX_A5.Value, CMAX_A6 = txtCMAX_A6.Value, CMAX_A7 = txtCMAX_A7.Value, CMAX_A8 = txtCMAX_A8.Value,
                       CMAX_S1 = txtCMAX_S1.Value, CMAX_S2 = txtCMAX_S2.Value, CMAX_RPM = txtCMAX_RPM.Value, CMAX_GPSSP = txtCMAX_GPSSP.Value,
                       CMAX_ACCX = txtCMAX_ACCX.Value, CMAX_ACCY = txtCMAX_ACCY.Value, CMAX_ACCZ = txtCMAX_ACCZ.Value;

                // Only the X pairs of A1 to A8 are compared. For example, XMIN_A3 = 200 with
                // XMAX_A3 = 150 shows errXA and returns before any file is touched. Equal values
                // pass.
                if (XMIN_A1 > XMAX_A1 || XMIN_A2 > XMAX_A2 || XMIN_A3 > XMAX_A3 || XMIN_A4 > XMAX_A4 || XMIN_A5 > XMAX_A5 || XMIN_A6 > XMAX_A6 || XMIN_A7 > XMAX_A7 || XMIN_A8 > XMAX_A8)
                {
                    System.Windows.MessageBox.Show(_ControlLanguage.Find("errXA"), _ControlLanguage.Find("warning"), MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            catch (Exception)
            {
                // Any exception from the block above lands here, including one from the reads.
                System.Windows.MessageBox.Show(_ControlLanguage.Find("errData"), _ControlLanguage.Find("warning"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // file is assigned on every path that reaches the writing code. Each failure path returns
            // after showing its message. The lines are built in sw, in memory, and the file is only
            // emptied and written once every line is built, so a value that throws leaves it as it was.
            FileStream file;
            // The StringWriter collects every line, and its text is written to the file in one
            // step near the end.
            StringWriter sw = new StringWriter();
            // Both branches assign file or return, which is why file can be used later without
            // being assigned first.
            if (chiediCartella == true)
            {
                FolderBrowserDialog fld = new FolderBrowserDialog();
                // The dialog's result decides the next step: Cancel returns with no message.
                DialogResult result = fld.ShowDialog();
                // Only Cancel stops here. Any other result goes on with whatever SelectedPath
                // holds.
                if (result == System.Windows.Forms.DialogResult.Cancel) return;

                try
                {
                    // The file is created, or opened as it is, so a place that cannot be written
                    // is reported before anything is built.
                    file = new FileStream(fld.SelectedPath + "\\CONFIG.CFG", FileMode.OpenOrCreate, FileAccess.Write);
                }
                catch
                {
                    System.Windows.MessageBox.Show(_ControlLanguage.Find("exportConfigERR"), _ControlLanguage.Find("errore"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            else
            {
                try
                {
                    // The stored file name is used as it is, with the same OpenOrCreate and
                    // write-only mode as the folder branch.
                    file = new FileStream(_nomeFile, FileMode.OpenOrCreate, FileAccess.Write);
                }
                catch
                {
                    System.Windows.MessageBox.Show(_ControlLanguage.Find("exportConfigERR"), _ControlLanguage.Find("errore"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }

            // The first line holds the driver and vehicle names exactly as typed. salvaMath trims
            // the same texts for its file name, so surrounding spaces appear here but not in the
            // .mth name.
            string rigaCSV = "NAME=" + txtDriverName.Text + " VEHICLE=" + txtVehicleName.Text;
            sw.WriteLine(rigaCSV);

            string ckU_R, ckD_R;
            // The (bool) cast needs IsChecked to be true or false. A null, indeterminate state
            // throws InvalidOperationException.
            ckU_R = ((bool)ckU_A1.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_A1.IsChecked ? "1" : "0");

            // Field order for each analog line is:
            // XMIN/XMAX/YMIN/YMAX/filter/name/sensor/unit/CMIN/CMAX/D flag/U flag. Convert.ToInt16
            // rounds half to even and throws OverflowException outside -32768 to 32767. For
            // example, 25.5 gives 26, then "0026", and 24.5 gives 24, then "0024".
            rigaCSV = "A1=" + Convert.ToInt16(txtXMIN_A1.Value).ToString("D4") + "/" + Convert.ToInt16(txtXMAX_A1.Value).ToString("D4") + "/" + convertData(txtYMIN_A1.Value) + "/" + convertData(txtYMAX_A1.Value) + "/" + cbFilter_A1.SelectedIndex + "/" + txtName_A1.Text.ToUpper() + "/" + cbSensor_A1.SelectedIndex + "/" + getUnitChar(cbType_A1.SelectedIndex, cbUnit_A1.SelectedIndex) + "/" + convertData(txtCMIN_A1.Value) + "/" + convertData(txtCMAX_A1.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_A2.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_A2.IsChecked ? "1" : "0");
            // "0000" pads an Int16 exactly as "D4" does on the A1 line, so all eight lines share
            // the same layout.
            rigaCSV = "A2=" + Convert.ToInt16(txtXMIN_A2.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_A2.Value).ToString("0000") + "/" + convertData(txtYMIN_A2.Value) + "/" + convertData(txtYMAX_A2.Value) + "/" + cbFilter_A2.SelectedIndex + "/" + txtName_A2.Text.ToUpper() + "/" + cbSensor_A2.SelectedIndex + "/" + getUnitChar(cbType_A2.SelectedIndex, cbUnit_A2.SelectedIndex) + "/" + convertData(txtCMIN_A2.Value) + "/" + convertData(txtCMAX_A2.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_A3.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_A3.IsChecked ? "1" : "0");
            rigaCSV = "A3=" + Convert.ToInt16(txtXMIN_A3.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_A3.Value).ToString("0000") + "/" + convertData(txtYMIN_A3.Value) + "/" + convertData(txtYMAX_A3.Value) + "/" + cbFilter_A3.SelectedIndex + "/" + txtName_A3.Text.ToUpper() + "/" + cbSensor_A3.SelectedIndex + "/" + getUnitChar(cbType_A3.SelectedIndex, cbUnit_A3.SelectedIndex) + "/" + convertData(txtCMIN_A3.Value) + "/" + convertData(txtCMAX_A3.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_A4.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_A4.IsChecked ? "1" : "0");
            rigaCSV = "A4=" + Convert.ToInt16(txtXMIN_A4.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_A4.Value).ToString("0000") + "/" + convertData(txtYMIN_A4.Value) + "/" + convertData(txtYMAX_A4.Value) + "/" + cbFilter_A4.SelectedIndex + "/" + txtName_A4.Text.ToUpper() + "/" + cbSensor_A4.SelectedIndex + "/" + getUnitChar(cbType_A4.SelectedIndex, cbUnit_A4.SelectedIndex) + "/" + convertData(txtCMIN_A4.Value) + "/" + convertData(txtCMAX_A4.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_A5.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_A5.IsChecked ? "1" : "0");
            rigaCSV = "A5=" + Convert.ToInt16(txtXMIN_A5.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_A5.Value).ToString("0000") + "/" + convertData(txtYMIN_A5.Value) + "/" + convertData(txtYMAX_A5.Value) + "/" + cbFilter_A5.SelectedIndex + "/" + txtName_A5.Text.ToUpper() + "/" + cbSensor_A5.SelectedIndex + "/" + getUnitChar(cbType_A5.SelectedIndex, cbUnit_A5.SelectedIndex) + "/" + convertData(txtCMIN_A5.Value) + "/" + convertData(txtCMAX_A5.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_A6.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_A6.IsChecked ? "1" : "0");
            rigaCSV = "A6=" + Convert.ToInt16(txtXMIN_A6.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_A6.Value).ToString("0000") + "/" + convertData(txtYMIN_A6.Value) + "/" + convertData(txtYMAX_A6.Value) + "/" + cbFilter_A6.SelectedIndex + "/" + txtName_A6.Text.ToUpper() + "/" + cbSensor_A6.SelectedIndex + "/" + getUnitChar(cbType_A6.SelectedIndex, cbUnit_A6.SelectedIndex) + "/" + convertData(txtCMIN_A6.Value) + "/" + convertData(txtCMAX_A6.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_A7.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_A7.IsChecked ? "1" : "0");
            rigaCSV = "A7=" + Convert.ToInt16(txtXMIN_A7.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_A7.Value).ToString("0000") + "/" + convertData(txtYMIN_A7.Value) + "/" + convertData(txtYMAX_A7.Value) + "/" + cbFilter_A7.SelectedIndex + "/" + txtName_A7.Text.ToUpper() + "/" + cbSensor_A7.SelectedIndex + "/" + getUnitChar(cbType_A7.SelectedIndex, cbUnit_A7.SelectedIndex) + "/" + convertData(txtCMIN_A7.Value) + "/" + convertData(txtCMAX_A7.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_A8.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_A8.IsChecked ? "1" : "0");
            rigaCSV = "A8=" + Convert.ToInt16(txtXMIN_A8.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_A8.Value).ToString("0000") + "/" + convertData(txtYMIN_A8.Value) + "/" + convertData(txtYMAX_A8.Value) + "/" + cbFilter_A8.SelectedIndex + "/" + txtName_A8.Text.ToUpper() + "/" + cbSensor_A8.SelectedIndex + "/" + getUnitChar(cbType_A8.SelectedIndex, cbUnit_A8.SelectedIndex) + "/" + convertData(txtCMIN_A8.Value) + "/" + convertData(txtCMAX_A8.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_RPM.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_RPM.IsChecked ? "1" : "0");
            // The unit type is fixed at 5, so unit index 0 to 3 writes h, H, b or R. Any other
            // index writes an empty unit field.
            rigaCSV = "RPM=" + cbFilter_RPM.SelectedIndex + "/" + getUnitChar(5, cbUnit_RPM.SelectedIndex) + "/" + convertData(txtCMIN_RPM.Value) + "/" + convertData(txtCMAX_RPM.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_S1.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_S1.IsChecked ? "1" : "0");
            // XMIN is padded to four digits but XMAX only to two, and the name is not upper-cased
            // here. For example, 120 and 4 give "SP1=0120/04/...", while an XMAX of 150 still
            // prints as "150".
            rigaCSV = "SP1=" + Convert.ToInt16(txtXMIN_S1.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_S1.Value).ToString("00") + "/" + cbFilter_S1.SelectedIndex + "/" + txtName_S1.Text + "/" + convertData(txtCMIN_S1.Value) + "/" + convertData(txtCMAX_S1.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_S2.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_S2.IsChecked ? "1" : "0");
            rigaCSV = "SP2=" + Convert.ToInt16(txtXMIN_S2.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_S2.Value).ToString("00") + "/" + cbFilter_S2.SelectedIndex + "/" + txtName_S2.Text + "/" + convertData(txtCMIN_S2.Value) + "/" + convertData(txtCMAX_S2.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_GPSSP.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_GPSSP.IsChecked ? "1" : "0");
            // The GPS speed line carries only the filter, the calibration range and the two flags.
            // It has no X/Y range or unit.
            rigaCSV = "SP GPS=" + cbFilter_GPSSP.SelectedIndex + "/" + convertData(txtCMIN_GPSSP.Value) + "/" + convertData(txtCMAX_GPSSP.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_TEMP.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_TEMP.IsChecked ? "1" : "0");
            // TEMP has the same five fields as the GPS line. Its CMIN and CMAX were not among the
            // values read in the check at the top.
            rigaCSV = "TEMP=" + cbFilter_TEMP.SelectedIndex + "/" + convertData(txtCMIN_TEMP.Value) + "/" + convertData(txtCMAX_TEMP.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_ACCX.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_ACCX.IsChecked ? "1" : "0");
            string unit;
            // Index 0 writes G. Any other index, including -1 when nothing is selected, writes A.
            if (cbUnit_ACCX.SelectedIndex == 0) unit = "G"; else unit = "A";
            rigaCSV = "AX=" + cbFilter_ACCX.SelectedIndex + "/" + unit + "/" + convertData(txtCMIN_ACCX.Value) + "/" + convertData(txtCMAX_ACCX.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_ACCY.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_ACCY.IsChecked ? "1" : "0");
            if (cbUnit_ACCY.SelectedIndex == 0) unit = "G"; else unit = "A";
            rigaCSV = "AY=" + cbFilter_ACCY.SelectedIndex + "/" + unit + "/" + convertData(txtCMIN_ACCY.Value) + "/" + convertData(txtCMAX_ACCY.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);

            ckU_R = ((bool)ckU_ACCZ.IsChecked ? "1" : "0");
            ckD_R = ((bool)ckD_ACCZ.IsChecked ? "1" : "0");
            if (cbUnit_ACCZ.SelectedIndex == 0) unit = "G"; else unit = "A";
            rigaCSV = "AZ=" + cbFilter_ACCZ.SelectedIndex + "/" + unit + "/" + convertData(txtCMIN_ACCZ.Value) + "/" + convertData(txtCMAX_ACCZ.Value) + "/" + ckD_R + "/" + ckU_R;
            sw.WriteLine(rigaCSV);
            // The file is written and closed before salvaMath runs, so CONFIG.CFG is complete even if
            // the math file fails.
            file.SetLength(0);
            // The length was set to zero just above because OpenOrCreate keeps the old bytes, and
            // a shorter new text would otherwise leave stale data at the end. Disposing the
            // StreamWriter also closes file. It writes UTF-8 without a byte order mark.
            using (StreamWriter scrittura = new StreamWriter(file)) scrittura.Write(sw.ToString());
            // Every line has already been copied out of sw, so closing it only releases the
            // in-memory buffer.
            sw.Close();

            // salvaMath shows its own error and returns false; the success message is then not shown.
            if (!salvaMath()) return;

            // This is reached only after CONFIG.CFG is written and salvaMath returns true.
            System.Windows.MessageBox.Show(_ControlLanguage.Find("exportConfigOK"), _ControlLanguage.Find("info"), MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Writes the three derived channels D1, D2 and DS to
        /// math\&lt;driver&gt;-&lt;vehicle&gt;.mth under the application folder, one line each,
        /// overwriting any earlier file for that pair. Returns false, after showing the error, when
        /// the file could not be written.
        /// </summary>
        private bool salvaMath()
        {
            try
            {
                // The StreamWriter constructor creates the file or replaces its contents. If the
                // math folder does not exist or the names make an invalid path, the exception goes
                // to the catch below.
                StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "\\math\\" + txtDriverName.Text.Trim() + "-" + txtVehicleName.Text.Trim() + ".mth");
                string rigaCSV;
                string ckU_R = ((bool)ckU_D1.IsChecked ? "1" : "0");
                string ckD_R = ((bool)ckD_D1.IsChecked ? "1" : "0");
                // Each derived line is sensor index/upper-cased name/filter/CMIN/CMAX/D flag/U
                // flag. It has no key prefix, so D1, D2 and DS are known only by their position as
                // lines one, two and three.
                rigaCSV = cbSensor_D1.SelectedIndex + "/" + txtName_D1.Text.ToUpper() + "/" + cbFilter_D1.SelectedIndex + "/" + convertData(txtCMIN_D1.Value) + "/" + convertData(txtCMAX_D1.Value) + "/" + ckD_R + "/" + ckU_R;
                sw.WriteLine(rigaCSV);

                ckU_R = ((bool)ckU_D2.IsChecked ? "1" : "0");
                ckD_R = ((bool)ckD_D2.IsChecked ? "1" : "0");
                rigaCSV = cbSensor_D2.SelectedIndex + "/" + txtName_D2.Text.ToUpper() + "/" + cbFilter_D2.SelectedIndex + "/" + convertData(txtCMIN_D2.Value) + "/" + convertData(txtCMAX_D2.Value) + "/" + ckD_R + "/" + ckU_R;
                sw.WriteLine(rigaCSV);

                ckU_R = ((bool)ckU_DS.IsChecked ? "1" : "0");
                ckD_R = ((bool)ckD_DS.IsChecked ? "1" : "0");
                rigaCSV = cbSensor_DS.SelectedIndex + "/" + txtName_DS.Text.ToUpper() + "/" + cbFilter_DS.SelectedIndex + "/" + convertData(txtCMIN_DS.Value) + "/" + convertData(txtCMAX_DS.Value) + "/" + ckD_R + "/" + ckU_R;
                sw.WriteLine(rigaCSV);

                sw.Close();
            }
            catch
            {
                // This is the same message as a CONFIG.CFG open failure. The caller stops on false
                // and skips its success message.
                System.Windows.MessageBox.Show(_ControlLanguage.Find("exportConfigERR"), _ControlLanguage.Find("errore"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

    
    
        /// <summary>
        /// Convert double value to string data: +99.99 
        /// </summary>
        private string convertData(double valore)
        {
            // The result is a sign, left zero padding and the digits of the absolute value.
            string segno = "";
            string zeri = "";
            int count = 0;

            // Only a value below zero gets "-". Zero, and negative zero, which is not below zero,
            // both get "+".
            if (valore < 0)
            {
                segno = "-";
                valore = Math.Abs(valore);
            }
            else
                segno = "+";

            // The length is taken from the culture-dependent ToString of the absolute value,
            // before the comma is replaced. Both characters count as one, so the padding does not
            // depend on the culture.
            count = valore.ToString().Length;

            string strResult = valore.ToString();

            // Zeros are added until the digits reach five characters. For example, 3.5 has "3.5"
            // (3 chars), gets two zeros and returns "+003.5". -12.25 needs none and returns
            // "-12.25". 0 returns "+00000". Longer values such as 123456 get no zeros and are not
            // cut.
            for (int i = 0; i < (5 - count); i++)
            {
                zeri += "0";
            }

            strResult = segno + zeri + strResult;

            // In a culture with a comma decimal, 3.5 prints as "3,5". This turns it into "+003.5",
            // so the output always uses a dot.
            return strResult.Replace(",", ".");
        }

        /// <summary>
        /// Invoca la funzione per ottenere il codice numerico dell'unità di misura
        /// </summary>
        /// <param name="tipo">tipo unità</param>
        /// <param name="unita">unità</param>
        private int getUnitInt(short tipo, char unita)
        {
            // This is the reverse of getUnitChar for types 0 to 7. It returns the combo index for
            // a unit letter. Type 8 has no case here, so getUnitInt(8, '0') returns -1 even though
            // getUnitChar(8, 0) gives "0".
            switch (tipo)
            {
                case 0://temperatura
                    switch (unita)
                    {
                        case 'C':
                            return 0;
                        case 'F':
                            return 1;
                    }
                    break;

                case 1://pressione
                    switch (unita)
                    {
                        case 'B':
                            return 0;
                        case 'P':
                            return 1;
                    }
                    break;

                case 2://lunghezza
                    switch (unita)
                    {
                        // The letters are case-sensitive: under type 2, 's' gives 3 and 'S' gives
                        // 6. 'K' is not a type 2 letter at all, only a type 4 one.
                        case 'k':
                            return 0;
                        case 'm':
                            return 1;
                        case 'c':
                            return 2;
                        case 's':
                            return 3;
                        case 'n':
                            return 4;
                        case 'f':
                            return 5;
                        case 'S':
                            return 6;
                    }
                    break;

                case 3://percentuale
                    switch (unita)
                    {
                        case 'p':
                            return 0;
                    }
                    break;

                case 4:
                    switch (unita)
                    {
                        case 'K':
                            return 0;
                        case 'M':
                            return 1;
                    }
                    break;

                case 5:
                    switch (unita)
                    {
                        case 'h':
                            return 0;
                        case 'H':
                            return 1;
                        case 'b':
                            return 2;
                        case 'R':
                            return 3;
                    }
                    break;

                case 6:
                    switch (unita)
                    {
                        case 'l':
                            return 0;
                        case 'a':
                            return 1;
                    }
                    break;

                case 7:
                    switch (unita)
                    {
                        case 'G':
                            return 0;
                        case 'A':
                            return 1;
                    }
                    break;
            }

            // This is reached by an unknown type, or by a letter that is not listed under its
            // type. For example, getUnitInt(0, 'K') returns -1.
            return -1;

        }

        /// <summary>
        /// Invoca la funzione per ottenere il carattere rappresentativo dell'unità di misura
        /// </summary>
        private string getUnitChar(int tipo, int unita)
        {
            // This maps a unit type and a combo SelectedIndex to the one-letter code written in
            // the export lines. For example, getUnitChar(2, 6) returns "S" and getUnitChar(5, 2)
            // returns "b".
            switch (tipo)
            {
                case 0://temperatura
                    switch (unita)
                    {
                        case 0:
                            return "C";
                        case 1:
                            return "F";
                    }
                    break;

                case 1://pressione
                    switch (unita)
                    {
                        case 0:
                            return "B";
                        case 1:
                            return "P";
                    }
                    break;

                case 2://lunghezza
                    switch (unita)
                    {
                        case 0:
                            return "k";
                        case 1:
                            return "m";
                        case 2:
                            return "c";
                        case 3:
                            return "s";
                        case 4:
                            return "n";
                        case 5:
                            return "f";
                        case 6:
                            return "S";
                    }
                    break;

                case 3://percentuale
                    switch (unita)
                    {
                        case 0:
                            return "p";
                    }
                    break;

                case 4:
                    switch (unita)
                    {
                        case 0:
                            return "K";
                        case 1:
                            return "M";
                    }
                    break;

                case 5:
                    switch (unita)
                    {
                        case 0:
                            return "h";
                        case 1:
                            return "H";
                        case 2:
                            return "b";
                        case 3:
                            return "R";
                    }
                    break;

                case 6:
                    switch (unita)
                    {
                        case 0:
                            return "l";
                        case 1:
                            return "a";
                    }
                    break;

                case 7:
                    switch (unita)
                    {
                        case 0:
                            return "G";
                        case 1:
                            return "A";
                    }
                    break;
                // Type 8 has a single unit, whose code is the digit "0" rather than a letter.
                case 8: // generale
                    switch (unita)
                    {
                        case 0:
                            return "0";
                    }
                    break;
            }
            // An unknown type, or an index not listed under its type (such as -1 when nothing is
            // selected), yields "". The unit field then comes out empty, as in
            // ".../2//+00000/...".
            return "";
        }


    }
}
