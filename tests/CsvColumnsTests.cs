/*
 * Runs the column-averaging component on temporary files and checks the averages it stores under
 * "contents", the text it writes, the log for a missing input, the exception on non-integer
 * fields, blank-line handling, and that separate runs never share results.
 */
using components;
using TraceLabSDK;
using Xunit;

public class CsvColumnsTests
{
    /// <summary>
    /// GetTempFileName also creates this file empty, so the missing-input test deletes it first to
    /// show that nothing gets written.
    /// </summary>
    private readonly string output = Path.GetTempFileName();

    private static string Input(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    // Joins the component as the example does and returns the "contents" it stored.
    private object Run(string inputPath)
    {
        var component = new csvColumns(new ComponentLogger()) { Workspace = new Workspace() };
        var settings = (config)component.Configuration;
        settings.setInputFile(inputPath);
        settings.setOutputFile(output);
        component.Compute();
        return component.Workspace.Load("contents");
    }

    [Fact]
    public void WritesAndStoresTheAveragesOfTheFirstTwoColumns()
    {
        Assert.Equal("Average number of Dogs per house: 2.00Average number of Cats per house: 1.00"
            + "Average number of Pets per house: 3.00", Run(Input("Dogs\tCats\tFish\n2\t1\t9\n3\t0\t9\n1\t2\t9\n")));
        Assert.Equal("Average number of Dogs per house: 2.00\r\nAverage number of Cats per house: 1.00\r\n"
            + "Average number of Pets per house: 3.00", File.ReadAllText(output));
    }

    [Fact]
    public void AMissingInputFileIsLoggedStoresNullAndWritesNoOutput()
    {
        File.Delete(output);
        var log = new StringWriter();
        // The logger stub writes to standard error, so capturing it lets the test see the level
        // line and the exception text.
        Console.SetError(log);
        Assert.Null(Run(output + ".missing"));
        Assert.Contains("SEVERE: null", log.ToString());
        Assert.Contains("FileNotFoundException: " + output + ".missing (No such file or directory)", log.ToString());
        Assert.False(File.Exists(output));
    }

    [Theory]
    [InlineData("1.5\t2")]
    [InlineData("\t2")]
    public void ADecimalOrEmptyFieldThrowsAndLeavesTheOutputUntouched(string row)
    {
        // Opening the output would truncate this text, so keeping it shows the parse failure comes
        // before the output is opened.
        File.WriteAllText(output, "earlier");
        Assert.Throws<java.lang.NumberFormatException>(() => Run(Input("Dogs\tCats\n" + row + "\n")));
        Assert.Equal("earlier", File.ReadAllText(output));
    }

    /// <summary>
    /// A header with no rows averages zero by zero, giving NaN; a trailing blank line after "4\t1"
    /// isn't counted, so the averages are 4, 1 and their sum 5.
    /// </summary>
    [Theory]
    [InlineData("Dogs\tCats\n", "NaN", "NaN", "NaN")]
    [InlineData("Dogs\tCats\n4\t1\n\n", "4.00", "1.00", "5.00")]
    public void OnlyLinesAfterTheHeaderUpToTheLastNonBlankOneAreRows(string input, string dogs, string cats, string pets)
    {
        Assert.Equal($"Average number of Dogs per house: {dogs}Average number of Cats per house: {cats}"
            + $"Average number of Pets per house: {pets}", Run(Input(input)));
    }

    [Fact]
    public void EachRunInOneProcessOrAtOnceGivesItsOwnFilesAverages()
    {
        // A header or sum left over from this run would show up in the next result.
        Run(Input("Dogs\tCats\n8\t6\n"));
        Assert.Equal("Average number of Birds per house: 1.00Average number of Cats per house: 3.00"
            + "Average number of Pets per house: 4.00", Run(Input("Birds\tCats\n1\t3\n")));
        Assert.DoesNotContain("Birds", (string)Run(Input("")));
        // The barrier starts both tasks together and 20000 rows each keep them overlapping; each
        // must still get its own averages, 8 + 6 = 14 and 1 + 3 = 4.
        var start = new Barrier(2);
        Task<object> RunAtOnce(CsvColumnsTests test, string input) => Task.Factory.StartNew(
            () => { start.SignalAndWait(); return test.Run(input); }, TaskCreationOptions.LongRunning);
        var dogs = RunAtOnce(this, Input("Dogs\tCats\n" + string.Concat(Enumerable.Repeat("8\t6\n", 20000))));
        var birds = RunAtOnce(new CsvColumnsTests(), Input("Birds\tCats\n" + string.Concat(Enumerable.Repeat("1\t3\n", 20000))));
        Assert.Equal("Average number of Dogs per house: 8.00Average number of Cats per house: 6.00"
            + "Average number of Pets per house: 14.00", dogs.Result);
        Assert.Equal("Average number of Birds per house: 1.00Average number of Cats per house: 3.00"
            + "Average number of Pets per house: 4.00", birds.Result);
    }
}
