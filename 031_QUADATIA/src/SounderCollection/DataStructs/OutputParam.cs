/*
 * Holds the serial output settings: port name, baud rate, format, mode and an on/off switch. Only
 * a change to EnableOutput raises OutputParamChanged. Subscribers therefore learn when output is
 * switched on or off, but not when the port or the other settings change.
 */
namespace SounderCollection.DataStructs
{
    public partial class OutputParam
    {
        private string portName;
        /// <summary>
        /// Defaults to 19200, and the constructor sets the same value again, so a new instance
        /// always starts at 19200.
        /// </summary>
        private int baundRate = 19200;
        private int outputFormat;
        private int outputMode;
        private bool enableOutput;

        public string PortName
        {
            get { return portName; }
            set 
            {
                if (portName != value)
                {
                    portName = value;
                }
            }
        }

        public int BaundRate
        {
            get { return baundRate; }
            set 
            {
                if (baundRate != value)
                {
                    baundRate = value;
                }
            }
        }

        public int OutputFormat
        {
            get { return outputFormat; }
            set 
            {
                outputFormat = value;
            }
        }

        public int OutputMode
        {
            get { return outputMode; }
            set 
            {
                outputMode = value;
            }
        }

        public bool EnableOutput
        {
            get { return enableOutput; }
            set
            {
                if (enableOutput != value)
                {
                    enableOutput = value;
                    // The event fires only when the value actually changes and only after the
                    // field is updated, so handlers read the new state. When nobody has
                    // subscribed, the call is skipped.
                    if (OutputParamChanged != null)
                        OutputParamChanged();
                }
            }
        }

        public event OutputParamChangedHandler OutputParamChanged;
        public delegate void OutputParamChangedHandler();

        public OutputParam()
        {
            portName = "";
            baundRate = 19200;
            outputFormat = 0;
            outputMode = 0;
            enableOutput = false;
            baundRate = 19200;
        }
    }
}
