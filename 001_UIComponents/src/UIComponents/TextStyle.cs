/*
 * Holds a set of text appearance settings as a designer-visible component: font, text and back
 * colors, horizontal and vertical alignment, an image set, spacing adjustment and indent. Each of
 * these setters compares the incoming value with the stored one and, only when they differ, stores
 * it and calls OnPropertyChange with the TextElementProperty naming that setting. OnPropertyChange
 * then raises PropertyChange to whatever handlers were attached through the custom event
 * accessors. Description is the exception: it is stored without any notification. GetImage reads
 * images out of the assigned ImageSet by index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace UIComponents
{
    /// <summary>
    /// PropertyChange and TextColor are what the Windows Forms designer selects first when this
    /// component is chosen.
    /// </summary>
    [DefaultEvent("PropertyChange"), DefaultProperty("TextColor")]
    public class TextStyle : Component
    {
        #region fields
        Font font;
        Color textColor, backColor;
        StringAlignment horzAlign, vertAlign;
        Size spacingAdjustment;
        ImageSet imageSet;
        string description;
        int indent;
        #endregion

        #region Events
        /// <summary>
        /// Marked NonSerialized so that binary serialization of a style does not try to serialize
        /// its subscribers along with it.
        /// </summary>
        [NonSerialized]
        TextElementPropertyChangeEventHandler propertyChange;
        #endregion

        #region ctor
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextStyle()
        {
            // Font and imageSet stay null, the alignments stay at StringAlignment.Near (the enum's
            // zero value) and indent stays 0.
            description = string.Empty;
            spacingAdjustment = Size.Empty;
            // Color.Empty stands for no text color chosen, while the background defaults to
            // Transparent rather than Empty.
            textColor = Color.Empty;
            backColor = Color.Transparent;

        }
        #endregion

        #region Properties
        [Category("Misc"), Description("For informational purposes only")]
        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return description; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // No equality check and no OnPropertyChange call, so editing Description never
                // reaches PropertyChange listeners.
                description = value;
            }
        }

        [Category("Appearance"), Description("Font of the TextStyle")]
        public Font Font
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.font; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the value already held raises nothing, which keeps repeated designer
                // assignments from flooding listeners.
                if (this.font != value)
                {
                    this.font = value;
                    this.OnPropertyChange(TextElementProperty.FontProperty);
                }
            }
        }
        [Category("Appearance"), Description("ForeColor of the TextStyle")]
        public Color TextColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.textColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Color equality also compares whether a color is named, so switching from
                // Color.Red to Color.FromArgb(255, 0, 0) counts as a change and raises the event
                // even though the ARGB values match.
                if (this.textColor != value)
                {
                    this.textColor = value;
                    this.OnPropertyChange(TextElementProperty.TextColorProperty);
                }
            }
        }
        [Category("Appearance"), Description("BackColor of the TextStyle")]
        public Color BackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.backColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.backColor != value)
                {
                    this.backColor = value;
                    this.OnPropertyChange(TextElementProperty.BackColorProperty);
                }
            }
        }
        [Category("Appearance"), Description("Horizontal Alignment of the TextStyle")]
        public StringAlignment HorzAlign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.horzAlign; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (horzAlign != value)
                {
                    horzAlign = value;
                    this.OnPropertyChange(TextElementProperty.HorizontalAlignmentProperty);
                }

            }
        }
        [Category("Appearance"), Description("Vertical Alignment of the TextStyle")]
        public StringAlignment VertAlign
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return vertAlign; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (vertAlign != value)
                {
                    vertAlign = value;
                    this.OnPropertyChange(TextElementProperty.VerticalAlignmentProperty);
                }
            }
        }

        [Category("Appearance"), Description("Images of the TextStyle")]
        public ImageSet ImageSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.imageSet; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (imageSet != value)
                {
                    this.imageSet = value;
                    this.OnPropertyChange(TextElementProperty.ImageSetProperty);
                }
            }
        }

        [Category("Appearance"),
        Description("Pre/Post Kerning adjustment fo the TextElement")]
        public Size SpacingAdjustment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.spacingAdjustment; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Size equality compares Width and Height, so setting (2, 0) over (2, 0) raises
                // nothing, while (2, 0) over (0, 0) raises SpacingAdjustmentProperty.
                if (this.spacingAdjustment != value)
                {
                    this.spacingAdjustment = value;
                    this.OnPropertyChange(TextElementProperty.SpacingAdjustmentProperty);
                }

            }
        }
        [Category("Appearance"),
        Description("Left Indent (in pixels) of the TextElement")]
        public int Indent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.indent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // No range check is applied, so a negative indent is stored and reported like any
                // other value.
                if (indent != value)
                {
                    indent = value;
                    this.OnPropertyChange(TextElementProperty.IndentProperty);
                }

            }
        }
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetImage(int index)
        {
            // With no image set assigned, the method falls through to return null instead of
            // throwing.
            if (this.imageSet != null)
            {
                // Out-of-range indexes also yield null: with Count of 3, indexes 0 to 2 return
                // images while 3 or -1 return null. This relies on Images holding at least Count
                // entries.
                if (index >= 0 && index < this.imageSet.Count)
                {
                    return this.imageSet.Images[index];
                }
            }
            return null;
        }
        #endregion

        #region Events
        public event TextElementPropertyChangeEventHandler PropertyChange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Handlers are combined into the private delegate field, which OnPropertyChange
                // invokes; removing a handler that was never added leaves the list unchanged.
                this.propertyChange += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.propertyChange -= value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChange(TextElementProperty property)
        {
            // The delegate is null while nobody is subscribed, so this check stops a
            // NullReferenceException when a property changes on an unobserved style.
            if (this.propertyChange != null)
            {
                // The event arguments carry only which property changed, so listeners read the new
                // value back from the sender.
                this.propertyChange(this, new TextElementPropertyChangeEventArgs(property));
            }
        }
        #endregion
    }
}
