using LanleTro;
using Xunit;

namespace ElnoRa.Tests
{
    public class LanleTroTests
    {
        [Fact]
        public void ModelFileTextRoundTrips()
        {
            EMEncrypt enc = new EMEncrypt();
            string encoded = enc.EncodeModelFile("model text");
            Assert.NotEqual("model text", encoded);
            Assert.Equal("model text", enc.DecodeModelFile(encoded));
        }
    }
}
