/*
 * Serializable reply returned by every operation of the working service contract, with an integer
 * result code, a message and a result string, each a data member over a protected field.
 */
using System.Runtime.Serialization;

namespace WorkingProcessInterface.DataContract
{
    [DataContract]
    public class DIOperationResult
    {
        protected int resultCode;
        protected string message;
        protected string result;
        [DataMember]
        public int ResultCode
        {
            get { return resultCode; }
            set { resultCode = value; }
        }
        [DataMember]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        [DataMember]
        public string Result
        {
            get { return result; }
            set { result = value; }
        }
    }
}
