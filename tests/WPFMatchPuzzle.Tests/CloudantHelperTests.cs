/*
 * Checks that CloudantHelper reads and writes puzzle documents. Reading the "puzzles" document
 * must give the same data as the NumberPuzzle.json copied beside the tests. An unknown document id
 * must give a collection whose Data is null. A document just written must read back field for
 * field.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using PriroRo;
using WPF_MatchPuzzle.Model;
using Xunit;

namespace WPF_MatchPuzzle.Tests
{
    /// <summary>
    /// Runs against the Cloudant stand-in (stubs/cloudant), with CLOUDANT_URL pointing at it.
    /// </summary>
    public class CloudantHelperTests
    {
        CloudantHelper helper = new CloudantHelper("matchpuzzle", "example-user", "<password>");

        [Fact]
        public void ReadTableGivesTheShippedPuzzles()
        {
            var shipped = JsonConvert.DeserializeObject<NumberPuzzleCollection>(
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resource", "GameInfo", "NumberPuzzle.json")));

            NumberPuzzleCollection read = helper.ReadTable<NumberPuzzleCollection>("puzzles");

            // Both sides are compared as serialized JSON because NumberPuzzleDTO has no Equals of
            // its own, so comparing the objects directly would compare references.
            Assert.Equal(JsonConvert.SerializeObject(shipped.Data), JsonConvert.SerializeObject(read.Data));
        }

        [Fact]
        public void MissingDocumentGivesCollectionWithoutData()
        {
            // The call must return a collection object rather than null, or reading Data would
            // throw; only its Data is expected to be null.
            Assert.Null(helper.ReadTable<NumberPuzzleCollection>("no-such-document").Data);
        }

        [Fact]
        public void CreateOrUpdateTableIsReadBack()
        {
            // A fresh GUID in "N" form (32 hex digits, no hyphens) gives each run its own document
            // id, so earlier runs' documents don't affect the read-back.
            string id = Guid.NewGuid().ToString("N");
            var dto = new NumberPuzzleDTO { Question = "6+4=4", Solution = "0+4=4", Move = "1" };
            helper.CreateOrUpdateTable(id, new NumberPuzzleCollection { Data = new[] { dto } });

            NumberPuzzleDTO read = helper.ReadTable<NumberPuzzleCollection>(id).Data[0];

            Assert.Equal(JsonConvert.SerializeObject(dto), JsonConvert.SerializeObject(read));
        }
    }
}
