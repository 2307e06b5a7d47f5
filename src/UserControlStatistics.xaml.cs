/*
 * Shows a table of telemetry channels, with one row per channel and three text columns, and fills
 * one column at a time from a single Record. The constructor builds the fixed list of rows, sets
 * every column to "0" and binds the list to DataGridStatistics. aggiornaStatistics then finds rows
 * by their name, overwrites the chosen column in place and asks the grid to re-read its items. The
 * Time row is the only one that needs more than the record: it subtracts the first sample time of
 * a lap looked up in the container's ListaEventi and formats the difference. When the control
 * loads, the container's Lingua picks which label image fills statisticheLabel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Reflection;
using System.Windows.Resources;

namespace IxreTra
{
    public partial class UserControlStatistics : UserControl
    {
        /// <summary>
        /// One table row: nomeVariabile is the channel label and Lap1 to Lap3 are the three value
        /// columns. The columns are strings so the Time row can hold formatted text such as
        /// 01'13"46, while every other row holds the ToString of a record field. The properties are
        /// plain auto-properties with no change notification, which is why aggiornaStatistics
        /// refreshes the grid itself.
        /// </summary>
        class dati
        {
            /// <summary>
            /// This is both the label shown in the grid and the key that aggiornaStatistics
            /// switches on. Changing the text here without changing the matching case string leaves
            /// that row stuck at its initial value.
            /// </summary>
            public String nomeVariabile { get; set; }
            public String Lap1 { get; set; }
            public String Lap2 { get; set; }
            public String Lap3 { get; set; }
        }
        /// <summary>
        /// Created once in the constructor and bound as the grid's ItemsSource. Rows are only
        /// modified in place, never added, removed or replaced, so the grid keeps showing the same
        /// 23 objects.
        /// </summary>
        List<dati> listaDati;
        /// <summary>
        /// Read in two places: ListaEventi in the Time row of aggiornaStatistics, and Lingua in
        /// UserControl_Loaded. It is stored without a null check, so a null wc fails only later,
        /// when one of those two paths runs.
        /// </summary>
        WindowContainer _container;

        public UserControlStatistics(WindowContainer wc)
        {
            // Must run before the binding below, since it creates the named elements
            // DataGridStatistics and statisticheLabel from the XAML.
            this.InitializeComponent();
            this._container = wc;
            // Insert code required on object creation below this point.

            // Fare le liste e poi passare al datagridstatictic
            listaDati = new List<dati>
            {
                new dati { nomeVariabile = "Time", Lap1 = "0", Lap2 = "0", Lap3 = "0" },
                new dati { nomeVariabile = "Speed GPS", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Latitude", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Longitude", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Acc X", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Acc Y", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Acc Z", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },   
                new dati { nomeVariabile = "Direction", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Battery", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Power", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Rpm", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "H2O Temp", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Speed 1", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Speed 2", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Gear", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Analog 1", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Analog 2", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Analog 3", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Analog 4", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Analog 5", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Analog 6", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Analog 7", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },
                new dati { nomeVariabile = "Analog 8", Lap1 = "0", Lap2 = "0", Lap3 = "0"  },

            };
            // The grid reads the properties of these dati objects. Later updates change the same
            // objects, so the binding never has to be set again.
            DataGridStatistics.ItemsSource = listaDati;
        }

        /// <summary>
        /// Writes one record's channel values into a single column of the table: canale 1, 2 or 3
        /// selects Lap1, Lap2 or Lap3. Any other canale leaves every row unchanged. evento and
        /// giro are used only by the Time row.
        /// </summary>
        public void aggiornaStatistics(Int32 canale, Record value, Int32 evento, Int32 giro)
        {
            // Every row is visited and matched by name, and each of the 23 names in the list has a
            // case below. A name without a case would pass through the switch untouched. With
            // canale 1, 2 or 3, the Speed GPS row always reads value, so value must be non-null
            // then; with any other canale the record is never read.
            for (Int32 a = 0; a < listaDati.Count; a++)
            {
                // Matching is an exact, case-sensitive comparison against nomeVariabile, so a
                // row's text and its case label must agree character for character.
                switch (listaDati[a].nomeVariabile)
                {
                    case "Speed GPS":
                        // Each case checks canale against 1, 2 and 3 in turn; at most one of them
                        // matches, so exactly one column is written or none.
                        if (canale == 1)
                        {
                            // Ordinary rows copy the field's default ToString text into the chosen
                            // column, with no rounding or units added.
                            listaDati[a].Lap1 = value.SpeedGps.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.SpeedGps.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.SpeedGps.ToString();
                        }                       
                        break;
                    case "Direction":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Dir.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Dir.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Dir.ToString();
                        }
                        break;
                    case "Gear":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Gear.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Gear.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Gear.ToString();
                        }
                        break;
                    case "Acc X":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.AxisX.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.AxisX.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.AxisX.ToString();
                        }
                        break;
                    case "Acc Y":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.AxisY.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.AxisY.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.AxisY.ToString();
                        }
                        break;
                    case "Acc Z":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.AxisZ.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.AxisZ.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.AxisZ.ToString();
                        }
                        break;
                    case "Battery":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Batt.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Batt.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Batt.ToString();
                        }
                        break;
                    case "Power":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Power.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Power.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Power.ToString();
                        }
                        break;
                    case "Rpm":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Rpm.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Rpm.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Rpm.ToString();
                        }
                        break;
                    case "Speed 1":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Speed1.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Speed1.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Speed1.ToString();
                        }
                        break;
                    case "Speed 2":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Speed2.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Speed2.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Speed2.ToString();
                        }
                        break;
                    case "H2O Temp":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Th20.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Th20.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Th20.ToString();
                        }
                        break;
                    case "Analog 1":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.An1.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.An1.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.An1.ToString();
                        }
                        break;
                    case "Analog 2":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.An2.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.An2.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.An2.ToString();
                        }
                        break;
                    case "Analog 3":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.An3.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.An3.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.An3.ToString();
                        }
                        break;
                    case "Analog 4":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.An4.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.An4.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.An4.ToString();
                        }
                        break;
                    case "Analog 5":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.An5.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.An5.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.An5.ToString();
                        }
                        break;
                    case "Analog 6":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.An6.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.An6.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.An6.ToString();
                        }
                        break;
                    case "Analog 7":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.An7.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.An7.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.An7.ToString();
                        }
                        break;
                    case "Analog 8":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.An8.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.An8.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.An8.ToString();
                        }
                        break;
                    case "Latitude":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Latitudine.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Latitudine.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Latitudine.ToString();
                        }
                        break;
                    case "Longitude":
                        if (canale == 1)
                        {
                            listaDati[a].Lap1 = value.Longitudine.ToString();
                        }
                        if (canale == 2)
                        {
                            listaDati[a].Lap2 = value.Longitudine.ToString();
                        }
                        if (canale == 3)
                        {
                            listaDati[a].Lap3 = value.Longitudine.ToString();
                        }
                        break;
                    // Time is the only row that shows a derived value rather than a raw field, and
                    // the only one that uses evento and giro.
                    case "Time":
                        // A value of -1 in either evento or giro means there is no lap to measure
                        // against. The chosen column is then reset to "0", the same text the
                        // constructor starts with.
                        if (evento != -1 && giro != -1)
                        {
                            if (canale == 1)
                            {
                                // giro is treated as 1-based, so lap n is read at Giri[n - 1], and
                                // Dati[0] is that lap's first sample; evento indexes ListaEventi
                                // directly. The elapsed value is rounded to hundredths before
                                // formatting. Example: a value.Time of 83.456 and a lap start of
                                // 10.0 give 73.456, which rounds to 73.46.
                                Double timeDiff = Math.Round((value.Time - _container.ListaEventi[evento].Giri[giro - 1].Dati[0].Time), 2);
                                // FromSeconds reads the difference as seconds, so 73.46 becomes 1
                                // minute, 13 seconds and 460 milliseconds.
                                TimeSpan pace = TimeSpan.FromSeconds(timeDiff);
                                // Prints minutes, seconds and hundredths (milliseconds divided by
                                // 10), so the example shows 01'13"46. Minutes is the component
                                // within the hour, so an elapsed time of 61 minutes prints as 01.
                                listaDati[a].Lap1 = String.Format("{0:D2}'{1:D2}\"{2:D2}", pace.Minutes, pace.Seconds, pace.Milliseconds / 10);
                            }

                            // Same elapsed-time computation as for column 1, written to Lap2
                            // instead.
                            if (canale == 2)
                            {
                                Double timeDiff = Math.Round((value.Time - _container.ListaEventi[evento].Giri[giro - 1].Dati[0].Time), 2);
                                TimeSpan pace = TimeSpan.FromSeconds(timeDiff);
                                listaDati[a].Lap2 = String.Format("{0:D2}'{1:D2}\"{2:D2}", pace.Minutes, pace.Seconds, pace.Milliseconds / 10);
                            }
                            // Same computation again, written to Lap3.
                            if (canale == 3)
                            {
                                Double timeDiff = Math.Round((value.Time - _container.ListaEventi[evento].Giri[giro - 1].Dati[0].Time), 2);
                                TimeSpan pace = TimeSpan.FromSeconds(timeDiff);
                                listaDati[a].Lap3 = String.Format("{0:D2}'{1:D2}\"{2:D2}", pace.Minutes, pace.Seconds, pace.Milliseconds / 10);
                            }
                        }
                        else
                        {
                            // Only the selected column is reset; the other two columns keep
                            // whatever they last showed.
                            if (canale == 1)
                            {
                                listaDati[a].Lap1 = "0";
                            }
                            if (canale == 2)
                            {
                                listaDati[a].Lap2 = "0";
                            }
                            if (canale == 3)
                            {
                                listaDati[a].Lap3 = "0";
                            }
                        }
                        break;
                }
            }
            // Needed because dati does not notify the grid when a property changes; without this
            // call the cells keep their old text. As a call on a WPF control, it must be made on
            // the control's UI thread.
            DataGridStatistics.Items.Refresh();
        }

        /// <summary>
        /// Chooses the header image by language. The two checks are independent, and a Lingua that
        /// matches neither ITALIANO nor INGLESE leaves statisticheLabel's Fill as it was.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_container.Lingua == (Int32)LINGUA.ITALIANO)
            {
                statisticheLabel.Fill = new ImageBrush(LoadBitmapFromResource("/Resources/statistiche_label.png"));
            }
            if (_container.Lingua == (Int32)LINGUA.INGLESE)
            {
                statisticheLabel.Fill = new ImageBrush(LoadBitmapFromResource("/Resources/statistics_label.png"));
            }
        }

        public static BitmapImage LoadBitmapFromResource(string pathInApplication, Assembly assembly = null)
        {
            // With no assembly given, the resource is looked up in the assembly of the method that
            // called this one, which need not be the assembly that defines this class.
            if (assembly == null)
                assembly = Assembly.GetCallingAssembly();

            // Drops one leading slash because the URI already ends in component/. An empty string
            // throws on the [0] index, and a null path throws on the same access.
            if (pathInApplication[0] == '/')
                pathInApplication = pathInApplication.Substring(1);
            return new BitmapImage(new Uri(@"pack://application:,,,/" + assembly.GetName().Name + ";component/" + pathInApplication, UriKind.Absolute));
        }
    }
    /// <summary>
    /// Pairs a seconds value, Sec, with a lap number, Lap; it has no behaviour of its own.
    /// </summary>
    class meterMethod
    {
        public Double Sec { get; set; } 
        public Int32 Lap { get; set; }
    }
}
