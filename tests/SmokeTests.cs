using Xunit;

namespace Tests
{
	public class SmokeTests
	{
		[Fact]
		public void VisualStyleDefaultIsOffice2007Blue()
		{
			Assert.Equal(App.Skins.VisualStyle.Office2007Blue, default(App.Skins.VisualStyle));
		}
	}
}
