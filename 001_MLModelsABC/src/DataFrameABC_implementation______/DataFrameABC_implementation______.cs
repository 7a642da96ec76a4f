using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace DataFrameABC_implementation______
{
    /// <summary>
    /// Scanning helpers of the CSV loader. A field is a range of the line: 1-based start and
    /// length; a quoted field's range holds its quotes.
    /// </summary>
    public static class DataFrameABC_implementation______
    {
        /// <summary>
        /// Splits a line into fields on delim, honouring double quotes ("" inside quotes is a
        /// quote). The arrays grow as needed, and their places past count hold empty fields;
        /// unclosedQuote tells a quote left open at the end.
        /// </summary>
        public static void ScanFieldsQuoted(string line, char delim, ref int[] starts, ref int[] lens,
            ref bool[] quoted, ref int count, ref bool unclosedQuote)
        {
            count = 0;
            unclosedQuote = false;
            int i = 0, n = line.Length;
            while (true)
            {
                if (count == starts.Length)
                {
                    Array.Resize(ref starts, count * 2);
                    Array.Resize(ref lens, count * 2);
                    Array.Resize(ref quoted, count * 2);
                }
                int start = i;
                bool inQuotes = false, wasQuoted = false;
                while (i < n && line[i] == ' ')
                    i++;
                if (i < n && line[i] == '"')
                {
                    inQuotes = wasQuoted = true;
                    start = i;
                    i++;
                }
                while (i < n)
                {
                    char c = line[i];
                    if (inQuotes)
                    {
                        if (c == '"')
                        {
                            if (i + 1 < n && line[i + 1] == '"')
                                i++;
                            else
                                inQuotes = false;
                        }
                    }
                    else if (c == delim)
                        break;
                    i++;
                }
                if (inQuotes)
                    unclosedQuote = true;
                starts[count] = start + 1;
                lens[count] = i - start;
                quoted[count] = wasQuoted;
                count++;
                if (i >= n)
                    break;
                i++;
            }
            for (int j = count; j < starts.Length; j++)
            {
                starts[j] = 1;
                lens[j] = 0;
                quoted[j] = false;
            }
        }

        static string Slice(string line, int start, int len)
        {
            return len <= 0 ? "" : line.Substring(start - 1, len).Trim();
        }

        /// <summary>
        /// True when the field is empty or one of the default missing marks (NA, NaN, null).
        /// </summary>
        public static bool IsMissingRange(string line, int start, int len)
        {
            string s = Slice(line, start, len);
            return s == "" || s == "NA" || s == "NaN" || s == "null";
        }

        /// <summary>
        /// true/false/yes/no in any of the spellings the loader accepts.
        /// </summary>
        public static bool TryStrToBoolStrictRange(string line, int start, int len, ref bool value)
        {
            switch (Slice(line, start, len))
            {
                case "true": case "True": case "yes": case "Yes": value = true; return true;
                case "false": case "False": case "no": case "No": value = false; return true;
                default: return false;
            }
        }

        public static bool TryStrToInt(string line, int start, int len, ref int value)
        {
            return int.TryParse(Slice(line, start, len), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryStrToReal(string line, int start, int len, ref double value)
        {
            return double.TryParse(Slice(line, start, len), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        static readonly string[] DateFormats =
        {
            "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss",
            "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "dd.MM.yyyy", "dd.MM.yyyy HH:mm",
            "dd.MM.yyyy HH:mm:ss", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss"
        };

        /// <summary>
        /// ISO dates (with or without time) and dd.MM.yyyy dates.
        /// </summary>
        public static bool TryStrToDateTime(string s, ref DateTime value)
        {
            return DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
        }

        /// <summary>
        /// The text of a field: a quoted field loses its quotes and "" becomes ".
        /// </summary>
        public static string ParseCsvField(string s, bool quoted)
        {
            if (!quoted)
                return s;
            s = s.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
                s = s.Substring(1, s.Length - 2);
            else if (s.Length >= 1 && s[0] == '"')
                s = s.Substring(1);
            return s.Replace("\"\"", "\"");
        }

        /// <summary>
        /// The file's encoding: by its byte order mark, else UTF-8 when its bytes are valid UTF-8,
        /// else windows-1251.
        /// </summary>
        public static Encoding DetectEncoding(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
                return new UTF8Encoding(true);
            if (b.Length >= 2 && b[0] == 0xFF && b[1] == 0xFE)
                return Encoding.Unicode;
            if (b.Length >= 2 && b[0] == 0xFE && b[1] == 0xFF)
                return Encoding.BigEndianUnicode;
            try
            {
                new UTF8Encoding(false, true).GetString(b);
                return new UTF8Encoding(false);
            }
            catch (DecoderFallbackException)
            {
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                return Encoding.GetEncoding(1251);
            }
        }
    }
}
