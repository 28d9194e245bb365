/*
 * Generic response envelope: a status, a code-and-message pair, and an untyped Data payload that
 * callers must cast or read again.
 */
namespace ResourceLibrary.ShareCode
{
    public class ApiResult
    {

        public int Status { get; set; }


        public CodeMessage CodeMessage { get; set; }

        public object Data { get; set; }

    }

    public class CodeMessage
    {
        public int Code { get; set; }

        public string Message { get; set; }


    }
}
