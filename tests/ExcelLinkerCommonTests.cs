using System.IO;
using System.Runtime.Serialization;
using QUAVANO.ExcelLinker.Common;
using Xunit;

namespace QUAVANO.Tests
{
    public class ExcelLinkerCommonTests
    {
        [Fact]
        public void RelayArgsKeepTheirPrivatelySetValuesThroughDataContractSerialization()
        {
            var sent = new ExcelRelayArgs(7, ExcelRelayTriggerType.Token, "NIFTY|17500", "LTP", 12, 3) { IsProcesssed = true };
            var serializer = new DataContractSerializer(typeof(ExcelRelayArgs));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, sent);
            stream.Position = 0;

            var received = (ExcelRelayArgs)serializer.ReadObject(stream);

            Assert.Equal(7, received.RelayNo);
            Assert.Equal(sent.TriggerType, received.TriggerType);
            Assert.Equal("NIFTY|17500", received.TokenData);
            Assert.Equal("LTP", received.ColumnName);
            Assert.Equal(12, received.RowNoInExcel);
            Assert.Equal(3, received.ColumnNoInExcel);
            Assert.False(received.IsProcesssed);
        }
    }
}
