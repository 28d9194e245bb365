/*
 * Pairs any object with a type string. ToString returns only that string, so wherever the item is
 * shown as text, the type appears.
 */
using System;

namespace DeviceConnect
{
    public struct DeviceTypeIndex
    {
        public object Obj;
        public string Type;
        public DeviceTypeIndex(object obj, string type)
        {
            Type = type;
            Obj = obj;
        }
        /// <summary>
        /// Type字符串
        /// </summary>
        public override string ToString()
        {
            return Type;
        }
    }
}
