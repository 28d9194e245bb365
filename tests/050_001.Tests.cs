using System;
using System.Drawing;
using System.Windows.Forms;
using ControlEx;
using ControlLib;
using UIComponents;
using WindowsAPI;
using Xunit;

namespace Tests
{
    public class WindowsAPI050Tests
    {
        [Fact]
        public void RgbPacksAsBgrAndMakeRop4MovesTheBackOp()
        {
            // Red lands in the low byte and blue in the third: 0x12, 0x34, 0x56 gives 0x00563412.
            Assert.Equal(0x00563412, GDI.RGB(0x12, 0x34, 0x56));
            // The back op's high byte (0x88 from SRCAND) goes to the top byte over SRCCOPY's
            // 0x00CC0020; the set sign bit needs unchecked.
            Assert.Equal(unchecked((int)0x88CC0020), GDI.MAKEROP4(GDI.SRCCOPY, GDI.SRCAND));
        }
    }

    public class UIComponents001Tests
    {
        /// <summary>
        /// -139.51 is 139° plus 0.51 × 60 = 30.6 minutes, which shows as 30'36.00"; negative values
        /// take S or W.
        /// </summary>
        [Theory]
        [InlineData(true, CoordinateUnitFormat.DecimalDegrees, -35.5, "35.500000°S")]
        [InlineData(true, CoordinateUnitFormat.DegreesAndMinutes, 35.5, "35°30.000'N")]
        [InlineData(false, CoordinateUnitFormat.Degrees, -139.51, "139°30'36.00\"W")]
        public void CoordTextBoxFormatsAndParsesEachUnit(bool latitude, CoordinateUnitFormat unit, double value, string text)
        {
            using (CoordTextBox box = new CoordTextBox { IsLatitude = latitude, InputMode = unit })
            {
                box.Value = value;
                Assert.Equal(text, box.Text);
                // Parsing the shown text must return the value to six places.
                Assert.Equal(value, box.Value, 6);
            }
        }

        [Fact]
        public void CoordTextBoxUnitChangeKeepsTheValue()
        {
            using (CoordTextBox box = new CoordTextBox { IsLatitude = true })
            {
                box.Value = 35.51;
                // Changing the unit redraws the same 35.51 in degrees, minutes and seconds.
                box.InputMode = CoordinateUnitFormat.Degrees;
                Assert.Equal("35°30'36.00\"N", box.Text);
            }
        }

        private class CoordProbe : CoordTextBox
        {
            public void Press(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
            public void Type(char key) { OnKeyPress(new KeyPressEventArgs(key)); }
        }

        // A form's own text, key-down and key-press handlers on the box are called.
        [Fact]
        public void CoordTextBoxRaisesItsEventsToTheForm()
        {
            using (CoordProbe box = new CoordProbe { IsLatitude = true })
            {
                // Setting Value and typing may change the text more than once, but each key event
                // must reach the form exactly once.
                int texts = 0, downs = 0, presses = 0;
                box.TextChanged += delegate { texts++; };
                box.KeyDown += delegate { downs++; };
                box.KeyPress += delegate { presses++; };
                box.Value = 35.5;
                box.Press(Keys.Right);
                box.Type('7');
                Assert.True(texts > 0);
                Assert.Equal(1, downs);
                Assert.Equal(1, presses);
            }
        }

        [Fact]
        public void IPTextBoxChecksEachPartRange()
        {
            using (IPTextBox box = new IPTextBox())
            {
                box.IPText = "192.168.1.20";
                Assert.Equal("192.168.1.20", box.IPText);
                Assert.True(box.IsValid());
                box.IPText = "192.168.1.256";
                Assert.False(box.IsValid());
                // An empty part fails just as a part above 255 does.
                box.IPText = "10.0..1";
                Assert.False(box.IsValid());
            }
        }

        /// <summary>
        /// Handled set to true means the box rejected the key.
        /// </summary>
        private class KeyProbe : NumberText
        {
            public bool Swallows(char key)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(key);
                OnKeyPress(e);
                return e.Handled;
            }
        }

        [Fact]
        public void NumberTextTakesOnlyDigitsPointAndBackspace()
        {
            using (KeyProbe box = new KeyProbe())
            {
                Assert.False(box.Swallows('7'));
                Assert.False(box.Swallows('.'));
                Assert.False(box.Swallows('\b'));
                Assert.True(box.Swallows('a'));
                // The minus sign is rejected, so negative numbers cannot be typed.
                Assert.True(box.Swallows('-'));
            }
        }

        [Fact]
        public void TextElementCollectionMovesAndTellsOfChanges()
        {
            TextElementCollection list = new TextElementCollection();
            TextElement[] items = { new TextElement(), new TextElement(), new TextElement(), new TextElement() };
            int changes = 0;
            list.Change += delegate { changes++; };
            list.AddRange(items);
            // Moving item 0 to index 2 shifts the rest down, giving 1, 2, 0, 3.
            list.MoveTo(0, 2);
            Assert.Same(items[0], list[2]);
            Assert.Same(items[1], list[0]);
            list.HideAll();
            Assert.All(items, item => Assert.False(item.Visible));
            // Three changes for three calls: AddRange raises one, not one per item.
            Assert.Equal(3, changes);
        }

        [Fact]
        public void ImageSetSplitsAStripIntoEqualImages()
        {
            using (Bitmap strip = new Bitmap(48, 16))
            {
                // 48 pixels split three ways gives 16 by 16; 48 does not divide by 5, so that
                // split throws.
                ImageSet set = new ImageSet(strip, 3);
                Assert.Equal(3, set.Count);
                Assert.Equal(new Size(16, 16), set.Size);
                Assert.Throws<ArgumentException>(() => new ImageSet(strip, 5));
            }
        }

        // Images of any size, and none, give their ImageList.
        [Fact]
        public void ImageSetGivesAnImageListOfItsSize()
        {
            using (Bitmap strip = new Bitmap(64, 32))
            {
                Assert.Equal(2, new ImageSet(strip, 2).ImageList.Images.Count);
                Assert.Empty(new ImageSet().ImageList.Images);
            }
        }

        // A picker narrower than one tile still paints.
        [Fact]
        public void ImagePickerNarrowerThanATilePaints()
        {
            using (PickerProbe picker = new PickerProbe { Width = 20 })
            using (Bitmap canvas = new Bitmap(40, 40))
            using (Graphics g = Graphics.FromImage(canvas))
            {
                picker.Add(new Bitmap(36, 36));
                // There is no assertion; the test passes when painting throws nothing.
                picker.PaintOn(new PaintEventArgs(g, new Rectangle(0, 0, 40, 40)));
            }
        }

        private class PickerProbe : ImagePicker
        {
            public void PaintOn(PaintEventArgs e) { OnPaint(e); }
        }

        [Fact]
        public void ImageItemCollectionRejectsNoImagesWithItsMessage()
        {
            ArgumentException e = Assert.Throws<ArgumentException>(() => new ImageItemCollection(0));
            Assert.False(string.IsNullOrEmpty(e.Message));
            // Two images give indexes 0 and 1 only.
            Assert.Throws<IndexOutOfRangeException>(() => new ImageItemCollection(2)[2]);
        }
    }
}
