/*
 * Checks BOparameters and the BO array containers. BOparameters is expected to split a query
 * string into named values and let a later addParamters override an earlier name. The typed arrays
 * are expected to count the elements they hold, nulls included, and to give XML naming their
 * element type.
 */
using Xunit;
using com.quavanex.BOInterfaces.BODataInterfaces;
using com.quavanex.BOInterfaces.BODataInterfaces.type;

namespace Enterprise.Tests
{
    public class BOInterfacesTests
    {
        [Fact]
        public void ParametersParseAQueryString()
        {
            // Only the part after '?' is read. The empty segment between "&&" is skipped, and
            // "flag" has no '=' so it gets no value and is not listed. Only the first '=' splits a
            // pair, so c is expected to get "x=y".
            var p = new BOparameters("page?a=1&b=2&&flag&c=x=y");
            Assert.Equal("1", p.getParameterValue("a"));
            Assert.Equal("2", p.getParameterValue("b"));
            Assert.Equal("x=y", p.getParameterValue("c"));
            Assert.Null(p.getParameterValue("flag"));
            p.addParamters("b=3");
            Assert.Equal("3", p.getParameterValue("b"));
            var names = p.getListOfParameters();
            System.Array.Sort(names, System.StringComparer.Ordinal);
            Assert.Equal(new[] { "a", "b", "c" }, names);
            // A BOparameters built without a string is expected to give null here, not an empty
            // array.
            Assert.Null(new BOparameters().getListOfParameters());
        }

        [Fact]
        public void ArrayContainersHoldTheirElementsAndGiveTheirXml()
        {
            var basket = new BOarrayBasketElement(null);
            basket.addAll(new BOBasketElement[] { null, null });
            basket.add((BOBasketElement)null);
            Assert.Equal(3, basket.size());
            // The three nulls count toward size() but are expected to add nothing inside the
            // BOarray element, whose Type comes from the element class.
            Assert.Equal("<BOarray Type=\"BasketElement\"></BOarray>", basket.getXMLDescription());
            Assert.Equal("<BOarray Type=\"BOObject\"></BOarray>", new BOarrayBOObject().getXMLDescription());

            var parameters = new BOarrayBOparameters(null);
            parameters.addAll(new[] { new BOparameters("?a=1"), new BOparameters("?b=2") });
            Assert.Equal("2", parameters.get(1).getParameterValue("b"));
        }
    }
}
