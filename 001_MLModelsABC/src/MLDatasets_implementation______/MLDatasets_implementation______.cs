using MLDatasets;
using static PABCSystem.PABCSystem;

namespace MLDatasets_implementation______
{
    /// <summary>
    /// Text helpers of the datasets unit.
    /// </summary>
    public static class MLDatasets_implementation______
    {
        /// <summary>
        /// The half of a "ru!!en" text for the program's locale.
        /// </summary>
        public static string Tr(string s)
        {
            return GetTranslation(s);
        }

        public static void PrintlnTr(string fmt, params object[] args)
        {
            Println(args.Length == 0 ? Tr(fmt) : string.Format(Tr(fmt), args));
        }

        public static string TaskDisplayName(TaskType t)
        {
            switch (t)
            {
                case TaskType.Classification: return Tr("классификация!!classification");
                case TaskType.Regression: return Tr("регрессия!!regression");
                default: return Tr("кластеризация!!clustering");
            }
        }
    }
}
