/*
 * Checks that FileNameParser splits a name at its first " - " into artist and title, dropping the
 * extension only when told the name has one, and gives null for both when there is no separator.
 * Also checks that GetContentType maps an extension to its audio content type in any letter case.
 */
using REALShufflePlayer.Shared.Helpers;
using Xunit;

namespace REALShufflePlayer.Tests
{
    public class FileNameParserTests
    {
        [Theory]
        [InlineData("Ann Arbor - Evening Song.mp3", true, "Ann Arbor", "Evening Song")]
        [InlineData("A - B - C", false, "A", "B - C")]
        [InlineData("Just A Title.flac", true, null, null)]
        public void SplitsArtistAndTitle(string name, bool hasExtension, string artist, string title)
        {
            var parser = new FileNameParser(name, hasExtension);
            Assert.Equal(artist, parser.Artist);
            Assert.Equal(title, parser.Title);
        }

        [Fact]
        public void GivesContentTypeOfExtension()
        {
            Assert.Equal("audio/mpeg", FileNameParser.GetContentType(".MP3"));
            Assert.Equal("audio/flac", FileNameParser.GetContentType(".flac"));
        }
    }
}
