/*
 * Holds three strings, code, time and sign, as read-write properties that start null and are never
 * checked here.
 */
using System.Runtime.CompilerServices;

namespace Logger
{
    public class TokenParameter
    {

        //(1)隐藏变量名称
        private string Code;
        private string Time;
        private string Sign;

        //(2)方法使用Setter/Getter进行访问
        public string code { get => Code; set => Code = value; }
        //(2)方法使用Setter/Getter进行访问
        public string time { get => Time; set => Time = value; }
        //(2)方法使用Setter/Getter进行访问
        public string sign { get => Sign; set => Sign = value; }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public TokenParameter()
        {
        }
    }
}
