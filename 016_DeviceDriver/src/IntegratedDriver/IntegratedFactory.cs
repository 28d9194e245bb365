/*
 * Maps an IntegratedDeviceType to a ready IntegratedDevice. Only the 默认串口 type gets a driver, and
 * the new device has IsMessageMode set to false.
 */
using HCollector.FunctionClass;
using System.IO.Ports;
using HCollector.DataSturct;

namespace DeviceDriver.IntegratedDriver
{
   public  static class IntegratedFactory
    {

       public static IntegratedDevice CreateIntegratedDevice(IntegratedDeviceType msgType)
       {
           IntegratedDriver driver;
           switch (msgType)
           {
               case IntegratedDeviceType.默认串口:
                   driver = new IntegratedDriver();
                   break;

               default :
                   // Any type other than the case above yields null, so callers must check the
                   // result.
                   return null;
           }
           IntegratedDevice ret=new IntegratedDevice (driver);
           ret.IsMessageMode = false;
           return ret;
       }
    }
}
