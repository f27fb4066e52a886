// Does the host's part: makes the component, hands it a workspace and its two paths, computes, prints "contents".
using components;
using TraceLabSDK;

if (args.Length < 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <input.tsv> <output.txt>");
    return 1;
}
var component = new csvColumns(new ComponentLogger()) { Workspace = new Workspace() };
var settings = (config)component.Configuration;
settings.setInputFile(args[0]);
settings.setOutputFile(args[1]);
component.Compute();
Console.WriteLine(component.Workspace.Load("contents"));
return 0;
