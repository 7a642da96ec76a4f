namespace xPT4AExam
{
/// <summary>
/// TaskH13's generator state: the sequence A, A-B, A-2B, ... (each term b below the one before
/// it), of which the terms greater than C are counted.
/// </summary>
public class ah
{
    public double b;
    public double c;
    /// <summary>
    /// The next term after x.
    /// </summary>
    public double dt(double x) => x - b;
    /// <summary>
    /// True for a term that is counted.
    /// </summary>
    public bool ds(double x) => x > c;
}
}
