/*
 * Saves the setup window's edits back to disk, choosing the route from the file name. SaveFile
 * sends names ending in SES to save; every other name, like the ExportIniFile handler, goes to
 * export with a different flag. save first reads the window's range values and checks that each A1
 * to A8 X minimum is not above its maximum. It then reads the session file into recsOrig and
 * rebuilds it line by line by position. Header data comes from recs[0], channel settings from the
 * controls, and every other line is copied unchanged. The text is written back, salvaMath runs
 * after that, and the Container refresh flag is set.
 */
using System;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxreTra
{
  /// <summary>
  /// Interaction logic for SetupApplication.xaml
  /// </summary>
  public partial class SetupApplication : Window, IComponentConnector
  {
    void SaveFile(object sender, RoutedEventArgs e)
    {
      // Only the last three characters are compared, after ToUpper, so "run.ses" and "RUN.SES"
      // both reach save, while "setup.ini" gives "INI" and goes to export(false).
      if (_nomeFile.Substring(_nomeFile.Length - 3).ToUpper() == "SES")
      { save(); }
      else
        export(false);
    }

    /// <summary>
    /// salvataggio configurazione impianto
    /// </summary>
    private void save()
    {
      //controlli
      try
      {
        // The block only reads and checks values; nothing on disk has been opened yet, so
        // returning from it leaves the session file as it was.
        double XMIN_A1 = txtXMIN_A1.Value;
        double XMIN_A2 = txtXMIN_A2.Value;
        double XMIN_A3 = txtXMIN_A3.Value;
        double XMIN_A4 = txtXMIN_A4.Value;
        double XMIN_A5 = txtXMIN_A5.Value;
        double XMIN_A6 = txtXMIN_A6.Value;
        double XMIN_A7 = txtXMIN_A7.Value;
        double XMIN_A8 = txtXMIN_A8.Value;

        double XMAX_A1 = txtXMAX_A1.Value;
        double XMAX_A2 = txtXMAX_A2.Value;
        double XMAX_A3 = txtXMAX_A3.Value;
        double XMAX_A4 = txtXMAX_A4.Value;
        double XMAX_A5 = txtXMAX_A5.Value;
        double XMAX_A6 = txtXMAX_A6.Value;
        double XMAX_A7 = txtXMAX_A7.Value;
        double XMAX_A8 = txtXMAX_A8.Value;

        double YMIN_A1 = txtYMIN_A1.Value;
        double YMIN_A2 = txtYMIN_A2.Value;
        double YMIN_A3 = txtYMIN_A3.Value;
        double YMIN_A4 = txtYMIN_A4.Value;
        double YMIN_A5 = txtYMIN_A5.Value;
        double YMIN_A6 = txtYMIN_A6.Value;
        double YMIN_A7 = txtYMIN_A7.Value;
        double YMIN_A8 = txtYMIN_A8.Value;

        double YMAX_A1 = txtYMAX_A1.Value;
        double YMAX_A2 = txtYMAX_A2.Value;
        double YMAX_A3 = txtYMAX_A3.Value;
        double YMAX_A4 = txtYMAX_A4.Value;
        double YMAX_A5 = txtYMAX_A5.Value;
        double YMAX_A6 = txtYMAX_A6.Value;
        double YMAX_A7 = txtYMAX_A7.Value;
        double YMAX_A8 = txtYMAX_A8.Value;

        double CMIN_A1 = txtCMIN_A1.Value;
        double CMIN_A2 = txtCMIN_A2.Value;
        double CMIN_A3 = txtCMIN_A3.Value;
        double CMIN_A4 = txtCMIN_A4.Value;
        double CMIN_A5 = txtCMIN_A5.Value;
        double CMIN_A6 = txtCMIN_A6.Value;
        double CMIN_A7 = txtCMIN_A7.Value;
        double CMIN_A8 = txtCMIN_A8.Value;

        double CMIN_S1 = txtCMIN_S1.Value;
        double CMIN_S2 = txtCMIN_S2.Value;
        double CMIN_RPM = txtCMIN_RPM.Value;
        double CMIN_GPSSP = txtCMIN_GPSSP.Value;
        double CMIN_ACCX = txtCMIN_ACCX.Value;
        double CMIN_ACCY = txtCMIN_ACCY.Value;
        double CMIN_ACCZ = txtCMIN_ACCZ.Value;
        double CMIN_TEMP = txtCMIN_TEMP.Value;

        double CMAX_A1 = txtCMAX_A1.Value;
        double CMAX_A2 = txtCMAX_A2.Value;
        double CMAX_A3 = txtCMAX_A3.Value;
        double CMAX_A4 = txtCMAX_A4.Value;
        double CMAX_A5 = txtCMAX_A5.Value;
        double CMAX_A6 = txtCMAX_A6.Value;
        double CMAX_A7 = txtCMAX_A7.Value;
        double CMAX_A8 = txtCMAX_A8.Value;

        double CMAX_S1 = txtCMAX_S1.Value;
        double CMAX_S2 = txtCMAX_S2.Value;
        double CMAX_RPM = txtCMAX_RPM.Value;
        double CMAX_GPSSP = txtCMAX_GPSSP.Value;
        double CMAX_ACCX = txtCMAX_ACCX.Value;
        double CMAX_ACCY = txtCMAX_ACCY.Value;
        double CMAX_ACCZ = txtCMAX_ACCZ.Value;
        double CMAX_TEMP = txtCMAX_TEMP.Value;

        // Only the X ranges of A1 to A8 are compared here. An equal pair such as 10 and 10 passes,
        // while 12 and 10 shows the errXA warning and stops the save.
        if (XMIN_A1 > XMAX_A1 || XMIN_A2 > XMAX_A2 || XMIN_A3 > XMAX_A3 || XMIN_A4 > XMAX_A4 || XMIN_A5 > XMAX_A5 || XMIN_A6 > XMAX_A6 || XMIN_A7 > XMAX_A7 || XMIN_A8 > XMAX_A8)
        {
          MessageBox.Show(_ControlLanguage.Find("errXA") ?? "", _ControlLanguage.Find("warning") ?? "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
          return;
        }
      }
      catch (Exception)
      {
        // This catch covers only the reading and the X check above; a Convert.ToInt16 overflow or
        // a Substring error in the loop below is not handled here.
        MessageBox.Show(_ControlLanguage.Find("errData") ?? "", _ControlLanguage.Find("warning") ?? "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        return;
      }



      //lettura file originale
      var filePath = new System.IO.FileInfo(_nomeFile);
      // The whole file is read into memory and the new lines are built in memory too; the file is
      // only rewritten once every line is built, so a line that throws leaves it as it was. The
      // channel lines at 12 to 15 are taken from this copy.
      var txtReader = filePath.OpenText();
      // A second Save in the same window reads the file again from scratch.
      recsOrig.Clear();
      // ReadLine drops the line endings; WriteLine in the loop adds the writer's own line ending
      // back to each line.
      while (!txtReader.EndOfStream)
      {
        recsOrig.Add(txtReader.ReadLine());
      }
      // Closing the reader releases its handle on the file before File.WriteAllText opens the same
      // path for writing.
      txtReader.Close();

      //Setup file
      var writer = new System.IO.StringWriter();
      //aggiornamento con scrittura
      string line, ckU_R, ckD_R;
      int fuso;
      // The switch keys on the line's position, not its content, so each rebuilt line must sit at
      // its fixed index. Only existing lines are visited: in a 20-line file, positions 20 to 22,
      // including the NOTE line, are never written.
      for (int i = 0; i < recsOrig.Count; i++)
      {
        switch (i)
        {
          case 0:
            {
              //Versione
              writer.WriteLine(recsOrig.ElementAt(0));
              break;
            }
          case 1:
            {
              //Operatore
              string tz;
              // The original header line is not reused; it is rebuilt entirely from recs[0] and
              // the driver and vehicle text boxes.
              fuso = recs.ElementAt(0).timeZoneRecord;
              if (fuso < 0)
              {
                // The "000" format puts the minus sign before the padded digits, so -5 gives
                // "-005"; the other branch adds the plus sign itself, so 2 gives "+002".
                tz = fuso.ToString("000");
              }
              else
              {
                tz = "+" + recs.ElementAt(0).timeZoneRecord.ToString("000");
              }

              // The date is taken from characters 0 to 7 and the time from characters 9 to 16,
              // skipping character 8. dataRecord therefore needs at least 17 characters, or
              // Substring throws.
              string data = recs.ElementAt(0).dataRecord.Substring(0, 8);
              string ora = recs.ElementAt(0).dataRecord.Substring(9, 8);
              // Driver and vehicle names are written as typed, while the A1 to A8 channel names
              // are upper-cased.
              string intestazione = "*NAME=" + txtDriverName.Text + " VEHICLE=" + txtVehicleName.Text + " DATE=" + data + " TIME=" + ora + " FS=" + tz
                + " TRACK=" + recs.ElementAt(0).TrackName;
              writer.WriteLine(intestazione);
              break;
            }
          case 2:
            {
              //A1
              ckU_R = ckU_A1.IsChecked == true ? "1" : "0";
              // IsChecked is a nullable bool; comparing with true makes an indeterminate (null)
              // box write "0", the same as an unchecked one.
              ckD_R = ckD_A1.IsChecked == true ? "1" : "0";
              // The fields are joined with "/" in a fixed order, and the D flag is written before
              // the U flag. XMIN and XMAX go through Convert.ToInt16, which rounds to the nearest
              // integer (half to even), and are then padded to four digits. For example, 25.6
              // becomes "0026". A value outside -32768 to 32767 throws OverflowException, and this
              // code runs after the try block, before the file is rewritten.
              line = "*A1=" +
                Convert.ToInt16(txtXMIN_A1.Value).ToString("D4") + "/" + Convert.ToInt16(txtXMAX_A1.Value).ToString("D4") + "/" + convertData(txtYMIN_A1.Value) + "/" +
                convertData(txtYMAX_A1.Value) + "/" +
                cbFilter_A1.SelectedIndex + "/" + txtName_A1.Text.ToUpper() + "/" +
                cbSensor_A1.SelectedIndex + "/" +
                getUnitChar(cbType_A1.SelectedIndex, cbUnit_A1.SelectedIndex) +
                "/" + convertData(txtCMIN_A1.Value) + "/" + convertData(txtCMAX_A1.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 3:
            {
              //A2
              ckU_R = ckU_A2.IsChecked == true ? "1" : "0";
              ckD_R = ckD_A2.IsChecked == true ? "1" : "0";
              // A2 uses the same field layout and conversions as A1, taken from its own controls.
              line = "*A2=" +
                Convert.ToInt16(txtXMIN_A2.Value).ToString("D4") + "/" + Convert.ToInt16(txtXMAX_A2.Value).ToString("D4") + "/" + convertData(txtYMIN_A2.Value) + "/" +
                convertData(txtYMAX_A2.Value) + "/" +
                cbFilter_A2.SelectedIndex + "/" + txtName_A2.Text.ToUpper() + "/" +
                cbSensor_A2.SelectedIndex + "/" +
                getUnitChar(cbType_A2.SelectedIndex, cbUnit_A2.SelectedIndex) +
                "/" + convertData(txtCMIN_A2.Value) + "/" + convertData(txtCMAX_A2.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 4:
            {
              //A3
              ckU_R = ckU_A3.IsChecked == true ? "1" : "0";
              ckD_R = ckD_A3.IsChecked == true ? "1" : "0";
              line = "*A3=" +
                Convert.ToInt16(txtXMIN_A3.Value).ToString("D4") + "/" + Convert.ToInt16(txtXMAX_A3.Value).ToString("D4") + "/" + convertData(txtYMIN_A3.Value) + "/" +
                convertData(txtYMAX_A3.Value) + "/" +
                cbFilter_A3.SelectedIndex + "/" + txtName_A3.Text.ToUpper() + "/" +
                cbSensor_A3.SelectedIndex + "/" +
                getUnitChar(cbType_A3.SelectedIndex, cbUnit_A3.SelectedIndex) +
                "/" + convertData(txtCMIN_A3.Value) + "/" + convertData(txtCMAX_A3.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 5:
            {
              //A4
              ckU_R = ckU_A4.IsChecked == true ? "1" : "0";
              ckD_R = ckD_A4.IsChecked == true ? "1" : "0";
              line = "*A4=" +
                Convert.ToInt16(txtXMIN_A4.Value).ToString("D4") + "/" + Convert.ToInt16(txtXMAX_A4.Value).ToString("D4") + "/" + convertData(txtYMIN_A4.Value) + "/" +
                convertData(txtYMAX_A4.Value) + "/" +
                cbFilter_A4.SelectedIndex + "/" + txtName_A4.Text.ToUpper() + "/" +
                cbSensor_A4.SelectedIndex + "/" +
                getUnitChar(cbType_A4.SelectedIndex, cbUnit_A4.SelectedIndex) +
                "/" + convertData(txtCMIN_A4.Value) + "/" + convertData(txtCMAX_A4.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 6:
            {
              //A5
              ckU_R = ckU_A5.IsChecked == true ? "1" : "0";
              ckD_R = ckD_A5.IsChecked == true ? "1" : "0";
              line = "*A5=" +
                Convert.ToInt16(txtXMIN_A5.Value).ToString("D4") + "/" + Convert.ToInt16(txtXMAX_A5.Value).ToString("D4") + "/" + convertData(txtYMIN_A5.Value) + "/" +
                convertData(txtYMAX_A5.Value) + "/" +
                cbFilter_A5.SelectedIndex + "/" + txtName_A5.Text.ToUpper() + "/" +
                cbSensor_A5.SelectedIndex + "/" +
                getUnitChar(cbType_A5.SelectedIndex, cbUnit_A5.SelectedIndex) +
                "/" + convertData(txtCMIN_A5.Value) + "/" + convertData(txtCMAX_A5.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 7:
            {
              //A6
              ckU_R = ckU_A6.IsChecked == true ? "1" : "0";
              ckD_R = ckD_A6.IsChecked == true ? "1" : "0";
              line = "*A6=" +
                Convert.ToInt16(txtXMIN_A6.Value).ToString("D4") + "/" + Convert.ToInt16(txtXMAX_A6.Value).ToString("D4") + "/" + convertData(txtYMIN_A6.Value) + "/" +
                convertData(txtYMAX_A6.Value) + "/" +
                cbFilter_A6.SelectedIndex + "/" + txtName_A6.Text.ToUpper() + "/" +
                cbSensor_A6.SelectedIndex + "/" +
                getUnitChar(cbType_A6.SelectedIndex, cbUnit_A6.SelectedIndex) +
                "/" + convertData(txtCMIN_A6.Value) + "/" + convertData(txtCMAX_A6.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 8:
            {
              //A7
              ckU_R = ckU_A7.IsChecked == true ? "1" : "0";
              ckD_R = ckD_A7.IsChecked == true ? "1" : "0";
              line = "*A7=" +
                Convert.ToInt16(txtXMIN_A7.Value).ToString("D4") + "/" + Convert.ToInt16(txtXMAX_A7.Value).ToString("D4") + "/" + convertData(txtYMIN_A7.Value) + "/" +
                convertData(txtYMAX_A7.Value) + "/" +
                cbFilter_A7.SelectedIndex + "/" + txtName_A7.Text.ToUpper() + "/" +
                cbSensor_A7.SelectedIndex + "/" +
                getUnitChar(cbType_A7.SelectedIndex, cbUnit_A7.SelectedIndex) +
                "/" + convertData(txtCMIN_A7.Value) + "/" + convertData(txtCMAX_A7.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 9:
            {
              //A8
              ckU_R = ckU_A8.IsChecked == true ? "1" : "0";
              ckD_R = ckD_A8.IsChecked == true ? "1" : "0";
              line = "*A8=" +
                Convert.ToInt16(txtXMIN_A8.Value).ToString("D4") + "/" + Convert.ToInt16(txtXMAX_A8.Value).ToString("D4") + "/" + convertData(txtYMIN_A8.Value) + "/" +
                convertData(txtYMAX_A8.Value) + "/" +
                cbFilter_A8.SelectedIndex + "/" + txtName_A8.Text.ToUpper() + "/" +
                cbSensor_A8.SelectedIndex + "/" +
                getUnitChar(cbType_A8.SelectedIndex, cbUnit_A8.SelectedIndex) +
                "/" + convertData(txtCMIN_A8.Value) + "/" + convertData(txtCMAX_A8.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 10:
            {
              //SP1
              ckU_R = ckU_S1.IsChecked == true ? "1" : "0";
              ckD_R = ckD_S1.IsChecked == true ? "1" : "0";
              // The speed lines differ from A1 to A8: XMIN is padded to four digits with "0000"
              // but XMAX only to two with "00", so 5 and 3 become "0005/03". The name is not
              // upper-cased, and getUnitChar gets a fixed first argument of 4 instead of a
              // combo-box index.
              line = "*SP1=" +
                Convert.ToInt16(txtXMIN_S1.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_S1.Value).ToString("00") + "/" +
                cbFilter_S1.SelectedIndex + "/" + txtName_S1.Text + "/" + getUnitChar(4, cbUnit_S1.SelectedIndex)
                + "/" + convertData(txtCMIN_S1.Value) + "/" + convertData(txtCMAX_S1.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 11:
            {
              //SP2
              ckU_R = ckU_S2.IsChecked == true ? "1" : "0";
              ckD_R = ckD_S2.IsChecked == true ? "1" : "0";
              line = "*SP2=" +
                Convert.ToInt16(txtXMIN_S2.Value).ToString("0000") + "/" + Convert.ToInt16(txtXMAX_S2.Value).ToString("00") + "/" +
                cbFilter_S2.SelectedIndex + "/" + txtName_S2.Text + "/" + getUnitChar(4, cbUnit_S2.SelectedIndex)
                + "/" + convertData(txtCMIN_S2.Value) + "/" + convertData(txtCMAX_S2.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 12:
            {
              //RPM
              ckU_R = ckU_RPM.IsChecked == true ? "1" : "0";
              ckD_R = ckD_RPM.IsChecked == true ? "1" : "0";
              // "*RPM=" is five characters, so Substring(5, 3) keeps the three characters that
              // follow the prefix in the original line unchanged. That line needs at least eight
              // characters, or Substring throws.
              line = "*RPM=" +
              recsOrig.ElementAt(12).Substring(5, 3) + "/" + cbFilter_RPM.SelectedIndex + "/" + getUnitChar(5, cbUnit_RPM.SelectedIndex)
                + "/" + convertData(txtCMIN_RPM.Value) + "/" + convertData(txtCMAX_RPM.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 13:
            {
              //ACCX
              ckU_R = ckU_ACCX.IsChecked == true ? "1" : "0";
              ckD_R = ckD_ACCX.IsChecked == true ? "1" : "0";
              line = "*AX=" +
              recsOrig.ElementAt(13).Substring(4, 5) + "/" +
               cbFilter_ACCX.SelectedIndex + "/" + getUnitChar(7, cbUnit_ACCX.SelectedIndex)
                + "/" + convertData(txtCMIN_ACCX.Value) + "/" + convertData(txtCMAX_ACCX.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 14:
            {
              //ACCY
              ckU_R = ckU_ACCY.IsChecked == true ? "1" : "0";
              ckD_R = ckD_ACCY.IsChecked == true ? "1" : "0";
              line = "*AY=" +
              recsOrig.ElementAt(14).Substring(4, 5) + "/" +
               cbFilter_ACCY.SelectedIndex + "/" + getUnitChar(7, cbUnit_ACCY.SelectedIndex)
                + "/" + convertData(txtCMIN_ACCY.Value) + "/" + convertData(txtCMAX_ACCY.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 15:
            {
              //ACCZ
              ckU_R = ckU_ACCZ.IsChecked == true ? "1" : "0";
              ckD_R = ckD_ACCZ.IsChecked == true ? "1" : "0";
              line = "*AZ=" +
              recsOrig.ElementAt(15).Substring(4, 5) + "/" +
               cbFilter_ACCZ.SelectedIndex + "/" + getUnitChar(7, cbUnit_ACCZ.SelectedIndex)
                + "/" + convertData(txtCMIN_ACCZ.Value) + "/" + convertData(txtCMAX_ACCZ.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 16:
            {
              //GPSSP
              ckU_R = ckU_GPSSP.IsChecked == true ? "1" : "0";
              ckD_R = ckD_GPSSP.IsChecked == true ? "1" : "0";
              // The GPS speed line has no X or Y fields; it starts with the filter index and uses
              // the same fixed unit argument 4 as SP1 and SP2.
              line = "*SP GPS=" +
               cbFilter_GPSSP.SelectedIndex + "/" + getUnitChar(4, cbUnit_GPSSP.SelectedIndex)
                + "/" + convertData(txtCMIN_GPSSP.Value) + "/" + convertData(txtCMAX_GPSSP.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
          case 17:
            {
              //TEMP
              ckU_R = ckU_TEMP.IsChecked == true ? "1" : "0";
              ckD_R = ckD_TEMP.IsChecked == true ? "1" : "0";
              // The temperature line passes a fixed 0 as the first getUnitChar argument.
              line = "*TEMP=" +
               cbFilter_TEMP.SelectedIndex + "/" + getUnitChar(0, cbUnit_TEMP.SelectedIndex)
                + "/" + convertData(txtCMIN_TEMP.Value) + "/" + convertData(txtCMAX_TEMP.Value) + "/" + ckD_R + "/" + ckU_R;

              writer.WriteLine(line);
              break;
            }
         
          // Positions 18 to 21 are kept byte for byte, as read from the file; the window does not
          // edit them.
          case 18:
            {
              //driver profile
              writer.WriteLine(recsOrig.ElementAt(i));
              break;
            }
          case 19:
            {
              //racing line
              writer.WriteLine(recsOrig.ElementAt(i));
              break;
            }
          case 20:
            {
              //PM info
              writer.WriteLine(recsOrig.ElementAt(i));
              break;
            }
          case 21:
            {
              //external camera
              writer.WriteLine(recsOrig.ElementAt(i));
              break;
            }
          case 22:
            {
              //session note
              line = "*NOTE=" + txtNote.Text.Trim();
              writer.WriteLine(line);
              break;
            }
          default:
            {
              //carica il resto
              writer.WriteLine(recsOrig.ElementAt(i));
              break;
            }
        }
      }
      // The session file is written whole before salvaMath runs, so it is complete on disk by then.
      System.IO.File.WriteAllText(_nomeFile, writer.ToString(), System.Text.Encoding.UTF8);
      // The text was already taken with ToString, so flushing and closing here only releases the
      // in-memory writer.
      writer.Flush();
      writer.Close();

      //salvataggio specifici MATH
      bool mathSalvato = salvaMath();

      //reset stato sessione
      if (Container != null)
        Container.RefreshData = true;

      // This confirmation only appears when the whole rewrite finished without an exception and
      // salvaMath wrote the .mth file; otherwise salvaMath has shown its error.
      if (mathSalvato)
        MessageBox.Show(_ControlLanguage.Find("salvataggioOK") ?? "", _ControlLanguage.Find("info") ?? "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
    }

    /// <summary>
    /// Unlike SaveFile, this handler does not look at the file name; it always calls export with
    /// true, while the non-SES branch of SaveFile passes false.
    /// </summary>
    void ExportIniFile(object sender, RoutedEventArgs e)
    {
      export(true);
    }
  }
}
