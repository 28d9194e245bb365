/*
 * Holds a sounder's settings in one partial class, with nested enums, delegates and plain structs
 * that group related values. Property setters clamp or reject some inputs and call listeners
 * directly. Changes to unit, auto flags and ruler range raise RulerEvent, a new sounder model
 * raises OnModerlEvent, and every present-depth write raises Presentdepth with 0 or 1 to say which
 * value changed. Handlers run inside the setter, and nothing replays earlier changes, so listeners
 * must subscribe before values are set. The constructor calls InitializeParam and then assigns its
 * own defaults.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace QUADATIA.TalsaTec.SounderCollection
{
	public partial class DFSounderParam
	{
		public enum VelocityChoose
		{
			Fix,
			SVP,
			Comulate
		}

		public enum DFPulseModle
		{
			Auto,
			Middle,
			Long,
			Custom,
			SpecialWide,
			NarrowMost,
			Narrow,
			Wide,
			常规1
		}

		public delegate void RulerChange();

		public delegate void VelocityChangedHandler();

		/// <summary>
		/// The int argument is 0 when PresentDepthH was written and 1 when PresentDepthL was
		/// written.
		/// </summary>
		public delegate void EventHandlePresentDepth(int ID);

		public struct KalmanParam1D
		{
			public float predictDepth;
			public float filterValue;
			public float kalmanGain;
			public float kalman_A;
			public float kalman_H;
			public float kalman_Q;
			public float kalman_R;
			public float kalman_P;
		}

		public struct SignalInfo
		{
			public uint HighFreq;
			public uint LowFreq;
			public uint HighPulseWidth;
			public uint LowPulseWidth;
			public uint LenHighSignal;
			public uint LenLowSignal;
		}

		public struct DFAutoControls
		{
			public uint PowerValueH;
			public uint GainTVGBH;
			public uint PulseWidthValueH;
			public uint GainTVGKH;
			public uint ThresholdH;
			public uint AutoControlOptionH;
			public uint RangeOverLow;
			public uint ReserveH2;
			public uint ReserveH3;
			public uint ReserveH4;
			public uint ReserveH5;
			public uint ReserveH6;
			public uint PowerValueL;
			public uint GainTVGBL;
			public uint PulseWidthValueL;
			public uint GainTVGKL;
			public uint ThresholdL;
			public uint AutoControlOptionL;
			public uint ReserveL1;
			public uint ReserveL2;
			public uint ReserveL3;
			public uint ReserveL4;
			public uint ReserveL5;
			public uint ReserveL6;
		}

		public struct SysSettings
		{
			public uint WorkMode;

			public float SoundVel;

			public float RangeH;

			public float RangeL;

			public float HighBlindZone;

			public float LowBlindZone;

			public uint SearchNum;

			public float RefRangeMin;

			public float RefRangeMax;

			public byte ErrorValueNumH;

			public byte ErrorValueNumL;

			public byte IsManualCatchH;

			public float CatchValueH;

			public byte IsPercentageGateH;

			public uint PercentageGateH;

			public float ValueGateH;

			public byte IsManualCatchL;

			public float CatchValueL;

			public byte IsPercentageGateL;

			public uint PercentageGateL;

			public float ValueGateL;

			public byte TrackSpeedH;

			public byte TrackSpeedL;
		}

		public event RulerChange RulerEvent;

		public event VelocityChangedHandler VelocityChanged;

		public event EventHandlePresentDepth Presentdepth;

		/// <summary>
		/// Unlike the events, this is a public field, so any holder of the object can replace or
		/// clear the handler and not only add to it.
		/// </summary>
		public Action OnModerlEvent;

		private double m_Draft;

		private Range m_RulerRange;

		private double m_Heave;

		private bool m_IsAutoRuler;

		private bool m_IsAutoRange;

		private Unit m_Unit;

		private SounderModle m_SounderM;

		private string m_SounderVersion;

		private double m_PresentDepthH;

		private double m_PresentDepthL;

		public VelocityChoose VelocityFrom;

		private double manualSpace;

		public bool IsUseHeave;

		public double MainScaleSpace;

		public double SubScaleSpace;

		/// <summary>
		/// The setter raises Presentdepth(0) on every write, even when the value does not change,
		/// so listeners may be called repeatedly with the same depth.
		/// </summary>
		public double PresentDepthH
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_PresentDepthH;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_PresentDepthH = value;
				if (Presentdepth != null)
				{
					Presentdepth(0);
				}
			}
		}

		public double PresentDepthL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_PresentDepthL;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				m_PresentDepthL = value;
				if (Presentdepth != null)
				{
					Presentdepth(1);
				}
			}
		}

		public SounderModle SounderM
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_SounderM;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                // Only a different model replaces the field and calls OnModerlEvent, so setting
                // the current model again is silent.
                if (m_SounderM != value)
				{
					m_SounderM = value;
					if (OnModerlEvent != null)
					{
						OnModerlEvent();
					}
				}
			}
		}

		public double Draft
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Draft;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Out-of-range input is not rejected but replaced: 500000 or -1 both store 50.0,
				// while 0 and 400000 are kept as given.
				if (value >= 0.0 && value <= 400000.0)
				{
					m_Draft = value;
				}
				else
				{
					m_Draft = 50.0;
				}
			}
		}

		public double ManualSpace
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return manualSpace;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				manualSpace = value;
			}
		}

		public double Heave
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Heave;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value <= 500.0)
				{
					if (value > 0.0)
					{
						m_Heave = value;
						return;
					}
				}
				m_Heave = 0.0;
			}
		}

		public Unit RulerUnit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_Unit;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// RulerEvent fires only when the unit actually changes.
				if (m_Unit != value)
				{
					m_Unit = value;
					if (this.RulerEvent != null)
					{
						this.RulerEvent();
					}
				}
			}
		}

		public bool IsAutoTrackRuler
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_IsAutoRuler;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (m_IsAutoRuler != value)
				{
                    m_IsAutoRuler = value;
					if (this.RulerEvent != null)
					{
						this.RulerEvent();
					}
				}
			}
		}

		public bool IsAutoRange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_IsAutoRange;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (m_IsAutoRange != value)
				{
					m_IsAutoRange = value;
					if (this.RulerEvent != null)
					{
						this.RulerEvent();
					}
				}
			}
		}

		public Range RulerRange
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_RulerRange;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Invalid or unchanged ranges are dropped silently with no event. From the default
				// (5, 2000): setting (5, 2000) does nothing, (10, 5) fails Max > Min, (-1, 100)
				// fails Min >= 0, and (0, 100) is stored and raises RulerEvent.
				if (value.Max <= 400000.0 && value.Max > value.Min && value.Min >= 0.0 && (m_RulerRange.Max != value.Max || m_RulerRange.Min != value.Min))
				{
					this.m_RulerRange = value;
					if (RulerEvent != null)
					{
						RulerEvent();
					}
				}
			}
		}

		public string SounderVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return m_SounderVersion;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The new string is stored without checks, and no event is raised here.
				if (m_SounderVersion != value)
				{
					m_SounderVersion = value;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DFSounderParam()
		{
			// This is assigned before InitializeParam runs, so that call sees 50.0 for it.
			manualSpace = 50.0;
			InitializeParam(this);
			// The fields assigned from here on keep these values whatever InitializeParam set for
			// them, because they are written after it returns.
			VelocityFrom = VelocityChoose.Fix;
			// Written to the field directly, so the Draft setter's range check is skipped.
			m_Draft = 0.0;
			m_IsAutoRuler = true;
			m_IsAutoRange = true;
			// This default satisfies the RulerRange setter's rule of 0 <= Min < Max <= 400000.
			// Because the field is set directly, no RulerEvent is raised.
			m_RulerRange = new Range(5.0, 2000.0);
			MainScaleSpace = 200.0;
			SubScaleSpace = 20.0;
			m_Unit = Unit.Meter;
			m_Heave = 0.0;
			IsUseHeave = false;
			// Starts as an empty string rather than null, so a later comparison in the
			// SounderVersion setter starts from a real value.
			m_SounderVersion = "";
		}
	}
}
