/*
 * Checks where ImageText.RectangleImage places an image inside a room rectangle, for several
 * alignments and margins, for an oversized image and for a null image.
 */
using System.Drawing;
using it.Soldevia.FX.Utils.Drawing;
using Xunit;

namespace Nettuno2K.Tests.Themes
{
    public class UtilsTests
    {
        [Fact]
        public void ImageIsAlignedAndShrunkToItsRoom()
        {
            using (Bitmap img = new Bitmap(16, 16))
            using (Bitmap big = new Bitmap(100, 50))
            {
                Rectangle room = new Rectangle(10, 10, 40, 40);
                // MiddleLeft puts the 16px image at y = 10 + (40-16)/2 = 22. BottomRight with
                // margin 2 gives 10+40-16-2 = 32 on both axes. The 100x50 image shrinks to 40x20
                // to keep its 2:1 ratio and is centred at y = 10 + (40-20)/2 = 20. A null image
                // gives an empty rectangle at the room's corner.
                Assert.Equal(new Rectangle(10, 22, 16, 16), ImageText.RectangleImage(img, room, ContentAlignment.MiddleLeft, 0));
                Assert.Equal(new Rectangle(32, 32, 16, 16), ImageText.RectangleImage(img, room, ContentAlignment.BottomRight, 2));
                Assert.Equal(new Rectangle(10, 20, 40, 20), ImageText.RectangleImage(big, room, ContentAlignment.MiddleCenter, 0));
                Assert.Equal(new Rectangle(10, 10, 0, 0), ImageText.RectangleImage(null, room, ContentAlignment.MiddleLeft, 0));
            }
        }
    }
}
