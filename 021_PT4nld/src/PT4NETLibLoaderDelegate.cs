namespace PT4nld
{
	// Die Signatur der Funktion LoadNETLib der Tasklibs
	public delegate int LoadNETLibFunc(string LibName, int Step);
}
