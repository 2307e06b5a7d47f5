/*
 * Enables or disables the four range text boxes (X min, X max, Y min, Y max) of one of eight
 * analog channels, A1 to A8, according to the sensor type chosen in that channel's combo box. The
 * caller passes in the combo box. The method matches it by its Name, reads the caption of the
 * selected ComboBoxItem, and looks that caption up among ten fixed sensor labels. GENERAL enables
 * all four boxes and TPS enables only the X pair. The two potentiometers enable only X min, and
 * the other labels disable all four. With no selection, or with an unknown caption, the boxes are
 * left as they were.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace IxreTra
{
    /// <summary>
    /// SETUP è dedicato a caricare il file di configurazione che specifica i sensori inseriti nell'antenna richiesta,
    /// nonchè i relativi canali di campionamento e fondoscala.
    /// All'interno del software sono presenti diversi file di configurazione specifici per ogni antenna presente nel database,
    /// per cui la scelta del file corretto evita errori di campionamento imputabili ad errori nelle tarature inserite nel software.
    /// </summary>
    public partial class SetupApplication : System.Windows.Window
    {
        #region EnableTextOnCombo

        /// <summary>
        /// Works as a two-level dispatch: the outer switch picks the channel from the combo's Name,
        /// and the inner switch picks the enable pattern from the selected caption. It returns
        /// nothing and only sets IsEnabled on text boxes declared in the window's XAML. Disabling a
        /// box does not clear it, so a value typed earlier stays in the Text property while the box
        /// is greyed out. Each channel branch holds the same ten labels with the same pattern, so a
        /// change to one sensor's rule has to be repeated in all eight branches to keep the
        /// channels consistent.
        /// </summary>
        private void EnableTextOnCombo(ComboBox cbSensor)
        {
            // Holds the caption of the selected item; each channel branch assigns it before the
            // inner switch reads it.
            string sCombo = "";

            // Dispatches on the control's Name string, so the case labels must match the x:Name
            // values exactly, including case and underscore. A combo whose name is not one of the
            // eight listed falls through the whole switch and changes nothing.
            switch (cbSensor.Name)
            {
                #region cbSensor_A1

                // Channel A1: reads selection state from the cbSensor_A1 field and not from the
                // parameter, and writes only to the four A1 boxes.
                case "cbSensor_A1":
                    // SelectedIndex is -1 when nothing is selected, for example while the list is
                    // being filled or after it is cleared. Leaving here avoids reading
                    // SelectedItem, which would be null and make the cast and the Content call
                    // fail.
                    if (cbSensor_A1.SelectedIndex < 0)
                        break;

                    // Assumes the combo's items are ComboBoxItem objects whose Content is the
                    // sensor caption. Any other item type makes this cast throw
                    // InvalidCastException. The caption text, not the index, decides the pattern,
                    // so reordering items in XAML does not change the result.
                    sCombo = ((ComboBoxItem)cbSensor_A1.SelectedItem).Content.ToString();
                    // Matching is exact and case-sensitive, spaces and unit suffix included:
                    // "PRESSURE 69 bar" matches, but "Pressure 69 bar" or "PRESSURE 69bar" hits no
                    // case and leaves the four boxes in their previous state.
                    switch (sCombo)
                    {
                        // GENERAL is the only sensor type that makes both X and Y limits editable,
                        // so all four range boxes are enabled for free entry.
                        case "GENERAL":
                            txtXMIN_A1.IsEnabled = true;
                            txtXMAX_A1.IsEnabled = true;
                            txtYMIN_A1.IsEnabled = true;
                            txtYMAX_A1.IsEnabled = true;
                            break;

                        // For heart rate, all four range boxes are disabled, so the user cannot
                        // edit any of them for this channel.
                        case "HEART RATE":
                            txtXMIN_A1.IsEnabled = false;
                            txtXMAX_A1.IsEnabled = false;
                            txtYMIN_A1.IsEnabled = false;
                            txtYMAX_A1.IsEnabled = false;
                            break;

                        // TPS leaves the X minimum and X maximum editable but locks the Y pair.
                        // Example: choosing TPS on A1 enables txtXMIN_A1 and txtXMAX_A1 and
                        // disables txtYMIN_A1 and txtYMAX_A1.
                        case "TPS":
                            txtXMIN_A1.IsEnabled = true;
                            txtXMAX_A1.IsEnabled = true;
                            txtYMIN_A1.IsEnabled = false;
                            txtYMAX_A1.IsEnabled = false;
                            break;

                        // Both pressure sensors lock all four boxes. The 69 bar and 17 bar cases
                        // are handled separately even though their patterns are identical.
                        case "PRESSURE 69 bar":
                            txtXMIN_A1.IsEnabled = false;
                            txtXMAX_A1.IsEnabled = false;
                            txtYMIN_A1.IsEnabled = false;
                            txtYMAX_A1.IsEnabled = false;
                            break;

                        // Same all-disabled pattern as the 69 bar pressure case above.
                        case "PRESSURE 17 bar":
                            txtXMIN_A1.IsEnabled = false;
                            txtXMAX_A1.IsEnabled = false;
                            txtYMIN_A1.IsEnabled = false;
                            txtYMAX_A1.IsEnabled = false;
                            break;

                        // Type K thermocouple: no range box is editable on this channel.
                        case "THERMOCOUPLE K":
                            txtXMIN_A1.IsEnabled = false;
                            txtXMAX_A1.IsEnabled = false;
                            txtYMIN_A1.IsEnabled = false;
                            txtYMAX_A1.IsEnabled = false;
                            break;

                        // Both potentiometer lengths enable only the X minimum box; X maximum and
                        // both Y limits stay locked.
                        case "POTENTIOMETER 75 mm":
                            txtXMIN_A1.IsEnabled = true;
                            txtXMAX_A1.IsEnabled = false;
                            txtYMIN_A1.IsEnabled = false;
                            txtYMAX_A1.IsEnabled = false;
                            break;

                        // Identical pattern to the 75 mm potentiometer: only txtXMIN_A1 is
                        // editable.
                        case "POTENTIOMETER 150 mm":
                            txtXMIN_A1.IsEnabled = true;
                            txtXMAX_A1.IsEnabled = false;
                            txtYMIN_A1.IsEnabled = false;
                            txtYMAX_A1.IsEnabled = false;
                            break;

                        // Lambda: all four boxes are disabled.
                        case "LAMBDA":
                            txtXMIN_A1.IsEnabled = false;
                            txtXMAX_A1.IsEnabled = false;
                            txtYMIN_A1.IsEnabled = false;
                            txtYMAX_A1.IsEnabled = false;
                            break;

                        // IR temperature: all four boxes are disabled, the same as heart rate and
                        // the pressure sensors.
                        case "IR TEMPERATURE":
                            txtXMIN_A1.IsEnabled = false;
                            txtXMAX_A1.IsEnabled = false;
                            txtYMIN_A1.IsEnabled = false;
                            txtYMAX_A1.IsEnabled = false;
                            break;
                    }
                    // Leaves the outer channel switch. The breaks inside the inner switch only end
                    // the sensor-type match, so this one is still needed to stop at the end of the
                    // A1 branch.
                    break;
                #endregion

                #region cbSensor_A2

                // Channel A2 repeats the A1 logic, reading cbSensor_A2 and writing only to the A2
                // range boxes.
                case "cbSensor_A2":
                    // No selection on A2 leaves its boxes unchanged, for the same reason as A1.
                    if (cbSensor_A2.SelectedIndex < 0)
                        break;

                    // Relies on A2's items being ComboBoxItem with the sensor name as Content, as
                    // for A1.
                    sCombo = ((ComboBoxItem)cbSensor_A2.SelectedItem).Content.ToString();
                    switch (sCombo)
                    {
                        // A2 with GENERAL: all four range limits can be typed in.
                        case "GENERAL":
                            txtXMIN_A2.IsEnabled = true;
                            txtXMAX_A2.IsEnabled = true;
                            txtYMIN_A2.IsEnabled = true;
                            txtYMAX_A2.IsEnabled = true;
                            break;

                        case "HEART RATE":
                            txtXMIN_A2.IsEnabled = false;
                            txtXMAX_A2.IsEnabled = false;
                            txtYMIN_A2.IsEnabled = false;
                            txtYMAX_A2.IsEnabled = false;
                            break;

                        // A2 with TPS: only the X limits are enabled, as on A1.
                        case "TPS":
                            txtXMIN_A2.IsEnabled = true;
                            txtXMAX_A2.IsEnabled = true;
                            txtYMIN_A2.IsEnabled = false;
                            txtYMAX_A2.IsEnabled = false;
                            break;

                        case "PRESSURE 69 bar":
                            txtXMIN_A2.IsEnabled = false;
                            txtXMAX_A2.IsEnabled = false;
                            txtYMIN_A2.IsEnabled = false;
                            txtYMAX_A2.IsEnabled = false;
                            break;

                        case "PRESSURE 17 bar":
                            txtXMIN_A2.IsEnabled = false;
                            txtXMAX_A2.IsEnabled = false;
                            txtYMIN_A2.IsEnabled = false;
                            txtYMAX_A2.IsEnabled = false;
                            break;

                        case "THERMOCOUPLE K":
                            txtXMIN_A2.IsEnabled = false;
                            txtXMAX_A2.IsEnabled = false;
                            txtYMIN_A2.IsEnabled = false;
                            txtYMAX_A2.IsEnabled = false;
                            break;

                        // A2 potentiometers: only X minimum is enabled, for both stroke lengths.
                        case "POTENTIOMETER 75 mm":
                            txtXMIN_A2.IsEnabled = true;
                            txtXMAX_A2.IsEnabled = false;
                            txtYMIN_A2.IsEnabled = false;
                            txtYMAX_A2.IsEnabled = false;
                            break;

                        case "POTENTIOMETER 150 mm":
                            txtXMIN_A2.IsEnabled = true;
                            txtXMAX_A2.IsEnabled = false;
                            txtYMIN_A2.IsEnabled = false;
                            txtYMAX_A2.IsEnabled = false;
                            break;

                        case "LAMBDA":
                            txtXMIN_A2.IsEnabled = false;
                            txtXMAX_A2.IsEnabled = false;
                            txtYMIN_A2.IsEnabled = false;
                            txtYMAX_A2.IsEnabled = false;
                            break;

                        case "IR TEMPERATURE":
                            txtXMIN_A2.IsEnabled = false;
                            txtXMAX_A2.IsEnabled = false;
                            txtYMIN_A2.IsEnabled = false;
                            txtYMAX_A2.IsEnabled = false;
                            break;

                    }
                    // Ends the A2 branch of the channel switch.
                    break;
                #endregion

                #region cbSensor_A3

                // Channel A3 follows the same mapping, applied to the A3 text boxes.
                case "cbSensor_A3":
                    // A cleared or empty A3 selection exits before SelectedItem is touched.
                    if (cbSensor_A3.SelectedIndex < 0)
                        break;

                    // Caption of A3's current item; an item whose Content is not a matching string
                    // falls through the inner switch.
                    sCombo = ((ComboBoxItem)cbSensor_A3.SelectedItem).Content.ToString();
                    switch (sCombo)
                    {
                        // Example for A3: selecting GENERAL enables txtXMIN_A3, txtXMAX_A3,
                        // txtYMIN_A3 and txtYMAX_A3.
                        case "GENERAL":
                            txtXMIN_A3.IsEnabled = true;
                            txtXMAX_A3.IsEnabled = true;
                            txtYMIN_A3.IsEnabled = true;
                            txtYMAX_A3.IsEnabled = true;
                            break;

                        case "HEART RATE":
                            txtXMIN_A3.IsEnabled = false;
                            txtXMAX_A3.IsEnabled = false;
                            txtYMIN_A3.IsEnabled = false;
                            txtYMAX_A3.IsEnabled = false;
                            break;

                        case "TPS":
                            txtXMIN_A3.IsEnabled = true;
                            txtXMAX_A3.IsEnabled = true;
                            txtYMIN_A3.IsEnabled = false;
                            txtYMAX_A3.IsEnabled = false;
                            break;

                        case "PRESSURE 69 bar":
                            txtXMIN_A3.IsEnabled = false;
                            txtXMAX_A3.IsEnabled = false;
                            txtYMIN_A3.IsEnabled = false;
                            txtYMAX_A3.IsEnabled = false;
                            break;

                        case "PRESSURE 17 bar":
                            txtXMIN_A3.IsEnabled = false;
                            txtXMAX_A3.IsEnabled = false;
                            txtYMIN_A3.IsEnabled = false;
                            txtYMAX_A3.IsEnabled = false;
                            break;

                        case "THERMOCOUPLE K":
                            txtXMIN_A3.IsEnabled = false;
                            txtXMAX_A3.IsEnabled = false;
                            txtYMIN_A3.IsEnabled = false;
                            txtYMAX_A3.IsEnabled = false;
                            break;

                        // Only txtXMIN_A3 stays editable for either potentiometer length on A3.
                        case "POTENTIOMETER 75 mm":
                            txtXMIN_A3.IsEnabled = true;
                            txtXMAX_A3.IsEnabled = false;
                            txtYMIN_A3.IsEnabled = false;
                            txtYMAX_A3.IsEnabled = false;
                            break;

                        case "POTENTIOMETER 150 mm":
                            txtXMIN_A3.IsEnabled = true;
                            txtXMAX_A3.IsEnabled = false;
                            txtYMIN_A3.IsEnabled = false;
                            txtYMAX_A3.IsEnabled = false;
                            break;

                        case "LAMBDA":
                            txtXMIN_A3.IsEnabled = false;
                            txtXMAX_A3.IsEnabled = false;
                            txtYMIN_A3.IsEnabled = false;
                            txtYMAX_A3.IsEnabled = false;
                            break;

                        case "IR TEMPERATURE":
                            txtXMIN_A3.IsEnabled = false;
                            txtXMAX_A3.IsEnabled = false;
                            txtYMIN_A3.IsEnabled = false;
                            txtYMAX_A3.IsEnabled = false;
                            break;

                    }
                    // Ends the A3 branch.
                    break;
                #endregion

                #region cbSensor_A4

                // Channel A4: same sensor-to-pattern table, targeting the A4 boxes.
                case "cbSensor_A4":
                    // Guards against a missing selection on A4.
                    if (cbSensor_A4.SelectedIndex < 0)
                        break;

                    // Reads the selected caption of A4; the cast requires ComboBoxItem entries.
                    sCombo = ((ComboBoxItem)cbSensor_A4.SelectedItem).Content.ToString();
                    switch (sCombo)
                    {
                        case "GENERAL":
                            txtXMIN_A4.IsEnabled = true;
                            txtXMAX_A4.IsEnabled = true;
                            txtYMIN_A4.IsEnabled = true;
                            txtYMAX_A4.IsEnabled = true;
                            break;

                        case "HEART RATE":
                            txtXMIN_A4.IsEnabled = false;
                            txtXMAX_A4.IsEnabled = false;
                            txtYMIN_A4.IsEnabled = false;
                            txtYMAX_A4.IsEnabled = false;
                            break;

                        // A4 with TPS enables the X pair and disables the Y pair.
                        case "TPS":
                            txtXMIN_A4.IsEnabled = true;
                            txtXMAX_A4.IsEnabled = true;
                            txtYMIN_A4.IsEnabled = false;
                            txtYMAX_A4.IsEnabled = false;
                            break;

                        case "PRESSURE 69 bar":
                            txtXMIN_A4.IsEnabled = false;
                            txtXMAX_A4.IsEnabled = false;
                            txtYMIN_A4.IsEnabled = false;
                            txtYMAX_A4.IsEnabled = false;
                            break;

                        case "PRESSURE 17 bar":
                            txtXMIN_A4.IsEnabled = false;
                            txtXMAX_A4.IsEnabled = false;
                            txtYMIN_A4.IsEnabled = false;
                            txtYMAX_A4.IsEnabled = false;
                            break;

                        case "THERMOCOUPLE K":
                            txtXMIN_A4.IsEnabled = false;
                            txtXMAX_A4.IsEnabled = false;
                            txtYMIN_A4.IsEnabled = false;
                            txtYMAX_A4.IsEnabled = false;
                            break;

                        case "POTENTIOMETER 75 mm":
                            txtXMIN_A4.IsEnabled = true;
                            txtXMAX_A4.IsEnabled = false;
                            txtYMIN_A4.IsEnabled = false;
                            txtYMAX_A4.IsEnabled = false;
                            break;

                        case "POTENTIOMETER 150 mm":
                            txtXMIN_A4.IsEnabled = true;
                            txtXMAX_A4.IsEnabled = false;
                            txtYMIN_A4.IsEnabled = false;
                            txtYMAX_A4.IsEnabled = false;
                            break;

                        case "LAMBDA":
                            txtXMIN_A4.IsEnabled = false;
                            txtXMAX_A4.IsEnabled = false;
                            txtYMIN_A4.IsEnabled = false;
                            txtYMAX_A4.IsEnabled = false;
                            break;

                        case "IR TEMPERATURE":
                            txtXMIN_A4.IsEnabled = false;
                            txtXMAX_A4.IsEnabled = false;
                            txtYMIN_A4.IsEnabled = false;
                            txtYMAX_A4.IsEnabled = false;
                            break;

                    }
                    // Ends the A4 branch.
                    break;
                #endregion

                #region cbSensor_A5

                // Channel A5: same table, A5 boxes.
                case "cbSensor_A5":
                    // Exits the branch when A5 has no selection.
                    if (cbSensor_A5.SelectedIndex < 0)
                        break;

                    // Caption of A5's selected item, matched exactly below.
                    sCombo = ((ComboBoxItem)cbSensor_A5.SelectedItem).Content.ToString();
                    switch (sCombo)
                    {
                        case "GENERAL":
                            txtXMIN_A5.IsEnabled = true;
                            txtXMAX_A5.IsEnabled = true;
                            txtYMIN_A5.IsEnabled = true;
                            txtYMAX_A5.IsEnabled = true;
                            break;

                        case "HEART RATE":
                            txtXMIN_A5.IsEnabled = false;
                            txtXMAX_A5.IsEnabled = false;
                            txtYMIN_A5.IsEnabled = false;
                            txtYMAX_A5.IsEnabled = false;
                            break;

                        // TPS on A5: X minimum and maximum enabled, Y limits locked.
                        case "TPS":
                            txtXMIN_A5.IsEnabled = true;
                            txtXMAX_A5.IsEnabled = true;
                            txtYMIN_A5.IsEnabled = false;
                            txtYMAX_A5.IsEnabled = false;
                            break;

                        case "PRESSURE 69 bar":
                            txtXMIN_A5.IsEnabled = false;
                            txtXMAX_A5.IsEnabled = false;
                            txtYMIN_A5.IsEnabled = false;
                            txtYMAX_A5.IsEnabled = false;
                            break;

                        case "PRESSURE 17 bar":
                            txtXMIN_A5.IsEnabled = false;
                            txtXMAX_A5.IsEnabled = false;
                            txtYMIN_A5.IsEnabled = false;
                            txtYMAX_A5.IsEnabled = false;
                            break;

                        case "THERMOCOUPLE K":
                            txtXMIN_A5.IsEnabled = false;
                            txtXMAX_A5.IsEnabled = false;
                            txtYMIN_A5.IsEnabled = false;
                            txtYMAX_A5.IsEnabled = false;
                            break;

                        // Potentiometer on A5: only txtXMIN_A5 remains enabled.
                        case "POTENTIOMETER 75 mm":
                            txtXMIN_A5.IsEnabled = true;
                            txtXMAX_A5.IsEnabled = false;
                            txtYMIN_A5.IsEnabled = false;
                            txtYMAX_A5.IsEnabled = false;
                            break;

                        case "POTENTIOMETER 150 mm":
                            txtXMIN_A5.IsEnabled = true;
                            txtXMAX_A5.IsEnabled = false;
                            txtYMIN_A5.IsEnabled = false;
                            txtYMAX_A5.IsEnabled = false;
                            break;

                        case "LAMBDA":
                            txtXMIN_A5.IsEnabled = false;
                            txtXMAX_A5.IsEnabled = false;
                            txtYMIN_A5.IsEnabled = false;
                            txtYMAX_A5.IsEnabled = false;
                            break;

                        case "IR TEMPERATURE":
                            txtXMIN_A5.IsEnabled = false;
                            txtXMAX_A5.IsEnabled = false;
                            txtYMIN_A5.IsEnabled = false;
                            txtYMAX_A5.IsEnabled = false;
                            break;

                    }
                    // Ends the A5 branch.
                    break;
                #endregion

                #region cbSensor_A6

                // Channel A6: same table, A6 boxes.
                case "cbSensor_A6":
                    // Skips A6 when nothing is selected.
                    if (cbSensor_A6.SelectedIndex < 0)
                        break;

                    // Caption of A6's selected item.
                    sCombo = ((ComboBoxItem)cbSensor_A6.SelectedItem).Content.ToString();
                    switch (sCombo)
                    {
                        // GENERAL on A6 opens all four limits.
                        case "GENERAL":
                            txtXMIN_A6.IsEnabled = true;
                            txtXMAX_A6.IsEnabled = true;
                            txtYMIN_A6.IsEnabled = true;
                            txtYMAX_A6.IsEnabled = true;
                            break;

                        case "HEART RATE":
                            txtXMIN_A6.IsEnabled = false;
                            txtXMAX_A6.IsEnabled = false;
                            txtYMIN_A6.IsEnabled = false;
                            txtYMAX_A6.IsEnabled = false;
                            break;

                        case "TPS":
                            txtXMIN_A6.IsEnabled = true;
                            txtXMAX_A6.IsEnabled = true;
                            txtYMIN_A6.IsEnabled = false;
                            txtYMAX_A6.IsEnabled = false;
                            break;

                        case "PRESSURE 69 bar":
                            txtXMIN_A6.IsEnabled = false;
                            txtXMAX_A6.IsEnabled = false;
                            txtYMIN_A6.IsEnabled = false;
                            txtYMAX_A6.IsEnabled = false;
                            break;

                        case "PRESSURE 17 bar":
                            txtXMIN_A6.IsEnabled = false;
                            txtXMAX_A6.IsEnabled = false;
                            txtYMIN_A6.IsEnabled = false;
                            txtYMAX_A6.IsEnabled = false;
                            break;

                        case "THERMOCOUPLE K":
                            txtXMIN_A6.IsEnabled = false;
                            txtXMAX_A6.IsEnabled = false;
                            txtYMIN_A6.IsEnabled = false;
                            txtYMAX_A6.IsEnabled = false;
                            break;

                        // Either potentiometer on A6 leaves only X minimum editable.
                        case "POTENTIOMETER 75 mm":
                            txtXMIN_A6.IsEnabled = true;
                            txtXMAX_A6.IsEnabled = false;
                            txtYMIN_A6.IsEnabled = false;
                            txtYMAX_A6.IsEnabled = false;
                            break;

                        case "POTENTIOMETER 150 mm":
                            txtXMIN_A6.IsEnabled = true;
                            txtXMAX_A6.IsEnabled = false;
                            txtYMIN_A6.IsEnabled = false;
                            txtYMAX_A6.IsEnabled = false;
                            break;

                        case "LAMBDA":
                            txtXMIN_A6.IsEnabled = false;
                            txtXMAX_A6.IsEnabled = false;
                            txtYMIN_A6.IsEnabled = false;
                            txtYMAX_A6.IsEnabled = false;
                            break;

                        case "IR TEMPERATURE":
                            txtXMIN_A6.IsEnabled = false;
                            txtXMAX_A6.IsEnabled = false;
                            txtYMIN_A6.IsEnabled = false;
                            txtYMAX_A6.IsEnabled = false;
                            break;

                    }
                    // Ends the A6 branch.
                    break;
                #endregion

                #region cbSensor_A7

                // Channel A7: same table, A7 boxes.
                case "cbSensor_A7":
                    // Skips A7 when nothing is selected.
                    if (cbSensor_A7.SelectedIndex < 0)
                        break;

                    // Caption of A7's selected item.
                    sCombo = ((ComboBoxItem)cbSensor_A7.SelectedItem).Content.ToString();
                    switch (sCombo)
                    {
                        case "GENERAL":
                            txtXMIN_A7.IsEnabled = true;
                            txtXMAX_A7.IsEnabled = true;
                            txtYMIN_A7.IsEnabled = true;
                            txtYMAX_A7.IsEnabled = true;
                            break;

                        case "HEART RATE":
                            txtXMIN_A7.IsEnabled = false;
                            txtXMAX_A7.IsEnabled = false;
                            txtYMIN_A7.IsEnabled = false;
                            txtYMAX_A7.IsEnabled = false;
                            break;

                        // TPS on A7: X pair enabled, Y pair disabled.
                        case "TPS":
                            txtXMIN_A7.IsEnabled = true;
                            txtXMAX_A7.IsEnabled = true;
                            txtYMIN_A7.IsEnabled = false;
                            txtYMAX_A7.IsEnabled = false;
                            break;

                        case "PRESSURE 69 bar":
                            txtXMIN_A7.IsEnabled = false;
                            txtXMAX_A7.IsEnabled = false;
                            txtYMIN_A7.IsEnabled = false;
                            txtYMAX_A7.IsEnabled = false;
                            break;

                        case "PRESSURE 17 bar":
                            txtXMIN_A7.IsEnabled = false;
                            txtXMAX_A7.IsEnabled = false;
                            txtYMIN_A7.IsEnabled = false;
                            txtYMAX_A7.IsEnabled = false;
                            break;

                        case "THERMOCOUPLE K":
                            txtXMIN_A7.IsEnabled = false;
                            txtXMAX_A7.IsEnabled = false;
                            txtYMIN_A7.IsEnabled = false;
                            txtYMAX_A7.IsEnabled = false;
                            break;

                        case "POTENTIOMETER 75 mm":
                            txtXMIN_A7.IsEnabled = true;
                            txtXMAX_A7.IsEnabled = false;
                            txtYMIN_A7.IsEnabled = false;
                            txtYMAX_A7.IsEnabled = false;
                            break;

                        case "POTENTIOMETER 150 mm":
                            txtXMIN_A7.IsEnabled = true;
                            txtXMAX_A7.IsEnabled = false;
                            txtYMIN_A7.IsEnabled = false;
                            txtYMAX_A7.IsEnabled = false;
                            break;

                        case "LAMBDA":
                            txtXMIN_A7.IsEnabled = false;
                            txtXMAX_A7.IsEnabled = false;
                            txtYMIN_A7.IsEnabled = false;
                            txtYMAX_A7.IsEnabled = false;
                            break;

                        case "IR TEMPERATURE":
                            txtXMIN_A7.IsEnabled = false;
                            txtXMAX_A7.IsEnabled = false;
                            txtYMIN_A7.IsEnabled = false;
                            txtYMAX_A7.IsEnabled = false;
                            break;

                    }
                    // Ends the A7 branch.
                    break;
                #endregion

                #region cbSensor_A8

                // Channel A8, the last channel handled: same mapping, applied to the A8 boxes.
                case "cbSensor_A8":
                    // Skips A8 when nothing is selected, leaving its boxes as they were.
                    if (cbSensor_A8.SelectedIndex < 0)
                        break;

                    // Caption of A8's selected item, cast the same way as on the other channels.
                    sCombo = ((ComboBoxItem)cbSensor_A8.SelectedItem).Content.ToString();
                    switch (sCombo)
                    {
                        // GENERAL on A8 enables all four range boxes.
                        case "GENERAL":
                            txtXMIN_A8.IsEnabled = true;
                            txtXMAX_A8.IsEnabled = true;
                            txtYMIN_A8.IsEnabled = true;
                            txtYMAX_A8.IsEnabled = true;
                            break;

                        case "HEART RATE":
                            txtXMIN_A8.IsEnabled = false;
                            txtXMAX_A8.IsEnabled = false;
                            txtYMIN_A8.IsEnabled = false;
                            txtYMAX_A8.IsEnabled = false;
                            break;

                        case "TPS":
                            txtXMIN_A8.IsEnabled = true;
                            txtXMAX_A8.IsEnabled = true;
                            txtYMIN_A8.IsEnabled = false;
                            txtYMAX_A8.IsEnabled = false;
                            break;

                        case "PRESSURE 69 bar":
                            txtXMIN_A8.IsEnabled = false;
                            txtXMAX_A8.IsEnabled = false;
                            txtYMIN_A8.IsEnabled = false;
                            txtYMAX_A8.IsEnabled = false;
                            break;

                        case "PRESSURE 17 bar":
                            txtXMIN_A8.IsEnabled = false;
                            txtXMAX_A8.IsEnabled = false;
                            txtYMIN_A8.IsEnabled = false;
                            txtYMAX_A8.IsEnabled = false;
                            break;

                        case "THERMOCOUPLE K":
                            txtXMIN_A8.IsEnabled = false;
                            txtXMAX_A8.IsEnabled = false;
                            txtYMIN_A8.IsEnabled = false;
                            txtYMAX_A8.IsEnabled = false;
                            break;

                        // Either potentiometer on A8 enables only txtXMIN_A8.
                        case "POTENTIOMETER 75 mm":
                            txtXMIN_A8.IsEnabled = true;
                            txtXMAX_A8.IsEnabled = false;
                            txtYMIN_A8.IsEnabled = false;
                            txtYMAX_A8.IsEnabled = false;
                            break;

                        case "POTENTIOMETER 150 mm":
                            txtXMIN_A8.IsEnabled = true;
                            txtXMAX_A8.IsEnabled = false;
                            txtYMIN_A8.IsEnabled = false;
                            txtYMAX_A8.IsEnabled = false;
                            break;

                        case "LAMBDA":
                            txtXMIN_A8.IsEnabled = false;
                            txtXMAX_A8.IsEnabled = false;
                            txtYMIN_A8.IsEnabled = false;
                            txtYMAX_A8.IsEnabled = false;
                            break;

                        // IR temperature on A8 locks all four boxes, like the other fixed-range
                        // sensors.
                        case "IR TEMPERATURE":
                            txtXMIN_A8.IsEnabled = false;
                            txtXMAX_A8.IsEnabled = false;
                            txtYMIN_A8.IsEnabled = false;
                            txtYMAX_A8.IsEnabled = false;
                            break;

                    }
                    // Ends the A8 branch. Any combo name not listed above reaches the end of the
                    // method with no box changed.
                    break;
                    #endregion
            }
        }
        #endregion
    }
}
