/*
 * These tests cover the `EResult` extensions that decide which results throw `SimNCException`, and
 * `CheckValid` on live, disposed and null nodes. They also check that an axis direction turns into
 * world coordinates through its parent's rotation. The rest test the design-time vector
 * converters, which parse and format `SVector2` and `SVector3` text per culture. The unit-vector
 * converter normalizes input and rejects the zero vector both ways.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using BrateTor.Extensions;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiBasics.Design;
using BrateTor.SimNCMachineApi;
using Xunit;

namespace BrateTor.SimNCControllerApiGfx.Design.Tests
{
    public class ResultTests
    {
        [Fact]
        public void ThrowOnErrorLetsWarningsPassAndThrowsOnErrors()
        {
            // `ThrowOnError` lets a warning through; the returned value reports success.
            Assert.True(EResult.WARNING_EMPTY_BBOX.ThrowOnError().Succeeded);
            var ex = Assert.Throws<SimNCException>(() => EResult.ERROR_BAD_PARAMETER.ThrowOnError());
            Assert.Equal(EResult.ERROR_BAD_PARAMETER, ex.Info.Result);
            // An error listed in the arguments is let through instead of thrown, and its code is
            // kept in the result.
            Assert.Equal(EResult.ERROR_IO, EResult.ERROR_IO.ThrowOnError(EResult.ERROR_IO).Result);
        }

        [Fact]
        public void ThrowThrowsOnWarningsUnlessIgnored()
        {
            // `Throw` is stricter than `ThrowOnError`: a warning throws unless that exact code is
            // listed, and listing `ERROR_IO` does not cover it.
            Assert.Throws<SimNCException>(() => EResult.WARNING_EMPTY_BBOX.Throw(EResult.ERROR_IO));
            Assert.Equal(EResult.WARNING_EMPTY_BBOX, EResult.WARNING_EMPTY_BBOX.Throw(EResult.WARNING_EMPTY_BBOX).Result);
            // Success never throws, even with an empty list of codes to let through.
            Assert.Equal(EResult.SUCCESS, EResult.SUCCESS.Throw(new EResult[0]).Result);
            Assert.Throws<SimNCException>(() => EResult.WARNING_OCCURRED.Throw());
        }

        [Fact]
        public void CheckValidIsFalseForNullAndForDestroyedObjects()
        {
            MachineNodeBase node = MachineNodeBase.XCreate(EMachineNodeType.GROUP);
            Assert.True(node.CheckValid());
            node.Dispose();
            Assert.False(node.CheckValid());
            // Calling it on a null reference works because it is an extension method; the result
            // is false rather than an exception.
            Assert.False(((MachineNodeBase)null).CheckValid());
        }

        [Fact]
        public void AxisDirectionIsTurnedIntoWorldCoordinates()
        {
            var root = (MachineNodeParentBase)MachineNodeBase.XCreate(EMachineNodeType.GROUP);
            root.XSetRotation(SPoint3.ORIGIN, SVector3.Z_AXIS_POS, 90);
            var axis = (MachineNodeAxisBase)MachineNodeBase.XCreate(EMachineNodeType.LINEARAXIS);
            root.XAddChild(axis);
            axis.XSetRotation(SPoint3.ORIGIN, SVector3.Y_AXIS_POS, 90);
            axis.XSetAxisDirection(SVector3.Z_AXIS_POS);
            // Z turned about Y gives X, then about Z gives Y.
            SVector3 d = axis.XGetAxisDirectionAbsolute();
            // The result is compared within a norm of 1e-9, since the rotations leave small
            // floating-point residue.
            Assert.True((d - SVector3.Y_AXIS_POS).Norm < 1e-9);
        }
    }

    public class ConverterTests
    {
        /// <summary>
        /// The German culture writes a comma as the decimal mark, and the converter then separates
        /// components with ';'.
        /// </summary>
        private static readonly CultureInfo German = new CultureInfo("de-DE");

        [Fact]
        public void VectorTextIsParsedAndFormattedPerCulture()
        {
            var c = new SVector3Converter();
            // Runs of spaces between components are accepted.
            var v = (SVector3)c.ConvertFrom(null, CultureInfo.InvariantCulture, "1.5  -2 3.123456");
            Assert.Equal(new SVector3(1.5, -2, 3.123456), v);
            // Output is rounded to four decimals with no padding: 3.123456 becomes 3.1235, while
            // 1.5 and -2 keep their short forms.
            Assert.Equal("1.5 -2 3.1235", c.ConvertTo(null, CultureInfo.InvariantCulture, v, typeof(string)));
            // The same vector under German culture becomes "1,5;-2;3,1235": comma decimals and ';'
            // between components.
            Assert.Equal("1,5;-2;3,1235", c.ConvertTo(null, German, v, typeof(string)));
            Assert.Equal(new SVector3(1.5, -2, 0), c.ConvertFrom(null, German, "1,5;-2;0"));
        }

        [Fact]
        public void VectorTypesFindTheirConvertersInThisAssembly()
        {
            // The wrapper's vector types name their converters by type and assembly name.
            Assert.IsType<SVector3Converter>(TypeDescriptor.GetConverter(typeof(SVector3)));
            TypeConverter c = TypeDescriptor.GetConverter(typeof(SVector2));
            Assert.IsType<SVector2Converter>(c);
            Assert.Equal(new SVector2(1, -2.5), c.ConvertFrom(null, CultureInfo.InvariantCulture, "1 -2.5"));
            // The two-component converter rejects a third value with `ArgumentException`.
            Assert.Throws<ArgumentException>(() => c.ConvertFrom(null, CultureInfo.InvariantCulture, "1 2 3"));
        }

        [Fact]
        public void MalformedVectorTextIsRejected()
        {
            var c = new SVector3Converter();
            var ex = Assert.Throws<ArgumentException>(() => c.ConvertFrom(null, CultureInfo.InvariantCulture, "1 2"));
            // The message text is compared exactly, so changing its wording breaks this test.
            Assert.Equal("Es werden genau drei Koordinaten erwartet.", ex.Message);
            // A component that is not a number gives `FormatException`, unlike the wrong-count
            // case.
            Assert.Throws<FormatException>(() => c.ConvertFrom(null, CultureInfo.InvariantCulture, "1 x 3"));
        }

        [Fact]
        public void UnitConverterNormalizesAndRejectsTheZeroVector()
        {
            var c = new SVector3UConverter();
            // The input "3 0 4" has length 5, so it normalizes to (0.6, 0, 0.8).
            Assert.Equal(new SVector3(0.6, 0, 0.8), c.ConvertFrom(null, CultureInfo.InvariantCulture, "3 0 4"));
            // Formatting normalizes too: (0, 0, 7) is written as "0 0 1".
            Assert.Equal("0 0 1", c.ConvertTo(null, CultureInfo.InvariantCulture, new SVector3(0, 0, 7), typeof(string)));
            Assert.Throws<ArgumentException>(() => c.ConvertFrom(null, CultureInfo.InvariantCulture, "0 0 0"));
            // The zero vector has no direction, so it fails in both parsing and formatting.
            Assert.Throws<ArgumentException>(() => c.ConvertTo(null, CultureInfo.InvariantCulture, SVector3.ZERO, typeof(string)));
        }
    }
}
