/*
 * Shows the main session and up to five extra sessions side by side, each as a lap grid with an
 * info text, a date, a close button, a reference radio button and a session-mode toggle, and
 * passes the user's choices to the WindowContainer host. A click on a lap flips that Giro's Select
 * and asks the host to add or remove the lap, sent 1-based, for the grid's session index; the
 * host's Canali list then decides the row colour when the grid regenerates its rows. nuovoEvento
 * claims a slot in _eventi and moves an extra session grid from GrigliaAppoggio into
 * PannelloEventi, and closing the session frees the slot and moves the grid back. Session mode
 * selects all laps of one session, calls the host's remove with -1 for lap and session, and locks
 * the other toggles and all lap grids until it is switched off. In the handlers, grid k works on
 * ListaEventi[k], so ListaEventi must already hold an entry for each grid in use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF;
using C1.WPF.Toolbar;

namespace IxreTra
{
    /// <summary>
    /// Interaction logic for UserControlEvent.xaml
    /// </summary>
    public partial class UserControlEvent : UserControl
    {
        /// <summary>
        /// Host window, set by the constructor after InitializeComponent and inizializzate have
        /// run, so it is still null during those two calls. It owns ListaEventi, Canali, GiriAttivi
        /// and the add and remove calls that lap clicks go through.
        /// </summary>
        WindowContainer _Container;
        /// <summary>
        /// Slot table for extra sessions: 0 marks a free slot and 1 a slot in use. Slot i belongs
        /// to ListaEventi[i + 1] and to grid giriEvento(i + 1). nuovoEvento claims the lowest free
        /// slot and checkIndiciEventi frees it. The table holds 15 slots, while nuovoEvento has
        /// grids for slots 0 to 4.
        /// </summary>
        int[] _eventi;
        /// <summary>
        /// Lap number of the row that giriEvento_LoadingRow is colouring, taken from that row's
        /// Giro, so rows may load in any order and in any grid.
        /// </summary>
        int riga;

        /// <summary>
        /// One brush per channel colour, shared by all rows of all six grids rather than created
        /// for each LoadingRow event. Channel 1 uses red, channel 2 green and channel 3 yellow.
        /// </summary>
        private System.Windows.Media.SolidColorBrush redBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
        private System.Windows.Media.SolidColorBrush yellowBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
        private System.Windows.Media.SolidColorBrush greenBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.LimeGreen);
        

        /// <summary>
        /// Needs the host window. setMainEvent must run before the main grid shows laps, since
        /// giriEvento gets its ItemsSource only there and in aggiornaGriglie.
        /// </summary>
        public UserControlEvent(WindowContainer wc)
        {
            InitializeComponent();
            // Runs before _Container is assigned, so it must not reach the host. It only builds
            // the slot table.
            inizializzate();
            _Container = wc;
        }

        /// <summary>
        /// Sets up the main session. It binds its laps, fills the info text and date from
        /// ListaEventi[0], and leaves lap 1 selected and added on the host. It then makes session 0
        /// the reference. ListaEventi[0] and its first lap must exist.
        /// </summary>
        public void setMainEvent(Evento e)
        {
            // The main grid is bound to the laps of the session passed in. aggiornaGriglie later
            // rebinds it to ListaEventi[0].Giri.
            giriEvento.ItemsSource = e.Giri;
            // LINGUA.ITALIANO gives the Italian label. Any other value keeps the English one. The other
            // labels come from ControlLanguage.
            string etichettaPista = "Track Name";
            if (_Container.Lingua == (int)LINGUA.ITALIANO) etichettaPista = "Nome Pista";
            // The text is read from ListaEventi[0] rather than from e, so e has to be that same
            // entry for the text to describe the bound laps.
            tipEvento.Text = etichettaPista + ": " + _Container.ListaEventi[0].InfoEvento.Pista + "\n" +
                           _Container.ControlLanguage.Find("lblVeicolo") + ": " + _Container.ListaEventi[0].InfoEvento.Veicolo + "\n" +
                           _Container.ControlLanguage.Find("lblPilota") + ": " + _Container.ListaEventi[0].InfoEvento.Pilota + "\n" +
                           "Note: " + _Container.ListaEventi[0].Note;
            dateEvento.Text = (_Container.ListaEventi[0].InfoEvento.Data).ToString();
            referencesEvento.IsChecked = true;
            // Giri[0] is lap 1. The host receives it as 1 with session 0, the same 1-based
            // numbering that selezioneGiroMouse sends.
            _Container.ListaEventi[0].Giri[0].Select = true;
            // The calls for lap 1 of session 0 alternate four adds with three removes. The
            // sequence ends on an add, so the host's last call agrees with Select set to true
            // above.
            _Container.chiamataEventoAggiungi(1,0);
            _Container.chiamataEventoRimuovi(1,0);
           _Container.chiamataEventoAggiungi(1,0);
            _Container.chiamataEventoRimuovi(1,0);
            _Container.chiamataEventoAggiungi(1, 0);
            _Container.chiamataEventoRimuovi(1, 0);
            _Container.chiamataEventoAggiungi(1, 0);
            modificaReferences(0);//imposta references su evento principale
        }

        /// <summary>
        /// Handles the six session-mode toggles, and the button name picks session index 0 to 5,
        /// which must exist in ListaEventi. Switching on sets ModalitaSessione, reselects laps,
        /// resets the host and the lock state, and then adds with lap 0 for that session. Switching
        /// off deselects that session's laps and unlocks everything. Both paths then rebind the
        /// grids and call the host's aperturaZoomer with the session index.
        /// </summary>
        private void selectSession(Object sender, RoutedEventArgs e)
        {
            // The cast needs the sender to be a C1ToolbarToggleButton. A name outside the six
            // cases does nothing.
            string nomePulsante = ((C1ToolbarToggleButton)sender).Name;
            switch (nomePulsante)
            { 
                case "btnSession":
                    if(btnSession.IsChecked == true)
                    {
                        // The flag has to be set first, because chkSelectAll_Checked reads it to
                        // pick the sessions whose laps become selected.
                        _Container.ListaEventi[0].ModalitaSessione = true;
                        // Laps of every other session lose their selection with their channels.
                        chkSelectAll_Checked(0);
                        // resetStatoGriglie calls the host's remove with (-1, -1) first. It then
                        // leaves only this toggle enabled and disables all six lap grids, so no
                        // lap can be clicked while the mode is on.
                        resetStatoGriglie(0);
                        // Lap 0 is a value the grids never send, since their laps go out 1-based.
                        // Here it is passed with session 0 when the mode is switched on.
                        _Container.chiamataEventoAggiungi(0, 0);
                    }
                    else
                    {
                        _Container.ListaEventi[0].ModalitaSessione = false;
                        // Only this session's laps are deselected, and the other sessions keep
                        // their Select values.
                        chkSelectAll_Unchecked(0);
                        // -1 enables all toggles and lap grids again, after the same host remove
                        // call.
                        resetStatoGriglie(-1);
                    }
                    // Runs after the host calls, so the rows regenerated here are coloured from
                    // the channels those calls left.
                    aggiornaGriglie();
                    // Called in both branches with this session's index.
                    _Container.aperturaZoomer(0);
                    break;

                case "btnSession1":
                    if (btnSession1.IsChecked == true)
                    {
                        _Container.ListaEventi[1].ModalitaSessione = true;
                        chkSelectAll_Checked(1);
                        resetStatoGriglie(1);
                        _Container.chiamataEventoAggiungi(0, 1);
                    }
                    else
                    {
                        _Container.ListaEventi[1].ModalitaSessione = false;
                        chkSelectAll_Unchecked(1);
                        resetStatoGriglie(-1);
                    }
                    aggiornaGriglie();
                    _Container.aperturaZoomer(1);
                    break;

                case "btnSession2":
                    if (btnSession2.IsChecked == true)
                    {
                        _Container.ListaEventi[2].ModalitaSessione = true;
                        chkSelectAll_Checked(2);
                        resetStatoGriglie(2);
                        _Container.chiamataEventoAggiungi(0, 2);
                    }
                    else
                    {
                        _Container.ListaEventi[2].ModalitaSessione = false;
                        chkSelectAll_Unchecked(2);
                        resetStatoGriglie(-1);
                    }
                    aggiornaGriglie();
                    _Container.aperturaZoomer(2);
                    break;

                case "btnSession3":
                    if (btnSession3.IsChecked == true)
                    {
                        _Container.ListaEventi[3].ModalitaSessione = true;
                        chkSelectAll_Checked(3);
                        resetStatoGriglie(3);
                        _Container.chiamataEventoAggiungi(0, 3);
                    }
                    else
                    {
                        _Container.ListaEventi[3].ModalitaSessione = false;
                        chkSelectAll_Unchecked(3);
                        resetStatoGriglie(-1);
                    }
                    aggiornaGriglie();
                    _Container.aperturaZoomer(3);
                    break;

                case "btnSession4":
                    if (btnSession4.IsChecked == true)
                    {
                        _Container.ListaEventi[4].ModalitaSessione = true;
                        chkSelectAll_Checked(4);
                        resetStatoGriglie(4);
                        _Container.chiamataEventoAggiungi(0, 4);
                    }
                    else
                    {
                        _Container.ListaEventi[4].ModalitaSessione = false;
                        chkSelectAll_Unchecked(4);
                        resetStatoGriglie(-1);
                    }
                    aggiornaGriglie();
                    _Container.aperturaZoomer(4);
                    break;

                case "btnSession5":
                    if (btnSession5.IsChecked == true)
                    {
                        _Container.ListaEventi[5].ModalitaSessione = true;
                        chkSelectAll_Checked(5);
                        resetStatoGriglie(5);
                        _Container.chiamataEventoAggiungi(0, 5);
                    }
                    else
                    {
                        _Container.ListaEventi[5].ModalitaSessione = false;
                        chkSelectAll_Unchecked(5);
                        resetStatoGriglie(-1);
                    }
                    aggiornaGriglie();
                    _Container.aperturaZoomer(5);
                    break;

            }

        }

        /// <summary>
        /// Rebinds the main grid every time, and each extra grid whose session is in ListaEventi.
        /// For example, with 4 sessions giriEvento1 to giriEvento3 are rebound. Items.Refresh
        /// regenerates the rows, so LoadingRow colours them again.
        /// </summary>
        public void aggiornaGriglie()
        {
            // ListaEventi[0] is read without a count check, so the list must hold at least the
            // main session.
            giriEvento.Items.Refresh();
            giriEvento.ItemsSource = _Container.ListaEventi[0].Giri;

            if (_Container.ListaEventi.Count >= 2)
            {
                giriEvento1.Items.Refresh();
                giriEvento1.ItemsSource = _Container.ListaEventi[1].Giri;
            }
            if (_Container.ListaEventi.Count >= 3)
            {
                giriEvento2.Items.Refresh();
                giriEvento2.ItemsSource = _Container.ListaEventi[2].Giri;
            }
            if (_Container.ListaEventi.Count >= 4)
            {
                giriEvento3.Items.Refresh();
                giriEvento3.ItemsSource = _Container.ListaEventi[3].Giri;
            }
            if (_Container.ListaEventi.Count >= 5)
            {
                giriEvento4.Items.Refresh();
                giriEvento4.ItemsSource = _Container.ListaEventi[4].Giri;
            }
            if (_Container.ListaEventi.Count >= 6)
            {
                giriEvento5.Items.Refresh();
                giriEvento5.ItemsSource = _Container.ListaEventi[5].Giri;
            }
            
        }

        /// <summary>
        /// Calls chiamataEventoRimuovi(-1, -1) on the host first, whatever i is. With i = -1 it
        /// enables all six toggles and all lap grids. With i from 0 to 5 it leaves only that
        /// session's toggle enabled and disables all lap grids. Any other value only makes the host
        /// call.
        /// </summary>
        private void resetStatoGriglie(int i)
        {
            _Container.chiamataEventoRimuovi(-1,-1);
            switch (i)
            {
                // -1 is the state with no session mode on, so everything is enabled.
                case -1://niente
                    btnSession.IsEnabled = true;
                    btnSession1.IsEnabled = true;
                    btnSession2.IsEnabled = true;
                    btnSession3.IsEnabled = true;
                    btnSession4.IsEnabled = true;
                    btnSession5.IsEnabled = true;
                    changeStatoGiri(0);
                    break;
                // In this state only session 0's toggle is enabled, so it is the only way to
                // switch the mode back off.
                case 0:
                    btnSession.IsEnabled = true;
                    btnSession1.IsEnabled = false;
                    btnSession2.IsEnabled = false;
                    btnSession3.IsEnabled = false;
                    btnSession4.IsEnabled = false;
                    btnSession5.IsEnabled = false;
                    changeStatoGiri(1);
                    break;

                case 1:
                    btnSession.IsEnabled = false;
                    btnSession1.IsEnabled = true;
                    btnSession2.IsEnabled = false;
                    btnSession3.IsEnabled = false;
                    btnSession4.IsEnabled = false;
                    btnSession5.IsEnabled = false;
                    changeStatoGiri(1);
                    break;

                case 2:
                    btnSession.IsEnabled = false;
                    btnSession1.IsEnabled = false;
                    btnSession2.IsEnabled = true;
                    btnSession3.IsEnabled = false;
                    btnSession4.IsEnabled = false;
                    btnSession5.IsEnabled = false;
                    changeStatoGiri(1);
                    break;

                case 3:
                    btnSession.IsEnabled = false;
                    btnSession1.IsEnabled = false;
                    btnSession2.IsEnabled = false;
                    btnSession3.IsEnabled = true;
                    btnSession4.IsEnabled = false;
                    btnSession5.IsEnabled = false;
                    changeStatoGiri(1);
                    break;

                case 4:
                    btnSession.IsEnabled = false;
                    btnSession1.IsEnabled = false;
                    btnSession2.IsEnabled = false;
                    btnSession3.IsEnabled = false;
                    btnSession4.IsEnabled = true;
                    btnSession5.IsEnabled = false;
                    changeStatoGiri(1);
                    break;

                case 5:
                    btnSession.IsEnabled = false;
                    btnSession1.IsEnabled = false;
                    btnSession2.IsEnabled = false;
                    btnSession3.IsEnabled = false;
                    btnSession4.IsEnabled = false;
                    btnSession5.IsEnabled = true;
                    changeStatoGiri(1);
                    break;
            }
        }

        /// <summary>
        /// Sets IsEnabled on all six lap grids. 1 disables them, 0 enables them, and any other
        /// value changes nothing. A disabled WPF element gets no mouse input, so lap clicks do not
        /// reach selezioneGiroMouse while the grids are disabled.
        /// </summary>
        private void changeStatoGiri(int i)
        {
            if (i == 1)
            {
                giriEvento.IsEnabled = false;
                giriEvento1.IsEnabled = false;
                giriEvento2.IsEnabled = false;
                giriEvento3.IsEnabled = false;
                giriEvento4.IsEnabled = false;
                giriEvento5.IsEnabled = false;
            }
            if (i == 0)
            {
                giriEvento.IsEnabled = true;
                giriEvento1.IsEnabled = true;
                giriEvento2.IsEnabled = true;
                giriEvento3.IsEnabled = true;
                giriEvento4.IsEnabled = true;
                giriEvento5.IsEnabled = true;
            }
        }

        /// <summary>
        /// Toggles the selection of the lap under the mouse in the grid that was clicked. A new lap
        /// can only be selected while the host reports fewer than 3 active laps (GiriAttivi &lt;
        /// 3). Deselecting an already selected lap is always allowed. Giri indexes from 0 but laps go
        /// to the host 1-based, so index 0 is lap 1.
        /// </summary>
        private void selezioneGiroMouse(Object sender, MouseButtonEventArgs e)
        {
            // The sender's Name picks the session: giriEvento is session 0 and giriEventoN is
            // session N. An unknown name does nothing.
            string nomeGriglia = ((DataGrid)sender).Name;
            switch (nomeGriglia)
            {
                case "giriEvento":
                    // The lambda lets the helper take the click position relative to each row it
                    // tests. The result is Lap - 1 of the row that was hit, or -1 when the click
                    // missed every row, for example on the header or on empty space below the
                    // rows.
                    int indiceGiro = GetDataGridItemCurrentLapIndex(item => e.GetPosition(item), giriEvento);
                    if (indiceGiro != -1)
                    {
                        // ElementAt(indiceGiro) needs Giri to hold lap k at position k - 1,
                        // because the index came from the row's Lap. Example: with GiriAttivi at
                        // 3, a click on an unselected lap shows the message and changes nothing,
                        // while a click on a selected lap still deselects it.
                        if (_Container.GiriAttivi<3 || _Container.ListaEventi[0].Giri.ElementAt(indiceGiro).Select)
                        {
                            if (!(_Container.ListaEventi[0].Giri.ElementAt(indiceGiro).Select))
                            {
                                _Container.ListaEventi[0].Giri.ElementAt(indiceGiro).Select = true;
                                _Container.chiamataEventoAggiungi(indiceGiro + 1, 0);
                            }
                            else
                            {
                                _Container.ListaEventi[0].Giri.ElementAt(indiceGiro).Select = false;
                                _Container.chiamataEventoRimuovi(indiceGiro + 1, 0);
                            }
                        }
                        else
                        {
                            // Reached when GiriAttivi is 3 or more and the clicked lap is not
                            // selected. No selection changes here.
                            MessageBox.Show("You must select at least 3 laps.", "Selection Lap Informations", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }    
                    }
                    // Runs even when the click missed. It regenerates the rows so LoadingRow
                    // colours the changed lap again.
                    giriEvento.Items.Refresh();
                    break;

                case "giriEvento1":
                    // Session 1 grid, tied to ListaEventi[1]. The flow matches the main grid, with
                    // the same 1-based lap number sent to the host.
                    int indiceGiro1 = GetDataGridItemCurrentLapIndex(item => e.GetPosition(item), giriEvento1);
                    if (indiceGiro1 != -1)
                    {
                        if (_Container.GiriAttivi < 3 || _Container.ListaEventi[1].Giri.ElementAt(indiceGiro1).Select)
                        {
                            // The branches test Select directly, the reverse of the main grid's
                            // negated test, with the same effect: a selected lap is removed and an
                            // unselected one is added.
                            if ((_Container.ListaEventi[1].Giri.ElementAt(indiceGiro1).Select))
                            {
                                _Container.ListaEventi[1].Giri.ElementAt(indiceGiro1).Select = false;
                                _Container.chiamataEventoRimuovi(indiceGiro1 + 1, 1);
                            }
                            else
                            {
                                _Container.ListaEventi[1].Giri.ElementAt(indiceGiro1).Select = true;
                                _Container.chiamataEventoAggiungi(indiceGiro1 + 1, 1);
                            }
                        }
                        else
                        {
                            MessageBox.Show("You must select at least 3 laps.", "Selection Lap Informations", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }  
                    }
                    giriEvento1.Items.Refresh();
                    break;

                case "giriEvento2":
                    int indiceGiro2 = GetDataGridItemCurrentLapIndex(item => e.GetPosition(item), giriEvento2);
                    if (indiceGiro2 != -1)
                    {
                        if (_Container.GiriAttivi < 3 || _Container.ListaEventi[2].Giri.ElementAt(indiceGiro2).Select)
                        {
                            if ((_Container.ListaEventi[2].Giri.ElementAt(indiceGiro2).Select))
                            {
                                _Container.ListaEventi[2].Giri.ElementAt(indiceGiro2).Select = false;
                                _Container.chiamataEventoRimuovi(indiceGiro2 + 1, 2);
                            }
                            else
                            {
                                _Container.ListaEventi[2].Giri.ElementAt(indiceGiro2).Select = true;
                                _Container.chiamataEventoAggiungi(indiceGiro2 + 1, 2);
                            }
                        }
                        else
                        {
                            MessageBox.Show("You must select at least 3 laps.", "Selection Lap Informations", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }  
                    }
                    giriEvento2.Items.Refresh();
                    break;

                case "giriEvento3":
                    int indiceGiro3 = GetDataGridItemCurrentLapIndex(item => e.GetPosition(item), giriEvento3);
                    if (indiceGiro3 != -1)
                    {
                        if (_Container.GiriAttivi < 3 || _Container.ListaEventi[3].Giri.ElementAt(indiceGiro3).Select)
                        {
                            if ((_Container.ListaEventi[3].Giri.ElementAt(indiceGiro3).Select))
                            {
                                _Container.ListaEventi[3].Giri.ElementAt(indiceGiro3).Select = false;
                                _Container.chiamataEventoRimuovi(indiceGiro3 + 1, 3);
                            }
                            else
                            {
                                _Container.ListaEventi[3].Giri.ElementAt(indiceGiro3).Select = true;
                                _Container.chiamataEventoAggiungi(indiceGiro3 + 1, 3);
                            }
                        }
                        else
                        {
                            MessageBox.Show("You must select at least 3 laps.", "Selection Lap Informations", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }  
                    }
                    giriEvento3.Items.Refresh();
                    break;

                case "giriEvento4":
                    int indiceGiro4 = GetDataGridItemCurrentLapIndex(item => e.GetPosition(item), giriEvento4);
                    if (indiceGiro4 != -1)
                    {
                        if (_Container.GiriAttivi < 3 || _Container.ListaEventi[4].Giri.ElementAt(indiceGiro4).Select)
                        {
                            if ((_Container.ListaEventi[4].Giri.ElementAt(indiceGiro4).Select))
                            {
                                _Container.ListaEventi[4].Giri.ElementAt(indiceGiro4).Select = false;
                                _Container.chiamataEventoRimuovi(indiceGiro4 + 1, 4);
                            }
                            else
                            {
                                _Container.ListaEventi[4].Giri.ElementAt(indiceGiro4).Select = true;
                                _Container.chiamataEventoAggiungi(indiceGiro4 + 1, 4);
                            }
                        }
                        else
                        {
                            MessageBox.Show("You must select at least 3 laps.", "Selection Lap Informations", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }  
                    }
                    giriEvento4.Items.Refresh();
                    break;

                case "giriEvento5":
                    int indiceGiro5 = GetDataGridItemCurrentLapIndex(item => e.GetPosition(item), giriEvento5);
                    if (indiceGiro5 != -1)
                    {
                        if (_Container.GiriAttivi < 3 || _Container.ListaEventi[5].Giri.ElementAt(indiceGiro5).Select)
                        {
                            if ((_Container.ListaEventi[5].Giri.ElementAt(indiceGiro5).Select))
                            {
                                _Container.ListaEventi[5].Giri.ElementAt(indiceGiro5).Select = false;
                                _Container.chiamataEventoRimuovi(indiceGiro5 + 1, 5);
                            }
                            else
                            {
                                _Container.ListaEventi[5].Giri.ElementAt(indiceGiro5).Select = true;
                                _Container.chiamataEventoAggiungi(indiceGiro5 + 1, 5);
                            }
                        }
                        else
                        {
                            MessageBox.Show("You must select at least 3 laps.", "Selection Lap Informations", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                    giriEvento5.Items.Refresh();
                    break;
            }
        }

        /// <summary>
        /// Ignores index and walks each session in ListaEventi. Sessions in session mode get all
        /// their laps selected, and all other sessions get all their laps deselected. selectSession
        /// sets ModalitaSessione before this runs, so with one session in the mode only its laps
        /// end up selected.
        /// </summary>
        private void chkSelectAll_Checked(int index)
        {
            
            foreach (Evento e in _Container.ListaEventi)
            {
                // The flag is read per session, so the result does not depend on the index the
                // caller passed.
                if (e.ModalitaSessione)
                {
                    foreach (Giro g in e.Giri)
                        g.Select = true;
                }
                else
                {
                    foreach (Giro g in e.Giri)
                        g.Select = false;
                }
            }

        }

        /// <summary>
        /// Deselects every lap of ListaEventi[index] and leaves the other sessions alone. It makes
        /// no host call; selectSession makes the host call through resetStatoGriglie.
        /// </summary>
        private void chkSelectAll_Unchecked(int index)
        {

            // index must be a valid position in ListaEventi.
            foreach (Giro g in _Container.ListaEventi[index].Giri)
                g.Select = false;

        }

        /// <summary>
        /// Creates the 15-slot table with every slot free (0). This runs before _Container is set.
        /// </summary>
        private void inizializzate()
        { 
            _eventi = new int[15];

        }

        /// <summary>
        /// Shows the next extra session in the lowest free slot. ListaEventi must already hold
        /// entry memoryFree + 1, because its info, date and laps are read from there. Example: with
        /// slots 0 and 1 taken, slot 2 is claimed and grigliaEvento3 shows ListaEventi[3].
        /// </summary>
        public void nuovoEvento()
        {

            int memoryFree = -1;
            // The first free slot is marked used inside the loop, before the switch, and the loop
            // stops there.
            for (int i = 0; i < _eventi.Count(); i++)
            {
                if (_eventi[i] == 0)
                {
                    memoryFree = i;
                    _eventi[i] = 1;
                    break;
                }
            }
            // memoryFree is the slot index. The grid and session index are one higher.
            switch (memoryFree)
            {
                case 0:
                    // The grid is removed from GrigliaAppoggio before it is added to
                    // PannelloEventi, because a WPF element can have only one parent panel, and
                    // adding it while it is still attached throws.
                    GrigliaAppoggio.Children.Remove(grigliaEvento1);
                    grigliaEvento1.Visibility = Visibility.Visible;
                    
                    // Unlike the main session, these labels are fixed English text and do not come
                    // from ControlLanguage.
                    tipEvento1.Text = "Track Name: " + _Container.ListaEventi[1].InfoEvento.Pista + "\n" +
                                  "Vehicle Name: " + _Container.ListaEventi[1].InfoEvento.Veicolo + "\n" +
                                  "Driver Name: " + _Container.ListaEventi[1].InfoEvento.Pilota + "\n" +
                                  "Note: " + _Container.ListaEventi[1].Note;
                    dateEvento1.Text = (_Container.ListaEventi[1].InfoEvento.Data).ToString();
                    PannelloEventi.Children.Add(grigliaEvento1);
                    // memoryFree + 1 is 1 here, the same session index used for the labels above.
                    this.giriEvento1.ItemsSource = _Container.ListaEventi[memoryFree+1].Giri;

                    break;
                case 1:
                    GrigliaAppoggio.Children.Remove(grigliaEvento2);
                    grigliaEvento2.Visibility = Visibility.Visible;
                    tipEvento2.Text = "Track Name: " + _Container.ListaEventi[2].InfoEvento.Pista + "\n" +
                                  "Vehicle Name: " + _Container.ListaEventi[2].InfoEvento.Veicolo + "\n" +
                                  "Driver Name: " + _Container.ListaEventi[2].InfoEvento.Pilota + "\n" +
                                  "Note: " + _Container.ListaEventi[2].Note;
                    dateEvento2.Text = (_Container.ListaEventi[2].InfoEvento.Data).ToString();
                    PannelloEventi.Children.Add(grigliaEvento2);
                    this.giriEvento2.ItemsSource = _Container.ListaEventi[memoryFree+1].Giri;
                    break;
                case 2:
                    GrigliaAppoggio.Children.Remove(grigliaEvento3);
                    grigliaEvento3.Visibility = Visibility.Visible;
                    tipEvento3.Text = "Track Name: " + _Container.ListaEventi[3].InfoEvento.Pista + "\n" +
                                  "Vehicle Name: " + _Container.ListaEventi[3].InfoEvento.Veicolo + "\n" +
                                  "Driver Name: " + _Container.ListaEventi[3].InfoEvento.Pilota + "\n" +
                                  "Note: " + _Container.ListaEventi[3].Note;
                    dateEvento3.Text = (_Container.ListaEventi[3].InfoEvento.Data).ToString();
                    PannelloEventi.Children.Add(grigliaEvento3);
                    this.giriEvento3.ItemsSource = _Container.ListaEventi[memoryFree+1].Giri;
                    break;
                case 3:
                    GrigliaAppoggio.Children.Remove(grigliaEvento4);
                    grigliaEvento4.Visibility = Visibility.Visible;
                    tipEvento4.Text = "Track Name: " + _Container.ListaEventi[4].InfoEvento.Pista + "\n" +
                                  "Vehicle Name: " + _Container.ListaEventi[4].InfoEvento.Veicolo + "\n" +
                                  "Driver Name: " + _Container.ListaEventi[4].InfoEvento.Pilota + "\n" +
                                  "Note: " + _Container.ListaEventi[4].Note;
                    dateEvento4.Text = (_Container.ListaEventi[4].InfoEvento.Data).ToString();
                    PannelloEventi.Children.Add(grigliaEvento4);
                    this.giriEvento4.ItemsSource = _Container.ListaEventi[memoryFree+1].Giri;
                    break;
                case 4:
                    GrigliaAppoggio.Children.Remove(grigliaEvento5);
                    grigliaEvento5.Visibility = Visibility.Visible;
                    tipEvento5.Text = "Track Name: " + _Container.ListaEventi[5].InfoEvento.Pista + "\n" +
                                  "Vehicle Name: " + _Container.ListaEventi[5].InfoEvento.Veicolo + "\n" +
                                  "Driver Name: " + _Container.ListaEventi[5].InfoEvento.Pilota + "\n" +
                                  "Note: " + _Container.ListaEventi[5].Note;
                    dateEvento5.Text = (_Container.ListaEventi[5].InfoEvento.Data).ToString();
                    PannelloEventi.Children.Add(grigliaEvento5);
                    this.giriEvento5.ItemsSource = _Container.ListaEventi[memoryFree + 1].Giri;
                    break;
                // Reached when no slot is free (memoryFree is -1) or when the claimed slot is 5 or
                // higher.
                default:
                    MessageBox.Show("Memory finished. Please delete an event");
                    break;
            }
           
        }

        /// <summary>
        /// Sends a click on one of the six close buttons to chiudiEvento with its session index.
        /// The sender must be a Button.
        /// </summary>
        private void chiusuraEvento(Object sender, RoutedEventArgs e)
        {
            string nomePulsante = ((Button)sender).Name;
            switch(nomePulsante)
            {
                case "btnChiudi":
                    chiudiEvento(0);
                   break;
                case "btnChiudi1":
                    chiudiEvento(1); 
                   break;
                case "btnChiudi2":
                    chiudiEvento(2);
                    break;
                case "btnChiudi3":
                    chiudiEvento(3); 
                   break;
                case "btnChiudi4":
                    chiudiEvento(4); 
                    break;
                case "btnChiudi5":
                    chiudiEvento(5); 
                    break;
                // Reached only for a Button whose name is not one of the six close buttons.
                default:
                    MessageBox.Show("Error");
                   break;
            }
        }

        /// <summary>
        /// Closes session indice. Session 0 asks for confirmation and then closes the whole host
        /// window. Sessions 1 to 5 are taken off the panel without asking. A session in session
        /// mode is refused with a message.
        /// </summary>
        private void chiudiEvento(int indice)
        {
            switch (indice)
            {
                case 0:
                    // The main session is refused while its session mode is on, the same as the
                    // other sessions.
                    if (!_Container.ListaEventi[0].ModalitaSessione)
                    {
                        // Closing the main session closes the host window, so this case alone asks
                        // for a Yes/No confirmation.
                        if (MessageBox.Show("Close this Session?",
                    "Warning", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                        {
                            // checkIndiciEventi does nothing for index 0, so here the only effect
                            // comes from the Close that follows.
                            checkIndiciEventi(indice);
                            _Container.Close();
                        }
                    }
                    else
                        MessageBox.Show("Deselezionare la modalità sessione");
                    break;
                case 1:
                    if (!_Container.ListaEventi[1].ModalitaSessione)
                    {
                        // Frees slot indice - 1 and flags the session for reset on the host before
                        // the grid leaves the panel.
                        checkIndiciEventi(indice);
                        PannelloEventi.Children.Remove(grigliaEvento1);
                        _Container.chiamataEventoRimuovi(-1, 1);
                        // If the closed session was the reference, the main session's radio button
                        // is checked, so the reference mark moves back to session 0.
                        if (referencesEvento1.IsChecked == true && referencesEvento1.IsChecked != null) referencesEvento.IsChecked = true;
                        grigliaEvento1.Visibility = Visibility.Hidden;
                        // The grid is hidden and put back in GrigliaAppoggio, so nuovoEvento can
                        // take it again the next time its slot is claimed.
                        GrigliaAppoggio.Children.Add(grigliaEvento1);
                    }  
                    else
                        MessageBox.Show("Deselezionare la modalità sessione");
                    break;
                case 2:
                    if (!_Container.ListaEventi[2].ModalitaSessione)
                    {
                        checkIndiciEventi(indice);
                        PannelloEventi.Children.Remove(grigliaEvento2);
                        _Container.chiamataEventoRimuovi(-1, 2);
                        if (referencesEvento2.IsChecked == true && referencesEvento2.IsChecked != null) referencesEvento.IsChecked = true;
                        grigliaEvento2.Visibility = Visibility.Hidden;
                        GrigliaAppoggio.Children.Add(grigliaEvento2);
                    }
                    else
                        MessageBox.Show("Deselezionare la modalità sessione");
                    break;
                case 3:
                    if (!_Container.ListaEventi[3].ModalitaSessione)
                    {
                        checkIndiciEventi(indice);
                        PannelloEventi.Children.Remove(grigliaEvento3);
                        _Container.chiamataEventoRimuovi(-1, 3);
                        if( referencesEvento3.IsChecked == true && referencesEvento3.IsChecked != null) referencesEvento.IsChecked = true;
                        grigliaEvento3.Visibility = Visibility.Hidden;
                        GrigliaAppoggio.Children.Add(grigliaEvento3);
                    }
                    else
                        MessageBox.Show("Deselezionare la modalità sessione");
                    break;
                case 4:
                    if (!_Container.ListaEventi[4].ModalitaSessione)
                    {
                        checkIndiciEventi(indice);
                        PannelloEventi.Children.Remove(grigliaEvento4); 
                        _Container.chiamataEventoRimuovi(-1, 4);
                        if (referencesEvento4.IsChecked == true && referencesEvento4.IsChecked != null) referencesEvento.IsChecked = true;
                        grigliaEvento4.Visibility = Visibility.Hidden;
                        GrigliaAppoggio.Children.Add(grigliaEvento4);
                    }
                    else
                        MessageBox.Show("Deselezionare la modalità sessione");
                    break;
                case 5:
                    if (!_Container.ListaEventi[5].ModalitaSessione)
                    {
                        checkIndiciEventi(indice);
                        PannelloEventi.Children.Remove(grigliaEvento5);
                        _Container.chiamataEventoRimuovi(-1, 5);
                        if (referencesEvento5.IsChecked == true && referencesEvento5.IsChecked != null) referencesEvento.IsChecked = true;
                        grigliaEvento5.Visibility = Visibility.Hidden;
                        GrigliaAppoggio.Children.Add(grigliaEvento5); 
                    }
                    else
                        MessageBox.Show("Deselezionare la modalità sessione");
                    break;
                    
                // Reached only if an index outside 0 to 5 is passed. chiusuraEvento never does
                // that, because its six cases pass 0 to 5.
                default:
                    MessageBox.Show("Error Events Closed");
                    break;
            }
        }

        /// <summary>
        /// Releases the slot of an extra session. Index k frees slot k - 1, sets ModalitaReset on
        /// ListaEventi[k] and calls the host's controlloNumeroEventi. Index 0 has no slot and is
        /// ignored.
        /// </summary>
        private void checkIndiciEventi(int indice)
        {
            if (indice != 0)
            {
                // Example: with slots 0 to 2 in use, closing session 2 frees slot 1. The next
                // nuovoEvento then fills slot 1 with grigliaEvento2 and ListaEventi[2].
                _eventi[indice - 1] = 0;
                _Container.ListaEventi[indice].ModalitaReset = true;
                _Container.controlloNumeroEventi();
            }
        }

        /// <summary>
        /// Maps a reference radio button name to its session index 0 to 5. Other names do nothing.
        /// </summary>
        private void selezionoReferences(Object sender, RoutedEventArgs e)
        {
            string nomePulsante = ((RadioButton)sender).Name;
            switch (nomePulsante)
            {
                case "referencesEvento":
                    modificaReferences(0);
                    break;
                case "referencesEvento1":
                    modificaReferences(1);
                    break;
                case "referencesEvento2":
                    modificaReferences(2);
                    break;
                case "referencesEvento3":
                    modificaReferences(3);
                    break;
                case "referencesEvento4":
                    modificaReferences(4);
                    break;
                case "referencesEvento5":
                    modificaReferences(5);
                    break;
             }
        }

        /// <summary>
        /// Checks only the radio button of session evento and unchecks the other five, then passes
        /// the index to the host's modificaReferences. Values outside 0 to 5 change nothing, not
        /// even on the host.
        /// </summary>
        private void modificaReferences(int evento)
        {
            switch (evento)
            { 
                case 0:
                    referencesEvento.IsChecked = true;
                    referencesEvento1.IsChecked = false;
                    referencesEvento2.IsChecked = false;
                    referencesEvento3.IsChecked = false;
                    referencesEvento4.IsChecked = false;
                    referencesEvento5.IsChecked = false;
                    _Container.modificaReferences(0);
                    break;
                case 1:
                    referencesEvento.IsChecked = false;
                    referencesEvento1.IsChecked = true;
                    referencesEvento2.IsChecked = false;
                    referencesEvento3.IsChecked = false;
                    referencesEvento4.IsChecked = false;
                    referencesEvento5.IsChecked = false;
                    _Container.modificaReferences(1);
                    break;
                case 2:
                    referencesEvento.IsChecked = false;
                    referencesEvento1.IsChecked = false;
                    referencesEvento2.IsChecked = true;
                    referencesEvento3.IsChecked = false;
                    referencesEvento4.IsChecked = false;
                    referencesEvento5.IsChecked = false;
                    _Container.modificaReferences(2);
                    break;
                case 3:
                    referencesEvento.IsChecked = false;
                    referencesEvento1.IsChecked = false;
                    referencesEvento2.IsChecked = false;
                    referencesEvento3.IsChecked = true;
                    referencesEvento4.IsChecked = false;
                    referencesEvento5.IsChecked = false;
                    _Container.modificaReferences(3);
                    break;
                case 4:
                    referencesEvento.IsChecked = false;
                    referencesEvento1.IsChecked = false;
                    referencesEvento2.IsChecked = false;
                    referencesEvento3.IsChecked = false;
                    referencesEvento4.IsChecked = true;
                    referencesEvento5.IsChecked = false;
                    _Container.modificaReferences(4);
                    break;
                case 5:
                    referencesEvento.IsChecked = false;
                    referencesEvento1.IsChecked = false;
                    referencesEvento2.IsChecked = false;
                    referencesEvento3.IsChecked = false;
                    referencesEvento4.IsChecked = false;
                    referencesEvento5.IsChecked = true;
                    _Container.modificaReferences(5);
                    break;
            }

        }

        /// <summary>
        /// Finds the row under the mouse by hit-testing each row in its own coordinates and returns
        /// the index in Giri (Lap - 1) of the first row that contains the point, so a grid sorted by
        /// a column still gives its own lap. It returns -1 if no row matches. Rows without a
        /// container, such as virtualized rows off screen, are skipped.
        /// </summary>
        private int GetDataGridItemCurrentLapIndex(GetDragDropPosition pos, DataGrid data)
        {
            int curIndex = -1;
            // Walks the grid's Items up to its count. Rows with no container are skipped by the
            // null test below.
            for (int i = 0; i < data.Items.Count; i++)
            {
                DataGridRow itm = GetDataGridRowItem(i, data);
                if (itm != null && IsTheMouseOnTargetRow(itm, pos))
                {
                    // The row's item must be a Giro. Lap - 1 turns its 1-based lap into the Giri
                    // index that the callers use with ElementAt.
                    curIndex = ((Giro)itm.Item).Lap - 1;
                    break;
                }
            }
            return curIndex;
        }

        /// <summary>
        /// Returns null while the grid is still generating rows, and for indices whose row is not
        /// realized. The caller skips nulls.
        /// </summary>
        private DataGridRow GetDataGridRowItem(int index, DataGrid data)
        {
            // ContainerFromIndex is only queried once the generator reports ContainersGenerated.
            // Before that, null is returned and the row counts as absent.
            if (data.ItemContainerGenerator.Status != System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
                return null;

            return data.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
        }
        /// <summary>
        /// Both values share the row's coordinate space. GetDescendantBounds gives the bounds of
        /// the row's visual content relative to the row, and pos is called with the row, so the
        /// mouse point is measured from the same origin. Example: with rows 20 units tall, a click
        /// 5 units into a row gives Y = 5, which lies inside its 0 to 20 bounds. For the row above,
        /// the same click gives Y = 25 and misses.
        /// </summary>
        private bool IsTheMouseOnTargetRow(Visual theTarget, GetDragDropPosition pos)
        {
            Rect posBounds = System.Windows.Media.VisualTreeHelper.GetDescendantBounds(theTarget);
            // pos is the delegate built from the click event. The cast needs the row to be an
            // IInputElement, which a DataGridRow is.
            Point mousePos = pos((IInputElement)theTarget);
            return posBounds.Contains(mousePos);
        }

        /// <summary>
        /// Colours a loading row by the channel its lap is assigned to. Channel 1 is red, channel 2
        /// is green and channel 3 is yellow. Unselected laps, and selected laps with no active
        /// channel, keep the default background. The lap number is the row's own Giro.Lap.
        /// </summary>
        private void giriEvento_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Each row's DataContext must be a Giro.
            Giro gs = e.Row.DataContext as Giro;
            // riga is set from this row's own lap on every call, so a value left over from an
            // earlier row is never used here.
            riga = gs.Lap;

            // The grid name picks the session index passed to getChannelOfRow: giriEvento is 0 and
            // giriEventoN is N.
            switch (((DataGrid)sender).Name)
            {
                case "giriEvento":
                    // A selected lap is coloured by the first channel that matches, tested in the
                    // order 1, 2, 3, and the break inside each branch leaves the switch. Example:
                    // lap 4 of session 0, with an active Canale for lap 4, session 0, channel 2,
                    // gets the green brush.
                    if (gs.Select)
                    {
                        // getChannelOfRow scans Canali on each test, so one row can cause up to
                        // three scans.
                        if (getChannelOfRow(riga, 0) == 1)
                        {
                            e.Row.Background = redBrush;
                            // When the row is the session's last lap (Lap equal to the lap count),
                            // riga is set back to 0.
                            if (riga == _Container.ListaEventi[0].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 0) == 2)
                        {
                            e.Row.Background = greenBrush;
                            if (riga == _Container.ListaEventi[0].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 0) == 3)
                        {
                            e.Row.Background = yellowBrush;
                            if (riga == _Container.ListaEventi[0].Giri.Count())
                                riga = 0;
                            break;
                        }
                    }
                    // Reached for unselected laps and for selected laps with no active channel 1
                    // to 3. The background is not changed here.
                    if (riga == _Container.ListaEventi[0].Giri.Count())
                        riga = 0;
                    break;

                // Sessions 1 to 5 repeat the same steps with their own session index and lap
                // count.
                case "giriEvento1":
                    if (gs.Select)
                    {
                        if (getChannelOfRow(riga, 1) == 1)
                        {
                            e.Row.Background = redBrush;
                            if (riga == _Container.ListaEventi[1].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 1) == 2)
                        {
                            e.Row.Background = greenBrush;
                            if (riga == _Container.ListaEventi[1].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 1) == 3)
                        {
                            e.Row.Background = yellowBrush;
                            if (riga == _Container.ListaEventi[1].Giri.Count())
                                riga = 0;
                            break;
                        }
                    }
                    if (riga == _Container.ListaEventi[1].Giri.Count())
                        riga = 0;
                    break;

                case "giriEvento2":
                    if (gs.Select)
                    {
                        if (getChannelOfRow(riga, 2) == 1)
                        {
                            e.Row.Background = redBrush;
                            if (riga == _Container.ListaEventi[2].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 2) == 2)
                        {
                            e.Row.Background = greenBrush;
                            if (riga == _Container.ListaEventi[2].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 2) == 3)
                        {
                            e.Row.Background = yellowBrush;
                            if (riga == _Container.ListaEventi[2].Giri.Count())
                                riga = 0;
                            break;
                        }
                    }
                    if (riga == _Container.ListaEventi[2].Giri.Count())
                        riga = 0;
                    break;

                case "giriEvento3":
                    if (gs.Select)
                    {
                        if (getChannelOfRow(riga, 3) == 1)
                        {
                            e.Row.Background = redBrush;
                            if (riga == _Container.ListaEventi[3].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 3) == 2)
                        {
                            e.Row.Background = greenBrush;
                            if (riga == _Container.ListaEventi[3].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 3) == 3)
                        {
                            e.Row.Background = yellowBrush;
                            if (riga == _Container.ListaEventi[3].Giri.Count())
                                riga = 0;
                            break;
                        }
                    }
                    if (riga == _Container.ListaEventi[3].Giri.Count())
                        riga = 0;
                    break;

                case "giriEvento4":
                    if (gs.Select)
                    {
                        if (getChannelOfRow(riga, 4) == 1)
                        {
                            e.Row.Background = redBrush;
                            if (riga == _Container.ListaEventi[4].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 4) == 2)
                        {
                            e.Row.Background = greenBrush;
                            if (riga == _Container.ListaEventi[4].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 4) == 3)
                        {
                            e.Row.Background = yellowBrush;
                            if (riga == _Container.ListaEventi[4].Giri.Count())
                                riga = 0;
                            break;
                        }
                    }
                    if (riga == _Container.ListaEventi[4].Giri.Count())
                        riga = 0;
                    break;

                case "giriEvento5":
                    if (gs.Select)
                    {
                        if (getChannelOfRow(riga, 5) == 1)
                        {
                            e.Row.Background = redBrush;
                            if (riga == _Container.ListaEventi[5].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 5) == 2)
                        {
                            e.Row.Background = greenBrush;
                            if (riga == _Container.ListaEventi[5].Giri.Count())
                                riga = 0;
                            break;
                        }
                        if (getChannelOfRow(riga, 5) == 3)
                        {
                            e.Row.Background = yellowBrush;
                            if (riga == _Container.ListaEventi[5].Giri.Count())
                                riga = 0;
                            break;
                        }
                    }
                    if (riga == _Container.ListaEventi[5].Giri.Count())
                        riga = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the channel number of the first active Canale in the host's Canali that matches
        /// the lap and session index, or -1 when none matches. The lap uses the same 1-based
        /// numbering as Giro.Lap and as the laps selezioneGiroMouse sends. Example: with an
        /// inactive entry for lap 2, session 1, channel 1 and an active entry for lap 2, session 1,
        /// channel 3, the result is 3.
        /// </summary>
        private int getChannelOfRow(int lap, int evento)
        {
            foreach (Canale c in _Container.Canali)
            {
                // All three conditions must hold. An entry for the right lap in another session,
                // or an inactive entry, is passed over.
                if (c.lap == lap && c.evento == evento && c.attivo)
                    return c.canale;
                    
            }
            return -1;
        }
    }
}
