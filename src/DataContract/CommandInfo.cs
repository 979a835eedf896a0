/*
 * A serializable command request for the working service, carrying an integer code, a command
 * name, a target service name, a free-form data string and a client stub value, each exposed as a
 * data member.
 */
using System.Runtime.Serialization;

namespace WorkingProcessInterface.DataContract
{
    [DataContract]
    public class CommandInfo
    {
        /// <summary>
        /// The backing fields are protected so derived classes can set them directly; only the
        /// properties carry DataMember, so the serialized names are the property names.
        /// </summary>
        protected string _commandName;
        protected string _serviceName;
        protected string _commandData;
        protected int _commandCode;
        protected int _clientStub;

        [DataMember]
        public int CommandCode
        {
            get { return _commandCode; }
            set { _commandCode = value; }
        }

        [DataMember]
        public string CommandName
        {
            get { return _commandName; }
            set { _commandName = value; }
        }

        [DataMember]
        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        [DataMember]
        public string CommandData
        {
            get { return _commandData; }
            set { _commandData = value; }
        }

        [DataMember]
        public int ClientStub
        {
            get { return _clientStub; }
            set { _clientStub = value; }
        }
    }
}
