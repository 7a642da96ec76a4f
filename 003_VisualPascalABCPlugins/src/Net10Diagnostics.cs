/*
 * Turns the diagnostics in a .NET 10 compile response into IDE error objects, with each file path
 * made absolute and each position clamped to at least 1. Errors come first and warnings are
 * appended after them. ChangeViewTab separately decides whether the view tab should switch after a
 * build.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PascalABCCompiler;
using PascalABCCompiler.Errors;

namespace VisualPascalABCPlugins
{
    internal static class Net10Diagnostics
    {
        public static List<Error> Create(Net10CompileResponse response, string sourceFileName)
        {
            var errors = new List<Error>();
            var warnings = new List<Error>();
            if (response.diagnostics != null)
                foreach (var d in response.diagnostics)
                {
                    var file = string.IsNullOrWhiteSpace(d.fileName) ? sourceFileName : d.fileName;
                    if (!Path.IsPathRooted(file)) file = Path.Combine(Path.GetDirectoryName(sourceFileName), file);
                    file = Path.GetFullPath(file);
                    var line = Math.Max(1, d.line);
                    var column = Math.Max(1, d.column);
                    if (string.Equals(d.severity, "warning", StringComparison.OrdinalIgnoreCase))
                        warnings.Add(new CommonWarning(d.message ?? "Предупреждение .NET 10", file, line, column));
                    else if (d.line <= 0)
                        errors.Add(new Error(d.message ?? "Ошибка компиляции .NET 10"));
                    else
                        errors.Add(new CommonCompilerError(d.message ?? "Ошибка компиляции .NET 10", file, line, column));
                }
            // A failed response with no error diagnostics still yields one error, so a failure
            // never produces an empty list; warnings alone do not count as errors here.
            if (!response.success && errors.Count == 0)
                errors.Add(new Error(string.IsNullOrWhiteSpace(response.message) ? "Компилятор .NET 10 не создал выходной файл." : response.message));
            errors.AddRange(warnings);
            return errors;
        }

        /// <summary>
        /// True when the build failed, or when it succeeded but the program is not being run.
        /// </summary>
        public static bool ChangeViewTab(Net10CompileResponse response, bool run)
        {
            return !response.success || !run;
        }
    }
}
