/*
 * The constructor turns the pattern type into one anchored regular expression: each %conversion
 * becomes a named group or a lazy wildcard, and the text between conversions is escaped with
 * flexible whitespace. Parse matches each line against it; a match starts a new entry, and a miss
 * is added to the last entry's message, or starts a message-only entry when there is none yet.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Entities;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Parsers
{
    /// <summary>
    /// Turns the lines of a log file into entries, after the file's pattern type: a conversion
    /// pattern such as <see cref="DefaultPattern"/>. A line that doesn't match the pattern continues
    /// the previous entry's message.
    /// </summary>
    public class LogParser
    {
        /// <summary>
        /// The pattern ApplicationLogger writes.
        /// </summary>
        public const string DefaultPattern = "%date [%thread] %level %logger - %message";

        /// <summary>
        /// Skips the optional minus, width and precision and any {option}, keeping the conversion
        /// name in group 1: %-5level gives level, %date{ISO8601} gives date.
        /// </summary>
        private static readonly Regex _token = new Regex(@"%-?\d*(?:\.\d+)?([a-zA-Z]+)(?:\{[^}]*\})?");
        private readonly Regex _line;

        public LogParser(string patternType)
        {
            var pattern = new StringBuilder("^");
            int position = 0;
            foreach (Match token in _token.Matches(patternType))
            {
                // For DefaultPattern this yields
                // ^(?<date>…)\s+\[(?<thread>.*?)]\s+(?<level>\S+)\s+(?<logger>\S+)\s+-\s+(?<message>.*)$.
                pattern.Append(Literal(patternType.Substring(position, token.Index - position)));
                pattern.Append(Group(token.Groups[1].Value));
                position = token.Index + token.Length;
            }
            pattern.Append(Literal(patternType.Substring(position))).Append("$");
            _line = new Regex(pattern.ToString());
        }

        public List<LogEntry> Parse(IEnumerable<string> lines)
        {
            var entries = new List<LogEntry>();
            foreach (string line in lines)
            {
                Match match = _line.Match(line);
                if (match.Success)
                {
                    DateTime date;
                    // The comma becomes a dot, so a time such as 12:34:56,789 parses as
                    // 12:34:56.789; a failed parse or a missing date group leaves
                    // DateTime.MinValue.
                    DateTime.TryParse(match.Groups["date"].Value.Replace(',', '.'), CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
                    // Groups absent from the pattern give empty strings.
                    entries.Add(new LogEntry { Date = date, Thread = match.Groups["thread"].Value, Level = match.Groups["level"].Value, Logger = match.Groups["logger"].Value, Message = match.Groups["message"].Value });
                }
                else if (entries.Count > 0)
                {
                    entries[entries.Count - 1].Message += Environment.NewLine + line;
                }
                else
                {
                    entries.Add(new LogEntry { Message = line });
                }
            }
            return entries;
        }

        private static string Literal(string text)
        {
            // Whitespace matches any run of it, since padded conversions such as %-5level add some.
            return string.Join(@"\s+", Array.ConvertAll(Regex.Split(text, @"\s+"), Regex.Escape));
        }

        private static string Group(string conversion)
        {
            switch (conversion)
            {
                case "date":
                case "d":
                case "utcdate":
                    // Only this year-month-day layout with an optional fraction matches; a date in
                    // another layout makes the whole line fail.
                    return @"(?<date>\d{4}-\d{2}-\d{2}[ T]\d{2}:\d{2}:\d{2}(?:[,.]\d+)?)";
                case "thread":
                case "t":
                    // Lazy, so the thread stops at the first text that lets the next literal
                    // match.
                    return "(?<thread>.*?)";
                case "level":
                case "p":
                    return @"(?<level>\S+)";
                case "logger":
                case "c":
                    return @"(?<logger>\S+)";
                case "message":
                case "m":
                    return "(?<message>.*)";
                case "newline":
                case "n":
                    // Lines are already split, so %newline adds nothing.
                    return string.Empty;
                default:
                    // Unknown conversions match any text lazily in an unnamed part, so their text
                    // is dropped.
                    return ".*?";
            }
        }
    }
}
