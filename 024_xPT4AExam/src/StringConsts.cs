namespace xPT4AExam
{
/// <summary>
/// Phrases that the exam statements of J11 and J12 are assembled from.
/// </summary>
public static class StringConsts
{
    public const string readDataInputPABC = " Программа получает на вход число N, а затем N чисел последовательности.";
    public const string imaginePascalABC = "на экран";
    public const string inOneLine = "в одной строке";
    public const string numOfDigits = "количество";
    public const string zeroInTask = "нуля";
}

/// <summary>
/// Text helpers of the exam statements.
/// </summary>
public static class StatementText
{
    /// <summary>
    /// The text with its first letter in upper case.
    /// </summary>
    public static string Capitalize(this string s) => s.Length == 0 ? s : char.ToUpper(s[0]) + s.Substring(1);

    /// <summary>
    /// "s чисел, одно из которых меньше below".
    /// </summary>
    public static string oneIsWhichBelow(this string s, string below) => s + " чисел, одно из которых меньше " + below + ", и";
}
}
