using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.IO;

using WindowsAPI;
using Collector;

namespace ControlLib
{
	/// <summary>
	///LayerViewer 用来管理单层或者多层的ChartLayer的渲染显示，
	///各个图层叠加渲染在坐标图层上然后输出至窗口
	///</summary>

	public class LayerViewer : Control
	{
		#region Field

		public int MouseWheelFrequencyLimit;
		public int RefreshTime;
		public Collector.ChartLayer CurrentLayer;
		public List<int> LayerId;

		/// <summary>
		/// 是否显示三维图层。本视图只渲染二维图层，该开关只被保存
		/// </summary>
		public bool Show3DLayer;

		private bool isReleased;
		private ProcessStatus renderStatus;
		private bool renderRestart;
		private bool invalidatePending;
		private Thread renderThread;
		private Rectangle clientRect;
		private bool operationChanging;
		private Operation currentOperation;
		private bool isMouseDown;
		private Point mouseDownPoint;
		private Point mouseMovePoint;
		private int lastWheelTick;
		private Collector.CoordinateLayer coordinateLayer;
		private bool invalidateSuspended;
		private object layerListLock;
		private List<ChartLayer> chartLayers;
		private ChartLayer cursorLayer;
		private ChartLayer bufferLayer;
		private System.ComponentModel.IContainer components;

		public delegate void Redraw(IntPtr hdc);

		public event Redraw RedrawEvent;

		public event EventHandler OperationStart;

		public event EventHandler OperationEnd;

		#endregion

		#region Property

		public new Rectangle ClientRectangle
		{
			get
			{
				return this.clientRect;
			}
		}

		public Point ClientCenter
		{
			get
			{
				return new Point(
					(this.clientRect.Left + this.clientRect.Right) / 2,
					(this.clientRect.Top + this.clientRect.Bottom) / 2);
			}
		}

		public Operation CurrentOperation
		{
			get
			{
				return this.currentOperation;
			}
			set
			{
				if (this.currentOperation == value)
				{
					return;
				}
				if (this.operationChanging)
				{
					return;
				}

				this.operationChanging = true;
				if (OperationEnd != null)
				{
					OperationEnd(this, new EventArgs());
				}

				this.currentOperation = value;

				if (OperationStart != null)
				{
					OperationStart(this, new EventArgs());
				}
				this.operationChanging = false;
			}
		}

		public Collector.CoordinateLayer CoordinateLayer
		{
			get
			{
				return this.coordinateLayer;
			}
		}

		public ChartLayer[] MyChartLayerList
		{
			get
			{
				return this.chartLayers.ToArray();
			}
			set
			{
				this.chartLayers.AddRange(value);
			}
		}

		public ChartLayer CursorLayer
		{
			get
			{
				return this.cursorLayer;
			}
		}

		public Color BackgroudColor
		{
			set
			{
				this.coordinateLayer.TransparentColor = WindowsAPI.GDI.RGB(value.R, value.G, value.B);
				this.cursorLayer.TransparentColor = this.coordinateLayer.TransparentColor;
				this.bufferLayer.TransparentColor = this.coordinateLayer.TransparentColor;
			}
		}

		#endregion

		#region Constructor

		public LayerViewer()
		{
			//初始化鼠标滚轮操作的最高频率
			this.MouseWheelFrequencyLimit = 5;//鼠标滚轮操作的最高频率；最高5次/1000毫秒
			this.renderStatus = ProcessStatus.Free;

			CurrentOperation = Operation.Unvisible;

			this.mouseDownPoint = new Point(-1, -1);
			this.mouseMovePoint = new Point(-1, -1);

			this.layerListLock = new object();
			this.chartLayers = new List<ChartLayer>();

			LayerId = new List<int>();

			InitializeComponent();

			this.Disposed += new EventHandler(Terminate);

			this.clientRect = base.ClientRectangle;

			this.coordinateLayer = new Collector.CoordinateLayer(
				this.Handle, this.clientRect.Size);
			this.coordinateLayer.TransparentColor = WindowsAPI.GDI.RGB(171, 192, 177);

			cursorLayer = new ChartLayer(Handle, clientRect.Size);
			cursorLayer.TransparentColor = coordinateLayer.TransparentColor;
			// 当前图层即图标图层：调用者把鼠标位置放在它的Tag中，在它重绘时画出跟随鼠标的图形
			CurrentLayer = cursorLayer;

			this.bufferLayer = new ChartLayer(this.Handle, this.clientRect.Size);
			this.bufferLayer.TransparentColor = this.coordinateLayer.TransparentColor;

#if !CE
			cursorLayer.RedrawEvent += pic_Layer_Redraw;
#endif

			this.SetStyle(ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer, true); 

			LoadLineListFromFile();

			this.lastWheelTick = Environment.TickCount;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Method

		void Terminate(object sender, EventArgs e)
		{
			Release();
		}

		private void LoadLineListFromFile()
		{
			try
			{
				using (StreamReader ReadStream = new StreamReader(
					Path.Combine(System.Windows.Forms.Application.StartupPath, "file.txt")))
				{
					string strLineRead = ReadStream.ReadLine();
					string[] listSub = strLineRead.Split(new char[] { ',' });

					this.coordinateLayer.CurrentOrgPt = new PointXY(
						System.Convert.ToDouble(listSub[0]),
						System.Convert.ToDouble(listSub[1]));

					strLineRead = ReadStream.ReadLine();
					this.coordinateLayer.CurrentScale = System.Convert.ToInt32(strLineRead);

					strLineRead = ReadStream.ReadLine();
					this.coordinateLayer.CurrentAngle = System.Convert.ToDouble(strLineRead);
				}
			}
			catch
			{ }
		}

		private void SaveLineListToFile()
		{
			string strLine = null;

			try
			{
				using (StreamWriter WriteStream = new StreamWriter(
					Path.Combine(System.Windows.Forms.Application.StartupPath, "file.txt")))
				{
					PointXY ptXY = this.coordinateLayer.CurrentOrgPt;

					strLine = ptXY.dNorth.ToString() + "," + this.coordinateLayer.CurrentOrgPt.dEast.ToString();
					WriteStream.WriteLine(strLine);

					strLine = this.coordinateLayer.CurrentScale.ToString();
					WriteStream.WriteLine(strLine);

					double dAngle = this.coordinateLayer.CurrentAngle;
					strLine = dAngle.ToString();
					WriteStream.WriteLine(strLine);
				}
			}
			catch
			{ }
		}

		private void pic_Layer_Redraw(object sender, EventArgs e)
		{
			if (!this.isMouseDown)
			{
				return;
			}
			if ((this.currentOperation != Operation.Locate)
				&& (this.currentOperation != Operation.Magnify))
			{
				return;
			}
			if (this.cursorLayer.Tag == null)
			{
				return;
			}

			Point ptEnd = (Point)this.cursorLayer.Tag;

			IntPtr hDC = this.cursorLayer.LayerDC;
			int hPen = GDI.CreatePen(2, 1, GDI.RGB(255, 0, 0));// PS_DOT
			int hOldPen = GDI.SelectObject(hDC, hPen);
			int hOldBrush = GDI.SelectObject(hDC, GDI.GetStockObject(5));// NULL_BRUSH
			int nOldMode = GDI.SetBkMode(hDC, 1);// TRANSPARENT
			GDI.Rectangle(hDC, this.mouseDownPoint.X, this.mouseDownPoint.Y, ptEnd.X, ptEnd.Y);
			GDI.SelectObject(hDC, hOldBrush);
			GDI.SelectObject(hDC, hOldPen);
			GDI.DeleteObject(hPen);
			GDI.SetBkMode(hDC, nOldMode);
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 0x0500)
			{
				Refresh();
			}

			base.WndProc(ref m);
		}

		protected override void OnResize(EventArgs e)
		{
			Rectangle rect = base.ClientRectangle;

			if (!rect.Equals(this.clientRect) && this.bufferLayer != null)// Mono resizes the handle made in the constructor before the layers exist
			{
				this.clientRect = base.ClientRectangle;

				this.coordinateLayer.Resize(this.clientRect.Size);
				this.cursorLayer.Resize(this.clientRect.Size);
				this.bufferLayer.Resize(this.clientRect.Size);

				ChartLayer[] layers = new ChartLayer[0];
				lock (this.layerListLock)
				{
					layers = this.chartLayers.ToArray();
				}

				for (int i = 0; i < layers.Length; i++)
				{
					layers[i].Resize(this.clientRect.Size);
				}

				Invalidate();
			}

			base.OnResize(e);
		}

		#endregion

		#region Windows  Method

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Point ptCur = new Point(e.X, e.Y);

			if (e.Button == MouseButtons.Left)
			{
				Rectangle rcCur = this.clientRect;

				if (CurrentOperation == Operation.Pin)
				{
					if ((Math.Abs(this.mouseDownPoint.X - ptCur.X) > 10)
						||
						(Math.Abs(this.mouseDownPoint.Y - ptCur.Y) > 10))
					{
						this.PanView(this.mouseDownPoint, ptCur);
					}
				}
				else if (CurrentOperation == Operation.Locate)
				{
					this.isMouseDown = false;

					double dScale = 0;

					double dCurWidth = Math.Abs(ptCur.X - mouseDownPoint.X);
					double dCurHeight = Math.Abs(ptCur.Y - mouseDownPoint.Y);

					if ((dCurWidth > 10) && (dCurHeight > 10))
					{
						double dScale1 = (double)dCurWidth / rcCur.Width;
						double dScale2 = (double)dCurHeight / rcCur.Height;

						dScale = Math.Max(dScale1, dScale2);
						dScale = (int)(dScale / 0.015625) * 0.015625;
						if (dScale < 0.015625)
						{
							dScale = 0.015625;
						}
					}
					else
					{
						dScale = 0.5;
					}

					Point ptCenter = new Point();
					ptCenter.X = (ptCur.X + this.mouseDownPoint.X) / 2;
					ptCenter.Y = (ptCur.Y + this.mouseDownPoint.Y) / 2;

					this.cursorLayer.Tag = null;
					this.ZoomView((int)(dScale * this.coordinateLayer.CurrentScale), ptCenter);
				}
				else if (CurrentOperation == Operation.Magnify)
				{
					this.isMouseDown = false;

					double dScale = 0;

					double dCurWidth = Math.Abs(ptCur.X - mouseDownPoint.X);
					double dCurHeight = Math.Abs(ptCur.Y - mouseDownPoint.Y);

					if ((dCurWidth > 10) && (dCurHeight > 10))
					{
						double dScale1 = rcCur.Width / dCurWidth;
						double dScale2 = rcCur.Height / dCurHeight;

						dScale = Math.Min(dScale1, dScale2);

						if (dScale < 2)
						{
							dScale = 2;
						}
						dScale = (int)(dScale / 2) * 2;
					}
					else
					{
						dScale = 2;
					}

					Point ptCenter = new Point();
					ptCenter.X = (ptCur.X + this.mouseDownPoint.X) / 2;
					ptCenter.Y = (ptCur.Y + this.mouseDownPoint.Y) / 2;

					this.cursorLayer.Tag = null;
					this.ZoomView((int)(dScale * this.coordinateLayer.CurrentScale), ptCenter);
				}
			}
			else if (e.Button == MouseButtons.Middle)
			{
				// 进行平移操作
				if ((Math.Abs(this.mouseDownPoint.X - ptCur.X) > 10)
					||
					(Math.Abs(this.mouseDownPoint.Y - ptCur.Y) > 10))
				{
					this.PanView(this.mouseDownPoint, ptCur);
				}
			}

			base.OnMouseUp(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Point Cur = new Point(e.X, e.Y);
			if (e.Button == MouseButtons.Left)
			{
				this.mouseDownPoint = Cur;
				if (
					(CurrentOperation == Operation.Locate)
					||
					(CurrentOperation == Operation.Magnify)
					)
				{
					this.cursorLayer.Tag = Cur;
					this.isMouseDown = true;
				}
			}
			else if (e.Button == MouseButtons.Middle)
			{
				this.mouseDownPoint = Cur;
			}

			base.OnMouseDown(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Point Cur = new Point(e.X, e.Y);
			this.mouseMovePoint = Cur;

			if (this.isMouseDown)
			{
				if (
					(this.currentOperation == Operation.Locate)
					||
					(this.currentOperation == Operation.Magnify)
					)
				{
					this.cursorLayer.Tag = e.Location;
					UpdateCursorLayerToScreen();
				}
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if ((MouseWheelFrequencyLimit * (Environment.TickCount - lastWheelTick))
			   >
			   1000)
			{
				double dScale = 1;
				if (e.Delta < 0)
				{
					dScale = 1.5;
				}
				else if (e.Delta > 0)
				{
					dScale = 0.5;
				}

				ZoomView((int)(dScale * this.coordinateLayer.CurrentScale), e.Location);

				lastWheelTick = Environment.TickCount;
			}

			base.OnMouseWheel(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
		}

		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			IntPtr hdc = GDI.GetDC(this.Handle);

			this.coordinateLayer.CopyTo(hdc, e.InvalidRect.Location, e.InvalidRect, false);

			this.cursorLayer.CopyTo(hdc, e.InvalidRect.Location, e.InvalidRect, true);

			GDI.ReleaseDC(this.Handle, hdc);

			base.OnInvalidated(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing == true)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Invalidate

		public void BeginInvalidate()
		{
			this.invalidateSuspended = true;
			this.invalidatePending = true;
		}

		public void EndInvalidate()
		{
			this.invalidateSuspended = false;
			this.invalidatePending = false;
			Invalidate();
		}

		/// <summary>
		/// 创建一个ChartLayer,该ChartLayer兼容于LayerViewer
		/// </summary>
		/// <returns>一个新的ChartLayer</returns>
		public Collector.ChartLayer CreateCompatibleLayer()
		{
			Collector.ChartLayer layer = new ChartLayer(Handle, ClientRectangle.Size);
			layer.TransparentColor = this.coordinateLayer.TransparentColor;
			layer.Clear();
			return layer;
		}

		/// <summary>
		/// 向LayerViewer添加一个ChartLayer
		/// </summary>
		/// <param name="layer">一个ChartLayer类型的实例</param>
		/// <returns>如果LayerViewer还没有该图层，则添加并返回true，否则返回false</returns>
		public bool AddLayer(Collector.ChartLayer layer)
		{
			if (layer == null)
			{
				return false;
			}

			lock (this.layerListLock)
			{
				if (chartLayers.FindIndex(delegate(ChartLayer var) { return var == layer; }) != -1)
				{
					return false;
				}
				if (!layer.LayerSize.Equals(clientRect.Size))
				{
					layer.Resize(clientRect.Size);
				}
				chartLayers.Add(layer);
			}
			return true;
		}

		/// <summary>
		/// 添加到第一个，有的时候需要先添加层再加一个底图
		/// </summary>
		public bool AddLayerToFirst(Collector.ChartLayer layer)
		{
			if (layer == null)
			{
				return false;
			}

			lock (this.layerListLock)
			{
				if (chartLayers.FindIndex(delegate(ChartLayer var) { return var == layer; }) != -1)
				{
					return false;
				}
				if (!layer.LayerSize.Equals(clientRect.Size))
				{
					layer.Resize(clientRect.Size);
				}
				chartLayers.Insert(0, layer);
			}
			return true;
		}

		/// <summary>
		/// 从LayerViewer中移除一个ChartLayer
		/// </summary>
		/// <param name="layer">一个ChartLayer类型的实例</param>
		/// <returns>如果LayerViewer存在该图层，则移除并返回true，否则返回false</returns>
		public bool RemoveLayer(Collector.ChartLayer layer)
		{
			lock (this.layerListLock)
			{
				if (!chartLayers.Remove(layer))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 清除LayerViewer
		/// </summary>
		public void Release()
		{
			if (this.renderThread != null)
			{
				try
				{
					this.renderThread.Abort();
				}
				catch
				{ }
			}

			this.isReleased = true;

			lock (this.layerListLock)
			{
				for (int i = 0; i < chartLayers.Count; i++)
				{
					chartLayers[i].Dispose();
				}

				chartLayers.Clear();
			}

			this.coordinateLayer.Dispose();
			this.cursorLayer.Dispose();
			this.bufferLayer.Dispose();
		}

		/// <summary>
		/// 使各个图层失效并重新渲染
		/// </summary>
		public new void Invalidate()
		{
			this.invalidatePending = true;

			if (this.invalidateSuspended)
			{
				return;
			}
			if (this.isReleased)
			{
				return;
			}

			Collector.ChartLayer[] sorts = new ChartLayer[0];

			lock (layerListLock)
			{
				sorts = chartLayers.ToArray();
			}

			ChartLayer layer;
			for (int i = 0; i < sorts.Length; i++)
			{
				layer = sorts[i];

				if (this.isReleased)
				{
					break;
				}

				if (!layer.CanShow)
				{
					continue;
				}

				lock (layer.LayerDCLock)
				{
					layer.Invalidate();
				}
			}

			lock (this.cursorLayer.LayerDCLock)
			{
				this.cursorLayer.Invalidate();
			}

			this.invalidatePending = false;

			this.Refresh();
		}

		/// <summary>
		/// 更新指定区域的图层显示
		/// </summary>
		/// <param name="rect"></param>
		public void Update(Rectangle rect)
		{
			if (this.isReleased)
			{
				return;
			}
			if (this.invalidatePending)
			{
				return;
			}
			if (this.renderStatus != ProcessStatus.Free)
			{
				this.renderRestart = true;
				return;
			}
			this.renderThread = new Thread(
				delegate()
				{
					this.renderStatus = ProcessStatus.Runing;
					int nRefreshTime = Environment.TickCount;

					do
					{
						try
						{
							this.renderRestart = false;
							rect.Intersect(this.clientRect);

							//按照图层从低到高的顺序渲染
							ChartLayer[] sorts = new ChartLayer[0];

							lock (this.layerListLock)
							{
								sorts = chartLayers.ToArray();
							}

							bool canceled = false;

							lock (bufferLayer.LayerDCLock)
							{
								//清空缓冲图层
								bufferLayer.Clear(rect);

								//按照图层从低到高的顺序渲染各个图层
								ChartLayer layer;
								for (int i = 0; i < sorts.Length; i++)
								{
									layer = sorts[i];
									if (
										(this.isReleased)
										||
										(this.renderRestart)
										||
										(this.invalidatePending)
										)
									{
										canceled = true;
										break;
									}

									if (!layer.CanShow)
									{
										continue;
									}

									layer.CopyTo(
										bufferLayer.LayerDC,
										rect.Location, rect, true);
								}
							}

							if (!canceled)
							{
								lock (this.coordinateLayer.LayerDCLock)
								{
									this.bufferLayer.CopyTo(
										this.coordinateLayer.LayerDC,
										rect.Location, rect, false);
								}

								if (this.IsHandleCreated)
								{
									// 通知重绘
									Invoke(new EventHandler(
										delegate(object sender, EventArgs args)
										{
											IntPtr hDC = GDI.GetDC(this.Handle);
											if (this.RedrawEvent != null)
											{
												lock (this.coordinateLayer.LayerDCLock)
												{
													this.RedrawEvent(this.coordinateLayer.LayerDC);
												}
											}

											this.coordinateLayer.CopyTo(
												hDC,
												rect.Location, rect, false);
											this.cursorLayer.CopyTo(
												hDC,
												rect.Location, rect, true);
											GDI.ReleaseDC(this.Handle, hDC);
										}));
								}
							}
						}
						catch
						{ }
					}
					// 从头开始重新渲染
					while ((this.renderRestart) && (!this.invalidatePending));

					this.RefreshTime = Environment.TickCount - nRefreshTime;
					this.renderStatus = ProcessStatus.Free;
				});

			try
			{
#if !WindowsCE
				this.renderThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
				this.renderThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
#endif
				this.renderThread.IsBackground = true;
				this.renderStatus = ProcessStatus.Runing;
				this.renderThread.Start();
			}
			catch
			{ }
		}

		/// <summary>
		/// 更新整个窗口
		/// </summary>
		public new void Update()
		{
			Update(this.clientRect);
		}

		/// <summary>
		/// 刷新整个窗口
		/// </summary>
		public new void Refresh()
		{
			Update(this.clientRect);
		}
		#endregion

		#region The two-dimensional display frame

		/// <summary>
		/// 将浏览视窗缩小或者放大，然后在新状态下进行渲染
		/// </summary>
		/// <param name="nScale">目标比例</param>
		/// <param name="ptCenter">要缩放的中心</param>
		public void ZoomView(int nScale, Point ptCenter)
		{
			this.coordinateLayer.ZoomView(nScale, ptCenter);
			Invalidate();
		}

		/// <summary>
		/// 以给定范围rect内的地图为中心以窗口大小显示
		/// </summary>
		/// <param name="rect">浏览视窗指定的显示范围，在此范围内的地物要进行渲染</param>
		public void ZoomView(Collector.AreaRect rect)
		{
			// 以范围rect内的地图为中心以窗口大小显示
			this.coordinateLayer.ZoomView(rect);
			Invalidate();
		}

		/// <summary>
		/// 旋转浏览视窗，然后在新状态下重新渲染
		/// </summary>
		/// <param name="dAngle">旋转的角度</param>
		/// <param name="ptCenter">旋转的中心</param>
		public void RotateView(double dAngle, Point ptCenter)
		{
			this.coordinateLayer.RotateView(dAngle, ptCenter);
			Invalidate();
		}

		/// <summary>
		/// 将浏览视窗带动浏览的地图内容进行移动，然后在新状态下进行渲染
		/// </summary>
		/// <param name="ptStart">移动的起点</param>
		/// <param name="ptEnd">移动的终点</param>
		public void PanView(Point ptStart, Point ptEnd)
		{
			this.coordinateLayer.PanView(ptStart, ptEnd);
			Invalidate();
		}

		/// <summary>
		/// 指定新的坐标和浏览图片比例尺，重新加载地图以指定坐标为中心和指定比例进行渲染
		/// </summary>
		/// <param name="B">地图B坐标</param>
		/// <param name="L">地图L坐标</param>
		/// <param name="scale">渲染比例尺</param>
		public void FlyTo(double B, double L, int scale)
		{
			this.coordinateLayer.FlyTo(B, L, scale);
			Invalidate();
		}

		/// <summary>
		/// 指定新的坐标和浏览图片比例尺和角度，重新加载地图以指定坐标为中心和指定比例指定角度进行渲染
		/// </summary>
		/// <param name="B">地图B坐标</param>
		/// <param name="L">地图L坐标</param>
		/// <param name="scale">渲染比例尺</param>
		/// <param name="angle">旋转角度</param>
		public void FlyTo(double B, double L, int scale, double angle)
		{
			this.coordinateLayer.FlyTo(B, L, scale, angle);
			Invalidate();
		}

		#endregion

		#region Operation

		/// <summary>
		/// 更新当前图标图层到屏幕
		/// </summary>
		public void UpdateCursorLayerToScreen()
		{
			UpdateCursorLayerToScreen(this.clientRect);
		}

		/// <summary>
		/// 更新指定区域的图标图层到屏幕
		/// </summary>
		/// <param name="rect">指定的区域范围</param>
		public void UpdateCursorLayerToScreen(Rectangle rect)
		{
			this.cursorLayer.Invalidate();

			// 将数据拷贝到屏幕
			IntPtr hDC1 = GDI.GetDC(this.Handle);
			this.coordinateLayer.CopyTo(hDC1, rect.Location, rect, false);
			this.cursorLayer.CopyTo(hDC1, rect.Location, rect, true);
			GDI.ReleaseDC(this.Handle, hDC1);
		}

		/// <summary>
		/// 放弃正在进行的鼠标操作：丢弃按下的位置和图标图层上的拖动框，下一次抬起不再起作用
		/// </summary>
		public void AbortOperation()
		{
			this.isMouseDown = false;
			this.mouseDownPoint = new Point(-1, -1);
			this.cursorLayer.Tag = null;
			this.cursorLayer.Invalidate();
		}

		/// <summary>
		/// 将坐标图层和图标图层输出到屏幕
		/// </summary>
		/// <param name="pe">包含图形输出所需的信息</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics graphics = pe.Graphics;
			IntPtr hdc = graphics.GetHdc();

			this.coordinateLayer.CopyTo(hdc, pe.ClipRectangle.Location, pe.ClipRectangle, false);
			this.cursorLayer.CopyTo(hdc, pe.ClipRectangle.Location, pe.ClipRectangle, true);

			graphics.ReleaseHdc(hdc);
			base.OnPaint(pe);
		}

		#endregion
	}
}
