/*
 * Tests the Utils helpers with xUnit: list diffing, parsing of the PSTeamID property string, size
 * formatting and name lookup over Field arrays. Each test passes literal input and asserts the
 * exact output, which pins down case-insensitive matching, last-wins duplicates and null handling.
 */
using System.Xml;
using beldeVan.PSTeamSecureService;
using Xunit;

namespace beldeVan.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void ComposeLists_GivesRemovedAndAdded_IgnoringCase()
        {
            string[] removed, added;

            // The second list is the target: entries only in the first come back as removed,
            // entries only in the second as added, and "Bob" matches "bob" so it lands in neither.
            Assert.True(Utils.ComposeLists(new[] { "ann", "Bob", "cy" }, new[] { "bob", "eve" }, out removed, out added));
            Assert.Equal(new[] { "ann", "cy" }, removed);
            Assert.Equal(new[] { "eve" }, added);

            // Entries after the last kept one are removed too.
            Assert.True(Utils.ComposeLists(new[] { "ann", "Bob", "cy" }, new[] { "bob" }, out removed, out added));
            Assert.Equal(new[] { "ann", "cy" }, removed);
            Assert.Empty(added);

            // Lists that differ only in case count as unchanged, so the result is false and both
            // outputs are empty arrays, not null.
            Assert.False(Utils.ComposeLists(new[] { "ann" }, new[] { "ANN" }, out removed, out added));
            Assert.Empty(removed);
            Assert.Empty(added);
        }

        [Fact]
        public void ComposeLists_WithANullList_RemovesOrAddsEverything()
        {
            string[] removed, added;

            // A null list acts as an empty one.
            Assert.True(Utils.ComposeLists(new[] { "ann" }, null, out removed, out added));
            Assert.Equal(new[] { "ann" }, removed);
            Assert.Empty(added);

            Assert.True(Utils.ComposeLists(null, new[] { "bob" }, out removed, out added));
            Assert.Empty(removed);
            Assert.Equal(new[] { "bob" }, added);
        }

        [Fact]
        public void ParsePSTeamIDProperty_ReadsKeysWithoutCase_LastOneWins()
        {
            // The site value keeps the colon inside the URL, so each pair is split at its first
            // colon only.
            var values = Utils.ParsePSTeamIDProperty("site:http://host/psteam;id:Shoes#12; Version:3;version:4;");

            Assert.Equal("http://host/psteam", values["SITE"]);
            Assert.Equal("Shoes#12", values["id"]);
            Assert.Equal("4", values["version"]);
            Assert.Empty(Utils.ParsePSTeamIDProperty(null));
        }

        [Theory]
        [InlineData(512L, "512b")]
        [InlineData(1536L, "1.5Kb")]
        [InlineData(1572864L, "1.5Mb")]
        [InlineData(3221225472L, "3.0Gb")]
        public void SizeInfo_PicksTheLargestUnit(long a_size, string a_text)
        {
            // Swapping commas keeps the test valid under cultures with a decimal comma; for
            // example 1536 / 1024 = 1.5, shown as 1.5Kb.
            Assert.Equal(a_text, Utils.SizeInfo(a_size).Replace(',', '.'));
        }

        [Fact]
        public void GetFieldValue_MatchesWithoutCase_LastMatchWins()
        {
            XmlDocument xml = new XmlDocument();
            XmlNode[] nodes = { xml.CreateAttribute("type"), xml.CreateTextNode("document") };
            Field[] fields =
            {
                new Field { Name = "Title", Val = "first" },
                new Field { Name = "TITLE", Val = "second" },
                new Field { Name = "version", Val = 3 },
                new Field { Name = "topicType", Val = nodes }
            };

            Assert.Equal("second", fields.GetFieldValue("title"));
            Assert.Equal("3", fields.GetFieldValueString("Version"));
            // A number comes back as its text and the XmlNode array as "document", while a missing
            // name gives an empty string.
            Assert.Equal("document", fields.GetFieldValueString("topictype"));
            Assert.Equal(string.Empty, fields.GetFieldValueString("missing"));
            Assert.Null(((Field[])null).GetFieldValue("title"));
        }
    }
}
