using System.Linq;
using REALShufflePlayer.Shared.Models;
using Xunit;

namespace REALShufflePlayer.Tests
{
    public class ComparerTests
    {
        [Fact]
        public void AlphanumComparer_SortsNumberRunsByValueAndIgnoresCase()
        {
            var names = new[] { "track10", "Track2", "track1", null, "album" };
            var sorted = names.OrderBy(n => n, new AlphanumComparatorFast()).ToArray();
            Assert.Equal(new[] { null, "album", "track1", "Track2", "track10" }, sorted);
        }
    }
}
