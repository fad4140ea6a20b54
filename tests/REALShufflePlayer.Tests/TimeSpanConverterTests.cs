/*
 * Checks that TimeSpanConverter writes 1 h 3 min 25.5 s as "PT1H3M25.5S" and reads it back, reads
 * "PT3M25S" as 205 seconds, and turns null into zero.
 */
using System;
using REALShufflePlayer.Shared.Helpers;
using Xunit;

namespace REALShufflePlayer.Tests
{
    public class TimeSpanConverterTests
    {
        [Fact]
        public void RoundTripsXsdDurations()
        {
            var duration = new TimeSpan(0, 1, 3, 25, 500);
            string xsd = TimeSpanConverter.ToXsdDuration(duration);
            Assert.Equal("PT1H3M25.5S", xsd);
            Assert.Equal(duration, TimeSpanConverter.FromXsdDuration(xsd));
            Assert.Equal(TimeSpan.FromSeconds(205), TimeSpanConverter.FromXsdDuration("PT3M25S"));
            Assert.Equal(TimeSpan.Zero, TimeSpanConverter.FromXsdDuration(null));
        }
    }
}
