/*
 * Hosts an echo implementation of the working-process contract and calls it from a client in the
 * same process over HTTP on localhost. Main opens a ServiceHost for WorkingService, then builds a
 * channel to the same address and runs one session: login, startTransaction, doQuery,
 * endTransaction with rollback, then logout. Each reply, printed by Print, carries result code 0,
 * the operation's name and an echo of its arguments.
 */
using System;
using System.ServiceModel;
using WorkingProcessInterface;
using WorkingProcessInterface.DataContract;

// The working process's side: answers each call with what it received.
class WorkingService : IDIWorkingService
{
    /// <summary>
    /// ResultCode is fixed at 0, so every operation reports success; only the operation name and
    /// the echoed text vary.
    /// </summary>
    static DIOperationResult Reply(string operation, string received)
    {
        return new DIOperationResult { ResultCode = 0, Message = operation, Result = received };
    }

    /// <summary>
    /// For the command built in Main this yields "Items.Query #1 from client 1: SELECT ItemCode,
    /// ItemName FROM OITM".
    /// </summary>
    static string Describe(CommandInfo command)
    {
        return string.Format("{0}.{1} #{2} from client {3}: {4}",
            command.ServiceName, command.CommandName, command.CommandCode, command.ClientStub, command.CommandData);
    }

    public DIOperationResult doCommand(CommandInfo commandInfo) { return Reply("doCommand", Describe(commandInfo)); }
    /// <summary>
    /// Concatenating companyInfo uses its ToString, so Main's login echoes "manager on Server:
    /// localhost, DB: SBODemo, License: localhost:30000, SLD: localhost:40000".
    /// </summary>
    public DIOperationResult login(CompanyInfo companyInfo) { return Reply("login", companyInfo.CompanyUsername + " on " + companyInfo); }
    public DIOperationResult logout(CompanyInfo companyInfo) { return Reply("logout", companyInfo.CompanyUsername + " on " + companyInfo); }
    public DIOperationResult startTransaction(CommandInfo commandInfo) { return Reply("startTransaction", Describe(commandInfo)); }
    public DIOperationResult endTransaction(BoWfTransOpt endTransType, CommandInfo commandInfo) { return Reply("endTransaction", endTransType + ", " + Describe(commandInfo)); }
    public DIOperationResult doQuery(CommandInfo commandInfo) { return Reply("doQuery", Describe(commandInfo)); }
    public DIOperationResult getDBServerDate(CommandInfo commandInfo) { return Reply("getDBServerDate", Describe(commandInfo)); }
    public DIOperationResult getDBServerTime(CommandInfo commandInfo) { return Reply("getDBServerTime", Describe(commandInfo)); }
    public DIOperationResult getCompanyDate(CommandInfo commandInfo) { return Reply("getCompanyDate", Describe(commandInfo)); }
    public DIOperationResult getCompanyTime(CommandInfo commandInfo) { return Reply("getCompanyTime", Describe(commandInfo)); }
    /// <summary>
    /// Nothing to release here; the contract must be disposable because Main disposes its client
    /// through a using block.
    /// </summary>
    public void Dispose() { }
}

// The client's side: a session of one transaction over a WCF channel.
static class Program
{
    static void Print(DIOperationResult result)
    {
        Console.WriteLine("{0} -> {1}: {2}", result.Message, result.ResultCode, result.Result);
    }

    static void Main()
    {
        var address = new Uri("http://localhost:8733/DIWorkingService");
        using (var host = new ServiceHost(typeof(WorkingService), address))
        {
            // An empty relative address puts the endpoint at the base address itself, which is the
            // address the client factory targets. Both sides use BasicHttpBinding, so their
            // bindings match.
            host.AddServiceEndpoint(typeof(IDIWorkingService), new BasicHttpBinding(), "");
            // The host has to be open before any call on the channel below, or those calls find no
            // listener.
            host.Open();

            var factory = new ChannelFactory<IDIWorkingService>(new BasicHttpBinding(), new EndpointAddress(address));
            using (IDIWorkingService client = factory.CreateChannel())
            {
                var company = new CompanyInfo
                {
                    ClientStub = 1, DatabaseServer = "localhost", DatabaseName = "SBODemo", DatabaseType = "MSSQL2019",
                    LicenseServer = "localhost:30000", SLDServer = "localhost:40000", CompanyUsername = "manager"
                };
                var command = new CommandInfo
                {
                    ClientStub = 1, ServiceName = "Items", CommandName = "Query", CommandCode = 1,
                    CommandData = "SELECT ItemCode, ItemName FROM OITM"
                };
                Print(client.login(company));
                Print(client.startTransaction(command));
                Print(client.doQuery(command));
                // The enum value's name is echoed first, so this prints "endTransaction -> 0:
                // wf_RollBack, Items.Query #1 ...".
                Print(client.endTransaction(BoWfTransOpt.wf_RollBack, command));
                Print(client.logout(company));
            }
            // The factory is closed after its channel is disposed and before the outer using
            // disposes the host.
            factory.Close();
        }
    }
}
