using System.Collections.Generic;
using CalreNo;
using Teigha.DatabaseServices;
using Xunit;
using Host = LanlaZa.ApplicationServices.Application;

namespace PRIDAVAN.Tests
{
    public class CalreNoTests
    {
        [Fact]
        public void EncodeDecodeRoundTrip()
        {
            string encoded = ElecaeUtility.Encode("Pàssword 1");
            Assert.NotEqual("Pàssword 1", encoded);
            Assert.Equal("Pàssword 1", ElecaeUtility.Decode(encoded));
            Assert.Equal("not encoded", ElecaeUtility.Decode("not encoded"));       // what cannot be decoded comes back as it is
        }

        [Fact]
        public void CustomPropertiesOfTheActiveDrawing()
        {
            Plugin.Open();
            Database db = Host.DocumentManager.MdiActiveDocument.Database;
            db.SetCustomProperty("Project", "P-1");
            db.SetCustomProperty("Client", "ACME");
            db.SetCustomProperty("Project", "P-2");
            Assert.Equal("P-2", db.GetCustomProperty("Project"));
            Assert.Null(db.GetCustomProperty("Phase"));
            Assert.Equal(new Dictionary<string, string> { { "Project", "P-2" }, { "Client", "ACME" } }, db.GetCustomProperties());
            Host.SetSystemVariable("PROGRAM", "CalreNo 24.1");
            Assert.Equal("CALRENO", ElecaeUtility.GetProgramName());
        }
    }
}
