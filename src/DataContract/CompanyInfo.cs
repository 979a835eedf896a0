/*
 * Holds one company session's connection and login settings for sending to the service, plus local
 * state that is never serialized: whether the session is connected and whether a transaction is
 * open. Setting InTransaction to true stamps the start time. RefreshTransactionTime restarts that
 * stamp while a transaction is open. TransactionElapsed measures from the stamp and returns zero
 * outside a transaction.
 */
using System;
using System.Runtime.Serialization;

namespace WorkingProcessInterface.DataContract
{
    [DataContract]
    public class CompanyInfo
    {
        private DateTime _beginTransactionTime;
        private bool _inTransaction;
        public CompanyInfo()
        {
            this.Connected = false;
            this.InTransaction = false;
        }

        [DataMember]
        public int ClientStub { get; set; }
        [DataMember]
        public string AddonIdentifier { get; set; }
        [DataMember]
        public string LicenseServer { get; set; }
        [DataMember]
        public string SLDServer { get; set; }
        [DataMember]
        public string DatabaseServer { get; set; }
        [DataMember]
        public string DatabaseName { get; set; }
        [DataMember]
        public string DatabaseType { get; set; }
        [DataMember]
        public string DatabaseUsername { get; set; }
        [DataMember]
        public string DatabasePassword { get; set; }
        [DataMember]
        public string CompanyUsername { get; set; }
        [DataMember]
        public string CompanyPassword { get; set; }

        /// <summary>
        /// Computed on read and not a data member, so it is not sent; a transaction opened 30
        /// seconds ago yields 30 seconds.
        /// </summary>
        public TimeSpan TransactionElapsed
        {
            get
            {
                if (InTransaction)
                    return DateTime.Now - _beginTransactionTime;
                return TimeSpan.Zero;
            }
        }

        public bool InTransaction
        {
            get { return _inTransaction; }
            set
            {
                // Setting true again while already open restarts the clock; setting false leaves
                // the stamp, which TransactionElapsed then ignores.
                if (value)
                    _beginTransactionTime=DateTime.Now;
                _inTransaction = value;
            }
        }

        public void RefreshTransactionTime()
        {
            if (_inTransaction)
                _beginTransactionTime = DateTime.Now;
    }

        public bool Connected { get; set; }
        /// <summary>
        /// Lists only server and database names, leaving out every username and password.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Server: {0}, DB: {1}, License: {2}, SLD: {3}",
                DatabaseServer,DatabaseName,LicenseServer,SLDServer);
        }
    }
}
