/*
 * Checks the shared contract types with xUnit. The first test uses RoundTrip and AssertCarried to
 * push each data contract through DataContractSerializer and compare its writable properties. The
 * second drives CompanyInfo's transaction clock and ToString. The third reads the service
 * description to pin the operation names, their order, and that each expects a reply.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using System.Threading;
using WorkingProcessInterface;
using WorkingProcessInterface.DataContract;
using Xunit;

public class ContractTests
{
    static T RoundTrip<T>(T value)
    {
        var serializer = new DataContractSerializer(typeof(T));
        using (var stream = new MemoryStream())
        {
            serializer.WriteObject(stream, value);
            // Rewinds after writing; reading from the end position would find no XML to
            // deserialize.
            stream.Position = 0;
            return (T)serializer.ReadObject(stream);
        }
    }

    static void AssertCarried<T>(T sent, T received, params string[] leftBehind)
    {
        // Only writable public properties are compared, and any named in leftBehind are exempt.
        // With no names given, every writable property must survive the round trip.
        foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite && !leftBehind.Contains(p.Name)))
            Assert.Equal(property.GetValue(sent), property.GetValue(received));
    }

    [Fact]
    public void DataContractsCarryEveryDataMember()
    {
        var command = new CommandInfo { CommandCode = 7, CommandName = "GetItems", ServiceName = "Items", CommandData = "<Query/>", ClientStub = 42 };
        AssertCarried(command, RoundTrip(command));

        var result = new DIOperationResult { ResultCode = -1, Message = "failed", Result = "<Rows/>" };
        AssertCarried(result, RoundTrip(result));

        var company = new CompanyInfo
        {
            ClientStub = 3, AddonIdentifier = "addon", LicenseServer = "lic:30000", SLDServer = "sld:40000",
            DatabaseServer = "db", DatabaseName = "SBODemo", DatabaseType = "MSSQL2019", DatabaseUsername = "sa",
            DatabasePassword = "dbpass", CompanyUsername = "manager", CompanyPassword = "pass",
            Connected = true, InTransaction = true
        };
        var received = RoundTrip(company);
        // Connected and InTransaction are sent as true yet expected back as false, so these two
        // states must stay out of the serialized form.
        AssertCarried(company, received, "Connected", "InTransaction");
        Assert.False(received.Connected);
        Assert.False(received.InTransaction);

        Assert.Equal(BoWfTransOpt.wf_RollBack, RoundTrip(BoWfTransOpt.wf_RollBack));
    }

    [Fact]
    public void CompanyInfoClocksTheTransaction()
    {
        var company = new CompanyInfo { DatabaseServer = "db", DatabaseName = "SBODemo", LicenseServer = "lic:30000", SLDServer = "sld:40000" };
        Assert.False(company.Connected);
        company.RefreshTransactionTime();
        Assert.False(company.InTransaction);
        Assert.Equal(TimeSpan.Zero, company.TransactionElapsed);

        var start = DateTime.Now;
        company.InTransaction = true;
        // The 20 ms sleeps give the clock a measurable gap, so elapsed time is strictly positive
        // and strictly grows between the two reads.
        Thread.Sleep(20);
        var before = company.TransactionElapsed;
        Assert.True(before > TimeSpan.Zero && before <= DateTime.Now - start);
        Thread.Sleep(20);
        Assert.True(company.TransactionElapsed > before);
        // Refreshing inside a transaction restarts the clock, so elapsed falls below the 20-plus
        // milliseconds read earlier.
        company.RefreshTransactionTime();
        Assert.True(company.TransactionElapsed < before);

        company.InTransaction = false;
        Assert.Equal(TimeSpan.Zero, company.TransactionElapsed);
        Assert.Equal("Server: db, DB: SBODemo, License: lic:30000, SLD: sld:40000", company.ToString());
    }

    [Fact]
    public void ServiceContractHasTenRequestReplyOperations()
    {
        var contract = ContractDescription.GetContract(typeof(IDIWorkingService));
        Assert.Equal(
            new[] { "doCommand", "login", "logout", "startTransaction", "endTransaction", "doQuery",
                    "getDBServerDate", "getDBServerTime", "getCompanyDate", "getCompanyTime" },
            contract.Operations.Select(o => o.Name));
        // Besides the exact ten names in declaration order, no operation may be one-way, so each
        // call waits for a reply.
        Assert.DoesNotContain(contract.Operations, o => o.IsOneWay);
    }
}
