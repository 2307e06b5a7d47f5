/*
 * Feeds single header lines to LetturaDati and checks the object each parser returns. Each kind of
 * line has its own parser: event info, analog channels, logger channels and timing points. A
 * parser keeps its object across calls, so each call returns the fields of every line of that kind
 * read so far. Lines of the wrong kind, or with a field that fails to parse, give null. The last
 * test walks the shipped initFile.SES block by block, in the order elaboraData reads it.
 */
using System;
using System.IO;
using Xunit;

namespace IxreTra.Tests
{
    /// <summary>
    /// The session header parser: each kind of line into its object, lines of the wrong kind,
    /// and the shipped initFile.SES.
    /// </summary>
    public class LetturaDatiTests
    {
        /// <summary>
        /// Every test starts from a new parser on which main() has been called, so no state carries
        /// over from another test.
        /// </summary>
        private static LetturaDati Nuova()
        {
            LetturaDati lettura = new LetturaDati();
            lettura.main();
            return lettura;
        }

        [Fact]
        public void EventLines_SetRevNamesDateZoneAndTrack()
        {
            LetturaDati lettura = Nuova();
            // The REV line and the NAME line fill the same SetupEvento; the second call's result
            // still holds Rev from the first.
            lettura.letturaInfoEvento("*REV=1.0");
            SetupEvento ev = lettura.letturaInfoEvento("*NAME=MARIO ROSSI VEHICLE=KART 125 DATE=14/12/26 TIME=10:30:00 FS=-005 TRACK=SOUTH RING");

            Assert.Equal("1.0", ev.Rev);
            Assert.Equal("MARIO ROSSI", ev.Pilota);
            Assert.Equal("KART 125", ev.Veicolo);
            // DATE and TIME are joined with one space, and FS "-005" is read as the integer -5.
            Assert.Equal("14/12/26 10:30:00", ev.Data);
            Assert.Equal(-5, ev.Fusorario);
            Assert.Equal("SOUTH RING", ev.Pista);
        }

        [Fact]
        public void AnalogLines_FillEveryFieldInFileOrder()
        {
            LetturaDati lettura = Nuova();
            lettura.letturaAnalogiche("*A1=0000/1023/+00000/+01023/0/ANALOG 1/0/0/+00000/+01023/1/1");
            // Fields in order: XMin 0010, XMax 1000, YMin -00005, YMax +12.50, filter 2, name,
            // sensor 3, unit character P, chart minimum -00001, chart maximum +00010, then two
            // flags. Type and Unit are derived from P.
            SetupAnalogiche an = lettura.letturaAnalogiche("*A2=0010/1000/-00005/+12.50/2/OIL PRESS/3/P/-00001/+00010/1/0");

            Assert.Equal(2, an.Analogiche.Count);
            Assert.Equal("ANALOG 1", an.Analogiche[0].VarName);
            DatoAnalog a2 = an.Analogiche[1];
            Assert.Equal(10, a2.XMin);
            Assert.Equal(1000, a2.XMax);
            Assert.Equal(-5, a2.YMin);
            Assert.Equal(12.5, a2.YMax);
            Assert.Equal(2, a2.Filter);
            Assert.Equal("OIL PRESS", a2.VarName);
            Assert.Equal(3, a2.Sensor);
            Assert.Equal('P', a2.UnitType);
            Assert.Equal(1, a2.Type);
            Assert.Equal(1, a2.Unit);
            Assert.Equal(-1, a2.ChartYMin);
            Assert.Equal(10, a2.ChartYMax);
            // The two last fields are flags where 1 is true and 0 is false; AutoScaleDown comes
            // before AutoScaleUp.
            Assert.True(a2.AutoScaleDown);
            Assert.False(a2.AutoScaleUp);
        }

        [Fact]
        public void LoggerLines_FillTheFieldsEachKindHolds()
        {
            LetturaDati lettura = Nuova();
            SetupDigitali dig = null;
            // The eight logger lines have different layouts: SP lines have nine fields, RPM and
            // the accelerometers seven, SP GPS six and TEMP five. All go into one Digitali list in
            // reading order.
            foreach (string riga in new[] {
                "*SP1=0000/00/1/FRONT/M/+00000/+00200/0/1",
                "*SP2=0000/00/0/REAR/K/+00000/+00200/0/0",
                "*RPM=123/2/R/+00000/+20000/1/1",
                "*AX=00000/0/A/-00003/+00003/0/0",
                "*AY=00000/0/G/-00003/+00003/0/0",
                "*AZ=00000/0/G/-00003/+00003/0/0",
                "*SP GPS=3/K/+00000/+00250/0/1",
                "*TEMP=0/F/+00010/+00150/1/0" })
            {
                dig = lettura.letturaDigitali(riga);
            }

            Assert.Equal(8, dig.Digitali.Count);
            DatoAnalog sp1 = dig.Digitali[0];
            // SP1's filter is its third field (1), and unit M gives type 4, unit 1. Its final 1
            // sets AutoScaleUp.
            Assert.Equal(1, sp1.Filter);
            Assert.Equal("FRONT", sp1.VarName);
            Assert.Equal(4, sp1.Type);
            Assert.Equal(1, sp1.Unit);
            Assert.Equal(200, sp1.ChartYMax);
            Assert.True(sp1.AutoScaleUp);
            DatoAnalog rpm = dig.Digitali[2];
            // RPM's filter is its second field (2), and unit R gives type 5, unit 3.
            Assert.Equal(2, rpm.Filter);
            Assert.Equal(5, rpm.Type);
            Assert.Equal(3, rpm.Unit);
            Assert.Equal(20000, rpm.ChartYMax);
            // AX's unit A gives type 7, unit 1, and its chart minimum -00003 reads as -3.
            Assert.Equal(7, dig.Digitali[3].Type);
            Assert.Equal(1, dig.Digitali[3].Unit);
            Assert.Equal(-3, dig.Digitali[3].ChartYMin);
            DatoAnalog gps = dig.Digitali[6];
            // SP GPS starts with its filter field (3).
            Assert.Equal(3, gps.Filter);
            Assert.Equal(250, gps.ChartYMax);
            DatoAnalog temp = dig.Digitali[7];
            // TEMP has no filter field; unit F gives type 0, unit 1, and its flags 1/0 set
            // AutoScaleDown only.
            Assert.Equal(0, temp.Type);
            Assert.Equal(1, temp.Unit);
            Assert.Equal(10, temp.ChartYMin);
            Assert.True(temp.AutoScaleDown);
        }

        /// <summary>
        /// Unit characters are case-sensitive and each belongs to one type only.
        /// </summary>
        [Theory]
        [InlineData('k', 2, 0)]
        [InlineData('K', 4, 0)]
        [InlineData('s', 2, 3)]
        [InlineData('S', 2, 6)]
        [InlineData('0', 8, 0)]
        public void UnitCharacter_GivesTypeAndUnit(char unita, int tipo, int indice)
        {
            // The unit character is the eighth field of an analog line. Per the cases: k is type 2
            // while K is type 4; s and S are both type 2, with units 3 and 6; 0 is type 8.
            DatoAnalog a = Nuova().letturaAnalogiche("*A1=0000/1023/+00000/+01023/0/X/0/" + unita + "/+00000/+01023/0/0").Analogiche[0];

            Assert.Equal(tipo, a.Type);
            Assert.Equal(indice, a.Unit);
        }

        [Fact]
        public void PointLines_AreLongitudeXAndLatitudeY()
        {
            LetturaDati lettura = Nuova();
            // A point line holds latitude/longitude, stored swapped as X = longitude and Y =
            // latitude. FL, I1 and I2 fill Traguardo, Intermedio1 and Intermedio2, and the last
            // call's result still holds them.
            lettura.letturaPoint("*FL=45.123456/9.654321");
            lettura.letturaPoint("*I1=0/0");
            lettura.letturaPoint("*I2=-33.5/-70.25");
            SetupPoint p = lettura.letturaPoint("*I3=0/0");

            Assert.Equal(9.654321, p.Traguardo.X);
            Assert.Equal(45.123456, p.Traguardo.Y);
            Assert.Equal(0, p.Intermedio1.X);
            Assert.Equal(-70.25, p.Intermedio2.X);
            Assert.Equal(-33.5, p.Intermedio2.Y);
        }

        [Fact]
        public void WrongKindOrUnparsableLine_GivesNull()
        {
            LetturaDati lettura = Nuova();

            // The null cases are an A line given to the event parser, a NAME line without FS, and
            // a non-numeric FS. Also null are an AX line given to the analog parser, a non-numeric
            // XMin, an A line given to the logger parser, an unknown NOTE key, a point with one
            // coordinate, and a null line.
            Assert.Null(lettura.letturaInfoEvento("*A1=0000/1023/+00000/+01023/0/A/0/0/+00000/+01023/0/0"));
            Assert.Null(lettura.letturaInfoEvento("*NAME=MARIO VEHICLE=KART DATE=14/12/26 TIME=10:30:00 TRACK=RING"));
            Assert.Null(lettura.letturaInfoEvento("*NAME=MARIO VEHICLE=KART DATE=14/12/26 TIME=10:30:00 FS=X TRACK=RING"));
            Assert.Null(lettura.letturaAnalogiche("*AX=00000/0/G/-00003/+00003/0/0"));
            Assert.Null(lettura.letturaAnalogiche("*A1=00X0/1023/+00000/+01023/0/A/0/0/+00000/+01023/0/0"));
            Assert.Null(lettura.letturaDigitali("*A1=0000/1023/+00000/+01023/0/A/0/0/+00000/+01023/0/0"));
            Assert.Null(lettura.letturaPoint("*NOTE=45/9"));
            Assert.Null(lettura.letturaPoint("*FL=45.1"));
            Assert.Null(lettura.letturaPoint(null));
        }

        [Fact]
        public void FineFile_StarEndsTheSamples()
        {
            LetturaDati lettura = Nuova();

            // fineFile gets the first character of a line: "*" gives 0 (stop) and a digit gives 1
            // (go on).
            Assert.Equal(0, lettura.fineFile("*"));
            Assert.Equal(1, lettura.fineFile("1"));
        }

        /// <summary>
        /// The shipped initFile.SES (beside the program, as setZoom looks for it) read as
        /// elaboraData reads it: blocks of 2, 8, 8 and 4 header lines, the note, the column
        /// titles, then samples of 24 fields up to *END.
        /// </summary>
        [Fact]
        public void InitFile_ReadsAsAPlainSession()
        {
            // The file is taken from the test run's base directory.
            string[] righe = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "initFile.SES"));
            LetturaDati lettura = Nuova();

            for (int i = 0; i < 2; i++) Assert.NotNull(lettura.letturaInfoEvento(righe[i]));
            for (int i = 2; i < 10; i++) Assert.NotNull(lettura.letturaAnalogiche(righe[i]));
            for (int i = 10; i < 18; i++) Assert.NotNull(lettura.letturaDigitali(righe[i]));
            for (int i = 18; i < 22; i++) Assert.NotNull(lettura.letturaPoint(righe[i]));
            Assert.StartsWith("*NOTE", righe[22]);
            int campioni = 0;
            // The loop runs until the first line whose first character is "*", and every sample
            // line must split into 24 fields on ';'.
            for (int i = 24; lettura.fineFile(righe[i].Substring(0, 1)) == 1; i++, campioni++)
            {
                Assert.Equal(24, righe[i].Split(';').Length);
            }
            Assert.True(campioni > 0);
        }
    }
}
