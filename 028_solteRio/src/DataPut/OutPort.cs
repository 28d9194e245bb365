/*
 * Pairs a port name with a baud rate in a mutable struct; assigning it copies both, so changing a
 * copy leaves the original unchanged.
 */
namespace solteRio.DataPut
{
    public struct OutPort
    {        
        /// <summary>
        /// A default OutPort holds null and zero, and neither setter checks its input.
        /// </summary>
        string portName;
        int baudRate;

        public string PortName {
            get { 
                return portName; 
            }
            set { 
                portName = value; 
            }
        }
        public int BaudRate {
            get { 
                return baudRate; 
            }
            set { 
                baudRate = value; 
            }
        }
    }
}
