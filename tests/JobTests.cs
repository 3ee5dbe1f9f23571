using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using BelleLin;
using Xunit;

// Jobs 1, 5 and 7 are called on the parts that ./run.sh test serves with stubs/ax-data.txt; the others call the
// classes with AX_DATA pointing at a file that the test writes. One class, so that no two tests run at once.
public class JobTests
{
    static readonly string Url = Environment.GetEnvironmentVariable("BACKEND_URL") ?? "http://127.0.0.1:8080";
    static readonly IService1 Wcf = new Service1();
    static readonly RAXWebServiceforSL1.Service1 Asmx = new RAXWebServiceforSL1.Service1();

    /// <summary>
    /// A null soapAction posts a form body; any other value posts SOAP XML with that SOAPAction
    /// header. UploadString throws a WebException on an error status, which fails the test.
    /// </summary>
    static string Post(string path, string body, string soapAction = null)
    {
        using (var client = new WebClient())
        {
            client.Headers["Content-Type"] = soapAction == null ? "application/x-www-form-urlencoded" : "text/xml; charset=utf-8";
            if (soapAction != null) client.Headers["SOAPAction"] = soapAction;
            return client.UploadString(Url + path, body);
        }
    }

    // Gives RBI_KPI.CalcLiabilities these values, "|"-separated, through the AX stand-in.
    static void CalcLiabilities(string values)
    {
        string path = Path.GetTempFileName();
        // The values must begin with "|", so "|Loans|12" gives the line
        // RBI_KPI.CalcLiabilities|Loans|12 and the container {"Loans", 12.0}; an empty string
        // leaves the key with no values, which is an empty container.
        File.WriteAllText(path, "RBI_KPI.CalcLiabilities" + values);
        Environment.SetEnvironmentVariable("AX_DATA", path);
    }

    static string[] Rows(DataTable table)
    {
        // Joins each row's first two columns, so a row ("Loans", 12.0) reads "Loans=12".
        return table.Rows.Cast<DataRow>().Select(r => r[0] + "=" + r[1]).ToArray();
    }

    [Fact]
    public void GetDataAnswersOverSoap()
    {
        Assert.Contains("<GetDataResult>You entered: 7</GetDataResult>", Post("/BelleLin/Service1.svc",
            "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetData xmlns=\"http://tempuri.org/\">" +
            "<value>7</value></GetData></s:Body></s:Envelope>", "\"http://tempuri.org/IService1/GetData\""));
    }

    [Fact]
    public void GetDataUsingDataContractAddsSuffixOnlyWhenBoolValueIsTrue()
    {
        Assert.Equal("aSuffix", Wcf.GetDataUsingDataContract(new CompositeType { StringValue = "a" }).StringValue);
        Assert.Equal("a", Wcf.GetDataUsingDataContract(new CompositeType { BoolValue = false, StringValue = "a" }).StringValue);
    }

    [Fact]
    public void AlrilioWCFGetAXDataGivesNFollowedByThePairsText()
    {
        CalcLiabilities("|Loans|12|Wages|3");
        // The container Loans, 12, Wages, 3 is expected as " N " followed by each element and a
        // space.
        Assert.Equal(" N Loans 12 Wages 3 ", Wcf.AlrilioWCFGetAXData());
    }

    [Fact]
    public void GetAlrilioDAXWCFListGivesOneEntryPerPair()
    {
        CalcLiabilities("|Loans|12|Wages|3");
        Assert.Equal(new[] { "Loans=12", "Wages=3" }, Wcf.GetAlrilioDAXWCFList().Select(e => e.KPIMember + "=" + e.KPIValue));
    }

    [Fact]
    public void DefaultPageShowsTheAxPairsTheRandomSeriesAndTheColumnSeries()
    {
        string page;
        using (var client = new WebClient()) page = client.DownloadString(Url + "/RASP1/Default.aspx");
        Assert.Contains("<p>AlrilioAXSeries1: (Accounts payable, 125000.5) (Accrued wages, 48200) (Short-term loans, 310000)</p>", page);
        foreach (string series in new[] { "AlrilioSeries82", "AlrilioSeries821" })
        {
            // The pattern puts ":" right after the name, so AlrilioSeries82 does not also match
            // AlrilioSeries821; each ", n)" inside that paragraph yields one y value n.
            var values = Regex.Matches(Regex.Match(page, "<p>" + series + ":(.*?)</p>").Groups[1].Value, @", (\d+)\)")
                .Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToList();
            Assert.Equal(10, values.Count);
            Assert.All(values, v => Assert.InRange(v, 45, 94));
        }
        Assert.Contains("<p>Column: (1, 267) (2, 537) (3, 845) (4, 23) (5, 705) (6, 620) (7, 190) (8, 200)</p>", page);
    }

    [Fact]
    public void AlrilioHelloWorldGreets()
    {
        Assert.Equal("Alrilio Hello to World of dot NET using web services", Asmx.AlrilioHelloWorld());
    }

    [Fact]
    public void RAxWebDataCalled1AnswersOverHttpPost()
    {
        // An empty form body calls the method over HTTP POST; the expected pairs come from the
        // data file the running server reads.
        Assert.Contains(">Accounts payable 125000.5 Accrued wages 48200 Short-term loans 310000 </string>",
            Post("/RAXWebServiceforSL1/Service1.asmx/RAxWebDataCalled1", ""));
    }

    [Fact]
    public void RAxWebDataSet1GivesOneTableWithARowPerPair()
    {
        CalcLiabilities("|Loans|12|Wages|3");
        DataTable table = Assert.Single(Asmx.RAxWebDataSet1().Tables.Cast<DataTable>());
        Assert.Equal(new[] { "Description", "Amount" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        Assert.Equal(new[] { "Loans=12", "Wages=3" }, Rows(table));
    }

    [Fact]
    public void AnOddTrailingElementNeverFormsARowOrEntry()
    {
        // With Loans, 12, Wages the last element has no partner, so only one pair remains.
        CalcLiabilities("|Loans|12|Wages");
        Assert.Single(Wcf.GetAlrilioDAXWCFList());
        Assert.Equal(new[] { "Loans=12" }, Rows(Asmx.RAxWebDataSet1().Tables[0]));
    }

    [Fact]
    public void AnEmptyContainerGivesNAndAnEmptyList()
    {
        CalcLiabilities("");
        Assert.Equal(" N ", Wcf.AlrilioWCFGetAXData());
        Assert.Empty(Wcf.GetAlrilioDAXWCFList());
    }

    [Fact]
    public void RAxWebDataSet1StopsAtAnAmountThatIsNotANumberAndStillGivesTheTable()
    {
        // "many" stays a string because it does not parse as a number, and the rows end before
        // Wages, so Rent, 4 is dropped too.
        CalcLiabilities("|Loans|12|Wages|many|Rent|4");
        DataTable table = Assert.Single(Asmx.RAxWebDataSet1().Tables.Cast<DataTable>());
        Assert.Equal(new[] { "Loans=12" }, Rows(table));
    }
}
