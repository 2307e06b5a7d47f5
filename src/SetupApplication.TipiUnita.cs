/*
 * Code-behind for a setup window that asks for confirmation before closing and keeps eight pairs
 * of combo boxes in step: each type combo, cbType_A1 to cbType_A8, fills its matching unit combo,
 * cbUnit_A1 to cbUnit_A8. Closing can start from a close button handler or from the Escape key;
 * both show the same localized Yes/No prompt built from _ControlLanguage lookups. Only the button
 * path then calls Container.refreshEvento on the owning object, after the window has closed. One
 * SelectionChanged handler serves all eight type combos. It does nothing while initComponent is
 * false, and finds the pair to update by the sender's Name. For each type string it rebuilds the
 * unit list from scratch and selects the first unit.
 */
using C1.WPF.C1Chart;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace IxreTra
{
    public partial class SetupApplication : Window
    {
        /// <summary>
        /// Click handler that closes the window after confirmation and then tells Container to
        /// refresh. The order is confirm, close, then refresh, and each step runs only if the one
        /// before it went ahead.
        /// </summary>
        private void close(object sender, RoutedEventArgs e)
        {
            // Both texts come from the language table. The ?? "" means a key missing from the
            // table shows an empty message or caption instead of passing null to MessageBox.Show.
            // Only an explicit No stops the close; Yes, and any other result the dialog could
            // return, go on to Close().
            if (MessageBox.Show(_ControlLanguage.Find("confermaChiusuraSetup") ?? "", _ControlLanguage.Find("warning") ?? "", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
            {
                // Answering No leaves the window open and Container untouched, so nothing is
                // refreshed.
                return;
            }
            // Close() runs first. Container.refreshEvento therefore runs after the window has
            // closed, not while the setup form is still on screen.
            Close();
            // Container can be null, for example when the window was opened with no owner set. In
            // that case closing is the whole job and the refresh is skipped, which avoids a
            // NullReferenceException.
            if (Container == null)
                return;
            // Asks the owning object to reload after the setup window closes; what it reloads is
            // decided in refreshEvento, not here.
            Container.refreshEvento();
        }

        /// <summary>
        /// KeyDown-style handler that lets Escape close the window with the same confirmation as
        /// the close button. Every other key passes through without effect, and e.Handled is never
        /// set.
        /// </summary>
        private void gestioneTastiera(object sender, KeyEventArgs e)
        {

            // Only Escape is checked; letters, Enter, Tab and the rest fall through with no
            // action.
            if (e.Key == Key.Escape)
            {
                // Same prompt and the same null-to-empty fallbacks as in close. Choosing No
                // cancels, and the window stays open.
                if (MessageBox.Show(_ControlLanguage.Find("confermaChiusuraSetup") ?? "", _ControlLanguage.Find("warning") ?? "", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.No)
                {
                    return;
                }
                // This path calls only Close(). Unlike close, it does not call
                // Container.refreshEvento afterwards, so the owner gets no refresh request when
                // Escape is used.
                Close();
            }
        }
        /// <summary>
        /// Shared SelectionChanged handler for the eight type combos. It reads the chosen type text
        /// and rebuilds the paired unit combo with the units for that type, then selects the first
        /// one. Type combos are matched to unit combos by the number in their names, so cbType_A5
        /// drives only cbUnit_A5.
        /// </summary>
        private void SelectionChangedType(object sender, SelectionChangedEventArgs e)
        {
            // Stays empty unless a type combo has a real selection; it is reassigned in each case
            // before being used in a switch.
            String tipo = "";
            // initComponent gates the whole handler. While it is false, no unit list is touched
            // and the sender is not even cast, so selection changes raised during setup of the
            // form leave the unit combos as they are.
            if (initComponent)
            {
                // The handler assumes it is wired only to ComboBox controls; any other sender type
                // would throw InvalidCastException here once initComponent is true.
                ComboBox cb = (ComboBox)sender;
                // Dispatch is by the control's Name string. A combo whose Name is not one of the
                // eight listed reaches no case and changes nothing.
                switch (cb.Name)
                {
                    // Pair 1: the selected type in cbType_A1 decides the contents of cbUnit_A1.
                    case "cbType_A1":
                        // SelectedIndex is -1 when the selection has been cleared. This guard
                        // skips the update in that case, so cbUnit_A1 keeps its previous list and
                        // SelectedItem is not dereferenced while null.
                        if (cbType_A1.SelectedIndex >= 0)
                        {

                            // The cast needs the type combo's items to be ComboBoxItem objects;
                            // the type name is their Content converted with ToString, so the text
                            // shown in the list is the key matched below.
                            tipo = ((ComboBoxItem)this.cbType_A1.SelectedItem).Content.ToString();
                            // Clearing before adding stops units from piling up. Choosing PRESSURE
                            // twice still leaves exactly bar and psi, not four entries.
                            cbUnit_A1.Items.Clear();
                            // The unit combo is enabled as soon as any type is chosen, before the
                            // type string is checked.
                            cbUnit_A1.IsEnabled = true;
                            // Matching is exact and case-sensitive. A type text not listed here,
                            // such as "Temperature" or "VOLTAGE", leaves cbUnit_A1 cleared,
                            // enabled and empty, with no unit selected.
                            switch (tipo)
                            {
                                // Each case adds its units in a fixed order and then sets
                                // SelectedIndex to 0, so the first unit listed becomes the
                                // default. For TEMPERATURE that is °C.
                                case "TEMPERATURE":
                                    cbUnit_A1.Items.Add("°C");
                                    cbUnit_A1.Items.Add("°F");
                                    // Setting SelectedIndex on the unit combo raises that combo's
                                    // own SelectionChanged event, so any handler attached to it
                                    // runs inside this one.
                                    cbUnit_A1.SelectedIndex = 0;
                                    break;
                                case "PRESSURE":
                                    cbUnit_A1.Items.Add("bar");
                                    cbUnit_A1.Items.Add("psi");
                                    cbUnit_A1.SelectedIndex = 0;
                                    break;
                                // Worked case: choosing LENGTH in cbType_A1 adds seven entries,
                                // km, m, cm, mm, inch, ft and mi, at indexes 0 to 6, and index 0
                                // selects km.
                                case "LENGTH":
                                    cbUnit_A1.Items.Add("km");
                                    cbUnit_A1.Items.Add("m");
                                    cbUnit_A1.Items.Add("cm");
                                    cbUnit_A1.Items.Add("mm");
                                    cbUnit_A1.Items.Add("inch");
                                    cbUnit_A1.Items.Add("ft");
                                    cbUnit_A1.Items.Add("mi");
                                    cbUnit_A1.SelectedIndex = 0;
                                    break;
                                // RATE has a single unit, so the list holds only % and selecting
                                // index 0 always picks it.
                                case "RATE":
                                    cbUnit_A1.Items.Add("%");
                                    cbUnit_A1.SelectedIndex = 0;
                                    break;
                                case "SPEED":
                                    cbUnit_A1.Items.Add("km/h");
                                    cbUnit_A1.Items.Add("mph");
                                    cbUnit_A1.SelectedIndex = 0;
                                    break;
                                case "FREQUENCY":
                                    cbUnit_A1.Items.Add("Hz");
                                    cbUnit_A1.Items.Add("kHz");
                                    cbUnit_A1.Items.Add("bpm");
                                    cbUnit_A1.SelectedIndex = 0;
                                    break;
                                case "LAMBDA":
                                    cbUnit_A1.Items.Add("λ");
                                    cbUnit_A1.Items.Add("AFR");
                                    cbUnit_A1.SelectedIndex = 0;
                                    break;
                                case "ACCELERATION":
                                    cbUnit_A1.Items.Add("g");
                                    cbUnit_A1.Items.Add("m/s^2");
                                    cbUnit_A1.SelectedIndex = 0;
                                    break;
                                // GENERAL gets one placeholder entry, "---", so the unit combo
                                // still shows a selected item instead of being empty.
                                case "GENERAL":
                                    cbUnit_A1.Items.Add("---");
                                    cbUnit_A1.SelectedIndex = 0;
                                    break;

                            }

                        }
                        // Each outer case ends here; the eight blocks share no code, so a change
                        // to the unit lists must be made in every block to keep them the same.
                        break;

                    // Pair 2: cbType_A2 drives cbUnit_A2, using the same type-to-unit table as
                    // pair 1.
                    case "cbType_A2":
                        // A cleared selection, SelectedIndex -1, leaves cbUnit_A2 as it was.
                        if (cbType_A2.SelectedIndex >= 0)
                        {

                            tipo = ((ComboBoxItem)this.cbType_A2.SelectedItem).Content.ToString();
                            // Removes the units from the previous type before the new ones are
                            // added.
                            cbUnit_A2.Items.Clear();
                            cbUnit_A2.IsEnabled = true;
                            // Worked case: switching cbType_A2 from LENGTH to SPEED clears the
                            // seven length units, adds km/h and mph, and selects km/h at index 0.
                            switch (tipo)
                            {
                                case "TEMPERATURE":
                                    cbUnit_A2.Items.Add("°C");
                                    cbUnit_A2.Items.Add("°F");
                                    cbUnit_A2.SelectedIndex = 0;
                                    break;
                                case "PRESSURE":
                                    cbUnit_A2.Items.Add("bar");
                                    cbUnit_A2.Items.Add("psi");
                                    cbUnit_A2.SelectedIndex = 0;
                                    break;
                                case "LENGTH":
                                    cbUnit_A2.Items.Add("km");
                                    cbUnit_A2.Items.Add("m");
                                    cbUnit_A2.Items.Add("cm");
                                    cbUnit_A2.Items.Add("mm");
                                    cbUnit_A2.Items.Add("inch");
                                    cbUnit_A2.Items.Add("ft");
                                    cbUnit_A2.Items.Add("mi");
                                    cbUnit_A2.SelectedIndex = 0;
                                    break;
                                case "RATE":
                                    cbUnit_A2.Items.Add("%");
                                    cbUnit_A2.SelectedIndex = 0;
                                    break;
                                case "SPEED":
                                    cbUnit_A2.Items.Add("km/h");
                                    cbUnit_A2.Items.Add("mph");
                                    cbUnit_A2.SelectedIndex = 0;
                                    break;
                                // FREQUENCY lists three units, Hz, kHz and bpm; Hz is the default
                                // after SelectedIndex = 0.
                                case "FREQUENCY":
                                    cbUnit_A2.Items.Add("Hz");
                                    cbUnit_A2.Items.Add("kHz");
                                    cbUnit_A2.Items.Add("bpm");
                                    cbUnit_A2.SelectedIndex = 0;
                                    break;
                                case "LAMBDA":
                                    cbUnit_A2.Items.Add("λ");
                                    cbUnit_A2.Items.Add("AFR");
                                    cbUnit_A2.SelectedIndex = 0;
                                    break;
                                case "ACCELERATION":
                                    cbUnit_A2.Items.Add("g");
                                    cbUnit_A2.Items.Add("m/s^2");
                                    cbUnit_A2.SelectedIndex = 0;
                                    break;
                                case "GENERAL":
                                    cbUnit_A2.Items.Add("---");
                                    cbUnit_A2.SelectedIndex = 0;
                                    break;

                            }

                        }
                        break;

                    // Pair 3: cbType_A3 drives cbUnit_A3.
                    case "cbType_A3":
                        // The update runs only when an item is selected; index -1 skips it.
                        if (cbType_A3.SelectedIndex >= 0)
                        {

                            // The Content text of the chosen ComboBoxItem becomes the key for the
                            // switch below.
                            tipo = ((ComboBoxItem)this.cbType_A3.SelectedItem).Content.ToString();
                            cbUnit_A3.Items.Clear();
                            cbUnit_A3.IsEnabled = true;
                            // Worked case: choosing ACCELERATION adds g at index 0 and m/s^2 at
                            // index 1, and g is selected.
                            switch (tipo)
                            {
                                case "TEMPERATURE":
                                    cbUnit_A3.Items.Add("°C");
                                    cbUnit_A3.Items.Add("°F");
                                    cbUnit_A3.SelectedIndex = 0;
                                    break;
                                case "PRESSURE":
                                    cbUnit_A3.Items.Add("bar");
                                    cbUnit_A3.Items.Add("psi");
                                    cbUnit_A3.SelectedIndex = 0;
                                    break;
                                case "LENGTH":
                                    cbUnit_A3.Items.Add("km");
                                    cbUnit_A3.Items.Add("m");
                                    cbUnit_A3.Items.Add("cm");
                                    cbUnit_A3.Items.Add("mm");
                                    cbUnit_A3.Items.Add("inch");
                                    cbUnit_A3.Items.Add("ft");
                                    cbUnit_A3.Items.Add("mi");
                                    cbUnit_A3.SelectedIndex = 0;
                                    break;
                                case "RATE":
                                    cbUnit_A3.Items.Add("%");
                                    cbUnit_A3.SelectedIndex = 0;
                                    break;
                                case "SPEED":
                                    cbUnit_A3.Items.Add("km/h");
                                    cbUnit_A3.Items.Add("mph");
                                    cbUnit_A3.SelectedIndex = 0;
                                    break;
                                case "FREQUENCY":
                                    cbUnit_A3.Items.Add("Hz");
                                    cbUnit_A3.Items.Add("kHz");
                                    cbUnit_A3.Items.Add("bpm");
                                    cbUnit_A3.SelectedIndex = 0;
                                    break;
                                // LAMBDA offers λ and AFR, with λ selected first.
                                case "LAMBDA":
                                    cbUnit_A3.Items.Add("λ");
                                    cbUnit_A3.Items.Add("AFR");
                                    cbUnit_A3.SelectedIndex = 0;
                                    break;
                                case "ACCELERATION":
                                    cbUnit_A3.Items.Add("g");
                                    cbUnit_A3.Items.Add("m/s^2");
                                    cbUnit_A3.SelectedIndex = 0;
                                    break;
                                case "GENERAL":
                                    cbUnit_A3.Items.Add("---");
                                    cbUnit_A3.SelectedIndex = 0;
                                    break;

                            }

                        }
                        break;

                    // Pair 4: cbType_A4 drives cbUnit_A4, with the same guard, clear, enable and
                    // fill steps as the other pairs.
                    case "cbType_A4":
                        if (cbType_A4.SelectedIndex >= 0)
                        {

                            tipo = ((ComboBoxItem)this.cbType_A4.SelectedItem).Content.ToString();
                            // Clear also drops the unit combo's selection, so a unit from the
                            // previous type never remains selected.
                            cbUnit_A4.Items.Clear();
                            cbUnit_A4.IsEnabled = true;
                            // An unknown type text leaves cbUnit_A4 empty yet enabled, because the
                            // enable step above has already run.
                            switch (tipo)
                            {
                                case "TEMPERATURE":
                                    cbUnit_A4.Items.Add("°C");
                                    cbUnit_A4.Items.Add("°F");
                                    cbUnit_A4.SelectedIndex = 0;
                                    break;
                                // PRESSURE adds bar then psi; bar is at index 0 and becomes the
                                // default.
                                case "PRESSURE":
                                    cbUnit_A4.Items.Add("bar");
                                    cbUnit_A4.Items.Add("psi");
                                    cbUnit_A4.SelectedIndex = 0;
                                    break;
                                case "LENGTH":
                                    cbUnit_A4.Items.Add("km");
                                    cbUnit_A4.Items.Add("m");
                                    cbUnit_A4.Items.Add("cm");
                                    cbUnit_A4.Items.Add("mm");
                                    cbUnit_A4.Items.Add("inch");
                                    cbUnit_A4.Items.Add("ft");
                                    cbUnit_A4.Items.Add("mi");
                                    cbUnit_A4.SelectedIndex = 0;
                                    break;
                                case "RATE":
                                    cbUnit_A4.Items.Add("%");
                                    cbUnit_A4.SelectedIndex = 0;
                                    break;
                                case "SPEED":
                                    cbUnit_A4.Items.Add("km/h");
                                    cbUnit_A4.Items.Add("mph");
                                    cbUnit_A4.SelectedIndex = 0;
                                    break;
                                case "FREQUENCY":
                                    cbUnit_A4.Items.Add("Hz");
                                    cbUnit_A4.Items.Add("kHz");
                                    cbUnit_A4.Items.Add("bpm");
                                    cbUnit_A4.SelectedIndex = 0;
                                    break;
                                case "LAMBDA":
                                    cbUnit_A4.Items.Add("λ");
                                    cbUnit_A4.Items.Add("AFR");
                                    cbUnit_A4.SelectedIndex = 0;
                                    break;
                                case "ACCELERATION":
                                    cbUnit_A4.Items.Add("g");
                                    cbUnit_A4.Items.Add("m/s^2");
                                    cbUnit_A4.SelectedIndex = 0;
                                    break;
                                case "GENERAL":
                                    cbUnit_A4.Items.Add("---");
                                    cbUnit_A4.SelectedIndex = 0;
                                    break;

                            }

                        }
                        break;

                    // Pair 5: cbType_A5 drives cbUnit_A5.
                    case "cbType_A5":
                        // The guard runs before the SelectedItem cast, which would fail on a null
                        // item when nothing is selected.
                        if (cbType_A5.SelectedIndex >= 0)
                        {

                            tipo = ((ComboBoxItem)this.cbType_A5.SelectedItem).Content.ToString();
                            cbUnit_A5.Items.Clear();
                            cbUnit_A5.IsEnabled = true;
                            // Worked case: choosing TEMPERATURE gives cbUnit_A5 two items, °C at
                            // index 0 and °F at index 1, and °C is selected.
                            switch (tipo)
                            {
                                case "TEMPERATURE":
                                    cbUnit_A5.Items.Add("°C");
                                    cbUnit_A5.Items.Add("°F");
                                    cbUnit_A5.SelectedIndex = 0;
                                    break;
                                case "PRESSURE":
                                    cbUnit_A5.Items.Add("bar");
                                    cbUnit_A5.Items.Add("psi");
                                    cbUnit_A5.SelectedIndex = 0;
                                    break;
                                case "LENGTH":
                                    cbUnit_A5.Items.Add("km");
                                    cbUnit_A5.Items.Add("m");
                                    cbUnit_A5.Items.Add("cm");
                                    cbUnit_A5.Items.Add("mm");
                                    cbUnit_A5.Items.Add("inch");
                                    cbUnit_A5.Items.Add("ft");
                                    cbUnit_A5.Items.Add("mi");
                                    cbUnit_A5.SelectedIndex = 0;
                                    break;
                                case "RATE":
                                    cbUnit_A5.Items.Add("%");
                                    cbUnit_A5.SelectedIndex = 0;
                                    break;
                                case "SPEED":
                                    cbUnit_A5.Items.Add("km/h");
                                    cbUnit_A5.Items.Add("mph");
                                    cbUnit_A5.SelectedIndex = 0;
                                    break;
                                case "FREQUENCY":
                                    cbUnit_A5.Items.Add("Hz");
                                    cbUnit_A5.Items.Add("kHz");
                                    cbUnit_A5.Items.Add("bpm");
                                    cbUnit_A5.SelectedIndex = 0;
                                    break;
                                case "LAMBDA":
                                    cbUnit_A5.Items.Add("λ");
                                    cbUnit_A5.Items.Add("AFR");
                                    cbUnit_A5.SelectedIndex = 0;
                                    break;
                                case "ACCELERATION":
                                    cbUnit_A5.Items.Add("g");
                                    cbUnit_A5.Items.Add("m/s^2");
                                    cbUnit_A5.SelectedIndex = 0;
                                    break;
                                case "GENERAL":
                                    cbUnit_A5.Items.Add("---");
                                    cbUnit_A5.SelectedIndex = 0;
                                    break;

                            }

                        }
                        break;

                    // Pair 6: cbType_A6 drives cbUnit_A6.
                    case "cbType_A6":
                        if (cbType_A6.SelectedIndex >= 0)
                        {

                            tipo = ((ComboBoxItem)this.cbType_A6.SelectedItem).Content.ToString();
                            // Clearing then adding means repeated selection events for the same
                            // type always produce the same list.
                            cbUnit_A6.Items.Clear();
                            cbUnit_A6.IsEnabled = true;
                            // Worked case: choosing RATE leaves cbUnit_A6 with one item, %, at
                            // index 0, which is selected.
                            switch (tipo)
                            {
                                case "TEMPERATURE":
                                    cbUnit_A6.Items.Add("°C");
                                    cbUnit_A6.Items.Add("°F");
                                    cbUnit_A6.SelectedIndex = 0;
                                    break;
                                case "PRESSURE":
                                    cbUnit_A6.Items.Add("bar");
                                    cbUnit_A6.Items.Add("psi");
                                    cbUnit_A6.SelectedIndex = 0;
                                    break;
                                case "LENGTH":
                                    cbUnit_A6.Items.Add("km");
                                    cbUnit_A6.Items.Add("m");
                                    cbUnit_A6.Items.Add("cm");
                                    cbUnit_A6.Items.Add("mm");
                                    cbUnit_A6.Items.Add("inch");
                                    cbUnit_A6.Items.Add("ft");
                                    cbUnit_A6.Items.Add("mi");
                                    cbUnit_A6.SelectedIndex = 0;
                                    break;
                                case "RATE":
                                    cbUnit_A6.Items.Add("%");
                                    cbUnit_A6.SelectedIndex = 0;
                                    break;
                                case "SPEED":
                                    cbUnit_A6.Items.Add("km/h");
                                    cbUnit_A6.Items.Add("mph");
                                    cbUnit_A6.SelectedIndex = 0;
                                    break;
                                case "FREQUENCY":
                                    cbUnit_A6.Items.Add("Hz");
                                    cbUnit_A6.Items.Add("kHz");
                                    cbUnit_A6.Items.Add("bpm");
                                    cbUnit_A6.SelectedIndex = 0;
                                    break;
                                case "LAMBDA":
                                    cbUnit_A6.Items.Add("λ");
                                    cbUnit_A6.Items.Add("AFR");
                                    cbUnit_A6.SelectedIndex = 0;
                                    break;
                                case "ACCELERATION":
                                    cbUnit_A6.Items.Add("g");
                                    cbUnit_A6.Items.Add("m/s^2");
                                    cbUnit_A6.SelectedIndex = 0;
                                    break;
                                case "GENERAL":
                                    cbUnit_A6.Items.Add("---");
                                    cbUnit_A6.SelectedIndex = 0;
                                    break;

                            }

                        }
                        break;

                    // Pair 7: cbType_A7 drives cbUnit_A7.
                    case "cbType_A7":
                        if (cbType_A7.SelectedIndex >= 0)
                        {

                            tipo = ((ComboBoxItem)this.cbType_A7.SelectedItem).Content.ToString();
                            cbUnit_A7.Items.Clear();
                            // Enabled here even if the type matches no case below.
                            cbUnit_A7.IsEnabled = true;
                            // Worked case: choosing GENERAL gives cbUnit_A7 the single placeholder
                            // "---", which is then selected.
                            switch (tipo)
                            {
                                case "TEMPERATURE":
                                    cbUnit_A7.Items.Add("°C");
                                    cbUnit_A7.Items.Add("°F");
                                    cbUnit_A7.SelectedIndex = 0;
                                    break;
                                case "PRESSURE":
                                    cbUnit_A7.Items.Add("bar");
                                    cbUnit_A7.Items.Add("psi");
                                    cbUnit_A7.SelectedIndex = 0;
                                    break;
                                case "LENGTH":
                                    cbUnit_A7.Items.Add("km");
                                    cbUnit_A7.Items.Add("m");
                                    cbUnit_A7.Items.Add("cm");
                                    cbUnit_A7.Items.Add("mm");
                                    cbUnit_A7.Items.Add("inch");
                                    cbUnit_A7.Items.Add("ft");
                                    cbUnit_A7.Items.Add("mi");
                                    cbUnit_A7.SelectedIndex = 0;
                                    break;
                                case "RATE":
                                    cbUnit_A7.Items.Add("%");
                                    cbUnit_A7.SelectedIndex = 0;
                                    break;
                                case "SPEED":
                                    cbUnit_A7.Items.Add("km/h");
                                    cbUnit_A7.Items.Add("mph");
                                    cbUnit_A7.SelectedIndex = 0;
                                    break;
                                case "FREQUENCY":
                                    cbUnit_A7.Items.Add("Hz");
                                    cbUnit_A7.Items.Add("kHz");
                                    cbUnit_A7.Items.Add("bpm");
                                    cbUnit_A7.SelectedIndex = 0;
                                    break;
                                case "LAMBDA":
                                    cbUnit_A7.Items.Add("λ");
                                    cbUnit_A7.Items.Add("AFR");
                                    cbUnit_A7.SelectedIndex = 0;
                                    break;
                                case "ACCELERATION":
                                    cbUnit_A7.Items.Add("g");
                                    cbUnit_A7.Items.Add("m/s^2");
                                    cbUnit_A7.SelectedIndex = 0;
                                    break;
                                case "GENERAL":
                                    cbUnit_A7.Items.Add("---");
                                    cbUnit_A7.SelectedIndex = 0;
                                    break;

                            }

                        }
                        break;

                    // Pair 8, the last one handled: cbType_A8 drives cbUnit_A8. A ninth pair would
                    // need its own case added to this switch.
                    case "cbType_A8":
                        if (cbType_A8.SelectedIndex >= 0)
                        {

                            tipo = ((ComboBoxItem)this.cbType_A8.SelectedItem).Content.ToString();
                            // The previous unit list is emptied before refilling, as in every
                            // other pair.
                            cbUnit_A8.Items.Clear();
                            cbUnit_A8.IsEnabled = true;
                            // Worked case: choosing FREQUENCY adds Hz, kHz and bpm at indexes 0 to
                            // 2, and Hz is selected.
                            switch (tipo)
                            {
                                case "TEMPERATURE":
                                    cbUnit_A8.Items.Add("°C");
                                    cbUnit_A8.Items.Add("°F");
                                    cbUnit_A8.SelectedIndex = 0;
                                    break;
                                case "PRESSURE":
                                    cbUnit_A8.Items.Add("bar");
                                    cbUnit_A8.Items.Add("psi");
                                    cbUnit_A8.SelectedIndex = 0;
                                    break;
                                case "LENGTH":
                                    cbUnit_A8.Items.Add("km");
                                    cbUnit_A8.Items.Add("m");
                                    cbUnit_A8.Items.Add("cm");
                                    cbUnit_A8.Items.Add("mm");
                                    cbUnit_A8.Items.Add("inch");
                                    cbUnit_A8.Items.Add("ft");
                                    cbUnit_A8.Items.Add("mi");
                                    cbUnit_A8.SelectedIndex = 0;
                                    break;
                                case "RATE":
                                    cbUnit_A8.Items.Add("%");
                                    cbUnit_A8.SelectedIndex = 0;
                                    break;
                                case "SPEED":
                                    cbUnit_A8.Items.Add("km/h");
                                    cbUnit_A8.Items.Add("mph");
                                    cbUnit_A8.SelectedIndex = 0;
                                    break;
                                case "FREQUENCY":
                                    cbUnit_A8.Items.Add("Hz");
                                    cbUnit_A8.Items.Add("kHz");
                                    cbUnit_A8.Items.Add("bpm");
                                    cbUnit_A8.SelectedIndex = 0;
                                    break;
                                case "LAMBDA":
                                    cbUnit_A8.Items.Add("λ");
                                    cbUnit_A8.Items.Add("AFR");
                                    cbUnit_A8.SelectedIndex = 0;
                                    break;
                                case "ACCELERATION":
                                    cbUnit_A8.Items.Add("g");
                                    cbUnit_A8.Items.Add("m/s^2");
                                    cbUnit_A8.SelectedIndex = 0;
                                    break;
                                case "GENERAL":
                                    cbUnit_A8.Items.Add("---");
                                    cbUnit_A8.SelectedIndex = 0;
                                    break;
                            }

                        }
                        // After the last case, control leaves the handler; none of the cases sets
                        // e.Handled.
                        break;

                }


            }
        }
    }
}
