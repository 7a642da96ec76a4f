// Stand-in for the compiler-side types that the IDE plug-in names: the compiler's error classes
// (an error, and warnings and errors tied to a place in a file) and the string resources that
// menu items take their texts from. The compiler itself is not in this repo.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PascalABCCompiler.Errors
{
    public class Error : Exception
    {
        public Error(string message) : base(message) { }
        public override string ToString() { return Message; }
    }
}

namespace PascalABCCompiler
{
    /// <summary>
    /// An error at a place in a source file (line and column from 1).
    /// </summary>
    public class CommonCompilerError : Errors.Error
    {
        public CommonCompilerError(string message, string fileName, int line, int column) : base(message)
        { FileName = fileName; Line = line; Column = column; }
        public string FileName { get; private set; }
        public int Line { get; private set; }
        public int Column { get; private set; }
        public override string ToString() { return FileName + "(" + Line + "," + Column + "): " + Message; }
    }

    /// <summary>
    /// A warning at a place in a source file.
    /// </summary>
    public class CommonWarning : CommonCompilerError
    {
        public CommonWarning(string message, string fileName, int line, int column) : base(message, fileName, line, column) { }
    }

    /// <summary>
    /// Texts of the interface, looked up by key; a key without text shows as itself.
    /// </summary>
    public static class StringResources
    {
        public static readonly Dictionary<string, string> Texts = new Dictionary<string, string>();

        public static string Get(string key)
        {
            string text;
            return Texts.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// Sets the text of a menu item or control from the resource prefix + its current text.
        /// </summary>
        public static void SetTextForObject(object item, string prefix)
        {
            var menuItem = item as ToolStripItem;
            if (menuItem != null) { menuItem.Text = Get(prefix + menuItem.Text); return; }
            var control = item as Control;
            if (control != null) control.Text = Get(prefix + control.Text);
        }
    }
}
