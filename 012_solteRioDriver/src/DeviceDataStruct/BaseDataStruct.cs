using System;

namespace solteRioDriver.DeviceDataStruct
{
    /// <summary>
    /// 数据体基类
    /// </summary>
    public class BaseDataStruct
    {
        /// <summary>
        /// 构造函数 <see cref="BaseDataStruct"/> class.
        /// </summary>
        public BaseDataStruct()
        {
        }
        /// <summary>
        /// 构造函数 <see cref="BaseDataStruct"/> class.
        /// </summary>
        public BaseDataStruct(byte[] data)
        {
            this.Data = data;
        }
        /// <summary>
        /// 使用这个byte[] 来生成 自身
        /// </summary>
        public virtual bool Analysis()
        {
            try
            {
                // Only a null buffer fails; an empty array still counts as success.
                if (this.Data == null)
                {
                    return false;
                }
            }
            catch
            {

                return false;

            }
            return true;
        }
        /// <summary>
        /// 使用这个byte[] 来生成 自身
        /// </summary>
        public virtual bool Analysis(byte[] data)
        {
            try
            {
                // Data is replaced before the null check, so passing null also clears the earlier
                // frame.
                this.Data = data;
                if (this.Data == null)
                {
                    return false;
                }

            }
            catch
            {

                return false;

            }
            return true;
        }
        /// <summary>
        /// 使用这个byte[] 来生成 自身
        /// </summary>
        public virtual bool Analysis(int type)
        {
            // The type argument is not used; the result matches the parameterless overload.
            try
            {
                if (this.Data == null)
                {
                    return false;
                }

            }
            catch
            {

                return false;

            }
            return true;
        }
        /// <summary>
        /// 数据体
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public System.Byte[] Data { get; set; }
    }
}
