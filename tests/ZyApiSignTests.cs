/*
 * Pins the exact strings FunSign.GetApiSign and FunSign.GetTokenSign return for fixed inputs, so
 * any change in signing output fails this test.
 */
using ApiZyInvoice;
using Xunit;

namespace ZalleTor.Tests
{
    public class ZyApiSignTests
    {
        [Fact]
        public void SignsAreUpperMd5OfSortedPairs()
        {
            Assert.Equal("654250AFDAD51E87F11B13091E37829E",
                FunSign.GetApiSign("1700000000000", "tok-1", "/qdjk/fullExteriorInvoke/blueTicket"));
            Assert.Equal("18185DD002AB501D282BC7748C66E5E5", FunSign.GetTokenSign("1700000000000", "k1", "s1"));
        }
    }
}
