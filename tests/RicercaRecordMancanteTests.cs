/*
 * check compares two consecutive records. A gap longer than one period gives the missing records,
 * each with linearly interpolated values; a gap of exactly one period gives null.
 */
using System.Collections.Generic;
using Xunit;

namespace IxreTra.Tests
{
    /// <summary>
    /// Filling the samples the logger missed (one a 0.1 s period).
    /// </summary>
    public class RicercaRecordMancanteTests
    {
        [Fact]
        public void LongStep_GivesOneInterpolatedRecordAPeriod()
        {
            // Tracing the 0.3 s gap: Rpm 1000 to 1300 gives 1100 and 1200, Latitudine 45 to
            // 45.0003 gives 45.0001 first, and An8 3 to 0 gives 1 second. Gps is copied from the
            // earlier record ("A") in every filled record.
            Record prima = new Record { Time = 10.0, Latitudine = 45.0, Rpm = 1000, An8 = 3, Gps = "A" };
            Record dopo = new Record { Time = 10.3, Latitudine = 45.0003, Rpm = 1300, An8 = 0, Gps = "V" };

            List<Record> mancanti = new RicercaRecordMancante().check(prima, dopo);

            Assert.Equal(2, mancanti.Count);
            Assert.Equal(10.1, mancanti[0].Time, 9);
            Assert.Equal(10.2, mancanti[1].Time, 9);
            Assert.Equal(1100, mancanti[0].Rpm, 6);
            Assert.Equal(1200, mancanti[1].Rpm, 6);
            Assert.Equal(45.0001, mancanti[0].Latitudine, 9);
            Assert.Equal(1, mancanti[1].An8, 6);
            Assert.Equal("A", mancanti[1].Gps);
        }

        [Fact]
        public void NormalStep_GivesNull()
        {
            // A 0.1 s step misses nothing, and the result is null, not an empty list.
            Record prima = new Record { Time = 10.0 };
            Record dopo = new Record { Time = 10.1 };

            Assert.Null(new RicercaRecordMancante().check(prima, dopo));
        }
    }
}
