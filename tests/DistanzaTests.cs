using Xunit;

namespace IxreTra.Tests
{
    /// <summary>
    /// Great-circle distance in kilometres, statute miles and nautical miles.
    /// </summary>
    public class DistanzaTests
    {
        /// <summary>
        /// One degree along a meridian is the Earth's radius (6371.009 km) times pi/180.
        /// </summary>
        [Theory]
        [InlineData('K', 111.19508)]
        [InlineData('M', 69.09342)]
        [InlineData('N', 60.04054)]
        public void OneDegreeOfLatitude(char unita, double attesa)
        {
            Assert.Equal(attesa, new Distanza().Distance(45.0, 9.0, 46.0, 9.0, unita), 4);
        }

        /// <summary>
        /// At this latitude the cosine sum rounds to just above 1, which gave NaN before the clamp.
        /// </summary>
        [Fact]
        public void EqualPoints_GiveZero()
        {
            Assert.Equal(0.0, new Distanza().Distance(45.006, 9.001, 45.006, 9.001, 'K'));
        }
    }
}
