using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void BorderPaintsAFrameBorderWidthWideAndLeavesTheInside()
	{
		SetBorder border = new GameObject("Frame").AddComponent<SetBorder>();
		border.image = new Texture2D(100, 100);
		Color inside = border.image.GetPixel(30, 30);
		border.setGreenBorder();
		Assert.Equal(Color.green, border.image.GetPixel(0, 0));
		Assert.Equal(Color.green, border.image.GetPixel(29, 50));
		Assert.Equal(Color.green, border.image.GetPixel(50, 70));
		Assert.Equal(inside, border.image.GetPixel(30, 30));
		Assert.Equal(inside, border.image.GetPixel(69, 69));
	}
}
