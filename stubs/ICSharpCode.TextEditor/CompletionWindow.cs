// Stand-in for the ICSharpCode.TextEditor library's completion and insight window contracts:
// the data and provider interfaces that the IDE's IntelliSense windows show.
using System;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Gui.CompletionWindow
{
    public interface ICompletionData : IComparable
    {
        string Text { get; }
        string Description { get; }
        int ImageIndex { get; }
        bool InsertAction(TextArea textArea, char ch);
    }

    public class DefaultCompletionData : ICompletionData
    {
        public DefaultCompletionData(string text, string description, int imageIndex)
        { Text = text; Description = description; ImageIndex = imageIndex; }
        public string Text { get; private set; }
        public string Description { get; private set; }
        public int ImageIndex { get; private set; }

        /// <summary>
        /// Inserts the text at the caret; true would mean that the typed key was consumed.
        /// </summary>
        public virtual bool InsertAction(TextArea textArea, char ch)
        {
            textArea.InsertString(Text);
            return false;
        }

        public int CompareTo(object obj)
        {
            var other = obj as ICompletionData;
            return other == null ? 1 : string.Compare(Text, other.Text, StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString() { return Text; }
    }

    public enum CompletionDataProviderKeyResult { NormalKey, InsertionKey, BeforeStartKey }

    public interface ICompletionDataProvider
    {
        ImageList ImageList { get; }
        string PreSelection { get; }
        int DefaultIndex { get; }
        CompletionDataProviderKeyResult ProcessKey(char key);
        bool InsertAction(ICompletionData data, TextArea textArea, int insertionOffset, char key);
        ICompletionData[] GenerateCompletionData(string fileName, TextArea textArea, char charTyped);
    }
}

namespace ICSharpCode.TextEditor.Gui.InsightWindow
{
    public interface IInsightDataProvider
    {
        void SetupDataProvider(string fileName, TextArea textArea);
        bool CaretOffsetChanged();
        string GetInsightData(int number);
        int InsightDataCount { get; }
        int DefaultIndex { get; }
    }
}
