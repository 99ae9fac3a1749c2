namespace Obtanix.Tests
{
    using System;
    using Xunit;

    public class ConversionClassLibraryTests
    {
        [Fact]
        public void TellsTargetSpecificationAndWhichSourceSpecificationsItConverts()
        {
            ConversionClassLibrary conversionClassLibrary = new ConversionClassLibrary();

            Assert.Equal("VS_II 5418-7151NEW Version-122", conversionClassLibrary.Specification);
            Assert.True(conversionClassLibrary.CanConvertFrom("VS_II 5418-6716NEW Version-122"));
            Assert.True(conversionClassLibrary.CanConvertFrom("VS_II 5418-6716NEW Version-114"));
            Assert.False(conversionClassLibrary.CanConvertFrom("VS_II 5418-7151NEW Version-122"));
        }

        [Fact]
        public void RefusesToConvertASpecificationItCannotConvert()
        {
            ConversionClassLibrary conversionClassLibrary = new ConversionClassLibrary();

            Assert.Throws<Exception>(() => conversionClassLibrary.Convert("VS_II 5418-6716NEW Version-100", null, null));
        }
    }
}
