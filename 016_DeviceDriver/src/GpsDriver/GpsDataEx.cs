/*
 * Holds a GPS receiver's latest readings: position, satellites, DOP, base station, time, PPS, RMS,
 * velocity, CORS parameters and azimuth. Each reading sits in its own RealTimeDataEx slot, which
 * carries a GetNew freshness flag and a TimeOut. The constructor creates all fourteen slots and
 * sets their timeouts. The properties hand out the slots themselves, so callers read and update
 * the shared objects directly. Reading Position can merge GST RMS values into the position first.
 * Reset clears every freshness flag.
 */
using System;
using System.Collections.Generic;
using QUADATIA.CommunicationLibrary;
using HCollector.DataSturct;

namespace DeviceDriver.GpsDriver
{
    public class GpsDataEx : IDataType
    {
        RealTimeDataEx<GpsPoint> _position;
        RealTimeDataEx<Dictionary<int, satellite>> _ephemeris;
        RealTimeDataEx<double> _pdop;
        RealTimeDataEx<BasePoint> _basePos;
        RealTimeDataEx<DateTime> _time;
        RealTimeDataEx<PPSInfo> _pps;
        RealTimeDataEx<GpsInformation> _GpsInformation;
        RealTimeDataEx<GST> _gst;
        RealTimeDataEx<Dop> _dop;
        RealTimeDataEx<XYZ> _baseDistance;
        RealTimeDataEx<velocity> _velocity;
        RealTimeDataEx<CorsTranPara> _rtcm1021;
        RealTimeDataEx<CorsGridPara> _rtcm1023;
        /// <summary>
        /// When true, which is the default, the Position getter overwrites the position's XRms,
        /// YRms and HRms with the GST values. A derived class can set it to false to keep the
        /// position's own RMS figures.
        /// </summary>
        protected bool m_rms_from_gst = true;
        RealTimeDataEx<double> _aziDegree;
        public bool IsVerified;

        public GpsDataEx()
        {
            _position = new RealTimeDataEx<GpsPoint>();
            _position.TimeOut = 5;
            _ephemeris = new RealTimeDataEx<Dictionary<int, satellite>>();
            _ephemeris.TimeOut = 30;
            _pdop = new RealTimeDataEx<double>();
            _pdop.TimeOut = 5;
            _basePos = new RealTimeDataEx<BasePoint>();
            _basePos.TimeOut = -1;
            _time = new RealTimeDataEx<DateTime>();
            _time.TimeOut = -1;
            _pps = new RealTimeDataEx<PPSInfo>();
            _pps.TimeOut = 5;
            _GpsInformation = new RealTimeDataEx<GpsInformation>();
            _GpsInformation.TimeOut = -1;
            _gst = new RealTimeDataEx<GST>();
            _gst.TimeOut = 5;
            _dop = new RealTimeDataEx<Dop>();
            _dop.TimeOut = 5;
            _baseDistance = new RealTimeDataEx<XYZ>();
            _baseDistance.TimeOut = 5;
            _velocity = new RealTimeDataEx<velocity>();
            _velocity.TimeOut = 5;
            _rtcm1021 = new RealTimeDataEx<CorsTranPara>();
            _rtcm1021.TimeOut = -1;
            _rtcm1023 = new RealTimeDataEx<CorsGridPara>();
            _rtcm1023.TimeOut = -1;
            _aziDegree = new RealTimeDataEx<double>();
            _aziDegree.TimeOut = 10;
        }


        public virtual RealTimeDataEx<GpsPoint> Position
        {
            get
            {

                // The copy runs only while a GST reading is flagged new. The getter does not clear
                // GetNew, so every read before Reset copies again. For example, a GST xrms of 0.02
                // becomes Position.Data.XRms 0.02 on the next read, replacing whatever the
                // position held.
                if (_gst.GetNew && m_rms_from_gst)
                {
                    _position.Data.XRms = _gst.Data.xrms;
                    _position.Data.YRms = _gst.Data.yrms;
                    _position.Data.HRms = _gst.Data.hrms;
                }
                return _position;
            }
            protected set { _position = value; }
        }

        public virtual RealTimeDataEx<Dictionary<int, satellite>> Ephemeris
        {
            get { return _ephemeris; }
            protected set { _ephemeris = value; }
        }

        public virtual RealTimeDataEx<double> Pdop { get { return _pdop; } protected set { _pdop = value; } }

        public virtual RealTimeDataEx<BasePoint> BasePos { get { return _basePos; } protected set { _basePos = value; } }

        /// <summary>
        /// PPS and GpsInformation (below) have public setters, unlike the other slots. Outside code
        /// can swap in a whole new slot object for these two.
        /// </summary>
        public virtual RealTimeDataEx<PPSInfo> PPS 
        {
            get { return _pps; }
            set { _pps = value; }
        }

        public virtual RealTimeDataEx<DateTime> Time
        {
            get { return _time; }
            protected set { _time = value; }
        }

        public RealTimeDataEx<GpsInformation> GpsInformation
        {
            get { return _GpsInformation; }
            set { _GpsInformation = value; }
        }

        /// <summary>
        /// This is the same GST slot that the Position getter draws its RMS values from. Replacing
        /// it also changes what Position copies.
        /// </summary>
        public RealTimeDataEx<GST> Rms { get { return _gst; } protected set { _gst = value; } }
       
        public RealTimeDataEx<Dop> DOP { get { return _dop; } protected set { _dop = value; } }
    
        public RealTimeDataEx<XYZ> BaseDistance { get { return _baseDistance; } protected set { _baseDistance = value; } }
        public RealTimeDataEx<velocity> Velocity { get { return _velocity; } protected set { _velocity = value; } }
        public RealTimeDataEx<CorsTranPara> Rtcm1021 { get { return _rtcm1021; } protected set { _rtcm1021 = value; } }
        public RealTimeDataEx<CorsGridPara> Rtcm1023 { get { return _rtcm1023; } protected set { _rtcm1023 = value; } }

        public RealTimeDataEx<double> AziDegree
        {
            get { return _aziDegree; }
            protected set { _aziDegree = value; }
        }
        /// <summary>
        /// Always true in this class. Since the property is virtual, a derived driver can override
        /// it.
        /// </summary>
        public virtual bool IsBasePos
        {
            get { return true; }
        }

        /// <summary>
        /// Only the GetNew flags are cleared; each slot's data is kept. After Reset, Position stops
        /// copying GST RMS values until a new GST reading is flagged.
        /// </summary>
        public virtual void Reset()
        {
            _position.GetNew = false;
            _ephemeris.GetNew = false;
            _pdop.GetNew = false;
            _basePos.GetNew = false;
            _time.GetNew = false;
            _pps.GetNew = false;
            _GpsInformation.GetNew = false;
            _gst.GetNew = false;
            _dop.GetNew = false;
            _baseDistance.GetNew = false;
            _velocity.GetNew = false;
            _rtcm1021.GetNew = false;
            _rtcm1023.GetNew = false;
            _aziDegree.GetNew = false;
        }
    }
}
