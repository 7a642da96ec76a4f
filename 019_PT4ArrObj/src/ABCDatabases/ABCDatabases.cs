/*
 * Defines a two-member enum whose members Муж and Жен take the default values 0 and 1.
 */
namespace ABCDatabases
{
	public enum ТипПола
    {
		Муж, 
		Жен
    }
}
