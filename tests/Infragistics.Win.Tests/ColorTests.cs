using System.Drawing;
using Infragistics.Win;
using Xunit;

namespace Infragistics.Win.Tests
{
	// The colors the color boxes keep, and the alpha level images and back colors are drawn with.
	public class ColorTests
	{
		[Fact]
		public void SharedCustomColors_SurviveTheNextColorBox()
		{
			using ( CustomColorBox first = new CustomColorBox() )
			{
				first.CustomColors[0].Color = Color.Red;

				using ( CustomColorBox second = new CustomColorBox() )
					Assert.Equal( Color.Red, second.CustomColors[0].Color );

				Assert.Equal( Color.Red, first.CustomColors[0].Color );
			}
		}

		[Fact]
		public void AlphaLevel_IsDrawnWhereBlendingIsOn_AndOpaqueWhereItIsOff()
		{
			Assert.Equal( (short)128, DrawUtility.GetAlphaLevel( AlphaBlendMode.Optimized, Alpha.Default, 128 ) );
			Assert.Equal( (short)255, DrawUtility.GetAlphaLevel( AlphaBlendMode.Disabled, Alpha.Default, 128 ) );
		}

		[Fact]
		public void SystemColorScheme_GivesTheGrabHandleAndPressedToolBorderARealColor()
		{
			// with no visual styles the tables use their system-derived scheme
			Assert.Equal( Color.White.ToArgb(), VisualStudio2005ColorTable.Colors.GrabHandleLightSquare.ToArgb() );
			Assert.Equal( Color.White.ToArgb(), Office2003ColorTable.Colors.GrabHandleLightSquare.ToArgb() );
			Assert.Equal( VisualStudio2005ColorTable.Colors.ToolBorder, VisualStudio2005ColorTable.Colors.ToolBorderMouseDown );
		}
	}
}
