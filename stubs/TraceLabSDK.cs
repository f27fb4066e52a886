// Plain stand-in of the workbench host's SDK: the host program itself is not rebuilt; the example does its part.
namespace TraceLabSDK
{
    using System;
    using System.Collections.Generic;

    public class ComponentAttribute : Attribute
    {
        public string Name, Description, Author, Version;
        public Type ConfigurationType;
    }

    public enum IOSpecType { Input, Output }

    public class IOSpecAttribute : Attribute
    {
        public string Description;

        public IOSpecAttribute(IOSpecType type, string name, Type dataType) { }
    }

    public class ComponentLogger
    {
        public void Trace(string message) => Console.WriteLine(message);
    }

    public class Workspace
    {
        private readonly Dictionary<string, object> data = new();

        public void Store(string name, object value) => data[name] = value;

        public object Load(string name) => data.GetValueOrDefault(name);
    }

    public abstract class BaseComponent
    {
        protected BaseComponent(ComponentLogger log) { Logger = log; }

        public ComponentLogger Logger { get; }

        public object Configuration { get; set; }

        // Set by the host before Compute.
        public Workspace Workspace { get; set; }

        public abstract void Compute();
    }
}
