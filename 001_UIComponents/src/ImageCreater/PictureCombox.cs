/*
 * Shows a fixed-height, non-editable drop-down list whose items are images. The constructor turns
 * on owner drawing, so each item is painted by OnDrawItem. OnDrawItem casts the item at the drawn
 * index to Image and paints it at the item's position without scaling.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


// 自绘ComboBox
namespace ImageCreater
{
    public class PictureCombox : ComboBox
    {

        public PictureCombox()
        {
            //重绘控件，必须使用
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            //成为下拉选框，不能编辑
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            Image image;
            Rectangle r;

            e.DrawBackground();
            e.DrawFocusRectangle();//绘制当前项的焦点

            //Show pictures from List
            if (e.Index >= 0)
            {
                // Every item must be an Image, because any other type makes this cast throw.
                image = (Image)this.Items[e.Index];
                r = e.Bounds;
                // The image is drawn at its own size, starting at the item's top-left corner.
                e.Graphics.DrawImageUnscaled(image, r);
            }

        }

    }
}
