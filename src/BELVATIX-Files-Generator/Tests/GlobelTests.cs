using System.Drawing;
using RenreDor;
using Xunit;

public class GlobelTests
{
    [Fact]
    public void GetRotateScalesXAndWidthByHeightOverWidthAndYAndHeightTheOtherWay()
    {
        Globel.Width = 800;
        Globel.Height = 480;
        Assert.Equal(new Rectangle(60, 83, 120, 166), Globel.GetRotate(new Rectangle(100, 50, 200, 100)));
    }
}
