/*
 * Reads a tab-separated file whose first line holds two column labels and whose other lines hold
 * two integers each. It averages each column, adds the two averages, writes three formatted lines
 * to an output file and stores the same text under "contents". Compute takes both paths from the
 * config object, calls CsvWriter and stores its result. CsvWriter keeps its running values in
 * static fields, resets them on each call, and is synchronized on the type so that concurrent
 * calls cannot interleave those shared values.
 */
namespace components
{
    using System;
    using System.Runtime.CompilerServices;
    using TraceLabSDK;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using java.lang;
    using java.io;
    using java.util.logging;
    using java.util;
    
    
    /// <summary>
    /// Registers the component with TraceLab, names config as its settings type and declares one
    /// string output, "contents".
    /// </summary>
    [Component(Name="csvColumns",
               Description="Read in column-separated data from a csv file",
               Author="galviren",
               Version="1.0",
               ConfigurationType=typeof(config))]
    [IOSpec(IOSpecType.Output, 
                "contents",
                typeof(string),
                Description="Optional description for the tooltip")]
    public class csvColumns : BaseComponent
    {
        
        /// <summary>
        /// The same instance is handed to the base class as Configuration, so the paths Compute
        /// reads are the ones set on that configuration.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private config configFile;
        
        /// <summary>
        /// Static fields are shared by every instance, and count includes the header line, so the
        /// number of data rows is count minus one.
        /// </summary>
        internal static int count = 0;
        
        internal static string label1 = null;
        
        internal static string label2 = null;
        
        internal static double total1 = 0;
        
        internal static double total2 = 0;
        
        internal static double average1 = 0;
        
        internal static double average2 = 0;
        
        internal static double average3 = 0;
        
        [Throws(new string[] {
                    "java.io.FileNotFoundException",
                    "java.io.IOException"})]
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static string CsvWriter(string inputFile, string outputFile)
        {
            string result1;
            string result2;
            string result3;
            // Resetting here keeps totals and labels from a previous run from leaking into this
            // one; the averages are simply overwritten later.
            count = 0;
            total1 = 0;
            total2 = 0;
            label1 = null;
            label2 = null;
            Scanner scanner = new Scanner(new File(inputFile));
            try {
                while (scanner.hasNext()) {
                    count++;
                    string line = scanner.nextLine();
                    // Only the first two tab-separated fields are used, and any extra fields are
                    // ignored.
                    string[] words = java.lang.String.instancehelper_split(line, "\t");
                    // Example: lines "Dogs\tCats", "3\t1" and "1\t1" give labels Dogs and Cats,
                    // count 3, and totals 4 and 2.
                    if ((count == 1)) {
                        label1 = words[0];
                        label2 = words[1];
                    }
                    else if ((count > 1)) {
                        // parseInt throws on non-integer text, and the catch below closes the
                        // scanner and rethrows that exception.
                        total1 = (total1 + java.lang.Integer.parseInt(words[0]));
                        total2 = (total2 + java.lang.Integer.parseInt(words[1]));
                    }
                }
                // Because the totals are doubles, the division is not truncated, so with the
                // example above the averages are 4/2 = 2.0 and 2/2 = 1.0.
                average1 = (total1 / (count - 1));
                average2 = (total2 / (count - 1));
                // Pets per house is the sum of the two column averages: averages of 2.0 and 1.0
                // give 3.0, which is written as "3.00".
                average3 = (average1 + average2);
                // "%.2f" rounds to two decimals, giving for example "Average number of Dogs per
                // house: 2.00".
                result1 = ("Average number of " 
                                  + (label1 
                                     + (" per house: " 
                                        + java.lang.String.format("%.2f", new object[] {
                                                java.lang.Double.valueOf(average1)}))));
                result2 = ("Average number of " 
                                  + (label2 
                                     + (" per house: " 
                                        + java.lang.String.format("%.2f", new object[] {
                                                java.lang.Double.valueOf(average2)}))));
                result3 = ("Average number of " 
                                  + ("Pets per house: " 
                                     + java.lang.String.format("%.2f", new object[] {
                                             java.lang.Double.valueOf(average3)})));
            }
            catch (System.Exception readError) {
                // Closes the scanner on failure, attaches any close error to the original as
                // suppressed, then rethrows the original.
                try {
                    scanner.close();
                }
                catch (System.Exception closeError) {
                    java.lang.Throwable.instancehelper_addSuppressed(readError, closeError);
                }
                throw;
            }
            // On the success path, the scanner is closed only after the whole file has been read.
            scanner.close();
            // FileWriter creates the output file or replaces its contents.
            FileWriter fw = new FileWriter(outputFile);
            BufferedWriter bw = new BufferedWriter(fw);
            try {
                bw.append(result1);
                // The lines are separated by CRLF, and no newline follows the third line.
                bw.append("\r\n");
                bw.append(result2);
                bw.append("\r\n");
                bw.append(result3);
            }
            catch (System.Exception writeError) {
                try {
                    // Uses the same close, suppress and rethrow pattern as the reading block.
                    bw.close();
                }
                catch (System.Exception closeError) {
                    java.lang.Throwable.instancehelper_addSuppressed(writeError, closeError);
                }
                throw;
            }
            bw.close();
            // The returned text joins the three results without any separators, unlike the file.
            return (result1 + (result2 + result3));
        }
        
        [LineNumberTable(new byte[] {
                    159, 171, 105, 107, 108})]
        public csvColumns(ComponentLogger log) : 
                base(log)
        {
            this.configFile = new config();
            this.Configuration = this.configFile;
        }
        
        [LineNumberTable(new byte[] {
                    159, 178, 176, 108, 172, 194, 186, 2, 98, 220, 
                    113})]
        public override void Compute()
        {
            this.Logger.Trace("csvColumns worked!");
            string inputFile = this.configFile.getInputFile();
            string outputFile = this.configFile.getOutputFile();
            string result = null;
            try {
                result = csvColumns.CsvWriter(inputFile, outputFile);
            }
            catch (IOException ex) {
                global::java.util.logging.Logger.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(csvColumns).TypeHandle).getName()).
                log(global::java.util.logging.Level.SEVERE, null, ex);
            }
            // Runs even after a logged failure, in which case null is stored.
            this.Workspace.Store("contents", result);
        }
    }
    
    /// <summary>
    /// Holds the two file paths as a getter and setter pair for each.
    /// </summary>
    public class config : java.lang.Object
    {
        
        private string InputFile;
        
        private string OutputFile;
        
        [LineNumberTable(new byte[] {
                    159, 154, 136, 103})]
        public config()
        {
            this.InputFile = null;
            this.OutputFile = null;
        }
        
        public virtual string getInputFile()
        {
            return this.InputFile;
        }
        
        public virtual void setInputFile(string value)
        {
            this.InputFile = value;
        }
        
        public virtual string getOutputFile()
        {
            return this.OutputFile;
        }
        
        public virtual void setOutputFile(string value)
        {
            this.OutputFile = value;
        }
    }
}
