// Working replacement of the few Java class library members (IKVM's part) that the component calls,
// handing on to .NET's own library.
namespace java.lang
{
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Hands the component's Java calls to .NET: the scanner reads its whole file when made and
    /// cuts lines from that text, opening a file turns I/O and access errors into
    /// FileNotFoundException, and parsing and formatting use the invariant culture.
    /// </summary>
    public class Object { }

    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message) { }

        public static void instancehelper_addSuppressed(System.Exception error, System.Exception suppressed)
        {
            if (error.Data["suppressed"] is not System.Collections.Generic.List<System.Exception> list)
                error.Data["suppressed"] = list = new();
            list.Add(suppressed);
        }
    }

    public class Exception : Throwable
    {
        public Exception(string message) : base(message) { }
    }

    public class NumberFormatException : Exception
    {
        public NumberFormatException(string message) : base(message) { }
    }

    public class Class
    {
        private readonly System.Type type;

        public Class(System.Type type) { this.type = type; }

        public string getName() => type.FullName;
    }

    public class Double
    {
        internal readonly double value;

        private Double(double value) { this.value = value; }

        public static Double valueOf(double value) => new Double(value);
    }

    public static class Integer
    {
        public static int parseInt(string s)
        {
            if (int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int value))
                return value;
            throw new NumberFormatException("For input string: \"" + s + "\"");
        }
    }

    public static class String
    {
        // Java's split: trailing empty strings are dropped; with no match the input itself comes back.
        public static string[] instancehelper_split(string s, string regex)
        {
            string[] parts = Regex.Split(s, regex);
            int n = parts.Length;
            if (n == 1) return parts;
            while (n > 0 && parts[n - 1].Length == 0) n--;
            return parts[..n];
        }

        // %.Nf as Java prints it: '.' in any culture, half up from the double's shortest decimal form.
        public static string format(string format, params object[] args)
        {
            int next = 0;
            return Regex.Replace(format, @"%\.(\d+)f", m =>
            {
                double d = ((Double)args[next++]).value;
                if (double.IsNaN(d)) return "NaN";
                int digits = int.Parse(m.Groups[1].Value);
                // An infinite value, or one past decimal's range of about 7.9e28, throws here,
                // while Java's formatter prints Infinity or the full digits.
                decimal magnitude = decimal.Parse(System.Math.Abs(d).ToString("R", CultureInfo.InvariantCulture),
                    NumberStyles.Float, CultureInfo.InvariantCulture);
                return (double.IsNegative(d) ? "-" : "") + System.Math.Round(magnitude, digits, System.MidpointRounding.AwayFromZero)
                    .ToString("F" + digits, CultureInfo.InvariantCulture);
            });
        }
    }
}

namespace java.io
{
    using System.IO;
    using System.Text;

    public class IOException : java.lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    public class File
    {
        private readonly string path;

        public File(string path) { this.path = path; }

        internal FileStream open(FileMode mode)
        {
            try
            {
                return new FileStream(path, mode, mode == FileMode.Open ? FileAccess.Read : FileAccess.Write);
            }
            catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException)
            {
                throw new FileNotFoundException(path + " (No such file or directory)");
            }
        }
    }

    public class FileWriter
    {
        internal readonly FileStream stream;

        public FileWriter(string path) { stream = new File(path).open(FileMode.Create); }
    }

    public class BufferedWriter
    {
        private readonly StreamWriter writer;

        public BufferedWriter(FileWriter fw) { writer = new StreamWriter(fw.stream, new UTF8Encoding(false)); }

        public void append(string s) => writer.Write(s);

        public void close() => writer.Dispose();
    }
}

namespace java.util
{
    using System.IO;

    public class Scanner
    {
        private readonly string text;
        private int position;

        public Scanner(java.io.File file)
        {
            using var reader = new StreamReader(file.open(FileMode.Open));
            text = reader.ReadToEnd();
        }

        public bool hasNext()
        {
            for (int i = position; i < text.Length; i++)
                if (!char.IsWhiteSpace(text[i])) return true;
            return false;
        }

        /// <summary>
        /// Past the end of the text this returns an empty string, where Java's nextLine throws
        /// NoSuchElementException.
        /// </summary>
        public string nextLine()
        {
            int end = text.IndexOfAny(new[] { '\r', '\n' }, position);
            if (end < 0) end = text.Length;
            string line = text.Substring(position, end - position);
            position = end;
            if (position < text.Length && text[position++] == '\r' && position < text.Length && text[position] == '\n')
                position++;
            return line;
        }

        // The whole file was read when the scanner was made, so nothing is left to release.
        public void close() { }
    }
}

namespace java.util.logging
{
    public enum Level { SEVERE }

    // Writes each record to standard error, as Java's console handler does.
    public class Logger
    {
        private readonly string name;

        private Logger(string name) { this.name = name; }

        /// <summary>
        /// Each call makes a new logger, while Java returns the same logger for the same name.
        /// </summary>
        public static Logger getLogger(string name) => new Logger(name);

        public void log(Level level, string message, java.lang.Throwable thrown)
        {
            System.Console.Error.WriteLine(System.DateTime.Now + " " + name);
            System.Console.Error.WriteLine(level + ": " + (message ?? "null"));
            System.Console.Error.WriteLine(thrown);
        }
    }
}
