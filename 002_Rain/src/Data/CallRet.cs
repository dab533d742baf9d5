using System.Net;

namespace Rain.Data
{
    /// <summary>
    /// The outcome of one server call, as the host hands it to the pages: whether a response came
    /// back, its HTTP status and its JSON body.
    /// </summary>
    public class CallRet
    {
        public bool OK { get; set; }

        public HttpStatusCode StatusCode { get; set; }

        public string Response { get; set; }
    }
}
