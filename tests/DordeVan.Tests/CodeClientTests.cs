using CodeClient.AppCode;
using Xunit;

namespace DordeVan.Tests
{
    public class CodeClientTests
    {
        [Fact]
        public void EncryptDES_then_DecryptDES_gives_the_text_back()
        {
            string cipher = Authenticating.EncryptDES("21229");
            Assert.NotEqual("21229", cipher);
            Assert.Equal("21229", Authenticating.DecryptDES(cipher));
        }
    }
}
