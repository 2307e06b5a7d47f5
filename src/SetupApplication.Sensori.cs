/*
 * Applies a sensor preset to one analog channel's settings row when a sensor is picked from a
 * combo box. One selection handler serves eight sensor combo boxes and tells them apart by the
 * Name of the sender. It reads the chosen item's text and writes that preset's name, its X, Y and
 * C bounds, both check boxes, a type index and, for every preset but GENERAL, a unit index into
 * that channel's controls, locking or unlocking the fields the preset fixes. The shared
 * attivaCombo flag gates all of it, so nothing is written while the flag is false. All eight
 * channels use the same ten labels and values; only the control suffix and the ANALOG name set by
 * GENERAL differ between them.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF;
using System.Windows.Resources;
using System.Resources;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace IxreTra
{
    /// <summary>
    /// Logica di interazione per SetupApplication.xaml
    /// </summary>
    public partial class SetupApplication : System.Windows.Window
    {
        #region SENSORI EVENTI

        //cambio valore
        private void SelectionChangedSensor(object sender, SelectionChangedEventArgs e)
        {
            // Holds the display text of the chosen preset. It is reassigned inside a channel
            // branch before it is compared, so its empty starting value never reaches the preset
            // switch.
            string item = "";

            // Master gate shared with the rest of the window: while attivaCombo is false, every
            // selection change passes through without touching a single field. That includes a
            // change made from code by setting SelectedIndex, so presets are applied only once the
            // flag has been set true.
            if (attivaCombo)
            {

                // The handler assumes its sender is a ComboBox; attaching it to any other kind of
                // control makes this cast throw an InvalidCastException before any field is
                // written.
                ComboBox c = (ComboBox)sender;
                // Dispatch uses the control's Name string, so the eight branches below depend on
                // the names cbSensor_A1 to cbSensor_A8 being spelled exactly like this. A sender
                // with any other name, such as a cbType_ or cbUnit_ box whose index is set further
                // down, matches no case, and the handler returns without effect.
                switch (c.Name)
                {
                    // Channel A1 branch: every control written here carries the _A1 suffix. The
                    // seven branches after it repeat the same ten presets and values for their own
                    // suffix, so changing a preset means editing all eight places to keep the
                    // channels consistent.
                    case "cbSensor_A1":
                        // SelectedIndex is -1 when the combo has no selection, for example after
                        // its selection is cleared. SelectedItem is then null and the cast and
                        // Content call below would throw, so the branch is skipped and the channel
                        // keeps its current values.
                        if (!(cbSensor_A1.SelectedIndex < 0))
                        {
                            // The items must be ComboBoxItem elements whose Content prints as one
                            // of the exact, case-sensitive labels below. An item bound as a plain
                            // string fails this cast, and an item whose text differs in any
                            // character, even a trailing space, matches no case and changes
                            // nothing.
                            item = ((ComboBoxItem)cbSensor_A1.SelectedItem).Content.ToString();
                            // There is no default branch. Each known label overwrites the name
                            // text, all six numeric bounds, both check boxes, the type index and
                            // the enabled state of the X, Y and type controls, so the result does
                            // not depend on which preset was selected before, apart from the unit
                            // index that GENERAL leaves alone.
                            switch (item)
                            {
                                // GENERAL is the open preset: the X, Y and C bounds all span 0 to
                                // 1023, so Y mirrors X one to one until the user edits it. The
                                // name becomes ANALOG 1, the only label text here that differs
                                // from channel to channel.
                                case ("GENERAL"):
                                    txtName_A1.Text = "ANALOG 1";
                                    txtXMIN_A1.Value = 0;
                                    txtXMAX_A1.Value = 1023;
                                    txtYMIN_A1.Value = 0;
                                    txtYMAX_A1.Value = 1023;
                                    txtCMIN_A1.Value = 0;
                                    txtCMAX_A1.Value = 1023;
                                    // All four X and Y bound fields are unlocked, undoing whatever
                                    // lock an earlier preset set; the C bounds are written in
                                    // every branch, but their enabled state is not set anywhere in
                                    // this handler.
                                    txtXMIN_A1.IsEnabled = true;
                                    txtXMAX_A1.IsEnabled = true;
                                    txtYMIN_A1.IsEnabled = true;
                                    txtYMAX_A1.IsEnabled = true;
                                    // Both check boxes are forced on by this and every other
                                    // preset, so an unchecked state the user chose is lost
                                    // whenever a new sensor is picked; no branch here ever
                                    // unchecks them.
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    // The type combo is enabled before its index is set, the
                                    // reverse of the specific presets, which set the index and
                                    // then disable the combo. GENERAL is the only branch that
                                    // enables it again, so after HEART RATE has locked it,
                                    // choosing GENERAL is what frees it. The unit combo is not
                                    // written here, so an earlier unit index, for example 3 left
                                    // by a potentiometer preset, stays selected.
                                    cbType_A1.IsEnabled = true;
                                    cbType_A1.SelectedIndex = 8; // analogico 1 V
                                    break;
                                // HEART RATE fixes X at 0 to 676 and Y and C at 0 to 255: an X
                                // span of 676 against a Y span of 255, about 2.65 X units per Y
                                // unit.
                                case ("HEART RATE"):
                                    txtName_A1.Text = "HEART";
                                    txtXMIN_A1.Value = 0;
                                    txtXMAX_A1.Value = 676;
                                    txtYMIN_A1.Value = 0;
                                    txtYMAX_A1.Value = 255;
                                    txtCMIN_A1.Value = 0;
                                    txtCMAX_A1.Value = 255;
                                    // All four X and Y bound fields are locked, so the numeric
                                    // ranges stay at these preset values until another sensor is
                                    // picked; the name box, the check boxes and the C fields are
                                    // not disabled by this handler.
                                    txtXMIN_A1.IsEnabled = false;
                                    txtXMAX_A1.IsEnabled = false;
                                    txtYMIN_A1.IsEnabled = false;
                                    txtYMAX_A1.IsEnabled = false;
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    cbType_A1.SelectedIndex = 5; // freq
                                    cbUnit_A1.SelectedIndex = 2; // bpm
                                    // The type is chosen first and only then locked, so the combo
                                    // keeps showing index 5 while greyed out; a disabled ComboBox
                                    // still accepts a SelectedIndex set from code.
                                    cbType_A1.IsEnabled = false;
                                    break;
                                // TPS maps the full 0 to 1023 X range onto 0 to 100 for Y and C,
                                // an X range 10.23 times as wide as the Y range, and selects type
                                // index 3 with unit index 0.
                                case ("TPS"):
                                    txtName_A1.Text = "TPS";
                                    txtXMIN_A1.Value = 0;
                                    txtXMAX_A1.Value = 1023;
                                    txtYMIN_A1.Value = 0;
                                    txtYMAX_A1.Value = 100;
                                    txtCMIN_A1.Value = 0;
                                    txtCMAX_A1.Value = 100;
                                    // Unlike the other fixed presets, TPS leaves both X bounds
                                    // editable while locking Y, so the ends of the X range can be
                                    // moved but the 0 to 100 Y range cannot.
                                    txtXMIN_A1.IsEnabled = true;
                                    txtXMAX_A1.IsEnabled = true;
                                    txtYMIN_A1.IsEnabled = false;
                                    txtYMAX_A1.IsEnabled = false;
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    cbType_A1.SelectedIndex = 3; // percentuale
                                    cbUnit_A1.SelectedIndex = 0; // adim
                                    cbType_A1.IsEnabled = false;
                                    break;
                                // PRESSURE 69 bar is one of three presets with a non-zero X
                                // minimum. X runs from 102 to 921, a span of 819, against Y and C
                                // from 0 to 69, roughly 11.87 X units per Y unit, and all four
                                // bounds are locked.
                                case ("PRESSURE 69 bar"):
                                    txtName_A1.Text = "PRES 69";
                                    txtXMIN_A1.Value = 102;
                                    txtXMAX_A1.Value = 921;
                                    txtYMIN_A1.Value = 0;
                                    txtYMAX_A1.Value = 69;
                                    txtCMIN_A1.Value = 0;
                                    txtCMAX_A1.Value = 69;
                                    txtXMIN_A1.IsEnabled = false;
                                    txtXMAX_A1.IsEnabled = false;
                                    txtYMIN_A1.IsEnabled = false;
                                    txtYMAX_A1.IsEnabled = false;
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    cbType_A1.SelectedIndex = 1; // bar
                                    cbUnit_A1.SelectedIndex = 0; // adim
                                    cbType_A1.IsEnabled = false;
                                    break;
                                // PRESSURE 17 bar shares the 102 to 921 X range and type index 1
                                // with the 69 bar preset. It differs only in its name and in a
                                // fractional Y and C maximum of 17.2, which relies on the numeric
                                // boxes taking decimal values; 819 divided by 17.2 gives about
                                // 47.6 X units per Y unit.
                                case ("PRESSURE 17 bar"):
                                    txtName_A1.Text = "PRES 17";
                                    txtXMIN_A1.Value = 102;
                                    txtXMAX_A1.Value = 921;
                                    txtYMIN_A1.Value = 0;
                                    txtYMAX_A1.Value = 17.2;
                                    txtCMIN_A1.Value = 0;
                                    txtCMAX_A1.Value = 17.2;
                                    txtXMIN_A1.IsEnabled = false;
                                    txtXMAX_A1.IsEnabled = false;
                                    txtYMIN_A1.IsEnabled = false;
                                    txtYMAX_A1.IsEnabled = false;
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    cbType_A1.SelectedIndex = 1; // bar
                                    cbUnit_A1.SelectedIndex = 0; // adim
                                    cbType_A1.IsEnabled = false;
                                    break;
                                // THERMOCOUPLE K keeps X and Y both at 0 to 1023, a one to one
                                // span, with all four bounds locked and type index 0, which IR
                                // TEMPERATURE also uses.
                                case ("THERMOCOUPLE K"):
                                    txtName_A1.Text = "THERMO K";
                                    txtXMIN_A1.Value = 0;
                                    txtXMAX_A1.Value = 1023;
                                    txtYMIN_A1.Value = 0;
                                    txtYMAX_A1.Value = 1023;
                                    txtCMIN_A1.Value = 0;
                                    // This is the only preset whose C maximum differs from its Y
                                    // maximum: Y ends at 1023 while C stops at 1000, 23 below it.
                                    // In every other branch the C pair is a copy of the Y pair.
                                    txtCMAX_A1.Value = 1000;
                                    txtXMIN_A1.IsEnabled = false;
                                    txtXMAX_A1.IsEnabled = false;
                                    txtYMIN_A1.IsEnabled = false;
                                    txtYMAX_A1.IsEnabled = false;
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    cbType_A1.SelectedIndex = 0; // temp
                                    cbUnit_A1.SelectedIndex = 0; // adim
                                    cbType_A1.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 75 mm spreads X from 0 to 1023 over Y and C from 0
                                // to 75, about 13.64 X units per Y unit, with type index 2 and
                                // unit index 3, both shared with the 150 mm preset.
                                case ("POTENTIOMETER 75 mm"):
                                    txtName_A1.Text = "POT 75";
                                    txtXMIN_A1.Value = 0;
                                    txtXMAX_A1.Value = 1023;
                                    txtYMIN_A1.Value = 0;
                                    txtYMAX_A1.Value = 75;
                                    txtCMIN_A1.Value = 0;
                                    txtCMAX_A1.Value = 75;
                                    // Only the X minimum stays editable, so the low end of the X
                                    // range can be moved while the X maximum of 1023 and both Y
                                    // bounds stay fixed; TPS, by contrast, frees both X bounds.
                                    txtXMIN_A1.IsEnabled = true;
                                    txtXMAX_A1.IsEnabled = false;
                                    txtYMIN_A1.IsEnabled = false;
                                    txtYMAX_A1.IsEnabled = false;
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    cbType_A1.SelectedIndex = 2; // lunghezza
                                    cbUnit_A1.SelectedIndex = 3; // mm
                                    cbType_A1.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 150 mm is identical to the 75 mm preset except for
                                // its name and a Y and C maximum of 150, which halves the X units
                                // per Y unit from about 13.64 to 6.82.
                                case ("POTENTIOMETER 150 mm"):
                                    txtName_A1.Text = "POT 150";
                                    txtXMIN_A1.Value = 0;
                                    txtXMAX_A1.Value = 1023;
                                    txtYMIN_A1.Value = 0;
                                    txtYMAX_A1.Value = 150;
                                    txtCMIN_A1.Value = 0;
                                    txtCMAX_A1.Value = 150;
                                    txtXMIN_A1.IsEnabled = true;
                                    txtXMAX_A1.IsEnabled = false;
                                    txtYMIN_A1.IsEnabled = false;
                                    txtYMAX_A1.IsEnabled = false;
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    cbType_A1.SelectedIndex = 2; // lunghezza
                                    cbUnit_A1.SelectedIndex = 3; // mm
                                    cbType_A1.IsEnabled = false;
                                    break;
                                // LAMBDA is the only preset whose Y and C ranges do not start at
                                // zero. They run from 0.7 to 1.3, a span of 0.6, against the full
                                // 0 to 1023 X range, about 1705 X units per Y unit.
                                case ("LAMBDA"):
                                    txtName_A1.Text = "LAMBDA";
                                    txtXMIN_A1.Value = 0;
                                    txtXMAX_A1.Value = 1023;
                                    // The fractional minimum and maximum are written to Y and C
                                    // alike, so both pairs depend on the numeric boxes holding
                                    // decimal values.
                                    txtYMIN_A1.Value = 0.7;
                                    txtYMAX_A1.Value = 1.3;
                                    txtCMIN_A1.Value = 0.7;
                                    txtCMAX_A1.Value = 1.3;
                                    txtXMIN_A1.IsEnabled = false;
                                    txtXMAX_A1.IsEnabled = false;
                                    txtYMIN_A1.IsEnabled = false;
                                    txtYMAX_A1.IsEnabled = false;
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    cbType_A1.SelectedIndex = 6; // LAMBDA
                                    cbUnit_A1.SelectedIndex = 0; // adim
                                    cbType_A1.IsEnabled = false;
                                    break;
                                // IR TEMPERATURE narrows X to 128 to 640 and pairs it with Y and C
                                // from 0 to 150, with every bound locked and type index 0, as for
                                // THERMOCOUPLE K.
                                case ("IR TEMPERATURE"):
                                    txtName_A1.Text = "IR TEMP";
                                    // The X window is 640 minus 128, a span of 512, so each Y unit
                                    // corresponds to about 3.41 X units; X values below 128 or
                                    // above 640 lie outside the preset range.
                                    txtXMIN_A1.Value = 128;
                                    txtXMAX_A1.Value = 640;
                                    txtYMIN_A1.Value = 0;
                                    txtYMAX_A1.Value = 150;
                                    txtCMIN_A1.Value = 0;
                                    txtCMAX_A1.Value = 150;
                                    txtXMIN_A1.IsEnabled = false;
                                    txtXMAX_A1.IsEnabled = false;
                                    txtYMIN_A1.IsEnabled = false;
                                    txtYMAX_A1.IsEnabled = false;
                                    ckD_A1.IsChecked = true;
                                    ckU_A1.IsChecked = true;
                                    cbType_A1.SelectedIndex = 0; //temp
                                    cbUnit_A1.SelectedIndex = 0; // adim
                                    cbType_A1.IsEnabled = false;
                                    break;
                            }
                        }
                        // Leaving the A1 branch ends the handler, so picking a preset on one
                        // channel never touches another channel's controls.
                        break;
                    // Channel A2 repeats the A1 logic for the _A2 controls. The branch runs only
                    // for a sender named cbSensor_A2, so its preset never affects A1 or any later
                    // channel.
                    case "cbSensor_A2":
                        // An empty selection at index -1 skips the whole A2 block, leaving the
                        // current name, bounds and locks as they were.
                        if (!(cbSensor_A2.SelectedIndex < 0))
                        {
                            // The label is read through the cbSensor_A2 field rather than through
                            // the local c; the cast to ComboBoxItem carries the same requirement
                            // on the items as in A1.
                            item = ((ComboBoxItem)cbSensor_A2.SelectedItem).Content.ToString();
                            switch (item)
                            {
                                // GENERAL names the channel ANALOG 2 and restores the open 0 to
                                // 1023 layout on X, Y and C, with every X and Y bound and the type
                                // combo unlocked; the unit index is left unchanged.
                                case ("GENERAL"):
                                    txtName_A2.Text = "ANALOG 2";
                                    txtXMIN_A2.Value = 0;
                                    txtXMAX_A2.Value = 1023;
                                    txtYMIN_A2.Value = 0;
                                    txtYMAX_A2.Value = 1023;
                                    txtCMIN_A2.Value = 0;
                                    txtCMAX_A2.Value = 1023;
                                    txtXMIN_A2.IsEnabled = true;
                                    txtXMAX_A2.IsEnabled = true;
                                    txtYMIN_A2.IsEnabled = true;
                                    txtYMAX_A2.IsEnabled = true;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.IsEnabled = true;
                                    cbType_A2.SelectedIndex = 8; // analogico 1 V
                                    break;
                                // HEART RATE locks A2 at X 0 to 676 and Y and C 0 to 255. Unit
                                // index 2 is set by this preset only, and type index 5 likewise
                                // appears in no other preset.
                                case ("HEART RATE"):
                                    txtName_A2.Text = "HEART";
                                    txtXMIN_A2.Value = 0;
                                    txtXMAX_A2.Value = 676;
                                    txtYMIN_A2.Value = 0;
                                    txtYMAX_A2.Value = 255;
                                    txtCMIN_A2.Value = 0;
                                    txtCMAX_A2.Value = 255;
                                    txtXMIN_A2.IsEnabled = false;
                                    txtXMAX_A2.IsEnabled = false;
                                    txtYMIN_A2.IsEnabled = false;
                                    txtYMAX_A2.IsEnabled = false;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.SelectedIndex = 5; // freq
                                    cbUnit_A2.SelectedIndex = 2; // bpm
                                    cbType_A2.IsEnabled = false;
                                    break;
                                // TPS on A2 writes X as 0 to 1023 and Y and C as 0 to 100, then
                                // locks only the Y pair; the X range stays 10.23 times as wide as
                                // the Y range until the user edits X.
                                case ("TPS"):
                                    txtName_A2.Text = "TPS";
                                    txtXMIN_A2.Value = 0;
                                    txtXMAX_A2.Value = 1023;
                                    txtYMIN_A2.Value = 0;
                                    txtYMAX_A2.Value = 100;
                                    txtCMIN_A2.Value = 0;
                                    txtCMAX_A2.Value = 100;
                                    txtXMIN_A2.IsEnabled = true;
                                    txtXMAX_A2.IsEnabled = true;
                                    txtYMIN_A2.IsEnabled = false;
                                    txtYMAX_A2.IsEnabled = false;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.SelectedIndex = 3; // percentuale
                                    cbUnit_A2.SelectedIndex = 0; // adim
                                    cbType_A2.IsEnabled = false;
                                    break;
                                // PRESSURE 69 bar on A2 locks X at 102 to 921, which leaves 102
                                // units below the range and 102 above it within 0 to 1023, since
                                // 1023 minus 921 is also 102.
                                case ("PRESSURE 69 bar"):
                                    txtName_A2.Text = "PRES 69";
                                    txtXMIN_A2.Value = 102;
                                    txtXMAX_A2.Value = 921;
                                    txtYMIN_A2.Value = 0;
                                    txtYMAX_A2.Value = 69;
                                    txtCMIN_A2.Value = 0;
                                    txtCMAX_A2.Value = 69;
                                    txtXMIN_A2.IsEnabled = false;
                                    txtXMAX_A2.IsEnabled = false;
                                    txtYMIN_A2.IsEnabled = false;
                                    txtYMAX_A2.IsEnabled = false;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.SelectedIndex = 1; // bar
                                    cbUnit_A2.SelectedIndex = 0; // adim
                                    cbType_A2.IsEnabled = false;
                                    break;
                                // PRESSURE 17 bar on A2 reuses the 102 to 921 X window and type
                                // index 1 of the 69 bar preset. Only the name PRES 17 and the 17.2
                                // Y and C maximum set it apart, so the two presets leave identical
                                // lock states.
                                case ("PRESSURE 17 bar"):
                                    txtName_A2.Text = "PRES 17";
                                    txtXMIN_A2.Value = 102;
                                    txtXMAX_A2.Value = 921;
                                    txtYMIN_A2.Value = 0;
                                    txtYMAX_A2.Value = 17.2;
                                    txtCMIN_A2.Value = 0;
                                    txtCMAX_A2.Value = 17.2;
                                    txtXMIN_A2.IsEnabled = false;
                                    txtXMAX_A2.IsEnabled = false;
                                    txtYMIN_A2.IsEnabled = false;
                                    txtYMAX_A2.IsEnabled = false;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.SelectedIndex = 1; // bar
                                    cbUnit_A2.SelectedIndex = 0; // adim
                                    cbType_A2.IsEnabled = false;
                                    break;
                                // THERMOCOUPLE K on A2 locks every bound, with X and Y at 0 to
                                // 1023 and C at 0 to 1000, making C the one range that does not
                                // copy Y.
                                case ("THERMOCOUPLE K"):
                                    txtName_A2.Text = "THERMO K";
                                    txtXMIN_A2.Value = 0;
                                    txtXMAX_A2.Value = 1023;
                                    txtYMIN_A2.Value = 0;
                                    txtYMAX_A2.Value = 1023;
                                    txtCMIN_A2.Value = 0;
                                    txtCMAX_A2.Value = 1000;
                                    txtXMIN_A2.IsEnabled = false;
                                    txtXMAX_A2.IsEnabled = false;
                                    txtYMIN_A2.IsEnabled = false;
                                    txtYMAX_A2.IsEnabled = false;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.SelectedIndex = 0; // temp
                                    cbUnit_A2.SelectedIndex = 0; // adim
                                    cbType_A2.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 75 mm on A2 sets type 2 and unit 3 and leaves only
                                // txtXMIN_A2 editable. Raising that X minimum shrinks the X span
                                // below 1023 while the 0 to 75 Y range stays locked.
                                case ("POTENTIOMETER 75 mm"):
                                    txtName_A2.Text = "POT 75";
                                    txtXMIN_A2.Value = 0;
                                    txtXMAX_A2.Value = 1023;
                                    txtYMIN_A2.Value = 0;
                                    txtYMAX_A2.Value = 75;
                                    txtCMIN_A2.Value = 0;
                                    txtCMAX_A2.Value = 75;
                                    txtXMIN_A2.IsEnabled = true;
                                    txtXMAX_A2.IsEnabled = false;
                                    txtYMIN_A2.IsEnabled = false;
                                    txtYMAX_A2.IsEnabled = false;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.SelectedIndex = 2; // lunghezza
                                    cbUnit_A2.SelectedIndex = 3; // mm
                                    cbType_A2.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 150 mm on A2 differs from the 75 mm preset only in
                                // its name and in the 150 Y and C maximum; the lock pattern, type
                                // 2 and unit 3 are the same.
                                case ("POTENTIOMETER 150 mm"):
                                    txtName_A2.Text = "POT 150";
                                    txtXMIN_A2.Value = 0;
                                    txtXMAX_A2.Value = 1023;
                                    txtYMIN_A2.Value = 0;
                                    txtYMAX_A2.Value = 150;
                                    txtCMIN_A2.Value = 0;
                                    txtCMAX_A2.Value = 150;
                                    txtXMIN_A2.IsEnabled = true;
                                    txtXMAX_A2.IsEnabled = false;
                                    txtYMIN_A2.IsEnabled = false;
                                    txtYMAX_A2.IsEnabled = false;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.SelectedIndex = 2; // lunghezza
                                    cbUnit_A2.SelectedIndex = 3; // mm
                                    cbType_A2.IsEnabled = false;
                                    break;
                                // LAMBDA on A2 writes 0.7 to 1.3 into both Y and C and locks all
                                // four bound fields; type index 6 is used by no other preset.
                                case ("LAMBDA"):
                                    txtName_A2.Text = "LAMBDA";
                                    txtXMIN_A2.Value = 0;
                                    txtXMAX_A2.Value = 1023;
                                    txtYMIN_A2.Value = 0.7;
                                    txtYMAX_A2.Value = 1.3;
                                    txtCMIN_A2.Value = 0.7;
                                    txtCMAX_A2.Value = 1.3;
                                    txtXMIN_A2.IsEnabled = false;
                                    txtXMAX_A2.IsEnabled = false;
                                    txtYMIN_A2.IsEnabled = false;
                                    txtYMAX_A2.IsEnabled = false;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.SelectedIndex = 6; // LAMBDA
                                    cbUnit_A2.SelectedIndex = 0; // adim
                                    cbType_A2.IsEnabled = false;
                                    break;
                                // IR TEMPERATURE on A2 uses the X window 128 to 640. That 512-wide
                                // span leaves 128 units below it and 383 above it within 0 to
                                // 1023, against Y and C from 0 to 150.
                                case ("IR TEMPERATURE"):
                                    txtName_A2.Text = "IR TEMP";
                                    txtXMIN_A2.Value = 128;
                                    txtXMAX_A2.Value = 640;
                                    txtYMIN_A2.Value = 0;
                                    txtYMAX_A2.Value = 150;
                                    txtCMIN_A2.Value = 0;
                                    txtCMAX_A2.Value = 150;
                                    txtXMIN_A2.IsEnabled = false;
                                    txtXMAX_A2.IsEnabled = false;
                                    txtYMIN_A2.IsEnabled = false;
                                    txtYMAX_A2.IsEnabled = false;
                                    ckD_A2.IsChecked = true;
                                    ckU_A2.IsChecked = true;
                                    cbType_A2.SelectedIndex = 0; //temp
                                    cbUnit_A2.SelectedIndex = 0; // adim
                                    cbType_A2.IsEnabled = false;
                                    break;
                            }
                        }
                        break;
                    // Channel A3 branch: the same ten presets, written to the _A3 controls only.
                    case "cbSensor_A3":
                        // A negative index means no item is selected, which covers the moment a
                        // selection is removed; the A3 fields are then left untouched rather than
                        // reset.
                        if (!(cbSensor_A3.SelectedIndex < 0))
                        {
                            // Content is turned into text with ToString, so content that is not a
                            // plain string matches no case unless its ToString returns one of the
                            // labels below.
                            item = ((ComboBoxItem)cbSensor_A3.SelectedItem).Content.ToString();
                            switch (item)
                            {
                                // GENERAL on A3 writes the name ANALOG 3. Because X, Y and C all
                                // become 0 to 1023, any earlier custom bounds on this channel are
                                // overwritten, even though the fields are then left editable.
                                case ("GENERAL"):
                                    txtName_A3.Text = "ANALOG 3";
                                    txtXMIN_A3.Value = 0;
                                    txtXMAX_A3.Value = 1023;
                                    txtYMIN_A3.Value = 0;
                                    txtYMAX_A3.Value = 1023;
                                    txtCMIN_A3.Value = 0;
                                    txtCMAX_A3.Value = 1023;
                                    txtXMIN_A3.IsEnabled = true;
                                    txtXMAX_A3.IsEnabled = true;
                                    txtYMIN_A3.IsEnabled = true;
                                    txtYMAX_A3.IsEnabled = true;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.IsEnabled = true;
                                    cbType_A3.SelectedIndex = 8; // analogico 1 V
                                    break;
                                // HEART RATE on A3 sets X to 0 to 676 and Y and C to 0 to 255,
                                // with every bound locked; the type combo is disabled after index
                                // 5 is chosen, so the shown type cannot be changed by hand.
                                case ("HEART RATE"):
                                    txtName_A3.Text = "HEART";
                                    txtXMIN_A3.Value = 0;
                                    txtXMAX_A3.Value = 676;
                                    txtYMIN_A3.Value = 0;
                                    txtYMAX_A3.Value = 255;
                                    txtCMIN_A3.Value = 0;
                                    txtCMAX_A3.Value = 255;
                                    txtXMIN_A3.IsEnabled = false;
                                    txtXMAX_A3.IsEnabled = false;
                                    txtYMIN_A3.IsEnabled = false;
                                    txtYMAX_A3.IsEnabled = false;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.SelectedIndex = 5; // freq
                                    cbUnit_A3.SelectedIndex = 2; // bpm
                                    cbType_A3.IsEnabled = false;
                                    break;
                                // TPS on A3 is the one specific preset that frees both X bounds
                                // while locking Y. With X left at 0 to 1023, the 0 to 100 Y range
                                // gives 10.23 X units per Y unit until the user narrows X.
                                case ("TPS"):
                                    txtName_A3.Text = "TPS";
                                    txtXMIN_A3.Value = 0;
                                    txtXMAX_A3.Value = 1023;
                                    txtYMIN_A3.Value = 0;
                                    txtYMAX_A3.Value = 100;
                                    txtCMIN_A3.Value = 0;
                                    txtCMAX_A3.Value = 100;
                                    txtXMIN_A3.IsEnabled = true;
                                    txtXMAX_A3.IsEnabled = true;
                                    txtYMIN_A3.IsEnabled = false;
                                    txtYMAX_A3.IsEnabled = false;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.SelectedIndex = 3; // percentuale
                                    cbUnit_A3.SelectedIndex = 0; // adim
                                    cbType_A3.IsEnabled = false;
                                    break;
                                // PRESSURE 69 bar on A3 locks X at 102 to 921; a Y span of 69 over
                                // an X span of 819 gives about 0.0842 Y units per X unit.
                                case ("PRESSURE 69 bar"):
                                    txtName_A3.Text = "PRES 69";
                                    txtXMIN_A3.Value = 102;
                                    txtXMAX_A3.Value = 921;
                                    txtYMIN_A3.Value = 0;
                                    txtYMAX_A3.Value = 69;
                                    txtCMIN_A3.Value = 0;
                                    txtCMAX_A3.Value = 69;
                                    txtXMIN_A3.IsEnabled = false;
                                    txtXMAX_A3.IsEnabled = false;
                                    txtYMIN_A3.IsEnabled = false;
                                    txtYMAX_A3.IsEnabled = false;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.SelectedIndex = 1; // bar
                                    cbUnit_A3.SelectedIndex = 0; // adim
                                    cbType_A3.IsEnabled = false;
                                    break;
                                // PRESSURE 17 bar on A3 puts 17.2 over the same 819 X span, about
                                // 0.021 Y units per X unit, close to a quarter of the 69 bar
                                // ratio, since 69 divided by 17.2 is about 4.01.
                                case ("PRESSURE 17 bar"):
                                    txtName_A3.Text = "PRES 17";
                                    txtXMIN_A3.Value = 102;
                                    txtXMAX_A3.Value = 921;
                                    txtYMIN_A3.Value = 0;
                                    txtYMAX_A3.Value = 17.2;
                                    txtCMIN_A3.Value = 0;
                                    txtCMAX_A3.Value = 17.2;
                                    txtXMIN_A3.IsEnabled = false;
                                    txtXMAX_A3.IsEnabled = false;
                                    txtYMIN_A3.IsEnabled = false;
                                    txtYMAX_A3.IsEnabled = false;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.SelectedIndex = 1; // bar
                                    cbUnit_A3.SelectedIndex = 0; // adim
                                    cbType_A3.IsEnabled = false;
                                    break;
                                // THERMOCOUPLE K on A3 sets type 0 and unit 0 and locks all four
                                // bounds; its Y pair runs to 1023 but its C pair only to 1000.
                                case ("THERMOCOUPLE K"):
                                    txtName_A3.Text = "THERMO K";
                                    txtXMIN_A3.Value = 0;
                                    txtXMAX_A3.Value = 1023;
                                    txtYMIN_A3.Value = 0;
                                    txtYMAX_A3.Value = 1023;
                                    txtCMIN_A3.Value = 0;
                                    txtCMAX_A3.Value = 1000;
                                    txtXMIN_A3.IsEnabled = false;
                                    txtXMAX_A3.IsEnabled = false;
                                    txtYMIN_A3.IsEnabled = false;
                                    txtYMAX_A3.IsEnabled = false;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.SelectedIndex = 0; // temp
                                    cbUnit_A3.SelectedIndex = 0; // adim
                                    cbType_A3.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 75 mm on A3 sets the name POT 75 and unlocks only
                                // the X minimum, so the X maximum stays fixed at 1023 along with
                                // the 0 to 75 Y range.
                                case ("POTENTIOMETER 75 mm"):
                                    txtName_A3.Text = "POT 75";
                                    txtXMIN_A3.Value = 0;
                                    txtXMAX_A3.Value = 1023;
                                    txtYMIN_A3.Value = 0;
                                    txtYMAX_A3.Value = 75;
                                    txtCMIN_A3.Value = 0;
                                    txtCMAX_A3.Value = 75;
                                    txtXMIN_A3.IsEnabled = true;
                                    txtXMAX_A3.IsEnabled = false;
                                    txtYMIN_A3.IsEnabled = false;
                                    txtYMAX_A3.IsEnabled = false;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.SelectedIndex = 2; // lunghezza
                                    cbUnit_A3.SelectedIndex = 3; // mm
                                    cbType_A3.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 150 mm on A3 gives 150 divided by 1023, about
                                // 0.147 Y units per X unit, twice the 75 mm preset's roughly
                                // 0.073.
                                case ("POTENTIOMETER 150 mm"):
                                    txtName_A3.Text = "POT 150";
                                    txtXMIN_A3.Value = 0;
                                    txtXMAX_A3.Value = 1023;
                                    txtYMIN_A3.Value = 0;
                                    txtYMAX_A3.Value = 150;
                                    txtCMIN_A3.Value = 0;
                                    txtCMAX_A3.Value = 150;
                                    txtXMIN_A3.IsEnabled = true;
                                    txtXMAX_A3.IsEnabled = false;
                                    txtYMIN_A3.IsEnabled = false;
                                    txtYMAX_A3.IsEnabled = false;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.SelectedIndex = 2; // lunghezza
                                    cbUnit_A3.SelectedIndex = 3; // mm
                                    cbType_A3.IsEnabled = false;
                                    break;
                                // LAMBDA on A3 sets Y and C to 0.7 to 1.3 with type 6 and unit 0.
                                // Picking it after GENERAL locks the type combo again, the one
                                // GENERAL had enabled.
                                case ("LAMBDA"):
                                    txtName_A3.Text = "LAMBDA";
                                    txtXMIN_A3.Value = 0;
                                    txtXMAX_A3.Value = 1023;
                                    txtYMIN_A3.Value = 0.7;
                                    txtYMAX_A3.Value = 1.3;
                                    txtCMIN_A3.Value = 0.7;
                                    txtCMAX_A3.Value = 1.3;
                                    txtXMIN_A3.IsEnabled = false;
                                    txtXMAX_A3.IsEnabled = false;
                                    txtYMIN_A3.IsEnabled = false;
                                    txtYMAX_A3.IsEnabled = false;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.SelectedIndex = 6; // LAMBDA
                                    cbUnit_A3.SelectedIndex = 0; // adim
                                    cbType_A3.IsEnabled = false;
                                    break;
                                // IR TEMPERATURE on A3 spreads 150 Y units over the 512-wide X
                                // window from 128 to 640, about 0.293 Y units per X unit, with all
                                // bounds locked.
                                case ("IR TEMPERATURE"):
                                    txtName_A3.Text = "IR TEMP";
                                    txtXMIN_A3.Value = 128;
                                    txtXMAX_A3.Value = 640;
                                    txtYMIN_A3.Value = 0;
                                    txtYMAX_A3.Value = 150;
                                    txtCMIN_A3.Value = 0;
                                    txtCMAX_A3.Value = 150;
                                    txtXMIN_A3.IsEnabled = false;
                                    txtXMAX_A3.IsEnabled = false;
                                    txtYMIN_A3.IsEnabled = false;
                                    txtYMAX_A3.IsEnabled = false;
                                    ckD_A3.IsChecked = true;
                                    ckU_A3.IsChecked = true;
                                    cbType_A3.SelectedIndex = 0; //temp
                                    cbUnit_A3.SelectedIndex = 0; // adim
                                    cbType_A3.IsEnabled = false;
                                    break;
                            }
                        }
                        break;
                    // Channel A4 branch: like the others, it runs only when the sender's Name is
                    // cbSensor_A4 and writes only _A4 controls.
                    case "cbSensor_A4":
                        // Index -1 ends the A4 branch early, so clearing this combo leaves every
                        // _A4 field at its last preset or edited value.
                        if (!(cbSensor_A4.SelectedIndex < 0))
                        {
                            // The text is read only after the index check, which keeps
                            // SelectedItem non-null for the cast.
                            item = ((ComboBoxItem)cbSensor_A4.SelectedItem).Content.ToString();
                            switch (item)
                            {
                                // GENERAL on A4 names the channel ANALOG 4. It writes type index 8
                                // but no unit index, so the unit shown depends on what the channel
                                // held before.
                                case ("GENERAL"):
                                    txtName_A4.Text = "ANALOG 4";
                                    txtXMIN_A4.Value = 0;
                                    txtXMAX_A4.Value = 1023;
                                    txtYMIN_A4.Value = 0;
                                    txtYMAX_A4.Value = 1023;
                                    txtCMIN_A4.Value = 0;
                                    txtCMAX_A4.Value = 1023;
                                    txtXMIN_A4.IsEnabled = true;
                                    txtXMAX_A4.IsEnabled = true;
                                    txtYMIN_A4.IsEnabled = true;
                                    txtYMAX_A4.IsEnabled = true;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.IsEnabled = true;
                                    cbType_A4.SelectedIndex = 8; // analogico 1 V
                                    break;
                                // HEART RATE on A4 writes unit index 2 and type index 5 and locks
                                // X at 0 to 676. 676 is the only X maximum in this handler that is
                                // neither 1023, 921 nor 640.
                                case ("HEART RATE"):
                                    txtName_A4.Text = "HEART";
                                    txtXMIN_A4.Value = 0;
                                    txtXMAX_A4.Value = 676;
                                    txtYMIN_A4.Value = 0;
                                    txtYMAX_A4.Value = 255;
                                    txtCMIN_A4.Value = 0;
                                    txtCMAX_A4.Value = 255;
                                    txtXMIN_A4.IsEnabled = false;
                                    txtXMAX_A4.IsEnabled = false;
                                    txtYMIN_A4.IsEnabled = false;
                                    txtYMAX_A4.IsEnabled = false;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.SelectedIndex = 5; // freq
                                    cbUnit_A4.SelectedIndex = 2; // bpm
                                    cbType_A4.IsEnabled = false;
                                    break;
                                // TPS on A4 sets Y and C to 0 to 100 with type 3 and unit 0; both
                                // X bounds stay editable and both Y bounds are locked.
                                case ("TPS"):
                                    txtName_A4.Text = "TPS";
                                    txtXMIN_A4.Value = 0;
                                    txtXMAX_A4.Value = 1023;
                                    txtYMIN_A4.Value = 0;
                                    txtYMAX_A4.Value = 100;
                                    txtCMIN_A4.Value = 0;
                                    txtCMAX_A4.Value = 100;
                                    txtXMIN_A4.IsEnabled = true;
                                    txtXMAX_A4.IsEnabled = true;
                                    txtYMIN_A4.IsEnabled = false;
                                    txtYMAX_A4.IsEnabled = false;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.SelectedIndex = 3; // percentuale
                                    cbUnit_A4.SelectedIndex = 0; // adim
                                    cbType_A4.IsEnabled = false;
                                    break;
                                // PRESSURE 69 bar on A4 locks the X window 102 to 921, which sits
                                // 102 units in from each end of 0 to 1023, together with the 0 to
                                // 69 Y range.
                                case ("PRESSURE 69 bar"):
                                    txtName_A4.Text = "PRES 69";
                                    txtXMIN_A4.Value = 102;
                                    txtXMAX_A4.Value = 921;
                                    txtYMIN_A4.Value = 0;
                                    txtYMAX_A4.Value = 69;
                                    txtCMIN_A4.Value = 0;
                                    txtCMAX_A4.Value = 69;
                                    txtXMIN_A4.IsEnabled = false;
                                    txtXMAX_A4.IsEnabled = false;
                                    txtYMIN_A4.IsEnabled = false;
                                    txtYMAX_A4.IsEnabled = false;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.SelectedIndex = 1; // bar
                                    cbUnit_A4.SelectedIndex = 0; // adim
                                    cbType_A4.IsEnabled = false;
                                    break;
                                // PRESSURE 17 bar on A4 keeps the locked 102 to 921 window and
                                // scales Y and C to a 17.2 maximum, with type index 1 and unit
                                // index 0.
                                case ("PRESSURE 17 bar"):
                                    txtName_A4.Text = "PRES 17";
                                    txtXMIN_A4.Value = 102;
                                    txtXMAX_A4.Value = 921;
                                    txtYMIN_A4.Value = 0;
                                    txtYMAX_A4.Value = 17.2;
                                    txtCMIN_A4.Value = 0;
                                    txtCMAX_A4.Value = 17.2;
                                    txtXMIN_A4.IsEnabled = false;
                                    txtXMAX_A4.IsEnabled = false;
                                    txtYMIN_A4.IsEnabled = false;
                                    txtYMAX_A4.IsEnabled = false;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.SelectedIndex = 1; // bar
                                    cbUnit_A4.SelectedIndex = 0; // adim
                                    cbType_A4.IsEnabled = false;
                                    break;
                                // THERMOCOUPLE K on A4 sets the name THERMO K, X and Y to 0 to
                                // 1023 and C to 0 to 1000, with all bounds locked and both type
                                // and unit at index 0.
                                case ("THERMOCOUPLE K"):
                                    txtName_A4.Text = "THERMO K";
                                    txtXMIN_A4.Value = 0;
                                    txtXMAX_A4.Value = 1023;
                                    txtYMIN_A4.Value = 0;
                                    txtYMAX_A4.Value = 1023;
                                    txtCMIN_A4.Value = 0;
                                    txtCMAX_A4.Value = 1000;
                                    txtXMIN_A4.IsEnabled = false;
                                    txtXMAX_A4.IsEnabled = false;
                                    txtYMIN_A4.IsEnabled = false;
                                    txtYMAX_A4.IsEnabled = false;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.SelectedIndex = 0; // temp
                                    cbUnit_A4.SelectedIndex = 0; // adim
                                    cbType_A4.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 75 mm on A4 fixes Y at 0 to 75 with unit index 3.
                                // Moving the unlocked X minimum from 0 to 100, for instance,
                                // leaves an X span of 923.
                                case ("POTENTIOMETER 75 mm"):
                                    txtName_A4.Text = "POT 75";
                                    txtXMIN_A4.Value = 0;
                                    txtXMAX_A4.Value = 1023;
                                    txtYMIN_A4.Value = 0;
                                    txtYMAX_A4.Value = 75;
                                    txtCMIN_A4.Value = 0;
                                    txtCMAX_A4.Value = 75;
                                    txtXMIN_A4.IsEnabled = true;
                                    txtXMAX_A4.IsEnabled = false;
                                    txtYMIN_A4.IsEnabled = false;
                                    txtYMAX_A4.IsEnabled = false;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.SelectedIndex = 2; // lunghezza
                                    cbUnit_A4.SelectedIndex = 3; // mm
                                    cbType_A4.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 150 mm on A4 applies the same single unlocked X
                                // minimum, type 2 and unit 3 as the 75 mm preset, with a Y and C
                                // maximum of 150.
                                case ("POTENTIOMETER 150 mm"):
                                    txtName_A4.Text = "POT 150";
                                    txtXMIN_A4.Value = 0;
                                    txtXMAX_A4.Value = 1023;
                                    txtYMIN_A4.Value = 0;
                                    txtYMAX_A4.Value = 150;
                                    txtCMIN_A4.Value = 0;
                                    txtCMAX_A4.Value = 150;
                                    txtXMIN_A4.IsEnabled = true;
                                    txtXMAX_A4.IsEnabled = false;
                                    txtYMIN_A4.IsEnabled = false;
                                    txtYMAX_A4.IsEnabled = false;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.SelectedIndex = 2; // lunghezza
                                    cbUnit_A4.SelectedIndex = 3; // mm
                                    cbType_A4.IsEnabled = false;
                                    break;
                                // LAMBDA on A4 sets both the Y and the C pair to 0.7 and 1.3; 0.7
                                // is the only non-zero minimum this handler sets on a Y or C
                                // field.
                                case ("LAMBDA"):
                                    txtName_A4.Text = "LAMBDA";
                                    txtXMIN_A4.Value = 0;
                                    txtXMAX_A4.Value = 1023;
                                    txtYMIN_A4.Value = 0.7;
                                    txtYMAX_A4.Value = 1.3;
                                    txtCMIN_A4.Value = 0.7;
                                    txtCMAX_A4.Value = 1.3;
                                    txtXMIN_A4.IsEnabled = false;
                                    txtXMAX_A4.IsEnabled = false;
                                    txtYMIN_A4.IsEnabled = false;
                                    txtYMAX_A4.IsEnabled = false;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.SelectedIndex = 6; // LAMBDA
                                    cbUnit_A4.SelectedIndex = 0; // adim
                                    cbType_A4.IsEnabled = false;
                                    break;
                                // IR TEMPERATURE on A4 locks X at 128 to 640 and Y and C at 0 to
                                // 150; it shares type index 0 with THERMOCOUPLE K and unit index 0
                                // with most presets.
                                case ("IR TEMPERATURE"):
                                    txtName_A4.Text = "IR TEMP";
                                    txtXMIN_A4.Value = 128;
                                    txtXMAX_A4.Value = 640;
                                    txtYMIN_A4.Value = 0;
                                    txtYMAX_A4.Value = 150;
                                    txtCMIN_A4.Value = 0;
                                    txtCMAX_A4.Value = 150;
                                    txtXMIN_A4.IsEnabled = false;
                                    txtXMAX_A4.IsEnabled = false;
                                    txtYMIN_A4.IsEnabled = false;
                                    txtYMAX_A4.IsEnabled = false;
                                    ckD_A4.IsChecked = true;
                                    ckU_A4.IsChecked = true;
                                    cbType_A4.SelectedIndex = 0; //temp
                                    cbUnit_A4.SelectedIndex = 0; // adim
                                    cbType_A4.IsEnabled = false;
                                    break;
                            }
                        }
                        break;
                    // Channel A5 branch: its values match the other channels except for the ANALOG
                    // 5 name given by GENERAL.
                    case "cbSensor_A5":
                        // A cleared A5 selection, at index -1, skips this branch and leaves the
                        // channel's fields as they are.
                        if (!(cbSensor_A5.SelectedIndex < 0))
                        {
                            // The label must equal one of the case strings character for
                            // character, or the A5 switch falls through without changing anything.
                            item = ((ComboBoxItem)cbSensor_A5.SelectedItem).Content.ToString();
                            switch (item)
                            {
                                // Because every specific preset locks at least both Y bounds,
                                // GENERAL is the only way to make all of A5's X and Y bound fields
                                // editable again.
                                case ("GENERAL"):
                                    txtName_A5.Text = "ANALOG 5";
                                    txtXMIN_A5.Value = 0;
                                    txtXMAX_A5.Value = 1023;
                                    txtYMIN_A5.Value = 0;
                                    txtYMAX_A5.Value = 1023;
                                    txtCMIN_A5.Value = 0;
                                    txtCMAX_A5.Value = 1023;
                                    txtXMIN_A5.IsEnabled = true;
                                    txtXMAX_A5.IsEnabled = true;
                                    txtYMIN_A5.IsEnabled = true;
                                    txtYMAX_A5.IsEnabled = true;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.IsEnabled = true;
                                    cbType_A5.SelectedIndex = 8; // analogico 1 V
                                    break;
                                // Switching A5 from GENERAL to HEART RATE locks all four bounds
                                // and the type combo again and moves the unit to index 2; bounds
                                // typed under GENERAL are replaced by 0 to 676 and 0 to 255.
                                case ("HEART RATE"):
                                    txtName_A5.Text = "HEART";
                                    txtXMIN_A5.Value = 0;
                                    txtXMAX_A5.Value = 676;
                                    txtYMIN_A5.Value = 0;
                                    txtYMAX_A5.Value = 255;
                                    txtCMIN_A5.Value = 0;
                                    txtCMAX_A5.Value = 255;
                                    txtXMIN_A5.IsEnabled = false;
                                    txtXMAX_A5.IsEnabled = false;
                                    txtYMIN_A5.IsEnabled = false;
                                    txtYMAX_A5.IsEnabled = false;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.SelectedIndex = 5; // freq
                                    cbUnit_A5.SelectedIndex = 2; // bpm
                                    cbType_A5.IsEnabled = false;
                                    break;
                                // TPS on A5 leaves the X bounds free. A later switch to HEART
                                // RATE, either pressure preset, THERMOCOUPLE K, LAMBDA or IR
                                // TEMPERATURE locks them again, since each of those sets both X
                                // enable flags false.
                                case ("TPS"):
                                    txtName_A5.Text = "TPS";
                                    txtXMIN_A5.Value = 0;
                                    txtXMAX_A5.Value = 1023;
                                    txtYMIN_A5.Value = 0;
                                    txtYMAX_A5.Value = 100;
                                    txtCMIN_A5.Value = 0;
                                    txtCMAX_A5.Value = 100;
                                    txtXMIN_A5.IsEnabled = true;
                                    txtXMAX_A5.IsEnabled = true;
                                    txtYMIN_A5.IsEnabled = false;
                                    txtYMAX_A5.IsEnabled = false;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.SelectedIndex = 3; // percentuale
                                    cbUnit_A5.SelectedIndex = 0; // adim
                                    cbType_A5.IsEnabled = false;
                                    break;
                                // PRESSURE 69 bar on A5 overwrites any X bounds edited under TPS
                                // or GENERAL with the locked 102 to 921 window and pairs it with 0
                                // to 69 for Y and C.
                                case ("PRESSURE 69 bar"):
                                    txtName_A5.Text = "PRES 69";
                                    txtXMIN_A5.Value = 102;
                                    txtXMAX_A5.Value = 921;
                                    txtYMIN_A5.Value = 0;
                                    txtYMAX_A5.Value = 69;
                                    txtCMIN_A5.Value = 0;
                                    txtCMAX_A5.Value = 69;
                                    txtXMIN_A5.IsEnabled = false;
                                    txtXMAX_A5.IsEnabled = false;
                                    txtYMIN_A5.IsEnabled = false;
                                    txtYMAX_A5.IsEnabled = false;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.SelectedIndex = 1; // bar
                                    cbUnit_A5.SelectedIndex = 0; // adim
                                    cbType_A5.IsEnabled = false;
                                    break;
                                // PRESSURE 17 bar on A5 keeps the pressure X window and type index
                                // 1; its Y and C maximum of 17.2 is about a quarter of the 69 used
                                // by the other pressure preset.
                                case ("PRESSURE 17 bar"):
                                    txtName_A5.Text = "PRES 17";
                                    txtXMIN_A5.Value = 102;
                                    txtXMAX_A5.Value = 921;
                                    txtYMIN_A5.Value = 0;
                                    txtYMAX_A5.Value = 17.2;
                                    txtCMIN_A5.Value = 0;
                                    txtCMAX_A5.Value = 17.2;
                                    txtXMIN_A5.IsEnabled = false;
                                    txtXMAX_A5.IsEnabled = false;
                                    txtYMIN_A5.IsEnabled = false;
                                    txtYMAX_A5.IsEnabled = false;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.SelectedIndex = 1; // bar
                                    cbUnit_A5.SelectedIndex = 0; // adim
                                    cbType_A5.IsEnabled = false;
                                    break;
                                // THERMOCOUPLE K on A5 writes C as 0 to 1000 beside a Y of 0 to
                                // 1023, so the C and Y pairs on this channel differ only at the
                                // top end, by 23.
                                case ("THERMOCOUPLE K"):
                                    txtName_A5.Text = "THERMO K";
                                    txtXMIN_A5.Value = 0;
                                    txtXMAX_A5.Value = 1023;
                                    txtYMIN_A5.Value = 0;
                                    txtYMAX_A5.Value = 1023;
                                    txtCMIN_A5.Value = 0;
                                    txtCMAX_A5.Value = 1000;
                                    txtXMIN_A5.IsEnabled = false;
                                    txtXMAX_A5.IsEnabled = false;
                                    txtYMIN_A5.IsEnabled = false;
                                    txtYMAX_A5.IsEnabled = false;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.SelectedIndex = 0; // temp
                                    cbUnit_A5.SelectedIndex = 0; // adim
                                    cbType_A5.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 75 mm on A5 unlocks txtXMIN_A5 alone. A user who
                                // sets it to 200 gets an X span of 823 against the locked 0 to 75
                                // Y range, about 10.97 X units per Y unit.
                                case ("POTENTIOMETER 75 mm"):
                                    txtName_A5.Text = "POT 75";
                                    txtXMIN_A5.Value = 0;
                                    txtXMAX_A5.Value = 1023;
                                    txtYMIN_A5.Value = 0;
                                    txtYMAX_A5.Value = 75;
                                    txtCMIN_A5.Value = 0;
                                    txtCMAX_A5.Value = 75;
                                    txtXMIN_A5.IsEnabled = true;
                                    txtXMAX_A5.IsEnabled = false;
                                    txtYMIN_A5.IsEnabled = false;
                                    txtYMAX_A5.IsEnabled = false;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.SelectedIndex = 2; // lunghezza
                                    cbUnit_A5.SelectedIndex = 3; // mm
                                    cbType_A5.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 150 mm on A5 keeps the same lock pattern as the 75
                                // mm preset; with X at its preset 0 to 1023, each Y unit covers
                                // 6.82 X units.
                                case ("POTENTIOMETER 150 mm"):
                                    txtName_A5.Text = "POT 150";
                                    txtXMIN_A5.Value = 0;
                                    txtXMAX_A5.Value = 1023;
                                    txtYMIN_A5.Value = 0;
                                    txtYMAX_A5.Value = 150;
                                    txtCMIN_A5.Value = 0;
                                    txtCMAX_A5.Value = 150;
                                    txtXMIN_A5.IsEnabled = true;
                                    txtXMAX_A5.IsEnabled = false;
                                    txtYMIN_A5.IsEnabled = false;
                                    txtYMAX_A5.IsEnabled = false;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.SelectedIndex = 2; // lunghezza
                                    cbUnit_A5.SelectedIndex = 3; // mm
                                    cbType_A5.IsEnabled = false;
                                    break;
                                // LAMBDA on A5 locks Y and C at 0.7 to 1.3; a Y span of 0.6 means
                                // the whole 1023-wide X range maps to less than one Y unit.
                                case ("LAMBDA"):
                                    txtName_A5.Text = "LAMBDA";
                                    txtXMIN_A5.Value = 0;
                                    txtXMAX_A5.Value = 1023;
                                    txtYMIN_A5.Value = 0.7;
                                    txtYMAX_A5.Value = 1.3;
                                    txtCMIN_A5.Value = 0.7;
                                    txtCMAX_A5.Value = 1.3;
                                    txtXMIN_A5.IsEnabled = false;
                                    txtXMAX_A5.IsEnabled = false;
                                    txtYMIN_A5.IsEnabled = false;
                                    txtYMAX_A5.IsEnabled = false;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.SelectedIndex = 6; // LAMBDA
                                    cbUnit_A5.SelectedIndex = 0; // adim
                                    cbType_A5.IsEnabled = false;
                                    break;
                                // IR TEMPERATURE on A5 sets name IR TEMP, X 128 to 640, Y and C 0
                                // to 150, type 0 and unit 0, with all bounds locked.
                                case ("IR TEMPERATURE"):
                                    txtName_A5.Text = "IR TEMP";
                                    txtXMIN_A5.Value = 128;
                                    txtXMAX_A5.Value = 640;
                                    txtYMIN_A5.Value = 0;
                                    txtYMAX_A5.Value = 150;
                                    txtCMIN_A5.Value = 0;
                                    txtCMAX_A5.Value = 150;
                                    txtXMIN_A5.IsEnabled = false;
                                    txtXMAX_A5.IsEnabled = false;
                                    txtYMIN_A5.IsEnabled = false;
                                    txtYMAX_A5.IsEnabled = false;
                                    ckD_A5.IsChecked = true;
                                    ckU_A5.IsChecked = true;
                                    cbType_A5.SelectedIndex = 0; //temp
                                    cbUnit_A5.SelectedIndex = 0; // adim
                                    cbType_A5.IsEnabled = false;
                                    break;
                            }
                        }
                        break;
                    // Channel A6 branch, writing only the _A6 controls; the sensor combo's Name
                    // must be exactly cbSensor_A6 for this block to run.
                    case "cbSensor_A6":
                        // With no selection the A6 branch does nothing, so the previous preset's
                        // values and locks on this channel remain in place.
                        if (!(cbSensor_A6.SelectedIndex < 0))
                        {
                            // The selected ComboBoxItem's content gives the preset label for A6.
                            item = ((ComboBoxItem)cbSensor_A6.SelectedItem).Content.ToString();
                            switch (item)
                            {
                                // GENERAL on A6 names the channel ANALOG 6 and resets X, Y and C
                                // to 0 to 1023. Type index 8 is selected after the type combo is
                                // enabled again, so the user can change the type afterwards.
                                case ("GENERAL"):
                                    txtName_A6.Text = "ANALOG 6";
                                    txtXMIN_A6.Value = 0;
                                    txtXMAX_A6.Value = 1023;
                                    txtYMIN_A6.Value = 0;
                                    txtYMAX_A6.Value = 1023;
                                    txtCMIN_A6.Value = 0;
                                    txtCMAX_A6.Value = 1023;
                                    txtXMIN_A6.IsEnabled = true;
                                    txtXMAX_A6.IsEnabled = true;
                                    txtYMIN_A6.IsEnabled = true;
                                    txtYMAX_A6.IsEnabled = true;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.IsEnabled = true;
                                    cbType_A6.SelectedIndex = 8; // analogico 1 V
                                    break;
                                // HEART RATE on A6 sets the only 676 X maximum and the only 255 Y
                                // maximum used by any preset, and locks both.
                                case ("HEART RATE"):
                                    txtName_A6.Text = "HEART";
                                    txtXMIN_A6.Value = 0;
                                    txtXMAX_A6.Value = 676;
                                    txtYMIN_A6.Value = 0;
                                    txtYMAX_A6.Value = 255;
                                    txtCMIN_A6.Value = 0;
                                    txtCMAX_A6.Value = 255;
                                    txtXMIN_A6.IsEnabled = false;
                                    txtXMAX_A6.IsEnabled = false;
                                    txtYMIN_A6.IsEnabled = false;
                                    txtYMAX_A6.IsEnabled = false;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.SelectedIndex = 5; // freq
                                    cbUnit_A6.SelectedIndex = 2; // bpm
                                    cbType_A6.IsEnabled = false;
                                    break;
                                // TPS on A6 gives Y and C a 0 to 100 range with type 3; both X
                                // fields stay enabled, so the preset's 0 and 1023 are only
                                // starting values for X.
                                case ("TPS"):
                                    txtName_A6.Text = "TPS";
                                    txtXMIN_A6.Value = 0;
                                    txtXMAX_A6.Value = 1023;
                                    txtYMIN_A6.Value = 0;
                                    txtYMAX_A6.Value = 100;
                                    txtCMIN_A6.Value = 0;
                                    txtCMAX_A6.Value = 100;
                                    txtXMIN_A6.IsEnabled = true;
                                    txtXMAX_A6.IsEnabled = true;
                                    txtYMIN_A6.IsEnabled = false;
                                    txtYMAX_A6.IsEnabled = false;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.SelectedIndex = 3; // percentuale
                                    cbUnit_A6.SelectedIndex = 0; // adim
                                    cbType_A6.IsEnabled = false;
                                    break;
                                // PRESSURE 69 bar on A6 locks every bound. An X span of 819
                                // against 69 is about 11.87 X units per Y unit, with type 1 and
                                // unit 0.
                                case ("PRESSURE 69 bar"):
                                    txtName_A6.Text = "PRES 69";
                                    txtXMIN_A6.Value = 102;
                                    txtXMAX_A6.Value = 921;
                                    txtYMIN_A6.Value = 0;
                                    txtYMAX_A6.Value = 69;
                                    txtCMIN_A6.Value = 0;
                                    txtCMAX_A6.Value = 69;
                                    txtXMIN_A6.IsEnabled = false;
                                    txtXMAX_A6.IsEnabled = false;
                                    txtYMIN_A6.IsEnabled = false;
                                    txtYMAX_A6.IsEnabled = false;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.SelectedIndex = 1; // bar
                                    cbUnit_A6.SelectedIndex = 0; // adim
                                    cbType_A6.IsEnabled = false;
                                    break;
                                // PRESSURE 17 bar on A6 writes the same locks and X window as
                                // PRESSURE 69 bar, so switching between the two changes only the
                                // name and the Y and C maximum.
                                case ("PRESSURE 17 bar"):
                                    txtName_A6.Text = "PRES 17";
                                    txtXMIN_A6.Value = 102;
                                    txtXMAX_A6.Value = 921;
                                    txtYMIN_A6.Value = 0;
                                    txtYMAX_A6.Value = 17.2;
                                    txtCMIN_A6.Value = 0;
                                    txtCMAX_A6.Value = 17.2;
                                    txtXMIN_A6.IsEnabled = false;
                                    txtXMAX_A6.IsEnabled = false;
                                    txtYMIN_A6.IsEnabled = false;
                                    txtYMAX_A6.IsEnabled = false;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.SelectedIndex = 1; // bar
                                    cbUnit_A6.SelectedIndex = 0; // adim
                                    cbType_A6.IsEnabled = false;
                                    break;
                                // THERMOCOUPLE K on A6 keeps Y at the full 0 to 1023 but caps C at
                                // 1000, and disables the type combo after selecting index 0.
                                case ("THERMOCOUPLE K"):
                                    txtName_A6.Text = "THERMO K";
                                    txtXMIN_A6.Value = 0;
                                    txtXMAX_A6.Value = 1023;
                                    txtYMIN_A6.Value = 0;
                                    txtYMAX_A6.Value = 1023;
                                    txtCMIN_A6.Value = 0;
                                    txtCMAX_A6.Value = 1000;
                                    txtXMIN_A6.IsEnabled = false;
                                    txtXMAX_A6.IsEnabled = false;
                                    txtYMIN_A6.IsEnabled = false;
                                    txtYMAX_A6.IsEnabled = false;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.SelectedIndex = 0; // temp
                                    cbUnit_A6.SelectedIndex = 0; // adim
                                    cbType_A6.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 75 mm on A6 is one of two presets that unlock only
                                // the X minimum; type 2 and unit 3 are set before the type combo
                                // is locked.
                                case ("POTENTIOMETER 75 mm"):
                                    txtName_A6.Text = "POT 75";
                                    txtXMIN_A6.Value = 0;
                                    txtXMAX_A6.Value = 1023;
                                    txtYMIN_A6.Value = 0;
                                    txtYMAX_A6.Value = 75;
                                    txtCMIN_A6.Value = 0;
                                    txtCMAX_A6.Value = 75;
                                    txtXMIN_A6.IsEnabled = true;
                                    txtXMAX_A6.IsEnabled = false;
                                    txtYMIN_A6.IsEnabled = false;
                                    txtYMAX_A6.IsEnabled = false;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.SelectedIndex = 2; // lunghezza
                                    cbUnit_A6.SelectedIndex = 3; // mm
                                    cbType_A6.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 150 mm on A6 sets the name POT 150 and a 0 to 150
                                // Y and C range; the X maximum stays locked at 1023.
                                case ("POTENTIOMETER 150 mm"):
                                    txtName_A6.Text = "POT 150";
                                    txtXMIN_A6.Value = 0;
                                    txtXMAX_A6.Value = 1023;
                                    txtYMIN_A6.Value = 0;
                                    txtYMAX_A6.Value = 150;
                                    txtCMIN_A6.Value = 0;
                                    txtCMAX_A6.Value = 150;
                                    txtXMIN_A6.IsEnabled = true;
                                    txtXMAX_A6.IsEnabled = false;
                                    txtYMIN_A6.IsEnabled = false;
                                    txtYMAX_A6.IsEnabled = false;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.SelectedIndex = 2; // lunghezza
                                    cbUnit_A6.SelectedIndex = 3; // mm
                                    cbType_A6.IsEnabled = false;
                                    break;
                                // LAMBDA on A6 is the only preset where both Y bounds are
                                // fractional, 0.7 and 1.3, and it selects type 6, a type no other
                                // preset uses.
                                case ("LAMBDA"):
                                    txtName_A6.Text = "LAMBDA";
                                    txtXMIN_A6.Value = 0;
                                    txtXMAX_A6.Value = 1023;
                                    txtYMIN_A6.Value = 0.7;
                                    txtYMAX_A6.Value = 1.3;
                                    txtCMIN_A6.Value = 0.7;
                                    txtCMAX_A6.Value = 1.3;
                                    txtXMIN_A6.IsEnabled = false;
                                    txtXMAX_A6.IsEnabled = false;
                                    txtYMIN_A6.IsEnabled = false;
                                    txtYMAX_A6.IsEnabled = false;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.SelectedIndex = 6; // LAMBDA
                                    cbUnit_A6.SelectedIndex = 0; // adim
                                    cbType_A6.IsEnabled = false;
                                    break;
                                // IR TEMPERATURE on A6 locks the 128 to 640 X window. Since 640 is
                                // 5 times 128, the window's upper end is five times its lower end,
                                // and the Y and C range is 0 to 150.
                                case ("IR TEMPERATURE"):
                                    txtName_A6.Text = "IR TEMP";
                                    txtXMIN_A6.Value = 128;
                                    txtXMAX_A6.Value = 640;
                                    txtYMIN_A6.Value = 0;
                                    txtYMAX_A6.Value = 150;
                                    txtCMIN_A6.Value = 0;
                                    txtCMAX_A6.Value = 150;
                                    txtXMIN_A6.IsEnabled = false;
                                    txtXMAX_A6.IsEnabled = false;
                                    txtYMIN_A6.IsEnabled = false;
                                    txtYMAX_A6.IsEnabled = false;
                                    ckD_A6.IsChecked = true;
                                    ckU_A6.IsChecked = true;
                                    cbType_A6.SelectedIndex = 0; //temp
                                    cbUnit_A6.SelectedIndex = 0; // adim
                                    cbType_A6.IsEnabled = false;
                                    break;
                            }
                        }
                        break;
                    // Channel A7 branch: the same ten presets for the _A7 controls, reached only
                    // when the sender is named cbSensor_A7.
                    case "cbSensor_A7":
                        // A7's guard skips the block for index -1, so no cast is attempted on a
                        // null SelectedItem.
                        if (!(cbSensor_A7.SelectedIndex < 0))
                        {
                            // Reading the label from cbSensor_A7 ties this branch to that field's
                            // selected item.
                            item = ((ComboBoxItem)cbSensor_A7.SelectedItem).Content.ToString();
                            switch (item)
                            {
                                // GENERAL on A7 writes the name ANALOG 7; it is the only A7 preset
                                // that sets no unit index and the only one that leaves the type
                                // combo enabled.
                                case ("GENERAL"):
                                    txtName_A7.Text = "ANALOG 7";
                                    txtXMIN_A7.Value = 0;
                                    txtXMAX_A7.Value = 1023;
                                    txtYMIN_A7.Value = 0;
                                    txtYMAX_A7.Value = 1023;
                                    txtCMIN_A7.Value = 0;
                                    txtCMAX_A7.Value = 1023;
                                    txtXMIN_A7.IsEnabled = true;
                                    txtXMAX_A7.IsEnabled = true;
                                    txtYMIN_A7.IsEnabled = true;
                                    txtYMAX_A7.IsEnabled = true;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.IsEnabled = true;
                                    cbType_A7.SelectedIndex = 8; // analogico 1 V
                                    break;
                                // HEART RATE on A7: X 0 to 676 and Y and C 0 to 255, all locked,
                                // type index 5 and unit index 2, with the type combo disabled
                                // last.
                                case ("HEART RATE"):
                                    txtName_A7.Text = "HEART";
                                    txtXMIN_A7.Value = 0;
                                    txtXMAX_A7.Value = 676;
                                    txtYMIN_A7.Value = 0;
                                    txtYMAX_A7.Value = 255;
                                    txtCMIN_A7.Value = 0;
                                    txtCMAX_A7.Value = 255;
                                    txtXMIN_A7.IsEnabled = false;
                                    txtXMAX_A7.IsEnabled = false;
                                    txtYMIN_A7.IsEnabled = false;
                                    txtYMAX_A7.IsEnabled = false;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.SelectedIndex = 5; // freq
                                    cbUnit_A7.SelectedIndex = 2; // bpm
                                    cbType_A7.IsEnabled = false;
                                    break;
                                // TPS on A7 leaves both X bounds and the name editable but locks Y
                                // at 0 to 100; Y and C start equal and share the same 0 to 100
                                // pair.
                                case ("TPS"):
                                    txtName_A7.Text = "TPS";
                                    txtXMIN_A7.Value = 0;
                                    txtXMAX_A7.Value = 1023;
                                    txtYMIN_A7.Value = 0;
                                    txtYMAX_A7.Value = 100;
                                    txtCMIN_A7.Value = 0;
                                    txtCMAX_A7.Value = 100;
                                    txtXMIN_A7.IsEnabled = true;
                                    txtXMAX_A7.IsEnabled = true;
                                    txtYMIN_A7.IsEnabled = false;
                                    txtYMAX_A7.IsEnabled = false;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.SelectedIndex = 3; // percentuale
                                    cbUnit_A7.SelectedIndex = 0; // adim
                                    cbType_A7.IsEnabled = false;
                                    break;
                                // PRESSURE 69 bar on A7 sets X to 102 to 921, which excludes the
                                // 102 units at each end of 0 to 1023, and locks Y and C at 0 to
                                // 69.
                                case ("PRESSURE 69 bar"):
                                    txtName_A7.Text = "PRES 69";
                                    txtXMIN_A7.Value = 102;
                                    txtXMAX_A7.Value = 921;
                                    txtYMIN_A7.Value = 0;
                                    txtYMAX_A7.Value = 69;
                                    txtCMIN_A7.Value = 0;
                                    txtCMAX_A7.Value = 69;
                                    txtXMIN_A7.IsEnabled = false;
                                    txtXMAX_A7.IsEnabled = false;
                                    txtYMIN_A7.IsEnabled = false;
                                    txtYMAX_A7.IsEnabled = false;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.SelectedIndex = 1; // bar
                                    cbUnit_A7.SelectedIndex = 0; // adim
                                    cbType_A7.IsEnabled = false;
                                    break;
                                // PRESSURE 17 bar on A7 pairs the same 819-wide X span with 17.2
                                // in Y and C, about 47.6 X units per Y unit.
                                case ("PRESSURE 17 bar"):
                                    txtName_A7.Text = "PRES 17";
                                    txtXMIN_A7.Value = 102;
                                    txtXMAX_A7.Value = 921;
                                    txtYMIN_A7.Value = 0;
                                    txtYMAX_A7.Value = 17.2;
                                    txtCMIN_A7.Value = 0;
                                    txtCMAX_A7.Value = 17.2;
                                    txtXMIN_A7.IsEnabled = false;
                                    txtXMAX_A7.IsEnabled = false;
                                    txtYMIN_A7.IsEnabled = false;
                                    txtYMAX_A7.IsEnabled = false;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.SelectedIndex = 1; // bar
                                    cbUnit_A7.SelectedIndex = 0; // adim
                                    cbType_A7.IsEnabled = false;
                                    break;
                                // THERMOCOUPLE K on A7 sets name THERMO K and locks all four
                                // bounds; Y reaches 1023 while C stops at 1000.
                                case ("THERMOCOUPLE K"):
                                    txtName_A7.Text = "THERMO K";
                                    txtXMIN_A7.Value = 0;
                                    txtXMAX_A7.Value = 1023;
                                    txtYMIN_A7.Value = 0;
                                    txtYMAX_A7.Value = 1023;
                                    txtCMIN_A7.Value = 0;
                                    txtCMAX_A7.Value = 1000;
                                    txtXMIN_A7.IsEnabled = false;
                                    txtXMAX_A7.IsEnabled = false;
                                    txtYMIN_A7.IsEnabled = false;
                                    txtYMAX_A7.IsEnabled = false;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.SelectedIndex = 0; // temp
                                    cbUnit_A7.SelectedIndex = 0; // adim
                                    cbType_A7.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 75 mm on A7 sets the name POT 75, a 0 to 75 Y and
                                // C range, type 2 and unit 3, with only the X minimum left
                                // editable.
                                case ("POTENTIOMETER 75 mm"):
                                    txtName_A7.Text = "POT 75";
                                    txtXMIN_A7.Value = 0;
                                    txtXMAX_A7.Value = 1023;
                                    txtYMIN_A7.Value = 0;
                                    txtYMAX_A7.Value = 75;
                                    txtCMIN_A7.Value = 0;
                                    txtCMAX_A7.Value = 75;
                                    txtXMIN_A7.IsEnabled = true;
                                    txtXMAX_A7.IsEnabled = false;
                                    txtYMIN_A7.IsEnabled = false;
                                    txtYMAX_A7.IsEnabled = false;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.SelectedIndex = 2; // lunghezza
                                    cbUnit_A7.SelectedIndex = 3; // mm
                                    cbType_A7.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 150 mm on A7 doubles the 75 mm preset's Y and C
                                // maximum to 150 while keeping X at 0 to 1023 and the same single
                                // free X bound.
                                case ("POTENTIOMETER 150 mm"):
                                    txtName_A7.Text = "POT 150";
                                    txtXMIN_A7.Value = 0;
                                    txtXMAX_A7.Value = 1023;
                                    txtYMIN_A7.Value = 0;
                                    txtYMAX_A7.Value = 150;
                                    txtCMIN_A7.Value = 0;
                                    txtCMAX_A7.Value = 150;
                                    txtXMIN_A7.IsEnabled = true;
                                    txtXMAX_A7.IsEnabled = false;
                                    txtYMIN_A7.IsEnabled = false;
                                    txtYMAX_A7.IsEnabled = false;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.SelectedIndex = 2; // lunghezza
                                    cbUnit_A7.SelectedIndex = 3; // mm
                                    cbType_A7.IsEnabled = false;
                                    break;
                                // LAMBDA on A7 locks Y and C at 0.7 to 1.3 and X at 0 to 1023;
                                // unit index 0 is selected before the type combo is disabled.
                                case ("LAMBDA"):
                                    txtName_A7.Text = "LAMBDA";
                                    txtXMIN_A7.Value = 0;
                                    txtXMAX_A7.Value = 1023;
                                    txtYMIN_A7.Value = 0.7;
                                    txtYMAX_A7.Value = 1.3;
                                    txtCMIN_A7.Value = 0.7;
                                    txtCMAX_A7.Value = 1.3;
                                    txtXMIN_A7.IsEnabled = false;
                                    txtXMAX_A7.IsEnabled = false;
                                    txtYMIN_A7.IsEnabled = false;
                                    txtYMAX_A7.IsEnabled = false;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.SelectedIndex = 6; // LAMBDA
                                    cbUnit_A7.SelectedIndex = 0; // adim
                                    cbType_A7.IsEnabled = false;
                                    break;
                                // IR TEMPERATURE on A7 sets the X window 128 to 640 and a 0 to 150
                                // range for Y and C; like every preset but GENERAL, it disables
                                // the type combo after choosing its index.
                                case ("IR TEMPERATURE"):
                                    txtName_A7.Text = "IR TEMP";
                                    txtXMIN_A7.Value = 128;
                                    txtXMAX_A7.Value = 640;
                                    txtYMIN_A7.Value = 0;
                                    txtYMAX_A7.Value = 150;
                                    txtCMIN_A7.Value = 0;
                                    txtCMAX_A7.Value = 150;
                                    txtXMIN_A7.IsEnabled = false;
                                    txtXMAX_A7.IsEnabled = false;
                                    txtYMIN_A7.IsEnabled = false;
                                    txtYMAX_A7.IsEnabled = false;
                                    ckD_A7.IsChecked = true;
                                    ckU_A7.IsChecked = true;
                                    cbType_A7.SelectedIndex = 0; //temp
                                    cbUnit_A7.SelectedIndex = 0; // adim
                                    cbType_A7.IsEnabled = false;
                                    break;
                            }
                        }
                        break;
                    // Channel A8 branch, the last of the eight; it writes only _A8 controls, and
                    // GENERAL names the channel ANALOG 8.
                    case "cbSensor_A8":
                        // Index -1 on cbSensor_A8 leaves every _A8 field unchanged, as on the
                        // other channels.
                        if (!(cbSensor_A8.SelectedIndex < 0))
                        {
                            // The text read here must match one of the ten labels exactly, or the
                            // A8 switch makes no change.
                            item = ((ComboBoxItem)cbSensor_A8.SelectedItem).Content.ToString();
                            switch (item)
                            {
                                // GENERAL on A8 unlocks every X and Y bound and the type combo and
                                // writes 0 to 1023 for X, Y and C; a unit left from an earlier
                                // preset, such as index 2 from HEART RATE, remains.
                                case ("GENERAL"):
                                    txtName_A8.Text = "ANALOG 8";
                                    txtXMIN_A8.Value = 0;
                                    txtXMAX_A8.Value = 1023;
                                    txtYMIN_A8.Value = 0;
                                    txtYMAX_A8.Value = 1023;
                                    txtCMIN_A8.Value = 0;
                                    txtCMAX_A8.Value = 1023;
                                    txtXMIN_A8.IsEnabled = true;
                                    txtXMAX_A8.IsEnabled = true;
                                    txtYMIN_A8.IsEnabled = true;
                                    txtYMAX_A8.IsEnabled = true;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.IsEnabled = true;
                                    cbType_A8.SelectedIndex = 8; // analogico 1 V
                                    break;
                                // HEART RATE on A8 replaces any GENERAL bounds with X 0 to 676 and
                                // Y and C 0 to 255 and locks them; 676 divided by 255 is about
                                // 2.65.
                                case ("HEART RATE"):
                                    txtName_A8.Text = "HEART";
                                    txtXMIN_A8.Value = 0;
                                    txtXMAX_A8.Value = 676;
                                    txtYMIN_A8.Value = 0;
                                    txtYMAX_A8.Value = 255;
                                    txtCMIN_A8.Value = 0;
                                    txtCMAX_A8.Value = 255;
                                    txtXMIN_A8.IsEnabled = false;
                                    txtXMAX_A8.IsEnabled = false;
                                    txtYMIN_A8.IsEnabled = false;
                                    txtYMAX_A8.IsEnabled = false;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.SelectedIndex = 5; // freq
                                    cbUnit_A8.SelectedIndex = 2; // bpm
                                    cbType_A8.IsEnabled = false;
                                    break;
                                // TPS on A8 sets 0 to 100 for Y and C with type 3 and unit 0,
                                // locking Y while leaving both X bounds open to edit.
                                case ("TPS"):
                                    txtName_A8.Text = "TPS";
                                    txtXMIN_A8.Value = 0;
                                    txtXMAX_A8.Value = 1023;
                                    txtYMIN_A8.Value = 0;
                                    txtYMAX_A8.Value = 100;
                                    txtCMIN_A8.Value = 0;
                                    txtCMAX_A8.Value = 100;
                                    txtXMIN_A8.IsEnabled = true;
                                    txtXMAX_A8.IsEnabled = true;
                                    txtYMIN_A8.IsEnabled = false;
                                    txtYMAX_A8.IsEnabled = false;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.SelectedIndex = 3; // percentuale
                                    cbUnit_A8.SelectedIndex = 0; // adim
                                    cbType_A8.IsEnabled = false;
                                    break;
                                // PRESSURE 69 bar on A8 locks X at 102 to 921 and Y and C at 0 to
                                // 69, sharing type index 1 with the 17 bar preset.
                                case ("PRESSURE 69 bar"):
                                    txtName_A8.Text = "PRES 69";
                                    txtXMIN_A8.Value = 102;
                                    txtXMAX_A8.Value = 921;
                                    txtYMIN_A8.Value = 0;
                                    txtYMAX_A8.Value = 69;
                                    txtCMIN_A8.Value = 0;
                                    txtCMAX_A8.Value = 69;
                                    txtXMIN_A8.IsEnabled = false;
                                    txtXMAX_A8.IsEnabled = false;
                                    txtYMIN_A8.IsEnabled = false;
                                    txtYMAX_A8.IsEnabled = false;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.SelectedIndex = 1; // bar
                                    cbUnit_A8.SelectedIndex = 0; // adim
                                    cbType_A8.IsEnabled = false;
                                    break;
                                // PRESSURE 17 bar on A8 writes the fractional 17.2 maximum to both
                                // Y and C over the locked 102 to 921 X window.
                                case ("PRESSURE 17 bar"):
                                    txtName_A8.Text = "PRES 17";
                                    txtXMIN_A8.Value = 102;
                                    txtXMAX_A8.Value = 921;
                                    txtYMIN_A8.Value = 0;
                                    txtYMAX_A8.Value = 17.2;
                                    txtCMIN_A8.Value = 0;
                                    txtCMAX_A8.Value = 17.2;
                                    txtXMIN_A8.IsEnabled = false;
                                    txtXMAX_A8.IsEnabled = false;
                                    txtYMIN_A8.IsEnabled = false;
                                    txtYMAX_A8.IsEnabled = false;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.SelectedIndex = 1; // bar
                                    cbUnit_A8.SelectedIndex = 0; // adim
                                    cbType_A8.IsEnabled = false;
                                    break;
                                // THERMOCOUPLE K on A8 sets C to 0 to 1000 while Y stays 0 to
                                // 1023; this is the only branch where the two pairs diverge.
                                case ("THERMOCOUPLE K"):
                                    txtName_A8.Text = "THERMO K";
                                    txtXMIN_A8.Value = 0;
                                    txtXMAX_A8.Value = 1023;
                                    txtYMIN_A8.Value = 0;
                                    txtYMAX_A8.Value = 1023;
                                    txtCMIN_A8.Value = 0;
                                    txtCMAX_A8.Value = 1000;
                                    txtXMIN_A8.IsEnabled = false;
                                    txtXMAX_A8.IsEnabled = false;
                                    txtYMIN_A8.IsEnabled = false;
                                    txtYMAX_A8.IsEnabled = false;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.SelectedIndex = 0; // temp
                                    cbUnit_A8.SelectedIndex = 0; // adim
                                    cbType_A8.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 75 mm on A8 leaves txtXMIN_A8 as the only editable
                                // bound; X runs to the fixed 1023 and Y and C are 0 to 75 under
                                // unit index 3.
                                case ("POTENTIOMETER 75 mm"):
                                    txtName_A8.Text = "POT 75";
                                    txtXMIN_A8.Value = 0;
                                    txtXMAX_A8.Value = 1023;
                                    txtYMIN_A8.Value = 0;
                                    txtYMAX_A8.Value = 75;
                                    txtCMIN_A8.Value = 0;
                                    txtCMAX_A8.Value = 75;
                                    txtXMIN_A8.IsEnabled = true;
                                    txtXMAX_A8.IsEnabled = false;
                                    txtYMIN_A8.IsEnabled = false;
                                    txtYMAX_A8.IsEnabled = false;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.SelectedIndex = 2; // lunghezza
                                    cbUnit_A8.SelectedIndex = 3; // mm
                                    cbType_A8.IsEnabled = false;
                                    break;
                                // POTENTIOMETER 150 mm on A8 uses the same unit 3 and type 2 as
                                // the 75 mm preset, with Y and C at 0 to 150.
                                case ("POTENTIOMETER 150 mm"):
                                    txtName_A8.Text = "POT 150";
                                    txtXMIN_A8.Value = 0;
                                    txtXMAX_A8.Value = 1023;
                                    txtYMIN_A8.Value = 0;
                                    txtYMAX_A8.Value = 150;
                                    txtCMIN_A8.Value = 0;
                                    txtCMAX_A8.Value = 150;
                                    txtXMIN_A8.IsEnabled = true;
                                    txtXMAX_A8.IsEnabled = false;
                                    txtYMIN_A8.IsEnabled = false;
                                    txtYMAX_A8.IsEnabled = false;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.SelectedIndex = 2; // lunghezza
                                    cbUnit_A8.SelectedIndex = 3; // mm
                                    cbType_A8.IsEnabled = false;
                                    break;
                                // LAMBDA on A8 writes the 0.7 to 1.3 pair into Y and C and locks
                                // all four bounds, with type 6 and unit 0.
                                case ("LAMBDA"):
                                    txtName_A8.Text = "LAMBDA";
                                    txtXMIN_A8.Value = 0;
                                    txtXMAX_A8.Value = 1023;
                                    txtYMIN_A8.Value = 0.7;
                                    txtYMAX_A8.Value = 1.3;
                                    txtCMIN_A8.Value = 0.7;
                                    txtCMAX_A8.Value = 1.3;
                                    txtXMIN_A8.IsEnabled = false;
                                    txtXMAX_A8.IsEnabled = false;
                                    txtYMIN_A8.IsEnabled = false;
                                    txtYMAX_A8.IsEnabled = false;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.SelectedIndex = 6; // LAMBDA
                                    cbUnit_A8.SelectedIndex = 0; // adim
                                    cbType_A8.IsEnabled = false;
                                    break;
                                // IR TEMPERATURE on A8 ends the preset list: X is locked at 128 to
                                // 640 and Y and C at 0 to 150, with type and unit both at index 0.
                                case ("IR TEMPERATURE"):
                                    txtName_A8.Text = "IR TEMP";
                                    txtXMIN_A8.Value = 128;
                                    txtXMAX_A8.Value = 640;
                                    txtYMIN_A8.Value = 0;
                                    txtYMAX_A8.Value = 150;
                                    txtCMIN_A8.Value = 0;
                                    txtCMAX_A8.Value = 150;
                                    txtXMIN_A8.IsEnabled = false;
                                    txtXMAX_A8.IsEnabled = false;
                                    txtYMIN_A8.IsEnabled = false;
                                    txtYMAX_A8.IsEnabled = false;
                                    ckD_A8.IsChecked = true;
                                    ckU_A8.IsChecked = true;
                                    cbType_A8.SelectedIndex = 0; //temp
                                    cbUnit_A8.SelectedIndex = 0; // adim
                                    cbType_A8.IsEnabled = false;
                                    break;
                            }
                        }
                        // Leaving the A8 branch is the end of the channel switch; no code runs
                        // after a channel's preset has been applied.
                        break;
                }
            }
        }

        #endregion
    }
}
