/*
 * Holds the settings for the two channels of a dual-frequency sounder: high frequency uses the H
 * suffix and low frequency uses L. Each channel has a TVG curve, transmit power, threshold gain,
 * bad-value rejection, bottom tracking, gates, blind zone and auto/manual flags. Field
 * initializers run first, and then the constructor body overwrites some of them, so the state
 * after construction comes from the constructor. The two reset methods can set a channel's auto
 * flags back to manual at any later time.
 */
using System;

namespace QUADATIA.TalsaTec.SounderCollection
{
public partial class DFAutoControlParam
{

  #region 公共变量

  private int m_GainTVGBH = 5;//高频TVG曲线号

  /// <summary>
  /// Stored as ten times the power, so 205 means 20.5 on the 0.1~22.5 scale.
  /// </summary>
  private int m_PowerH = 205;//高频发射功率：0.1~22.5*10=1~225

  private int m_ThresholdH = 7;//高频门限增益：1~99
  public byte ErrorValueNumH = 5;//高频坏值剔除个数：0~5
  public byte IsManualCatchH;//高频是否自动海底跟踪:0/手动  1/自动
  public Single CatchValueH;//高频检测距离(m):0.5~300
  public byte IsPercentageGateH = 1;//高频标准门限类型:0/门限增益 1/比率
  public UInt32 PercentageGateH = 10;//高频百分比门限：5~99
  public Single ValueGateH = 0.5F;//高频绝对门限(m):0~300
  public byte TrackSpeedH = 9;//高频追踪速度:1~9
  public bool IsAutoPowerH = false;//高频发射功率是否自动调整:true/自动 false/手动
  public bool IsAutoGainTVGBH = false;//高频TVG是否自动调整：true/自动 false/手动
  public bool IsAutoThresholdH = false;//高频门限增益是否自动调整: true/自动 false/手动
  public bool IsAutoPulseWidthH = false;//高频脉冲宽度是否自动调整：true/自动 false/手动
  public bool IsAutoRangeH = false;//高频量程是否自动调整：true/自动 false/手动


  private int m_GainTVGBL = 4;//低频TVG曲线号

  private int m_PowerL = 190;//低频发射功率：0.1~22.5*10=1~225

  private int m_ThresholdL = 7;//低频门限增益：1~99
  public byte ErrorValueNumL = 5;//低频坏值剔除个数：0~5
  public byte IsManualCatchL;//低频是否自动海底跟踪:0/手动  1/自动
  public Single CatchValueL;//低频检测距离(m):0.5~300
  public byte IsPercentageGateL = 1;//低频标准门限类型:0/门限增益 1/比率
  public UInt32 PercentageGateL = 10;//低频百分比门限：5~99
  public Single ValueGateL = 0.5F;//低频绝对门限(m):0~300
  public byte TrackSpeedL = 6;//低频追踪速度:1~9
  public bool IsAutoPowerL = false;//低频发射功率是否自动调整:true/自动 false/手动
  public bool IsAutoGainTVGBL = false;//低频TVG是否自动调整：true/自动 false/手动
  public bool IsAutoThresholdL = false;//低频门限增益是否自动调整: true/自动 false/手动
  public bool IsAutoPulseWidthL = false;//低频脉冲宽度是否自动调整：true/自动 false/手动
  public bool IsAutoRangeL = false;//低频量程是否自动调整：true/自动 false/手动

  private Single highBlindZone = 0.5F;//高频近距盲区(m):0.2~0.5
  private Single lowBlindZone = 1F;//低频近距盲区(m):0.2~10

  /// <summary>
  /// ThresholdH, ThresholdL, HighBlindZone and LowBlindZone read and write these four fields, not
  /// m_ThresholdH, m_ThresholdL, highBlindZone or lowBlindZone.
  /// </summary>
  private int thresholdHValue = 7;
  private int thresholdLValue = 7;
  private Single highBlindZoneValue = 0.2F;
  private Single lowBlindZoneValue = 0.8F;
  
  /// <summary>高频门限增益:1~99</summary>
  public int ThresholdH
  {
     get { return thresholdHValue; }
     set { thresholdHValue = value; }
  }

  /// <summary>低频门限增益:1~99</summary>
  public int ThresholdL
  {
    get { return thresholdLValue; }
    set { thresholdLValue = value; }
  }

  /// <summary>高频近距盲区(m):0.2~0.5</summary>
  public Single HighBlindZone
  {
    get { return highBlindZoneValue; }
    set { highBlindZoneValue = value; }
  }

  /// <summary>低频近距盲区(m):0.2~10</summary>
  public Single LowBlindZone
  {
    get { return lowBlindZoneValue; }
    set { lowBlindZoneValue = value; }
  }

  #endregion

  #region 构造函数

  /// <summary>
  /// An ordinary method, not a constructor: it sets the high-frequency power, threshold and TVG
  /// back to manual, and leaves the pulse-width and range flags unchanged.
  /// </summary>
  public void DFAutoControlParamH()
  {
    IsAutoPowerH = false;
    this.IsAutoThresholdH = false;
    this.IsAutoGainTVGBH = false;
  }

  /// <summary>
  /// Does the same reset for the low-frequency power, threshold and TVG flags.
  /// </summary>
  public void DFAutoControlParamL()
  {
    IsAutoGainTVGBL = false;
    this.IsAutoPowerL = false;
    this.IsAutoThresholdL = false;
  }

  public DFAutoControlParam()
  {
    //高频
    IsAutoGainTVGBH = false;
    IsAutoPowerH = false;
    IsAutoThresholdH = false;
    m_GainTVGBH = 5;
    m_PowerH = 205;
    ThresholdH = 7;
    // Goes through the property, so highBlindZoneValue ends at 0.5 instead of its 0.2 initializer.
    HighBlindZone = 0.5F;

    //低频
    IsAutoGainTVGBL = false;
    IsAutoPowerL = false;
    IsAutoThresholdL = false;
    m_GainTVGBL = 4;
    m_PowerL = 190;
    ThresholdL = 7;
    // Likewise sets lowBlindZoneValue to 1.0, replacing its 0.8 initializer.
    LowBlindZone = 1.0F;
  }
  #endregion
}
}
