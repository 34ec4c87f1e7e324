/*
 * Shows a price as a row of digit images. Setting Value rounds it to cents, splits it into five
 * integer and two decimal digits, picks a red or blue glyph for each digit according to
 * ColorSetSkin, then packs the integer digits against a fixed right edge by glyph width and hides
 * unused leading places. Images are loaded only when Value is assigned, so ColorSetSkin must be
 * set first; changing the skin later has no visible effect until Value is set again. The
 * constructor stretches pictureBox1 over the whole 210x60 control as a grey background behind the
 * digits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELTARIX.Mobile
{
    public partial class PriceDisplay : UserControl
    {
        double value = 0;
        DisplayColorSet colorset;

        /// <summary>
        /// Each digit field holds 0 to 9 once recalcular has run. All start at 0, and they keep
        /// their last values when a non-positive Value is set.
        /// </summary>
        short digitdec01 = 0;
        short digitdec10 = 0;

        short digitint00001 = 0;
        short digitint00010 = 0;
        short digitint00100 = 0;
        short digitint01000 = 0;
        short digitint10000 = 0;

        public double Value
        {
            get { return value; }
            // Every assignment redraws, even when the new value equals the old one.
            set { this.value = value; recalcular(); }
        }

        public DisplayColorSet ColorSetSkin
        {
            get { return colorset; }
            // Storing the skin does not redraw; the new colour appears only on the next Value
            // assignment.
            set { colorset = value; }
        }

        public PriceDisplay()
        {
            InitializeComponent();

            // The designer gives this box a small size, so the constructor enlarges it here to
            // cover the full 210x60 control area.
            pictureBox1.Top = 0;
            pictureBox1.Left = 0;
            pictureBox1.Width = 210;
            pictureBox1.Height = 60;

            pictureBox1.Image = SELTARIX.Mobile.Properties.Resources.num_rectangle_grey;
        }

        private void recalcular()
        {
            // Zero and negative values leave every digit image, width and visibility as they were,
            // so a freshly built control shows only the grey background.
            if (this.value > 0) {
                // Scaling by 100 turns cents into an integer count. Math.Round uses
                // round-half-to-even by default. Example: 12.34 gives 1234, padded to "0001234",
                // which yields integer digits 0,0,0,1,2 and decimal digits 3 and 4.
                double rounded = Math.Round(this.value * 100);
                string valstr = rounded.ToString().Trim().PadLeft(7, '0');

                digitint10000 = Convert.ToInt16(valstr.Substring(0, 1));
                digitint01000 = Convert.ToInt16(valstr.Substring(1, 1));
                digitint00100 = Convert.ToInt16(valstr.Substring(2, 1));
                digitint00010 = Convert.ToInt16(valstr.Substring(3, 1));
                digitint00001 = Convert.ToInt16(valstr.Substring(4, 1));
                digitdec10 = Convert.ToInt16(valstr.Substring(5, 1));
                digitdec01 = Convert.ToInt16(valstr.Substring(6, 1));

                loadimages();
            }
        }

        private void loadimages()
        {
            // The skin must be PlasticRed or PlasticBlue. With any other value no image is assigned
            // and each box keeps its previous image.
            if (this.colorset == DisplayColorSet.PlasticRed) { digitSS.Image = SELTARIX.Mobile.Properties.Resources.num_s_red; }
            if (this.colorset == DisplayColorSet.PlasticBlue) { digitSS.Image = SELTARIX.Mobile.Properties.Resources.num_s_blue; }

            // The two decimal boxes keep their designer positions and sizes; only the integer
            // boxes are moved by resizeNums.
            loadImage(digitDecimal01, digitdec01, true);
            loadImage(digitdecimal10, digitdec10, true);

            loadImage(digit00001, digitint00001, false);
            loadImage(digit00010, digitint00010, false);
            loadImage(digit00100, digitint00100, false);
            loadImage(digit01000, digitint01000, false);
            loadImage(digit10000, digitint10000, false);

            // Positions are computed for all five integer boxes, including those hidden just
            // below.
            resizeNums();

            // Visibility depends on the unrounded value, but the digits come from the rounded
            // cents. Values from 99999.995 to under 100000 show 10000.00, and at
            // 100000 or more no branch runs, so visibility stays as the previous value left it.
            if (value < 10) {
                digit00001.Visible = true;
                digit00010.Visible = false;
                digit00100.Visible = false;
                digit01000.Visible = false;
                digit10000.Visible = false;
            }

            if (value >= 10 && value < 100) {
                digit00001.Visible = true;
                digit00010.Visible = true;
                digit00100.Visible = false;
                digit01000.Visible = false;
                digit10000.Visible = false;
            }

            if (value >= 100 && value < 1000) {
                digit00001.Visible = true;
                digit00010.Visible = true;
                digit00100.Visible = true;
                digit01000.Visible = false;
                digit10000.Visible = false;
            }

            if (value >= 1000 && value < 10000) {
                digit00001.Visible = true;
                digit00010.Visible = true;
                digit00100.Visible = true;
                digit01000.Visible = true;
                digit10000.Visible = false;
            }

            if (value >= 10000 && value < 100000) {
                digit00001.Visible = true;
                digit00010.Visible = true;
                digit00100.Visible = true;
                digit01000.Visible = true;
                digit10000.Visible = true;
            }
        }

        /// <summary>
        /// Only a digit from 0 to 9 with the PlasticRed or PlasticBlue skin sets an image. Any
        /// other combination leaves the box showing its previous image.
        /// </summary>
        private void loadImage(PictureBox pict, short num, bool dec) 
        {
                if (num == 0) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_0_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_0_blue; }
                }

                if (num == 1) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_1_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_1_blue; }
                }

                if (num == 2) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_2_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_2_blue; }
                }

                if (num == 3) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_3_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_3_blue; }
                }

                if (num == 4) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_4_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_4_blue; }
                }

                if (num == 5) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_5_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_5_blue; }
                }

                if (num == 6) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_6_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_6_blue; }
                }

                if (num == 7) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_7_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_7_blue; }
                }

                if (num == 8) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_8_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_8_blue; }
                }

                if (num == 9) {
                    if (this.colorset == DisplayColorSet.PlasticRed) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_9_red; }
                    if (this.colorset == DisplayColorSet.PlasticBlue) { pict.Image = SELTARIX.Mobile.Properties.Resources.num_9_blue; }
                }
        }

        /// <summary>
        /// The ones box ends at x=162, and each higher place sits flush against the left edge of
        /// the box before it, so the integer part stays right-aligned whatever its glyph widths.
        /// Example: for 12.00 the ones digit 2 is 35 wide, giving Left 127. The tens digit 1 is 19
        /// wide, giving Left 108. The hundreds digit 0 is 38 wide, giving Left 70.
        /// </summary>
        private void resizeNums() 
        {
            digit00001.Width = digitWidth(digitint00001);
            digit00001.Left = 162 - digit00001.Width;

            digit00010.Width = digitWidth(digitint00010);
            digit00010.Left = digit00001.Left - digit00010.Width;

            digit00100.Width = digitWidth(digitint00100);
            digit00100.Left = digit00010.Left - digit00100.Width;

            digit01000.Width = digitWidth(digitint01000);
            digit01000.Left = digit00100.Left - digit01000.Width;

            digit10000.Width = digitWidth(digitint10000);
            digit10000.Left = digit01000.Left - digit10000.Width;
        }

        /// <summary>
        /// Returns the pixel width used for each digit's glyph. Any number outside 0 to 9 gets
        /// width 0.
        /// </summary>
        private short digitWidth(short num)
        {
            short res = 0;
            if (num == 0) { res = 38; }
            if (num == 1) { res = 19; }
            if (num == 2) { res = 35; }
            if (num == 3) { res = 31; }
            if (num == 4) { res = 35; }
            if (num == 5) { res = 32; }
            if (num == 6) { res = 35; }
            if (num == 7) { res = 31; }
            if (num == 8) { res = 31; }
            if (num == 9) { res = 35; }
            return res;
        }        
    }
}
