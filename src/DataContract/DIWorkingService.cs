/*
 * Declares the WCF service contract for the working process and the commit-or-rollback option it
 * takes. Operations fall into command, transaction and query groups. Login and logout take a
 * CompanyInfo, and every other operation takes a CommandInfo. All of them return a
 * DIOperationResult.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using WorkingProcessInterface.DataContract;

namespace WorkingProcessInterface
{
    [ServiceContract]
    public interface IDIWorkingService : IDisposable
    {
        #region Basic Operation
        [OperationContract]
        DIOperationResult doCommand(CommandInfo commandInfo);
        #endregion
        #region Transaction Operation
        [OperationContract]
        DIOperationResult login(CompanyInfo companyInfo);
        [OperationContract]
        DIOperationResult logout(CompanyInfo companyInfo);

        [OperationContract]
        DIOperationResult startTransaction(CommandInfo commandInfo);
        /// <summary>
        /// The option picks whether the open transaction is committed or rolled back.
        /// </summary>
        [OperationContract]
        DIOperationResult endTransaction(BoWfTransOpt endTransType, CommandInfo commandInfo);
        #endregion

        #region Query Operation
        [OperationContract]
        DIOperationResult doQuery(CommandInfo commandInfo);

        [OperationContract]
        DIOperationResult getDBServerDate(CommandInfo commandInfo);

        [OperationContract]
        DIOperationResult getDBServerTime(CommandInfo commandInfo);

        [OperationContract]
        DIOperationResult getCompanyDate(CommandInfo commandInfo);

        [OperationContract]
        DIOperationResult getCompanyTime(CommandInfo commandInfo);
        #endregion
    }
}

namespace WorkingProcessInterface.DataContract
{
    /// <summary>
    /// The values are fixed at 0 and 1 and marked EnumMember so that both sides of the contract
    /// serialize them the same way.
    /// </summary>
    [DataContract]
    public enum BoWfTransOpt
    {
        [EnumMember]
        wf_Commit = 0,
        [EnumMember]
        wf_RollBack = 1
    }
}
