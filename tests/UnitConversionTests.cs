/*
 * Tests conversion of lengths and areas between feet and millimetres in both directions, checked
 * to a given number of decimal places.
 */
using MideVio.AlvaNex;
using Xunit;

namespace MideVio.Tests
{
    public class UnitConversionTests
    {
        [Fact]
        public void Feet_and_square_feet_convert_to_millimetres_and_back()
        {
            // One foot is 304.8 mm, so 10 ft gives 3048.
            Assert.Equal(3048.0, ConvertingDataFactory.ConvertFromInternalInMM(10.0), 9);
            Assert.Equal(2.0, ConvertingDataFactory.ConvertToInternalInMM(609.6), 9);
            // One square foot is 304.8² = 92903.04 mm², so 2 gives 185806.08.
            Assert.Equal(185806.08, ConvertingDataFactory.ConvertFromInternalInMMSQ(2.0), 6);
            Assert.Equal(0.5, ConvertingDataFactory.ConvertToInternalInMMSQ(46451.52), 9);
        }
    }
}
