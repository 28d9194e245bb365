/*
 * Holds the private state of a GPS class: a serial port with its name, baud rates and settings, a
 * ThreadEx read thread with status flags, text buffers for received and sent data, the latest
 * readings of position, movement, fix and satellites, and delegate fields for sentence, state,
 * position, movement, satellite, error and discovery handlers.
 */
using BriveBex.Threading;

namespace BriveBex.IO.Serial.GPS 
{
    public partial class GPS
    {
        private Port SerialPort;
        private string PortName;
        private BaudRates BaudRate;
        private BaudRates InitialBaudRate;
        private BaudRates TargetBaudRate;
        private string PortSettings;
        private int SentenceCount;
        private bool IsOpen;
        private States CommState;
        private bool AutoDiscovery;
        private ThreadEx ReadThread;
        private bool IsReading;
        private string LastErrorText;
        private bool StopRequested;
        private string ReceiveBuffer;
        private string TransmitBuffer;
        private Position LastPosition;
        /// <summary>
        /// These decimal readings start at zero until assigned, so a zero may mean no value has
        /// arrived yet.
        /// </summary>
        private decimal Latitude;
        private decimal Longitude;
        private decimal Altitude;
        private decimal Speed;
        private decimal Heading;
        private decimal MagneticVariation;
        private decimal GeoidSeparation;
        private int SatellitesInUse;
        private int SatellitesInView;
        private Fix_Mode FixMode;
        private Fix_Indicator FixIndicator;
        private Fix_Type FixKind;
        private Fix_TypeMode FixKindMode;
        /// <summary>
        /// Each handler is a private delegate field, not an event, and stays null until assigned.
        /// </summary>
        private GpsSentenceEventHandler SentenceReceived;
        private GpsCommStateEventHandler CommStateChanged;
        private PositionEventHandler PositionChanged;
        private MovementEventHandler MovementChanged;
        private SatelliteEventHandler SatellitesChanged;
        private ErrorEventHandler ErrorOccurred;
        private GpsAutoDiscoveryEventHandler AutoDiscoveryChanged;
        private SentenceFilter ActiveFilter;
        private StatusType Status;
        private Position CurrentPosition;
        private Movement CurrentMovement;
        /// <summary>
        /// Stays null until an array is assigned.
        /// </summary>
        private Satellite[] Satellites;
    }
}
