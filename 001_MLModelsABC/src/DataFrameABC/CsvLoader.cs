/*
 * Turns lines of delimited text into a DataFrame with typed columns, a validity mask per cell and
 * a schema. LoadFromLines buffers the lines and walks them twice. The first pass covers at most
 * sampleSize lines, counting any header. It fixes the column names, drops ignored columns and
 * clears each candidate type (bool, int, float, DateTime) that a sampled value fails to parse. The
 * second pass parses every data line with the type that survived, and per-column state lives in
 * parallel arrays indexed by the kept-column index. Load only settles the encoding and feeds the
 * file's lines into LoadFromLines.
 */
namespace DataFrameABC;

using System;
using System.Collections.Generic;
using System.Linq;
using DataFrameABCCore;

using static PABCSystem.PABCSystem;
using static MLExceptions.MLExceptions;
using static DataFrameABC_implementation______.DataFrameABC_implementation______;

public static class CsvLoader
{
    /// <summary>
    /// Values that fail the sampled type in the second pass are not re-typed: in non-strict mode
    /// the cell is only marked invalid, so an int column sampled from the first rows gets an
    /// invalid cell for a later "3.5". With strict on, unclosed quotes, wrong field counts and
    /// unparsable typed values are reported instead. Otherwise short rows leave their trailing
    /// cells invalid and extra fields are dropped.
    /// </summary>
    internal static DataFrame LoadFromLines(
        IEnumerable<string> lines,
        char             delimiter             = ',',
        bool             hasHeader             = true,
        string[]         missingValues         = null,
        bool             trimWhitespace        = true,
        bool             strict                = false,
        Dictionary<string, ColumnType> columnTypes = null,
        int              sampleSize            = 1000,
        string[]         ignoreColumns         = null,
        bool             inferTypes            = true,
        string[]         forceStringColumns    = null,
        string[]         categoricalColumns    = null,
        bool             inferCategorical      = false,
        int              maxCategoricalCardinality = 100,
        double           maxCategoricalRatio   = 0.2,
        double           idThreshold           = 0.8,
        int              minFrequency          = 5)
    {
        // Cells equal to one of these strings, after optional trimming, count as missing and are
        // left out of type inference; the default set applies when the caller passes none.
        HashSet<string> missingSet;
        if (missingValues == null)
            missingSet = new HashSet<string>(new string[] { "", "NA", "NaN", "null" });
        else
            missingSet = new HashSet<string>(missingValues);

        // The lines are enumerated twice, once for sampling and once for filling, so they are
        // buffered once here.
        var rawLines = lines.ToArray();

        // Trim leading empty lines (skip leading blank rows before header)
        var startIdx = 0;
        // Only leading and trailing whitespace-only lines are dropped; blank lines between data
        // rows stay and still count toward dataRowCount.
        while (startIdx < rawLines.Length && (rawLines[startIdx].Trim() == ""))
            startIdx++;
        // Also trim trailing empty lines
        var endIdx = rawLines.Length;
        while (endIdx > startIdx && (rawLines[endIdx - 1].Trim() == ""))
            endIdx--;
        var validLines = rawLines.Skip(startIdx).Take(endIdx - startIdx).ToArray();
        if (validLines.Length == 0)
            Error("CSV-файл пуст!!Empty CSV");
        string[] colNames = null;
        int colCount = 0;
        // Every remaining line but the header becomes one row, so the output arrays can be sized
        // before any parsing.
        int dataRowCount = validLines.Count();
        if (hasHeader)
            dataRowCount--;
        // One candidate flag per kept column and type. A flag starts true and is cleared by the
        // first sampled value that does not parse. infLong is the flag that maps to the bool type,
        // as the ctBool case and the column building below show.
        bool[] infLong = null, infInt = null, infFloat = null, infDateTime = null;
        // Zero or a negative sampleSize means every line is sampled. The limit counts the header
        // line too, so with a header and sampleSize 1000 only 999 data lines are sampled.
        var effSampleSize = sampleSize <= 0 ? int.MaxValue : sampleSize;
        var ignoreSet    = ignoreColumns    != null ? new HashSet<string>(ignoreColumns)    : null;
        var forceStrSet  = forceStringColumns != null ? new HashSet<string>(forceStringColumns) : null;
        var catSet       = categoricalColumns != null ? new HashSet<string>(categoricalColumns) : null;

        // colIndexMap maps a raw field position to its index among kept columns, or to -1 for an
        // ignored column; the col* arrays below are all indexed by that kept index.
        var colIndexMap = (int[])null;
        var effColCount = 0;
        var colUniqueValuesInv = (HashSet<string>[])null;
        var colUniqueValues = (Dictionary<string, int>[])null;
        var colTotalCounts = (int[])null;
        var colIsCategorical = (bool[])null;
        var isFirstRowInv = true;

        // Pre-allocate buffers for quote-aware CSV field scanning
        var bScanStarts = new int[64];
        var bScanLengths = new int[64];
        var bScanIsQuoted = new bool[64];
        var fieldCount = 0;
        var unclosedQuote = false;

        // Pass 1: detect types and build column mapping
        ScanFieldsQuoted(validLines[0], delimiter, ref bScanStarts, ref bScanLengths, ref bScanIsQuoted, ref fieldCount, ref unclosedQuote);
        if (unclosedQuote)
        {
            if (strict) Error("Ошибка формата CSV: незакрытая кавычка!!CSV format error: unclosed quote");
        }
        // These start as the same arrays. Every scan below passes them by ref, so whatever arrays
        // the scanner leaves in them describe the current line's fields.
        var bScanStarts2 = bScanStarts;
        var bScanLengths2 = bScanLengths;
        var bScanIsQuoted2 = bScanIsQuoted;
        var lineIdx = -1;
        foreach (var firstCells in validLines)
        {
            lineIdx++;
            if (lineIdx >= effSampleSize) break;
            // The first line sets the column layout whether or not it is a header, and later lines
            // are measured against its colCount.
            if (isFirstRowInv)
            {
                ScanFieldsQuoted(firstCells, delimiter, ref bScanStarts2, ref bScanLengths2, ref bScanIsQuoted2, ref fieldCount, ref unclosedQuote);
                if (unclosedQuote)
                {
                    if (strict) Error("Ошибка формата CSV: незакрытая кавычка!!CSV format error: unclosed quote");
                }
                colNames = new string[fieldCount];
                for (var i = 0; i < fieldCount; i++)
                {
                    // Only one pair of enclosing quotes is stripped from a name, so a name written
                    // as "a""b" keeps its inner doubled quotes.
                    var s = firstCells.Substring(bScanStarts2[i] - 1, bScanLengths2[i]);
                    if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
                    if (trimWhitespace) s = s.Trim();
                    colNames[i] = s;
                }
                if (hasHeader)
                {
                    colCount = colNames.Length;
                }
                else
                {
                    // Without a header, the names become C0, C1, C2 and so on by position.
                    colCount = colNames.Length;
                    colNames = ArrGen(colCount, i => "C" + i);
                }
                colIndexMap = new int[colCount];
                var idxInv = 0;
                // Example: fields a, b, c with b ignored give colIndexMap [0, -1, 1], effColCount
                // 2 and colNames [a, c].
                for (var i = 0; i < colCount; i++)
                {
                    if (!(ignoreSet == null) && ignoreSet.Contains(colNames[i]))
                    {
                        colIndexMap[i] = -1;
                    }
                    else
                    {
                        colIndexMap[i] = idxInv;
                        idxInv++;
                    }
                }
                effColCount = idxInv;
                var filtered = new string[effColCount];
                for (var i = 0; i < colCount; i++)
                    if (colIndexMap[i] != -1)
                        filtered[colIndexMap[i]] = colNames[i];
                colNames = filtered;
                infLong = new bool[effColCount];
                infInt = new bool[effColCount];
                infFloat = new bool[effColCount];
                infDateTime = new bool[effColCount];
                for (var ci = 0; ci < effColCount; ci++)
                    infLong[ci] = infInt[ci] = infFloat[ci] = infDateTime[ci] = inferTypes;
                colUniqueValuesInv = new HashSet<string>[effColCount];
                colUniqueValues = new Dictionary<string, int>[effColCount];
                colTotalCounts = new int[effColCount];
                colIsCategorical = new bool[effColCount];
                for (var ci = 0; ci < effColCount; ci++)
                {
                    colUniqueValuesInv[ci] = new HashSet<string>();
                    colUniqueValues[ci] = new Dictionary<string, int>();
                    colTotalCounts[ci] = 0;
                    colIsCategorical[ci] = false;
                }

                for (var ci = 0; ci < effColCount; ci++)
                {
                    var colName = colNames[ci];
                    // An explicit type leaves only its own flag set, and sampling skips such
                    // columns, so that flag is never cleared. Forced-string and listed categorical
                    // columns get no flag and become strings.
                    if (columnTypes != null && columnTypes.ContainsKey(colName))
                    {
                        infLong[ci] = infInt[ci] = infFloat[ci] = infDateTime[ci] = false;
                        switch (columnTypes[colName])
                        {
                            case ColumnType.ctBool:     infLong[ci] = true; break;
                            case ColumnType.ctInt:      infInt[ci] = true;  break;
                            case ColumnType.ctFloat:    infFloat[ci] = true; break;
                            case ColumnType.ctDateTime: infDateTime[ci] = true; break;
                            case ColumnType.ctStr:      break;
                        }
                    }
                    else if (!(forceStrSet == null) && forceStrSet.Contains(colName))
                    {
                        infLong[ci] = infInt[ci] = infFloat[ci] = infDateTime[ci] = false;
                    }
                    else if (!(catSet == null) && catSet.Contains(colName))
                    {
                        infLong[ci] = infInt[ci] = infFloat[ci] = infDateTime[ci] = false;
                    }
                }
                isFirstRowInv = false;
                // A header line is not sampled; without a header this same line falls through into
                // the block below and is sampled as data.
                if (hasHeader) continue;
            }
            {
                ScanFieldsQuoted(firstCells, delimiter, ref bScanStarts2, ref bScanLengths2, ref bScanIsQuoted2, ref fieldCount, ref unclosedQuote);
                if (unclosedQuote)
                {
                    if (strict) Error("Ошибка формата CSV: незакрытая кавычка!!CSV format error: unclosed quote");
                }
                var cells = new string[fieldCount];
                for (var i = 0; i < fieldCount; i++)
                {
                    var s = firstCells.Substring(bScanStarts2[i] - 1, bScanLengths2[i]);
                    if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"') s = s.Substring(1, s.Length - 2);
                    if (trimWhitespace) s = s.Trim();
                    cells[i] = s;
                }
                // A row with a different field count is only reported in strict mode; otherwise
                // missing trailing cells read as empty below and extra fields are never looked at.
                if (cells.Length != colCount)
                {
                    if (strict)
                        Error("Ошибка формата CSV: ожидалось {0} столбцов, получено {1}!!CSV format error: expected {0} columns, got {1}", colCount, cells.Length);
                }
                for (var i = 0; i < colCount; i++)
                {
                    var ci = colIndexMap[i];
                    if (ci == -1) continue;
                    // An absent cell reads as "", which is in the default missing set, so it does
                    // not count against any type.
                    var val = i < cells.Length ? cells[i] : "";
                    if (trimWhitespace) val = val.Trim();
                    if (missingSet.Contains(val)) continue;

                    colTotalCounts[ci]++;
                    var cn = colNames[ci];
                    if (inferCategorical)
                    {
                        // Distinct values are collected only while the set holds at most twice
                        // maxCategoricalCardinality entries; with the default 100 it stops growing
                        // at 201. From then on even known values are no longer counted in
                        // colUniqueValues, while colTotalCounts keeps counting every non-missing
                        // value.
                        if (colUniqueValuesInv[ci].Count <= maxCategoricalCardinality * 2)
                        {
                            colUniqueValuesInv[ci].Add(val);
                            if (colUniqueValues[ci].ContainsKey(val))
                                colUniqueValues[ci][val]++;
                            else
                                colUniqueValues[ci][val] = 1;
                        }
                    }

                    // Columns with a fixed type keep their flags untouched; only inferred columns
                    // are tested.
                    if (!inferTypes) continue;
                    if (!(columnTypes == null) && columnTypes.ContainsKey(cn)) continue;
                    if (!(forceStrSet == null) && forceStrSet.Contains(cn)) continue;
                    if (!(catSet == null) && catSet.Contains(cn)) continue;

                    // Bool accepts just these eight spellings, so "1" or "TRUE" clear it. Each
                    // failed test clears its flag for good. A value may pass several tests, and
                    // the bool, int, float, DateTime order used later decides which type wins.
                    if (val != "true" && val != "false" && val != "True" && val != "False"
                        && val != "yes" && val != "no" && val != "Yes" && val != "No")
                        infLong[ci] = false;
                    int _tmpInt = 0;
                    if (!(TryStrToInt(val, ref _tmpInt)))
                        infInt[ci] = false;
                    double _tmpFloat = 0;
                    if (!(TryStrToReal(val, ref _tmpFloat)))
                        infFloat[ci] = false;
                    DateTime _tmpDt = default;
                    if (!(TryStrToDateTime(val, ref _tmpDt)))
                        infDateTime[ci] = false;
                }
            }
        }

        if (colNames == null)
            Error("CSV-файл пуст!!Empty CSV");

        // Only columns that ended up as strings can be inferred categorical, and only from the
        // sampled counts.
        if (inferCategorical)
        {
            for (var ci = 0; ci < effColCount; ci++)
            {
                var colName = colNames[ci];
                if (!(columnTypes == null) && columnTypes.ContainsKey(colName))
                    continue;
                if (!(forceStrSet == null) && forceStrSet.Contains(colName))
                    continue;
                if (!(catSet == null) && catSet.Contains(colName))
                    continue;
                if (infLong[ci] || infInt[ci] || infFloat[ci] || infDateTime[ci])
                    continue;

                var uniqueCount = colUniqueValuesInv[ci].Count;
                if (uniqueCount == 0) continue;

                var totalCount = colTotalCounts[ci];
                if (totalCount == 0) continue;

                var cardinalityRatio = (double)uniqueCount / totalCount;

                var maxFreq = 0;
                var dictInv = colUniqueValues[ci];
                foreach (var kv in dictInv)
                    if (kv.Value > maxFreq) maxFreq = kv.Value;

                // Example: 1000 sampled values with 12 distinct and the most common seen 300 times
                // give a ratio of 0.012, within every default limit, so the column is marked. The
                // literal 100 lets small sets pass regardless of maxCategoricalRatio, while
                // idThreshold still rejects mostly-unique columns.
                var shouldBeCategorical =
                    (uniqueCount <= maxCategoricalCardinality &&
                     (cardinalityRatio <= maxCategoricalRatio || uniqueCount <= 100) &&
                     cardinalityRatio < idThreshold &&
                     maxFreq >= minFrequency);

                if (shouldBeCategorical)
                {
                    colIsCategorical[ci] = true;
                }
            }
        }

        var resultDf = new DataFrame();
        var outIntCols   = new int[effColCount][];
        var outFloatCols = new double[effColCount][];
        var outStrCols   = new string[effColCount][];
        var outBoolCols  = new bool[effColCount][];
        var outDtCols    = new DateTime[effColCount][];
        var bColValid = new bool[effColCount][];
        // Type priority is bool, then int, then float, then DateTime, else string, and exactly one
        // data array is allocated per column. A column whose sampled values were all missing keeps
        // every flag set, so it becomes bool when inferTypes is on.
        for (var ci = 0; ci < effColCount; ci++)
        {
            bColValid[ci] = new bool[dataRowCount];
            if (infLong[ci])
                outBoolCols[ci] = new bool[dataRowCount];
            else if (infInt[ci])
                outIntCols[ci] = new int[dataRowCount];
            else if (infFloat[ci])
                outFloatCols[ci] = new double[dataRowCount];
            else if (infDateTime[ci])
                outDtCols[ci] = new DateTime[dataRowCount];
            else
                outStrCols[ci] = ArrGen(dataRowCount, _ => "");
        }

        // dataRowInv is the output row index. It advances once per non-header line, including rows
        // rejected for an unclosed quote, so it stays aligned with dataRowCount.
        var dataRowInv = 0;
        var isFirstRowInv2 = true;
        // Pass 2: fill columns
        foreach (var line in validLines)
        {
            if (isFirstRowInv2)
            {
                isFirstRowInv2 = false;
                if (hasHeader) continue;
            }
            ScanFieldsQuoted(line, delimiter, ref bScanStarts2, ref bScanLengths2, ref bScanIsQuoted2, ref fieldCount, ref unclosedQuote);
            // In non-strict mode, a line with an unclosed quote yields an entire row of invalid
            // cells.
            if (unclosedQuote)
            {
                if (strict) Error("Ошибка формата CSV: незакрытая кавычка!!CSV format error: unclosed quote");
                for (var ci = 0; ci < effColCount; ci++)
                    bColValid[ci][dataRowInv] = false;
                dataRowInv++;
                continue;
            }
            if (fieldCount != colCount && strict)
                Error("Ошибка формата CSV: ожидалось {0} столбцов, получено {1}!!CSV format error: expected {0} columns, got {1}", colCount, fieldCount);
            for (var i = 0; i < colCount; i++)
            {
                var ci2 = colIndexMap[i];
                if (ci2 == -1) continue;
                // Fields missing from a short row are invalid cells.
                if (i >= fieldCount)
                {
                    bColValid[ci2][dataRowInv] = false;
                    continue;
                }
                // Typed columns shed one pair of surrounding quotes by moving the slice in place.
                // With start 5 and length 4, the checks read 0-based positions 4 and 7, and the
                // slice becomes start 6 with length 2. String columns keep their quotes for
                // ParseCsvField.
                if ((infLong[ci2] || infInt[ci2] || infFloat[ci2] || infDateTime[ci2])
                    && bScanLengths2[i] >= 2
                    && line[bScanStarts2[i] - 1] == '"'
                    && line[bScanStarts2[i] + bScanLengths2[i] - 2] == '"')
                {
                    bScanStarts2[i]++;
                    bScanLengths2[i] -= 2;
                }
                // Without a caller list, the missing check runs on the slice itself through
                // IsMissingRange; with a list, it builds a trimmed substring and looks it up in
                // missingSet.
                if (missingValues == null)
                {
                    if (IsMissingRange(line, bScanStarts2[i], bScanLengths2[i]))
                    {
                        bColValid[ci2][dataRowInv] = false;
                        continue;
                    }
                }
                else
                {
                    var val = bScanLengths2[i] <= 0 ? "" : line.Substring(bScanStarts2[i] - 1, bScanLengths2[i]);
                    if (trimWhitespace) val = val.Trim();
                    if (missingSet.Contains(val))
                    {
                        bColValid[ci2][dataRowInv] = false;
                        continue;
                    }
                }
                if (infLong[ci2])
                {
                    var boolV = false;
                    if (TryStrToBoolStrictRange(line, bScanStarts2[i], bScanLengths2[i], ref boolV))
                    {
                        outBoolCols[ci2][dataRowInv] = boolV;
                        bColValid[ci2][dataRowInv] = true;
                    }
                    else
                    {
                        if (strict)
                        {
                            var csSlice = bScanLengths2[i] <= 0 ? "" : line.Substring(bScanStarts2[i] - 1, bScanLengths2[i]);
                            if (trimWhitespace) csSlice = csSlice.Trim();
                            Error("Некорректное логическое значение \"{0}\" в столбце \"{1}\"!!Invalid bool \"{0}\" in column \"{1}\"", csSlice, colNames[ci2]);
                        }
                        bColValid[ci2][dataRowInv] = false;
                    }
                }
                else if (infInt[ci2])
                {
                    var iVal = 0;
                    if (TryStrToInt(line, bScanStarts2[i], bScanLengths2[i], ref iVal))
                    {
                        outIntCols[ci2][dataRowInv] = iVal;
                        bColValid[ci2][dataRowInv] = true;
                    }
                    else
                    {
                        if (strict)
                        {
                            var csSlice = bScanLengths2[i] <= 0 ? "" : line.Substring(bScanStarts2[i] - 1, bScanLengths2[i]);
                            if (trimWhitespace) csSlice = csSlice.Trim();
                            // In strict mode, int and float failures throw a plain Exception
                            // instead of going through Error.
                            throw new Exception(string.Format("Invalid int \"{0}\" in column {1}", __ApplyO2S(csSlice), __ApplyO2S(colNames[ci2])));
                        }
                        bColValid[ci2][dataRowInv] = false;
                    }
                }
                else if (infFloat[ci2])
                {
                    var fVal = 0.0;
                    if (TryStrToReal(line, bScanStarts2[i], bScanLengths2[i], ref fVal))
                    {
                        outFloatCols[ci2][dataRowInv] = fVal;
                        bColValid[ci2][dataRowInv] = true;
                    }
                    else
                    {
                        if (strict)
                        {
                            var csSlice = bScanLengths2[i] <= 0 ? "" : line.Substring(bScanStarts2[i] - 1, bScanLengths2[i]);
                            if (trimWhitespace) csSlice = csSlice.Trim();
                            throw new Exception(string.Format("Invalid float \"{0}\" in column {1}", __ApplyO2S(csSlice), __ApplyO2S(colNames[ci2])));
                        }
                        bColValid[ci2][dataRowInv] = false;
                    }
                }
                else if (infDateTime[ci2])
                {
                    // DateTime is parsed from a trimmed substring rather than from the range in
                    // place.
                    var csDt = bScanLengths2[i] <= 0 ? "" : line.Substring(bScanStarts2[i] - 1, bScanLengths2[i]);
                    if (trimWhitespace) csDt = csDt.Trim();
                    DateTime dtVal = default;
                    if (TryStrToDateTime(csDt, ref dtVal))
                    {
                        outDtCols[ci2][dataRowInv] = dtVal;
                        bColValid[ci2][dataRowInv] = true;
                    }
                    else
                    {
                        if (strict) throw new Exception(string.Format("Invalid DateTime \"{0}\" in column {1}", __ApplyO2S(csDt), __ApplyO2S(colNames[ci2])));
                        bColValid[ci2][dataRowInv] = false;
                    }
                }
                else
                {
                    var csStr = bScanLengths2[i] <= 0 ? "" : line.Substring(bScanStarts2[i] - 1, bScanLengths2[i]);
                    // String fields go through ParseCsvField with their quoted flag and are then
                    // trimmed if requested; every string cell that got past the missing check is
                    // valid.
                    csStr = ParseCsvField(csStr, bScanIsQuoted2[i]);
                    if (trimWhitespace) csStr = csStr.Trim();
                    outStrCols[ci2][dataRowInv] = csStr;
                    bColValid[ci2][dataRowInv] = true;
                }
            }
            dataRowInv++;
        }

        // Each column is added with its validity mask, so invalid cells stay distinguishable from
        // the default values stored under them.
        for (var ci = 0; ci < effColCount; ci++)
        {
            if (infLong[ci])
                resultDf.AddBoolColumn(colNames[ci], outBoolCols[ci], bColValid[ci]);
            else if (infInt[ci])
                resultDf.AddIntColumn(colNames[ci], outIntCols[ci], bColValid[ci]);
            else if (infFloat[ci])
                resultDf.AddFloatColumn(colNames[ci], outFloatCols[ci], bColValid[ci]);
            else if (infDateTime[ci])
                resultDf.AddDateTimeColumn(colNames[ci], outDtCols[ci], bColValid[ci]);
            else
                resultDf.AddStrColumn(colNames[ci], outStrCols[ci], bColValid[ci]);
        }
        var schemaNames = new string[effColCount];
        var schemaTypes = new ColumnType[effColCount];
        var schemaFlags = new bool[effColCount];
        for (var ci = 0; ci < effColCount; ci++)
        {
            schemaNames[ci] = colNames[ci];
            if (infLong[ci]) schemaTypes[ci] = ColumnType.ctBool;
            else if (infInt[ci]) schemaTypes[ci] = ColumnType.ctInt;
            else if (infFloat[ci]) schemaTypes[ci] = ColumnType.ctFloat;
            else if (infDateTime[ci]) schemaTypes[ci] = ColumnType.ctDateTime;
            else schemaTypes[ci] = ColumnType.ctStr;
            // A column is flagged categorical if the caller listed it or the inference above chose
            // it; listed columns are strings unless columnTypes also names them.
            schemaFlags[ci] = !(catSet == null) && catSet.Contains(colNames[ci]) || inferCategorical && colIsCategorical[ci];
        }
        resultDf.SetSchema(new DataFrameSchema(schemaNames, schemaTypes, schemaFlags));
        return resultDf;
    }

    internal static DataFrame Load(
        string           filename,
        char             delimiter             = ',',
        bool             hasHeader             = true,
        System.Text.Encoding encoding          = null,
        string[]         missingValues         = null,
        bool             trimWhitespace        = true,
        bool             strict                = false,
        Dictionary<string, ColumnType> columnTypes = null,
        int              sampleSize            = 1000,
        string[]         ignoreColumns         = null,
        bool             inferTypes            = true,
        string[]         forceStringColumns    = null,
        string[]         categoricalColumns    = null,
        bool             inferCategorical      = false,
        int              maxCategoricalCardinality = 100,
        double           maxCategoricalRatio   = 0.2,
        double           idThreshold           = 0.8,
        int              minFrequency          = 5)
    {
        // The caller's encoding wins; otherwise DetectEncoding is asked for one, and every other
        // option is passed through unchanged.
        var enc = encoding ?? DetectEncoding(filename);
        return LoadFromLines(ReadLines(filename, enc), 
            delimiter, hasHeader, missingValues, trimWhitespace, strict,
            columnTypes, sampleSize, ignoreColumns, inferTypes,
            forceStringColumns, categoricalColumns, inferCategorical,
            maxCategoricalCardinality, maxCategoricalRatio, idThreshold, minFrequency);
    }
}
