/*
 * Checks that ViewAll frames a given box in a 200 by 100 pixel panel. Each of the eight corners
 * must project inside the panel, and converting the pixel back with the returned distance must
 * give the corner again to within 1e-9.
 */
using System;
using BrateTor.SimNCApiBasics;
using gdml.Gfx;
using Xunit;

// The engine stand-in behind the panel and the face meshes is one process-wide state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace gdml.Tests
{
    /// <summary>The 3-D panel's camera work, over the engine stand-in (which draws nothing).</summary>
    public class GdmlPanelTests
    {
        [Fact]
        public void ViewAllShowsTheWholeBoxAndPixelsMapBackToTheModel()
        {
            using (var panel = new GdmlPanel { Size = new System.Drawing.Size(200, 100) })
            {
                panel.MinBoundingBox = new BoundingBox(new SPoint3(-10, -5, 0), new SPoint3(10, 5, 20));
                panel.ViewAll();

                // After ViewAll, the panel's own bounding box must enclose the minimum box it was
                // given.
                Assert.True(panel.BoundingBox.Contains(panel.MinBoundingBox));
                foreach (var x in new[] { -10.0, 10 })
                    foreach (var y in new[] { -5.0, 5 })
                        foreach (var z in new[] { 0.0, 20 })
                        {
                            var corner = new SPoint3(x, y, z);
                            var pixel = panel.FastConvert3Dto2D(corner, out var distance);
                            Assert.InRange(pixel.X, 0, 200);
                            Assert.InRange(pixel.Y, 0, 100);
                            var back = panel.Convert2Dto3D(pixel, distance);
                            Assert.True(new SVector3(corner, back).Norm < 1e-9, $"{corner} came back as {back}");
                        }
                // GetUnit must return a positive value at a point inside the box.
                Assert.True(panel.GetUnit(new SPoint3(0, 0, 10), 10) > 0);
            }
        }
    }
}
