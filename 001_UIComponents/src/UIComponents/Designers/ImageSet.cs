/*
 * Provides design-time support for image sets. The editor paints the image at the current index
 * beside a property value and offers a drop-down grid of the set's images for picking a new index.
 * It finds the set only when the edited instance is an ImageItemCollection. The converter lets the
 * designer serialize an ImageSet as a constructor call taking its size and transparent color.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms.Design;
using UIComponents;

namespace UIComponents.Designers
{
	public class ImageMapEditor : UITypeEditor
	{
		private IWindowsFormsEditorService _service = null;
		/// <summary>
		/// Index picked in the drop-down, or -1 if none; OnSelection sets it while DropDownControl
		/// is blocking.
		/// </summary>
		private int _result = -1;
		private ImagePanel _panel = null;

		public ImageMapEditor()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if((context != null) && (context.Instance != null))
				return UITypeEditorEditStyle.DropDown;
			return base.GetEditStyle(context);
		}

		protected virtual ImageSet GetImageSet(object component)
		{
			if(component is ImageItemCollection)
				return ((ImageItemCollection)component).ImageSet;
			return null;
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs pe)
		{
			int imageIndex = -1;

			if(pe.Value != null)
			{
				try
				{
					// Non-numeric or negative text makes ToUInt16 throw, which is swallowed,
					// leaving -1 so nothing is drawn; "3" gives 3.
					imageIndex = Convert.ToUInt16(pe.Value.ToString());
				}
				catch{}
			}
			if(pe.Context.Instance != null)
			{
				if(imageIndex >= 0)
				{
					ImageSet imageSet = GetImageSet(pe.Context.Instance);
					if(imageSet != null)
					{
						// An index past the end of the set draws nothing.
						if(imageIndex < imageSet.Count)
						{
							pe.Graphics.DrawImage(imageSet.Images[imageIndex], pe.Bounds);               
						}
					}
					return;
				}
				return;
			}
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ImageSet imageSet;
			Size dimensions;

			//uses the IWindowsFormsEditorService to display a visual interface
			_service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if(_service == null)
				return null;
			if(context == null)
				return null;

			imageSet = GetImageSet(context.Instance);
			// With no set or an empty set, the value becomes -1 rather than staying unchanged.
			if(imageSet == null)
				return -1;
			if(imageSet.Count == 0)
				return -1;

			dimensions = ImagePanel.CalculateBestDimensions(imageSet.Count, ImagePanel.PanelSizeHints.MinimizeBoth);
			_panel = new ImagePanel((Bitmap)imageSet.Preview, imageSet.Count, dimensions.Height, dimensions.Width);
			// The value must be a boxed int, or this cast throws.
			_panel.DefaultImage = (int)value;
			_panel.GridColor = Color.Empty;
			_panel.ImageSelected += new EventHandler(OnSelection);
			// Reset so a choice from an earlier drop-down is not returned again.
			_result = -1;
			// Blocks until CloseDropDown, which OnSelection calls after a pick.
			_service.DropDownControl(_panel);
			if(_result != -1)
				return _result;
			// Closing without a pick keeps the original index.
			return (int)value;
		}

		private void OnSelection(object sender, EventArgs e)
		{
		   _result = ((ImageSelectedEventArgs)(e)).ImageIndex;
		   _panel.ImageSelected -= new EventHandler(OnSelection);
		   _service.CloseDropDown();
		   _panel.Dispose();
		   _panel = null;
		}
	}

	public class ImageSetTypeConverter : TypeConverter
	{
		public ImageSetTypeConverter(){}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			if(destinationType == typeof(InstanceDescriptor))
			{
				if((value is ImageSet) && (value != null))
				{
					ImageSet val = value as ImageSet;
					// The descriptor is marked incomplete, so the serializer also writes the
					// remaining properties after this constructor call.
					ConstructorInfo ctor = typeof(ImageSet).GetConstructor(new System.Type[] {typeof(Size), typeof(Color)});
					if(ctor != null)
						return new InstanceDescriptor(ctor, new object[] {val.Size, val.TransparentColor}, false);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
