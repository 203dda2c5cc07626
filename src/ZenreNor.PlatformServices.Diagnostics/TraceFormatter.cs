/*
 * Turns exceptions and message layouts into text for trace output. Exception text is built by one
 * recursive writer that indents each nested level by two spaces. It prints inner, aggregated and
 * loader exceptions under a header line, and uses stored text for FormattedException. It also
 * encodes line breaks into a marker so a message stays on one line.
 */
namespace ZenreNor.PlatformServices.Diagnostics
{
    using System;
    using System.Text;

    public static class TraceFormatter
    {
        /// <summary>
        /// The top exception is written without its type name, starting at its message. Nested
        /// exceptions still show their type, and the final line ending is removed.
        /// </summary>
        public static string Format(Exception exception)
        {
            var sb = new StringBuilder();
            FormatException(sb, exception, true, 0);
            return EnsureNoTrailingEndLine(sb.ToString());
        }

        public static string EncodeLogMessage(string message)
        {
            message = message ?? string.Empty;
            // "\r\n" is replaced first so a pair becomes one marker rather than two. For example,
            // "a\r\nb" becomes "a ** $line$ ** b".
            message = message.Replace("\r\n", " ** $line$ ** ");
            message = message.Replace("\r", " ** $line$ ** ");
            message = message.Replace("\n", " ** $line$ ** ");
            return message;
        }

        public static string DecodeLogMessage(string message)
        {
            message = message ?? string.Empty;
            // Every marker comes back as "\r\n", so a lone "\r" or "\n" that was encoded does not
            // round-trip exactly.
            message = message.Replace(" ** $line$ ** ", "\r\n");
            return message;
        }

        private static void FormatExceptionMain(StringBuilder sb, Exception ex)
        {
            FormatException(sb, ex, false, 0);
        }

        /// <summary>
        /// Depth d gives 2d spaces of indent. A nested exception at depth 0 gets a header after 2
        /// spaces, and the recursive call then adds its own 2 spaces on the same line before the
        /// type name.
        /// </summary>
        private static void FormatException(StringBuilder sb, Exception ex, bool skipExceptionType, int depth)
        {
            // A null exception writes nothing. Any indent and header the caller already appended
            // stay in place.
            if (ex == null)
            {
                return;
            }

            if (ex is FormattedException)
            {
                // Stored text is split on "\r\n" and each line is re-indented for the current
                // depth. The stored exception's type, message and stack are not read again.
                foreach (string line in ((FormattedException)ex).FormattedExceptionText.Split(new[] { "\r\n" }, StringSplitOptions.None))
                {
                    for (int i = 0; i < depth * 2; ++i)
                    {
                        sb.Append(' ');
                    }

                    sb.AppendLine(line);
                }

                var innerException = ex.InnerException;

                if (innerException != null)
                {
                    for (int i = 0; i < (depth + 1) * 2; ++i)
                    {
                        sb.Append(' ');
                    }

                    sb.Append("---------- Inner Exception: ");
                    FormatException(sb, innerException, false, depth + 1);
                }

                return;
            }

            for (int i = 0; i < depth * 2; ++i)
            {
                sb.Append(' ');
            }

            if (!skipExceptionType)
            {
                sb.Append(ex.GetType().FullName);
                sb.Append(": ");
            }

            sb.AppendLine(ex.Message ?? string.Empty);
            if (ex.StackTrace != null)
            {
                sb.AppendLine(ex.StackTrace);
            }

            // AggregateException and ReflectionTypeLoadException list their collected exceptions
            // one level deeper, each under its own header. The InnerException chain is printed
            // after them.
            if (ex is AggregateException)
            {
                var agex = (AggregateException)ex;
                if (agex.InnerExceptions.Count > 0)
                {
                    foreach (var ex2 in agex.InnerExceptions)
                    {
                        for (int i = 0; i < (depth + 1) * 2; ++i)
                        {
                            sb.Append(' ');
                        }

                        sb.Append("---------- Aggregated Inner Exception: ");
                        FormatException(sb, ex2, false, depth + 1);
                    }
                }
            }
            else if (ex is System.Reflection.ReflectionTypeLoadException)
            {
                var rtle = (System.Reflection.ReflectionTypeLoadException)ex;
                if (rtle.LoaderExceptions != null)
                {
                    foreach (var ex2 in rtle.LoaderExceptions)
                    {
                        for (int i = 0; i < (depth + 1) * 2; ++i)
                        {
                            sb.Append(' ');
                        }

                        sb.Append("---------- Loader Exception: ");
                        FormatException(sb, ex2, false, depth + 1);
                    }
                }
            }

            var ie = ex.InnerException;
            if (ie != null)
            {
                for (int i = 0; i < (depth + 1) * 2; ++i)
                {
                    sb.Append(' ');
                }

                sb.Append("---------- Inner Exception: ");
                FormatException(sb, ie, false, depth + 1);
            }
        }

        /// <summary>
        /// Only one trailing line ending is removed. For example, "a\r\n" becomes "a", while
        /// "a\n\n" becomes "a\n".
        /// </summary>
        private static string EnsureNoTrailingEndLine(string r)
        {
            var len = r.Length;
            if (len > 1 && r[len - 2] == '\r' && r[len - 1] == '\n')
            {
                return r.Substring(0, len - 2);
            }

            if (len > 0 && r[len - 1] == '\r')
            {
                return r.Substring(0, len - 1);
            }

            if (len > 0 && r[len - 1] == '\n')
            {
                return r.Substring(0, len - 1);
            }

            return r;
        }

        /// <summary>
        /// Unlike Format(Exception), the top exception here begins with its full type name.
        /// </summary>
        public static string FormatException(Exception ex)
        {
            var sb = new StringBuilder();
            FormatExceptionMain(sb, ex);
            return EnsureNoTrailingEndLine(sb.ToString());
        }

        public static string Format(string message, params string[] args)
        {
            return Format(message, null, args);
        }

        public static string Format(string message, Exception exception, params string[] args)
        {
            var sb = new StringBuilder();

            if (!string.IsNullOrEmpty(message))
            {
                // With no args, the layout is appended unchanged, so braces in it are not treated
                // as placeholders.
                if (args.Length > 0)
                {
                    try
                    {
                        sb.Append(string.Format(message, args));
                    }
                    catch (FormatException ex)
                    {
                        // string.Format throws on a bad layout, such as "{1}" with one argument.
                        // The failure is logged and placeholder text replaces the message.
                        InfoEvent.Log("Failed to format trace message: " + ex.Message);

                        // show the problem in the message but fail gracefully
                        sb.Append("*failed to format message*");
                    }
                }
                else
                {
                    sb.Append(message);
                }
            }
            else
            {
                // An empty layout with no args yields an empty message part. With args, it yields
                // placeholder text.
                if (args.Length > 0)
                {
                    InfoEvent.Log("Trace message layout is empty");

                    // show the problem in the message but fail gracefully
                    sb.Append("*message layout is empty*");
                }
            }

            if (exception != null)
            {
                sb.Append(" Exception=");
                // The exception text keeps its final line ending here, because this path does not
                // call EnsureNoTrailingEndLine.
                FormatExceptionMain(sb, exception);
            }

            return sb.ToString();
        }
    }
}
